/*
 * Numbers every enemy type, bosses first, and picks random ids from ranges of them. Unity's
 * integer Random.Range excludes its maximum, which sets each picker's actual range.
 */
using UnityEngine;

public class EnemyCreator : MonoBehaviour
{
	public const string ENEMY = "Enemy";
	public const int CHUPS_GIANT = 0;
	public const int CAKE_GIANT = 1;
	public const int CORN_GIANT = 2;

	public const int DESTROYER = 3;
	public const int ILLUSIONIST = 4;
	public const int OMOMNOM = 5;

	public const int ICE_GIANT = 6;
	public const int CHOCOLATE_GIANT = 7;
	public const int TETRO_GIANT = 8;

	public const int SWEET_TOOTH = 9;
	public const int KARAMILLA = 10;

	public const int FLYER = 11;
	public const int SKELETON = 12;
	public const int ZOMBIE = 13;
	public const int MOUSE = 14;
	public const int IRIS_1 = 15;
	public const int IRIS_2 = 16;
	public const int IRIS_3 = 17;
	public const int MARSHMELLA = 18;
	public const int SNAKE = 19;
	public const int BAGEL = 20;
	public const int MAKARON = 21;
	public const int STRAWBERRY = 22;
	public const int CAKE = 23;
	public const int CHUPS = 24;
	public const int ZEFIR = 25;
	public const int SNAIL = 26;
	public const int ICE_CREAM = 27;
	public const int CRAZY_IRISES = 28;
	public const int GRAMOPHONE = 29;
	public const int BISCUIT = 30;
	public const int POPKORN = 31;
	public const int CORN_MINI_1 = 32;
	public const int CORN_MINI_2 = 33;

	public const int TOWER = 34;
	public const int DOOR = 35;
	public const int CANDY_GUN = 36;
	public const int BOMB = 37;
	public const int CONVEYOR = 38;
	public const int CONVEYOR_2 = 39;

	public static int getRandomBoss()
	{
		// Returns 0 to 9, CHUPS_GIANT through SWEET_TOOTH.
		return Random.Range( 0, KARAMILLA );
	}
	
	public static int getRandomEnemySweet()
	{
		// Returns 15 to 31, IRIS_1 through POPKORN; the corn minis and later ids are never picked.
		return Random.Range( IRIS_1, CORN_MINI_1 );
	}

	public static int getRandomEnemySweet( int start, int end )
	{
		// Adding 1 makes end inclusive: (15, 17) returns 15, 16 or 17.
		return Random.Range( start, end + 1 );
	}

	public static int getRandomEnemySweet( int[] enemies )
	{
		// enemies must hold at least one id: Random.Range(0, 0) returns 0, and index 0 would be
		// out of range.
		return enemies[Random.Range( 0, enemies.Length )];
	}
}
