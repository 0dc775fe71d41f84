/*
 * Builds enemy game objects from prefabs and sets up their stats and block attacks from the enemy
 * id and the current chapter and mission. init stores the chapter and mission, which every later
 * call reads. create and generateEnemy instantiate the prefab at the id's index and run one large
 * switch that picks score, life, damage, attack timing and a list of Block descriptors. They then
 * attach a BlockGenerator fed with those blocks and the shared block prefabs, configure the
 * object's BaseAttack, and add an Enemy component holding the stats. Some cases also add
 * ConveyorAttack, KaramillaAttack or BlockAttack components to the instance.
 */
using UnityEngine;
using System;

public class EnemyGenerator : MonoBehaviour
{
	/// <summary>
	/// Enemy prefabs are indexed directly by enemy id, so each id passed to generateEnemy must be a
	/// valid index here or the lookup throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] enemies;
	/// <summary>
	/// Block prefabs, handed unchanged to every BlockGenerator this class attaches.
	/// </summary>
	public GameObject[] blocks;

	/// <summary>
	/// Set by init and both start at 0, so generating before init takes the chapter 0 paths. For
	/// example, the ADELEN group falls through to its final else and gets life 70.
	/// </summary>
	private int _chapter = 0;
	private int _mission = 0;

	public EnemyGenerator ()
	{
	}

	/// <summary>
	/// Call this before generateEnemy or create so the chapter- and mission-dependent branches
	/// apply; the values last for every later call until init runs again.
	/// </summary>
	public void init(int chapter, int mission)
	{
		this._chapter = chapter;
		this._mission = mission;
	}

	/// <summary>
	/// Passes life and damage 0 with dieable true. Every case in the switch assigns life and damage
	/// itself, so these zeros only survive for an id that no case handles.
	/// </summary>
	public GameObject create(int enemy, bool current =  true)
	{
		return generateEnemy(enemy, 0, 0, true, current);
	}

	/// <summary>
	/// Clones the prefab at index enemy and names the clone after the id, so id 3 gives "Enemy3".
	/// </summary>
	private GameObject createEnemyInstance(int enemy)
	{
		var instance = Instantiate(enemies[enemy]);
		instance.name = "Enemy"+enemy;

		return instance;
	}

	/// <summary>
	/// A switch on the id sets score, life, damage, timing and block descriptors, and many cases
	/// branch further on _chapter and _mission. After the switch, the gathered values set up a
	/// BlockGenerator and the object's BaseAttack, and an Enemy component gets the stats. The life
	/// and damage arguments only act as fallbacks for ids no case handles. Such an id keeps score
	/// 10, timeout 3, count -1 and a block list holding only nulls.
	/// </summary>
	public GameObject generateEnemy(int enemy, float life = 0, float damage = 0, bool dieable = true, bool current = true)
	{
		// Fixed capacity of 15. The largest case here fills 8 entries (the ADELEN group in chapter
		// 1, mission 5), and writing past 15 would throw IndexOutOfRangeException. Slots past b
		// stay null until they are removed below.
		var blocksList = new Block[15];
		// Index of the next free slot in blocksList; every case appends with blocksList[b++].
		int b = 0;
		int score = 10;
		// No case changes this, so every enemy gets offsetX 4.
		float enemy_offset = 4.0f;

		// Passed to setAttackSpeed. Some cases set it to negative values such as -1, -2 or -5,
		// which are passed on unchanged.
		float timeout = 3;
		// Passed to setAttackDelay. It stays 0 except in the cases that set it, such as
		// KARAMILLA_1 with 2.35 or ASSIS_2 with 0.55.
		float timeoutOffset = 0;
		// Passed to setBlockCount and stays -1 unless a case sets a count. A value of 0 would skip
		// the whole BlockGenerator and BaseAttack setup below, but no case here sets 0.
		int countBlocks = -1;

		// Only the chapter 1, mission 5 branch of the ADELEN group turns this on; it becomes the
		// generator's sorted flag.
		bool sort = false;

		// Created before the switch because several cases add components to the instance directly.
		GameObject instance = createEnemyInstance(enemy);

		switch(enemy)
		{
			// These three ids share one setup, and its branches are tested in order. Chapter 1
			// missions 1 and 5 are caught first, then missions below 5 (0, 2, 3, 4), then missions
			// below 14 (6 to 13). Everything else, including every other chapter, uses the final
			// branch.
			case Enemy.ADELEN:
			case Enemy.ASSIS:
			case Enemy.KANUDA:

				score = 10;
				timeout = 3f;

				if(_chapter == 1 && _mission == 1)
				{
					// Four scripted one-shot blocks with damage 0 and a fixed count of 4.
					life = 20;
					damage = 0;
					timeout = 0.5f;
					countBlocks = 4;

					// y drops by 2 after each block, so the targets are (2, 4), (2, 2), (2, 0) and
					// (2, -2).
					float y = 4;

					for(int i=0; i<4; i++)
					{
						Block block = generateBlock(1,1,1,1, 4, 1);

						block.once = true;
						block.target = new Vector2(2, y);
						// A one-element array holding the enum's default value, like every other
						// new MotionType[1] in this method.
						block.motionTypes = new BlocMoveMotionCreator.MotionType[1];
						block.motionSpeedMin = 6;
						block.showSpeed = 8;

						blocksList[b++] = block;

						y -= 2;
					}
				}
				else if(_chapter == 1 && _mission == 5)
				{
					// Eight blocks with count 8 and sorting on: three single-cell pattern blocks
					// aimed left, then five plain blocks aimed right.
					sort = true;

					life = 25;
					damage = 10;
					timeout = 0.5f;
					countBlocks = 8;

					float y = 3.5f;

					for(int i=0; i<3; i++)
					{
						Block block = generateBlock(1,1,1,1, 4, 1);
						block.once = true;
						block.motionTypes = new BlocMoveMotionCreator.MotionType[1];
						block.pattern = new int[][]{new int[]{13}};
						// Random.Range with int arguments excludes the maximum, so x is -2, -1 or
						// 0. The y values for the three blocks are 3.5, 1.3 and -0.9.
						block.target = new Vector2(UnityEngine.Random.Range(-2, 1), y);

						block.showSpeed = 5;
						block.motionSpeedMin = 5f;

						blocksList[b++] = block;
						y -= 2.2f;
					}

					y = 2;

					for(int i=0; i<5; i++)
					{
						Block block = generateBlock(1,1,1,1, 4, 1f);

						block.once = true;
						block.motionTypes = new BlocMoveMotionCreator.MotionType[1];
						// x is 1 or 2, and y runs 2, 0.5, -1, -2.5 and -4 for the five blocks.
						block.target = new Vector2(UnityEngine.Random.Range(1, 3), y);

						block.showSpeed = 5;
						block.motionSpeedMin = 5f;

						blocksList[b++] = block;
						y -= 1.5f;
					}
				}
				else if(_chapter == 1 && _mission < 5)
				{
					life = 25;
					damage = 1;
					// A default block straight from Block.Create, without the generateBlock
					// settings.
					blocksList[b++] = Block.Create();
				}
				else if(_chapter == 1 && _mission < 14)
				{
					life = 50;
					damage = 1;
					Block block = generateBlock(1,1,1,1, 4, 1);
					block.motionSpeedMin = 1.10f;
					blocksList[b++] = block;

				}
				else
				{
					life = 70;
					damage = 1;
					timeout = 2;

					Block block = generateBlock(1,1,1,1, 4, 1f);
					block.motionSpeedMin = 1.11f;
					blocksList[b++] = block;
				}

				break;

			case Enemy.EMIL:
				score = 20;
				// Chapter 1 splits only on mission 4. Other chapters below 5 get two large, slow
				// blocks, and chapter 5 onward gets a single one.
				if(_chapter == 1)
				{
					if (_mission == 4)
					{
						life = 40;
						damage = 5;

						countBlocks = 3;

						// Three fixed x columns, one per block. Each y is picked from -2 to 3,
						// since the int Range excludes 4.
						int[] angleX = new int[]{-2, 2, 6};
						Block block1 = Block.Create();
						block1.once = true;
						block1.target = new Vector2(angleX[0], UnityEngine.Random.Range(-2, 4));
						block1.motionTypes = new BlocMoveMotionCreator.MotionType[1];
						block1.minSizeX = block1.minSizeY = 2;

						// Each pattern has as many rows as the block's minSizeY and as many
						// entries per row as its minSizeX: 2 by 2 here, and 3 rows of 2 for block3
						// below.
						block1.pattern = new int[][]{new int[]{6, 6}, new int[]{6, 21}};
						blocksList[b++] = block1;

						Block block2 = Block.Create();
						block2.once = true;
						block2.target = new Vector2(angleX[1], UnityEngine.Random.Range(-2, 4));
						block2.minSizeX = block2.minSizeY = 2;
						block2.motionTypes = new BlocMoveMotionCreator.MotionType[1];

						block2.pattern = new int[][]{new int[]{6, 6}, new int[]{6, 21}};
						blocksList[b++] = block2;

						Block block3 = Block.Create();
						block3.once = true;
						block3.minSizeX = 2;
						block3.minSizeY = 3;
						block3.target = new Vector2(angleX[2], UnityEngine.Random.Range(-2, 4));
						block3.motionTypes = new BlocMoveMotionCreator.MotionType[1];
						block3.pattern = new int[][]{new int[]{6, 6}, new int[]{6, 21}, new int[]{6, 21}};

						blocksList[b++] = block3;
					}
					else
					{
						// Any chapter 1 mission other than 4: one block at most 1 by 3, with life
						// 300.
						life =300;
						damage = 8;
						timeout = 2.5f;
						Block block = generateBlock(1,1,1,1, 4, 1f);
						block.maxSizeX = 1;
						block.maxSizeY = 3;
						block.motionSpeedMin = 1.1f;
						block.showSpeed = 6;

						blocksList[b++] = block;
					}
				}
				else if(_chapter < 5)
				{
					life = 500;
					damage = 5;
					timeout = 27;

					Block block1 = generateBlock(1,1,1,1, 4, 1f);
					block1.minSizeX = 4;
					block1.minSizeY = 4;
					block1.maxSizeX = 5;
					block1.maxSizeY = 5;
					block1.motionSpeedMin = 0.4f;
					block1.motionSpeedMax = 0.5f;
					block1.showSpeed = 6;

					Block block2 = generateBlock(1,1,1,1, 4, 1f);
					block2.minSizeX = 5;
					block2.minSizeY = 5;
					block2.maxSizeX = 6;
					block2.maxSizeY = 6;
					block2.motionSpeedMin = 0.3f;
					block2.motionSpeedMax = 0.4f;
					block2.showSpeed = 6;

					blocksList[b++] = block1;
					blocksList[b++] = block2;
				}
				else
				{
					life = 760;
					damage = 7;
					timeout = 20;

					Block block = generateBlock(1,1,1,1, 4, 1f);
					block.minSizeX = 4;
					block.minSizeY = 4;
					block.maxSizeX = 6;
					block.maxSizeY = 6;
					block.motionSpeedMin = 0.3f;
					block.motionSpeedMax = 0.5f;
					block.showSpeed = 6;

					blocksList[b++] = block;
				}

				break;

			case Enemy.GARSA:
				// The same stats in every chapter, with two blocks capped at 1 by 2 and 2 by 1.
				score = 15;
				life = 100;
				damage = 3;
				timeout = 4;

				Block block41 = Block.Create();
				block41.maxSizeX = 1;
				block41.maxSizeY = 2;
				block41.motionSpeedMin = 1.1f;
				block41.motionSpeedMax = 1.25f;
				block41.showSpeed = 6;

				Block block42= Block.Create();
				block42.maxSizeX = 2;
				block42.maxSizeY = 1;
				block42.motionSpeedMin = 1f;
				block42.motionSpeedMax = 1.3f;
				block42.showSpeed = 6;

				blocksList[b++] = block41;
				blocksList[b++] = block42;

				break;

			case Enemy.FISA:

				score = 18;
				life = 200;
				damage = 3;

				float speedMax = 1;
				// Outside chapter 1 missions below 20, the timeout drops from 7 to 6 and the top
				// motion speed rises from 1 to 1.16.
				if(_chapter == 1 && _mission < 20)
				{
					timeout = 7f;
				}
				else
				{
					timeout = 6f;
					speedMax = 1.16f;
				}

				Block block43 = Block.Create();
				block43.minSizeY = 2;
				block43.maxSizeX = 3;
				block43.maxSizeY = 3;
				block43.motionSpeedMin = 0.8f;
				block43.motionSpeedMax = speedMax;
				block43.showSpeed = 6;

				blocksList[b++] = block43;
			break;

			case Enemy.FORCUS:

				score = 20;
				life = 250;
				damage = 5;
				timeout = 1.8f;

				Block block4 = generateBlock(1,1,1,1, 4, 1f);
				block4.maxSizeX = 1;
				block4.maxSizeY = 1;
				block4.motionSpeedMin = 1.7f;
				block4.motionSpeedMax = 1.9f;
				block4.showSpeed = 7;
				block4.showSpeed = 6;
				blocksList[b++] = block4;

			break;

			case Enemy.NADIA:

				score = 25;
				life = 400;
				damage = 2;
				timeout = 8f;

				Block block5 = Block.Create();
				block5.minSizeX = 2;
				block5.minSizeY = 2;
				block5.maxSizeX = 3;
				block5.maxSizeY = 3;
				block5.motionSpeedMin = 0.7f;
				block5.motionSpeedMax = 0.9f;
				block5.showSpeed = 6;

				blocksList[b++] = block5;
			break;

			case Enemy.NONNA:

				score = 25;
				life = 380;
				damage = 3;
				timeout = 2f;

				Block block6 = Block.Create();
				block6.minSizeX = 1;
				block6.minSizeY = 1;
				block6.maxSizeX = 2;
				block6.maxSizeY = 1;
				block6.motionSpeedMin = 1.8f;
				block6.motionSpeedMax = 2f;

				blocksList[b++] = block6;
			break;

			case Enemy.TOP:

				score = 55;
				life = 640;
				damage = 6;
				timeout = -1;

				Block block7 = generateBlock(1,1,1,1, 4, 1f);
				block7.minSizeX = 4;
				block7.minSizeY = 4;
				block7.maxSizeX = 6;
				block7.maxSizeY = 6;
				block7.motionSpeedMin = 0.25f;
				block7.motionSpeedMax = 0.35f;
				block7.showSpeed = 8;

				blocksList[b++] = block7;
			break;

			case Enemy.TUTIL:

				score = 30;
				life = 400;
				damage = 4;
				timeout = 1.5f;

				Block block8 = generateBlock(1,1,1,1, 4, 1f);
				block8.minSizeX = 1;
				block8.minSizeY = 1;
				block8.maxSizeX = 1;
				block8.maxSizeY = 2;
				block8.motionSpeedMin = 1.8f;
				block8.motionSpeedMax = 2f;
				block8.showSpeed = 5;

				blocksList[b++] = block8;
			break;

			case Enemy.TXAMON:

				score = 40;
				life = 550;
				damage = 3;
				timeout = 16f;

				Block block9 = generateBlock(1,1,1,1, 4, 1f);
				block9.minSizeX = 4;
				block9.minSizeY = 4;
				block9.maxSizeX = 3;
				block9.maxSizeY = 3;
				block9.motionSpeedMin = 0.6f;
				block9.motionSpeedMax = 0.75f;
				block9.showSpeed = 8;

				blocksList[b++] = block9;
			break;

			case Enemy.URZ:

				score = 50;
				life = 600;
				damage = 3;
				timeout = 12f;

				Block block10 = generateBlock(1,1,1,1, 4, 1f);
				block10.minSizeX = 2;
				block10.minSizeY = 3;
				block10.maxSizeX = 4;
				block10.maxSizeY = 4;
				block10.motionSpeedMin = 0.6f;
				block10.motionSpeedMax = 0.8f;
				block10.showSpeed = 7;

				blocksList[b++] = block10;
			break;

			case Enemy.ZIRAB:

				score = 40;
				life = 750;
				damage = 3;
				timeout = 17f;

				Block block11 = generateBlock(1,1,1,1, 4, 1f);
				block11.minSizeX = 2;
				block11.minSizeY = 5;
				block11.maxSizeX = 2;
				block11.maxSizeY = 6;
				block11.motionSpeedMin = 0.5f;
				block11.motionSpeedMax = 0.7f;
				block11.showSpeed = 7;

				blocksList[b++] = block11;

				Block block12 = generateBlock(1,1,1,1, 4, 1f);
				block12.minSizeX = 2;
				block12.minSizeY = 4;
				block12.maxSizeX = 3;
				block12.maxSizeY = 6;
				block12.motionSpeedMin = 0.4f;
				block12.motionSpeedMax = 0.6f;
				block12.showSpeed = 7;

				blocksList[b++] = block12;
			break;

			case Enemy.OZORA:
				score = 70;
				life = 750;
				damage = 3;
				timeout = -1f;

				Block block13 = generateBlock(1,1,1,1, 4, 1f);
				block13.minSizeX = 4;
				block13.minSizeY = 4;
				block13.maxSizeX = 4;
				block13.maxSizeY = 5;
				block13.motionSpeedMin = 0.8f;
				block13.motionSpeedMax = 1.0f;
				block13.showSpeed = 5;
				block13.showOffset = new Vector2(-1.5f, 0);
				block13.delay = 5f;

				blocksList[b++] = block13;
			break;

			case Enemy.VOLG:
				score = 60;
				life = 750;
				damage = 3;
				timeout = -1f;

				Block block14 = generateBlock(1,1,1,1, 4, 1f);
				block14.minSizeX = 4;
				block14.minSizeY = 6;
				block14.maxSizeX = 8;
				block14.maxSizeY = 8;
				block14.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block14.motionSpeedMin = 0.2f;
				block14.motionSpeedMax = 0.35f;
				block14.showSpeed = 5;

				blocksList[b++] = block14;
			break;

			case Enemy.BOAK:

				score = 120;
				timeout = -5;
				life = 1700;
				damage = 2;
				countBlocks = -1;

				Block block15 = Block.Create();
				block15.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block15.showSpeed = 8;

				// Added before the chapter check so both branches can fill in its enemy list and
				// creation time.
				ConveyorAttack conveyorAttack = instance.AddComponent<ConveyorAttack>();

				// Chapter 8 and later get larger blocks, life 2000, a different spawn list and
				// creationTime 40 instead of 32.
				if(_chapter < 8)
				{
					block15.motionSpeedMin = 0.16f;
					block15.motionSpeedMax = 0.3f;

					block15.minSizeX = 4;
					block15.minSizeY = 4;

					block15.maxSizeX = 6;
					block15.maxSizeY = 6;

					// The random pick runs once here, so this instance's conveyor list stays fixed
					// for its lifetime.
					conveyorAttack.enemies = new int[]{EnemyCreator.getRandomEnemySweet(Enemy.ADELEN, Enemy.KANUDA), Enemy.ZIRAB};

					conveyorAttack.creationTime = 32;
				}
				else
				{
					life = 2000;
					block15.motionSpeedMin = 0.16f;
					block15.motionSpeedMax = 0.3f;

					block15.minSizeX = 5;
					block15.minSizeY = 5;

					block15.maxSizeX = 7;
					block15.maxSizeY = 7;

					conveyorAttack.enemies = new int[]{Enemy.EMIL, Enemy.NONNA, Enemy.URZ};

					conveyorAttack.creationTime = 40;
				}

				blocksList[b++] = block15;
			break;

			case Enemy.BOAK_BG:

				score = 200;
				timeout = -5;
				life = 2200;
				damage = 2;
				countBlocks = -1;

				Block block16 = Block.Create();
				block16.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				blocksList[b++] = block16;

				ConveyorAttack conveyor2Attack = instance.AddComponent<ConveyorAttack>();

				// Before chapter 8 the conveyor draws from four enemies; from chapter 8 on, life
				// rises to 2600 and it draws from six second-form enemies.
				if(_chapter < 8)
				{
					block16.motionSpeedMin = 0.2f;
					block16.motionSpeedMax = 0.3f;

					block16.minSizeX = 5;
					block16.minSizeY = 5;

					block16.maxSizeX = 6;
					block16.maxSizeY = 6;
					conveyor2Attack.enemies = new int[]{Enemy.ZIRAB, Enemy.TUTIL, Enemy.TXAMON, Enemy.OZORA};

					conveyor2Attack.creationTime = 40;
				}
				else
				{
					life = 2600;

					block16.motionSpeedMin = 0.22f;
					block16.motionSpeedMax = 0.3f;

					block16.minSizeX = 4;
					block16.minSizeY = 4;

					block16.maxSizeX = 6;
					block16.maxSizeY = 6;
					conveyor2Attack.enemies = new int[]{Enemy.GARSA_2, Enemy.NEDIA, Enemy.FISA_2, Enemy.PATTA, Enemy.ASSIS_2, Enemy.ZIRAB_2};
					conveyor2Attack.creationTime = 40;
				}
			break;

			case Enemy.QUEN:

				score = 20;
				life = 1;
				damage = 1;
				countBlocks = 1;

				// One 9 by 9 block that appears immediately, does not move, is shown once as a
				// child, and has a fixed count of 1.
				Block block17 = Block.Create();
				block17.showTypes = new ShowBlockMotion.ShowType[]{ShowBlockMotion.ShowType.Immediately};
				block17.motionTypes = new BlocMoveMotionCreator.MotionType[]{BlocMoveMotionCreator.MotionType.Null};
				block17.minSizeX = 9;
				block17.minSizeY = 9;
				// Derived from the size just set, giving (-9, 9).
				block17.showOffset = new Vector2(-block17.minSizeX, block17.minSizeY);
				block17.once = true;
				block17.asChild = true;
				block17.target = GMath.VECTOR_NULL;

				blocksList[b++] = block17;

				// Added in this case, before the shared BaseAttack lookup below.
				instance.AddComponent<BlockAttack>();

			break;

			case Enemy.KARAMILLA_1:

				score = 220;
				// Only the chapter 1 branch sets a block delay. In the other branch, chapter 8
				// lowers the timeout from 24 to 22.
				timeoutOffset = 2.35f;

				if(_chapter == 1)
				{
					life = 650;
					damage = 6;
					timeout = 14f;

					Block block18 = generateBlock(1,1,1,1, 4, 1f);
					block18.motionTypes = new BlocMoveMotionCreator.MotionType[1];
					block18.minSizeX = 4;
					block18.minSizeY = 4;
					block18.maxSizeX = 5;
					block18.maxSizeY = 5;
					block18.motionSpeedMin = 0.95f;
					block18.motionSpeedMax = 1.10f;
					block18.showOffset = new Vector2(-2, 0);
					block18.showSpeed = 7;
					block18.delay = 6;

					blocksList[b++] = block18;
				}
				else
				{
					life = 2350;
					damage = 5;
					timeout = 24;

					Block block18 = generateBlock(1,1,1,1, 4, 1f);
					block18.motionTypes = new BlocMoveMotionCreator.MotionType[1];
					block18.minSizeX = 6;
					block18.minSizeY = 6;
					block18.maxSizeX = 9;
					block18.maxSizeY = 9;
					block18.motionSpeedMin = 0.1f;
					block18.motionSpeedMax = 0.3f;
					block18.showOffset = new Vector2(-1, 0);
					block18.showSpeed = 7;

					if(_chapter == 8)
						timeout = 22;

					blocksList[b++] = block18;
				}
				break;

			case Enemy.KARAMILLA_2:

				score = 2000;

				// Added before the mission check. Both branches end with the same four-enemy list
				// and differ in creationTime: 20 for chapter 1 mission 24, and 15 otherwise.
				KaramillaAttack karamillaAttack = instance.AddComponent<KaramillaAttack>();
				karamillaAttack.enemies = new int[]{Enemy.KAWTIL, Enemy.TXAWTIL, Enemy.KAUTIL, Enemy.TIWTIL};

				if(_chapter == 1 && _mission == 24)
				{
					life = 5000;
					damage = 8;
					timeout = 20f;
					Block block18 = Block.Create();
					block18.showSpeed = 8;
					block18.motionSpeedMin = 0.3f;
					block18.motionSpeedMax = 0.5f;
					block18.minSizeX = 4;
					block18.minSizeY = 4;
					block18.maxSizeX = 6;
					block18.maxSizeY = 6;
					blocksList[b++] = block18;

					karamillaAttack.creationTime = 20;
				}
				else
				{
					life = 6500;
					damage = 5;
					timeout = -1;

					Block block18 = Block.Create();
					block18.showSpeed = 8;
					block18.motionSpeedMin = 0.2f;
					block18.motionSpeedMax = 0.3f;
					block18.minSizeX = 5;
					block18.minSizeY = 5;
					block18.maxSizeX = 7;
					block18.maxSizeY = 8;
					block18.delay = 5f;
					blocksList[b++] = block18;

					karamillaAttack.creationTime = 15;
					karamillaAttack.enemies = new int[]{Enemy.KAWTIL, Enemy.TXAWTIL, Enemy.KAUTIL, Enemy.TIWTIL};
				}
			break;

			case Enemy.KAUTIL:

				score = 10;
				life = 20;
				damage = 1;
				timeout = 7f;

				Block block19 = generateBlock(1,1,1,1, 4, 1f);
				block19.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block19.minSizeX = 1;
				block19.minSizeY = 1;
				block19.motionSpeedMin = 1.5f;
				block19.showSpeed = 5;
				blocksList[b++] = block19;
			break;

			case Enemy.KAWTIL:

				score = 10;
				life = 40;
				damage = 2;
				timeout = 15f;
				Block block20 = generateBlock(1,1,1,1, 4, 1f);
				block20.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block20.minSizeX = 3;
				block20.minSizeY = 3;
				block20.motionSpeedMin = 0.8f;
				block20.motionSpeedMax = 1f;
				block20.showSpeed = 5;
				blocksList[b++] = block20;
			break;

			case Enemy.TXAWTIL:
				score = 10;
				life = 30;
				damage = 3;
				timeout = 5f;

				Block block21 = generateBlock(1,1,1,1, 4, 1f);
				block21.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block21.maxSizeX = 1;
				block21.maxSizeY = 1;
				block21.motionSpeedMin = 1f;
				block21.motionSpeedMin = 1.4f;
				block21.showSpeed = 7;
				blocksList[b++] = block21;
			break;

			// Matches TXAWTIL above except for life, 25 instead of 30.
			case Enemy.TIWTIL:

				score = 10;
				life = 25;
				damage = 3;
				timeout = 5f;

				Block block22 = generateBlock(1,1,1,1, 4, 1f);
				block22.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block22.maxSizeX = 1;
				block22.maxSizeY = 1;
				block22.motionSpeedMin = 1f;
				block22.motionSpeedMin = 1.4f;
				block22.showSpeed = 7;
				blocksList[b++] = block22;
			break;

			case Enemy.ASSIS_2:
				score = 100;
				timeoutOffset = 0.55f;
				life = 1250;
				damage = 2;
				timeout = -1;

				Block block23 = generateBlock(1,1,1,1, 4, 1f);
				block23.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block23.minSizeX = 5;
				block23.minSizeY = 5;
				block23.maxSizeX = 7;
				block23.maxSizeY = 7;
				block23.motionSpeedMin = 0.4f;
				block23.motionSpeedMax = 0.7f;
				block23.delay = 26;
				block23.showOffset = new Vector2(-0.5f, 0);
				block23.showSpeed = 7;

				Block block24 = generateBlock(1,1,1,1, 4, 1f);
				block24.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block24.minSizeX = 5;
				block24.minSizeY = 5;
				block24.maxSizeX = 5;
				block24.maxSizeY = 5;
				block24.motionSpeedMin = 0.3f;
				block24.motionSpeedMax = 0.5f;
				block24.delay = 20;
				block24.showOffset = new Vector2(-0.5f, 0);
				block24.showSpeed = 7;

				// From chapter 7 on, life rises to 1450 and block23's delay drops from 26 to 22.
				if(_chapter > 6)
				{
					life = 1450;
					block23.delay = 22;
				}

				blocksList[b++] = block23;
				blocksList[b++] = block24;
			break;

			case Enemy.GARSA_2:
				score = 85;
				timeoutOffset = 1.15f;
				life = 890;
				damage = 2;
				timeout = -2;

				Block block25 = generateBlock(1,1,1,1, 4, 1f);
				block25.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block25.minSizeX = 7;
				block25.minSizeY = 7;
				block25.maxSizeX = 8;
				block25.maxSizeY = 8;
				block25.motionSpeedMin = 0.67f;
				block25.motionSpeedMax = 0.87f;
				block25.showOffset = new Vector2(-1, 0);
				block25.showSpeed = 7;
				block25.delay = 31;

				Block block26 = generateBlock(1,1,1,1, 4, 1f);
				block26.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block26.minSizeX = 5;
				block26.minSizeY = 5;
				block26.maxSizeX = 6;
				block26.maxSizeY = 6;
				block26.motionSpeedMin = 0.77f;
				block26.motionSpeedMax = 0.97f;
				block26.showOffset = new Vector2(-1, 0);
				block26.showSpeed = 7;
				block26.delay = 25;

				// From chapter 7 on, life rises to 970 and block26's delay drops from 25 to 22.
				if(_chapter > 6)
				{
					life = 970;
					block26.delay = 22;
				}

				blocksList[b++] = block25;
				blocksList[b++] = block26;

			break;

			case Enemy.FISA_2:

				score = 110;
				timeoutOffset = 0.8f;
				life = 860;
				damage = 2;
				timeout = -1;

				Block block27 = generateBlock(1,1,1,1, 4, 1f);
				block27.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block27.minSizeX = 4;
				block27.minSizeY = 6;
				block27.maxSizeX = 7;
				block27.maxSizeY = 9;
				block27.motionSpeedMin = 0.8f;
				block27.motionSpeedMin = 1.1f;
				block27.delay = 24;
				block27.showOffset = new Vector2(-0.5f, 0);
				block27.showSpeed = 7;

				// From chapter 7 on, life rises to 1100 and the delay drops from 24 to 20.
				if(_chapter > 6)
				{
					life = 1100;
					block27.delay = 20;
				}

				blocksList[b++] = block27;
			break;


			case Enemy.NEDIA:

				score = 90;
				timeoutOffset = 0.5f;
				life = 700;
				damage = 2;
				timeout = -2;

				Block block28 = generateBlock(1,1,1,1, 4, 1f);
				block28.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block28.minSizeX = 6;
				block28.minSizeY = 7;
				block28.maxSizeX = 9;
				block28.maxSizeY = 9;
				block28.motionSpeedMin = 0.03f;
				block28.motionSpeedMin = 0.04f;
				block28.showSpeed = 7;
				block28.delay = 25;
				block28.showOffset = new Vector2(-0.5f, -3);

				// From chapter 7 on, life rises to 770 and the delay drops from 25 to 22.
				if(_chapter > 6)
				{
					life = 770;
					block28.delay = 22;
				}

				blocksList[b++] = block28;
			break;

			case Enemy.NONNA_2:

				score = 110;
				life = 550;
				damage = 4;
				timeout = 1.9f;

				Block block29 = generateBlock(1,1,1,1, 4, 1f);
				// Two motion types, where most cases use the single default entry.
				block29.motionTypes = new BlocMoveMotionCreator.MotionType[]{BlocMoveMotionCreator.MotionType.Linear, BlocMoveMotionCreator.MotionType.Arc};
				block29.maxSizeX = 1;
				block29.maxSizeY = 2;
				block29.motionSpeedMin = 1.1f;
				block29.motionSpeedMax = 1.5f;
				block29.showSpeed = 6;

				// From chapter 7 on, life rises to 770 and the timeout drops from 1.9 to 1.6.
				if(_chapter > 6)
				{
					life = 770;
					timeout = 1.6f;
				}

				blocksList[b++] = block29;
			break;

			case Enemy.PATTA:

				score = 130;
				life = 1000;
				damage = 6;
				timeout = -1;

				Block block30 = generateBlock(1,1,1,1, 4, 1f);
				block30.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block30.minSizeX = 6;
				block30.minSizeY = 6;
				block30.maxSizeX = 8;
				block30.maxSizeY = 8;
				block30.motionSpeedMin = 0.2f;
				block30.motionSpeedMin = 0.5f;
				block30.delay = 27;
				block30.showOffset = new Vector2(-1, 0);
				block30.showSpeed = 7;

				// From chapter 7 on, life rises to 1500 and the delay drops from 27 to 23.
				if(_chapter > 6)
				{
					life = 1500;
					block30.delay = 23;
				}

				blocksList[b++] = block30;
			break;

			case Enemy.PAWTA:

				score = 150;
				life = 1400;
				damage = 8;
				timeout = 9;
				timeoutOffset = 1.15f;

				Block block31 = generateBlock(1,1,1,1, 4, 1f);
				block31.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block31.motionSpeedMin = 0.7f;
				block31.motionSpeedMax = 0.9f;
				block31.showSpeed = 7;
				block31.minSizeX = 2;
				block31.minSizeY = 3;
				// Four pattern blocks with the same speeds, sized 2 by 3, 2 by 2, 3 by 2 and 3 by
				// 2 (width by height).
				block31.pattern = new int[][]
				{
					new int[]{7, 21},
					new int[]{7, 21},
					new int[]{21, 21}
				};
			
				Block block32 = generateBlock(1,1,1,1, 4, 1f);
				block32.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block32.motionSpeedMin = 0.7f;
				block32.motionSpeedMax = 0.9f;
				block32.showSpeed = 7;
				block32.minSizeX = 2;
				block32.minSizeY = 2;
				block32.pattern = new int[][]
				{
					new int[]{21, 21},
					new int[]{21, 21}
				};
			
				Block block33 = generateBlock(1,1,1,1, 4, 1f);
				block33.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block33.motionSpeedMin = 0.7f;
				block33.motionSpeedMax = 0.9f;
				block33.showSpeed = 7;
				block33.minSizeX = 3;
				block33.minSizeY = 2;
				block33.pattern = new int[][]
				{
					new int[]{7, 21, 7},
					new int[]{21, 21, 21}
				};
			
				Block block34 = generateBlock(1,1,1,1, 4, 1f);
				block34.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block34.motionSpeedMin = 0.7f;
				block34.motionSpeedMax = 0.9f;
				block34.showSpeed = 7;
				block34.minSizeX = 3;
				block34.minSizeY = 2;
				block34.pattern = new int[][]
				{
					new int[]{7, 21, 21},
					new int[]{21, 21, 7}
				};

				// Only chapter 8 exactly raises life, to 1650; the blocks stay the same.
				if(_chapter == 8)
					life = 1650;

			blocksList[b++] = block31;
			blocksList[b++] = block32;
			blocksList[b++] = block33;
			blocksList[b++] = block34;

			break;

			case Enemy.TOP_2:

				// The same in every chapter: one fast block with linear and arc motion.
				score = 130;
				life = 550;
				damage = 8;
				timeout = 1.6f;

				Block block35 = generateBlock(1,1,1,1, 4, 1f);
				block35.motionTypes = new BlocMoveMotionCreator.MotionType[]{BlocMoveMotionCreator.MotionType.Linear, BlocMoveMotionCreator.MotionType.Arc};
				block35.motionSpeedMin = 2;
				block35.motionSpeedMax = 2.2f;
				block35.showSpeed = 6;

				blocksList[b++] = block35;
			break;

			case Enemy.TUTIL_2:
				score = 155;
				life = 850;
				damage = 7;
				timeout = 1.4f;

				Block block36 = generateBlock(1,1,1,1, 4, 1f);
				block36.motionTypes = new BlocMoveMotionCreator.MotionType[]{BlocMoveMotionCreator.MotionType.Linear, BlocMoveMotionCreator.MotionType.Arc};
				block36.motionSpeedMin = 2;
				block36.motionSpeedMax = 2.3f;
				block36.showSpeed = 6;

				// From chapter 7 on, life rises to 950 and the timeout drops from 1.4 to 1.3.
				if(_chapter > 6)
				{
					life = 950;
					timeout = 1.3f;
				}

				blocksList[b++] = block36;
				break;
			case Enemy.TXAMON_2:

				score = 140;
				life = 1040;
				damage = 5;
				timeout = -1;

				Block block37 = generateBlock(1,1,1,1, 4, 1f);
				block37.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block37.minSizeX = 8;
				block37.minSizeY = 8;
				block37.maxSizeX = 10;
				block37.maxSizeY = 10;
				block37.motionSpeedMin = 0.4f;
				block37.motionSpeedMax = 0.6f;
				block37.showSpeed = 8;
				block37.delay = 42;
				block37.showOffset = new Vector2(-1.5f, 0);

				Block block38 = generateBlock(1,1,1,1, 4, 1f);
				block38.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block38.minSizeX = 6;
				block38.minSizeY = 6;
				block38.maxSizeX = 7;
				block38.maxSizeY = 7;
				block38.motionSpeedMin = 0.3f;
				block38.motionSpeedMax = 0.5f;
				block38.showSpeed = 8;
				block38.delay = 30;
				block38.showOffset = new Vector2(-1.5f, 0);

				// From chapter 7 on, life rises to 1340 and the delays drop from 42 and 30 to 35
				// and 28.
				if(_chapter > 6)
				{
					life = 1340;
					block37.delay = 35;
					block38.delay = 28;
				}

				blocksList[b++] = block37;
				blocksList[b++] = block38;
			break;

			case Enemy.TIWTIL_SMART:
			case Enemy.TXAWTIL_SMART:
				// Both smart variants share this setup: two small, slow blocks of at most 1 by 1
				// and 1 by 2.
				score = 10;
				life = 35;
				damage = 4;
				timeout = 4f;

				Block block44 = generateBlock(1,1,1,1, 4, 1f);
				block44.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block44.maxSizeX = 1;
				block44.maxSizeY = 1;
				block44.motionSpeedMin = 0.1f;
				block44.motionSpeedMax = 0.3f;
				block44.showSpeed = 7;
				blocksList[b++] = block44;

				Block block45 = generateBlock(1,1,1,1, 4, 1f);
				block45.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block45.maxSizeX = 1;
				block45.maxSizeY = 2;
				block45.motionSpeedMin = 0.1f;
				block45.motionSpeedMax = 0.2f;
				block45.showSpeed = 7;
				blocksList[b++] = block45;
			break;

			case Enemy.ZIRAB_2:

				score = 280;
				life = 1440;
				damage = 2;
				timeout = -1;

				Block block39 = generateBlock(1,1,1,1, 4, 1f);
				block39.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block39.minSizeX = 8;
				block39.minSizeY = 8;
				block39.maxSizeX = 11;
				block39.maxSizeY = 11;
				block39.motionSpeedMin = 0.3f;
				block39.motionSpeedMax = 0.6f;
				block39.showSpeed = 8;
				block39.delay = 40;
				block39.showOffset = new Vector2(-1.5f, 0);

				Block block40 = generateBlock(1,1,1,1, 4, 1f);
				block40.motionTypes = new BlocMoveMotionCreator.MotionType[1];
				block40.minSizeX = 5;
				block40.minSizeY = 5;
				block40.maxSizeX = 6;
				block40.maxSizeY = 6;
				block40.motionSpeedMin = 0.7f;
				block40.motionSpeedMax = 1f;
				block40.showSpeed = 8;
				block40.delay = 15;
				block40.showOffset = new Vector2(-1.5f, 0);

				// The generator receives five entries: block39 three times, then block40 twice.
				blocksList[b++] = block39;
				blocksList[b++] = block39;
				blocksList[b++] = block39;
				blocksList[b++] = block40;
				blocksList[b++] = block40;
			break;
		}

		//Remove NULL from block list
		if(countBlocks != 0)
		{
			// This runs for every case shown, since none leaves countBlocks at 0. The null tail
			// past index b is dropped, and the appended blocks keep their order.
			blocksList = Converter.removeValueFromArray(blocksList, null);

			// Each generated enemy gets its own BlockGenerator, all sharing the same blocks prefab
			// array.
			BlockGenerator generator = instance.AddComponent<BlockGenerator>();
			generator.setBlockObjects(blocks);
			generator.setBlocks(blocksList);
			generator.sorted = sort;

			// The object must already carry a BaseAttack, either from the prefab or as a component
			// added above that derives from it. If none is found, GetComponent returns null and
			// the next call throws NullReferenceException.
			BaseAttack attack = instance.GetComponent<BaseAttack>();
			// These setters receive the values the switch chose: the count, the timeout, the
			// generator just built, and timeoutOffset.
			attack.setBlockCount(countBlocks);
			attack.setAttackSpeed(timeout);
			attack.setBlockgenerator(generator);
			attack.setAttackDelay(timeoutOffset);	
		}


		// Runs after the attack setup for every id, including ids no case handles.
		generateEnemyCharacteristic(enemy, instance, life, damage, score, enemy_offset, dieable, current);

		return instance;
	}

	/// <summary>
	/// Adds a new Enemy component to the target and copies the stats onto it. life and lifeDefault
	/// start equal, for example 640 for TOP.
	/// </summary>
	private void generateEnemyCharacteristic(int id, GameObject target, float life, float damage, int score, float enemyOffsetX, bool dieable = true, bool current = true)
	{
		Enemy enemyInstance = target.AddComponent<Enemy>();

		enemyInstance.life = enemyInstance.lifeDefault = life;
		enemyInstance.id = id;
		enemyInstance.damage = damage;
		enemyInstance.dieable = dieable;
		enemyInstance.current = current;
		enemyInstance.offsetX = enemyOffsetX;
		enemyInstance.score = score;

	}

	/// <summary>
	/// Builds a Block through Block.Create with size bounds, show speed and minimum motion speed.
	/// Every call here passes 1,1,1,1,4,1, which equals the defaults, so each call yields a 1 by 1
	/// block with showSpeed 4 and motionSpeedMin 1 that the caller then adjusts.
	/// </summary>
	private Block generateBlock(int minX = 1, int minY = 1, int maxX = 1, int maxY = 1, float showSpeed = 4, float motionSpeed = 1)
	{
		Block block = Block.Create();
		block.minSizeX = minX;
		block.minSizeY = minY;
		block.maxSizeX = maxX;
		block.maxSizeY = maxY;
		block.showSpeed = showSpeed;
		// motionSpeedMax is not set here, so it keeps whatever Block.Create gave it.
		block.motionSpeedMin = motionSpeed;

		return block;
	}
}
