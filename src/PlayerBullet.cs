/*
 * Holds per-prefab damage, energy and colour values set in the Inspector.
 */
using UnityEngine;

public class PlayerBullet : MonoBehaviour {
	public int damage;
	public int energy;
	public int color;

}
