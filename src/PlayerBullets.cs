/*
 * Bullet type numbers; PlayerAttack treats 0 to 4 as plain colours and 5 up as pieces that match
 * any colour.
 */
using UnityEngine;

public class PlayerBullets {
	public const int RED = 0;
	public const int BLUE = 1;
	public const int GREEN = 2;
	public const int YELLOW = 3;
	public const int PURPLE = 4;
	public const int BOMB_SMALL = 5;
	public const int BOMB_CHAIN = 6;
	public const int PALITRA = 7;
}
