/*
 * Mutable integer grid coordinate; CheckSorting rewrites it when moving candies.
 */
using UnityEngine;

public class Position {
	public int x;
	public int y;
	public Position(int x, int y) {
		this.x = x;
		this.y = y;
	}
}
