/*
 * Numbers the kinds of grid cell and candy, both as int constants and as an enum; the constants
 * are what grid code such as CheckSorting compares against.
 */
using UnityEngine;

public class Color : MonoBehaviour {

	public const int EMPTY = 0;
	public const int RED = 1;
	public const int BLUE = 2;
	public const int GREEN = 3;
	public const int YELLOW = 4;
	public const int PURPLE = 5;
	public const int FIXED = 6;
	public const int FIXED_COLOR = 7;
	public const int CHUPS = 8;
	public const int CAKE = 9;
	public const int BAGEL = 10;
	public const int CHOCOLATE = 11;
	public const int ICE_CREAM = 12;
	public const int MINE = 13;
	public const int BOMB = 14;
	public const int MAGNET = 15;
	public const int PALITRA = 16;
	public const int WIND = 17;
	public const int HURRICANE = 18;
	public const int LIGHTNING = 19;
	public const int ICE = 20;
	public const int RANDOM = 21;
	public const int UNVISIBLE = 22;

	/// <summary>
	/// Enum order matches the constants, so (int)colors.Bomb equals BOMB, 14; reordering either one
	/// breaks the casts the chapter classes use.
	/// </summary>
	public enum colors {Empty, Red, Blue, Green, Yellow, Purple, Fixed, FixedColor, Chups, Cake, Bagel, Chocolate, IceCream, Mine, Bomb, Magnet, Palitra, Wind, Hurricane, Lightning, Ice, Random, UnVisible};

}
