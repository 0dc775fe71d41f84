/*
 * Defines the tasks and enemy list for each of the 24 missions of this chapter, chosen by the
 * mission number that init stored. getTasks resets the id counter and builds tasks through the
 * base class helpers, so ids restart at 0 on each call. getEnemies fills a 15-slot buffer from
 * index 0 and hands it to Converter.removeValueFromArray with -1, the value used to mark unused
 * slots. Several missions name a boss id in getTasks that also appears in their enemy list, as
 * mission 8 with 17 and mission 18 with 24.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chapter1 : Chapter {

	public override List<BaseTask> getTasks() {
		// Without this reset the ids would keep counting from the previous call on the same
		// instance; here mission 1 gives its two tasks ids 0 and 1.
		id=0;
		List<BaseTask> tasks = new List<BaseTask>();

		switch(_mission) {
		case 1:
			// Arguments reach generateTask as type, count, param1, param2; for CandyTask types
			// param1 becomes the color, so mission 9's generateTask(1, 9, 1) passes count 9 and
			// param1 1.
			tasks.Add(generateTask(1, 4));
			tasks.Add(generateTaskBoss());
			break;
		case 2:
			tasks.Add(generateTaskBoss());
			break;
		case 3:
			tasks.Add(generateTaskBoss(-1, 2));
			break;
		case 4:
			tasks.Add(generateTaskBomb((int)Color.colors.Bomb, 4));
			tasks.Add(generateTaskBoss());
			break;
		case 5:
			tasks.Add(generateTask(1, 5));
			tasks.Add(generateTaskBoss());
			break;
		case 6:
			tasks.Add(generateTaskBoss(-1, 2));
			break;
		case 7:
			tasks.Add(generateTask(1, 15));
			break;
		case 8:
			// A boss id other than -1 sets the task name, here "Enemy17"; passing -1 leaves the
			// name and subBosses unset so only the count applies.
			tasks.Add(generateTaskBoss(17));
			break;
		case 9:
			tasks.Add(generateTask(1, 9, 1));
			break;
		case 10:
			tasks.Add(generateTaskBoss(19));
			break;
		case 11:
			tasks.Add(generateTask(2, 30));
			break;
		case 12:
			tasks.Add(generateTask(1, 8, 2));
			tasks.Add(generateTask(1, 8, 3));
			break;
		case 13:
			tasks.Add(generateTaskBoss(-1, 3));
			break;
		case 14:
			tasks.Add(generateTask(1, 12, 8));
			break;
		case 15:
			tasks.Add(generateTaskBoss(35));
			tasks.Add(generateTask(3, 0, -1, 7));
			break;
		case 16:
			tasks.Add(generateTask(1, 40));
			break;
		case 17:
			tasks.Add(generateTask(1, 18, 3));
			tasks.Add(generateTaskBomb((int)Color.colors.Magnet, 5));
			break;
		case 18:
			tasks.Add(generateTaskBoss(24));
			break;
		case 19:
			tasks.Add(generateTask(7));
			break;
		case 20:
			tasks.Add(generateTask(2, 80));
			tasks.Add(generateTaskBomb((int)Color.colors.Palitra, 10));
			break;
		case 21:
			tasks.Add(generateTask(1, 20, 2));
			tasks.Add(generateTask(1, 20, 1));
			break;
		case 22:
			tasks.Add(generateTaskBoss(-1, 3));
			// The count defaults to -1 here, while the other helpers default it to 0.
			tasks.Add(generateTaskDefender(Equipments.Anita));
			break;
		case 23:
			tasks.Add(generateTaskBoss(9));
			break;
		case 24:
			tasks.Add(generateTaskBoss(10));
			break;
		}
		// A mission outside 1 to 24 matches no case and returns an empty list, not null.
		return tasks;
	}

	public override int[] getEnemies() {
		// Each mission here writes at most four entries into these 15 slots; writing a sixteenth
		// would throw IndexOutOfRangeException.
		int[] enemies = new int[15] {-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
		int i=0;
		switch(_mission) {
		case 1:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			break;
		case 2:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			break;
		case 3:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			break;
		case 4:
			enemies[i++] = 30;
			break;
		case 5:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			break;
		case 6:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 18;
			break;
		case 7:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 18;
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 18;
			break;
		case 8:
			// Mission 8 alone passes 16 as the second argument to getRandomEnemySweet instead of
			// 17.
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 16);
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 16);
			enemies[i++] = 17;
			break;
		case 9:
			enemies[i++] = 18;
			break;
		case 10:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 19;
			break;
		case 11:
			enemies[i++] = 18;
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 19;
			break;
		case 12:
			enemies[i++] = 19;
			enemies[i++] = 18;
			enemies[i++] = 19;
			break;
		case 13:
			enemies[i++] = 19;
			enemies[i++] = 18;
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			break;
		case 14:
			enemies[i++] = 18;
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 19;
			break;
		case 15:
			enemies[i++] = 19;
			enemies[i++] = 19;
			enemies[i++] = 35;
			break;
		case 16:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 18;
			break;
		case 17:
			enemies[i++] = 18;
			enemies[i++] = 19;
			break;
		case 18:
			enemies[i++] = 19;
			enemies[i++] = 24;
			break;
		case 19:
			enemies[i++] = 30;
			enemies[i++] = 19;
			enemies[i++] = 24;
			break;
		case 20:
			enemies[i++] = 19;
			enemies[i++] = 24;
			enemies[i++] = 18;
			break;
		case 21:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 24;
			enemies[i++] = 18;
			break;
		case 22:
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 24;
			enemies[i++] = 18;
			break;
		case 23:
			enemies[i++] = 19;
			enemies[i++] = 9;
			break;
		case 24:
			enemies[i++] = 10;
			break;
		}
		// Filled entries form a prefix from index 0 and the rest stay -1, so an enemy id of -1
		// could not be told apart from an empty slot.
		return Converter.removeValueFromArray(enemies, -1);
	}
}
