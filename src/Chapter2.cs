/*
 * Defines the tasks and enemy lists for the 24 missions of this chapter in the same shape as
 * Chapter1: getTasks resets the id counter and adds tasks through the base helpers, and getEnemies
 * fills a -1 padded 15-slot buffer before passing it to Converter.removeValueFromArray with -1.
 * Missions here carry up to three tasks and up to six enemies.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chapter2 : Chapter {

	public override List<BaseTask> getTasks() {
		// Ids restart at 0 on each call, so mission 23's three tasks get 0, 1 and 2 in the order
		// they are added.
		id=0;
		List<BaseTask> tasks = new List<BaseTask>();

		switch(_mission) {
		case 1:
			tasks.Add(generateTaskBoss(24));
			break;
		case 2:
			tasks.Add(generateTaskBoss(20, 3));
			break;
		case 3:
			tasks.Add(generateTask(1, 120));
			// The defender id is stored in the task's bomb field, and 20 becomes maxCount.
			tasks.Add(generateTaskDefender(Equipments.Martin, 20));
			break;
		case 4:
			tasks.Add(generateTask(2, 150));
			break;
		case 5:
			tasks.Add(generateTask(1, 20, 12));
			tasks.Add(generateTaskBoss(-1, 3));
			break;
		case 6:
			tasks.Add(generateTaskBoss(11, 3));
			break;
		case 7:
			tasks.Add(generateTaskBoss(34));
			break;
		case 8:
			tasks.Add(generateTaskBoss(-1, 3));
			break;
		case 9:
			tasks.Add(generateTask(2, 180));
			tasks.Add(generateTask(1, 40, 3));
			tasks.Add(generateTask(1, 60, 4));
			break;
		case 10:
			// param1 2 and param2 5 travel to generateTask; param2 is read only when the type
			// equals BaseTask.LENGTH, where it becomes the CandyTask length.
			tasks.Add(generateTask(3, 3, 2, 5));
			tasks.Add(generateTask(3, 3, 4, 5));
			tasks.Add(generateTask(3, 0, -1, 7));
			break;
		case 11:
			tasks.Add(generateTask(1, 160, 2));
			break;
		case 12:
			tasks.Add(generateTaskBomb((int)Color.colors.Bomb, 50));
			break;
		case 13:
			tasks.Add(generateTaskBoss(34));
			break;
		case 14:
			tasks.Add(generateTask(1, 45, 12));
			tasks.Add(generateTask(1, 80, 5));
			break;
		case 15:
			tasks.Add(generateTask(2, 200));
			tasks.Add(generateTask(1, 50, 2));
			break;
		case 16:
			tasks.Add(generateTask(1, 260));
			break;
		case 17:
			tasks.Add(generateTaskBoss(6));
			break;
		case 18:
			// The first bomb task sets only a length of 7, with count 0 and color -1; the second
			// sets count 4 and color 1, with length 0.
			tasks.Add(generateTaskBomb((int)Color.colors.Bomb, 0, -1, 7));
			tasks.Add(generateTaskBomb((int)Color.colors.Bomb, 4, 1));
			break;
		case 19:
			tasks.Add(generateTask(1, 280));
			tasks.Add(generateTask(3, 4, 3, 5));
			break;
		case 20:
			tasks.Add(generateTask(2, 300));
			tasks.Add(generateTask(1, 40, 8));
			break;
		case 21:
			tasks.Add(generateTaskDefender(Equipments.Wind, 36));
			tasks.Add(generateTask(1, 25, 12));
			break;
		case 22:
			// With bossId -1 the task gets no name or subBosses, so only maxCount 5 is set.
			tasks.Add(generateTaskBoss(-1, 5));
			break;
		case 23:
			tasks.Add(generateTask(1, 25, 7));
			tasks.Add(generateTask(1, 300));
			tasks.Add(generateTask(1, 50, 5));
			break;
		case 24:
			tasks.Add(generateTask(2, 420));
			tasks.Add(generateTask(1, 55, 10));
			break;
		}
		return tasks;
	}

	public override int[] getEnemies() {
		// Mission 10 writes the most entries here, six, still within the 15 slots.
		int[] enemies = new int[15] {-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1};
		int i=0;
		switch(_mission) {
		case 1:
			enemies[i++] = 19;
			enemies[i++] = 18;
			enemies[i++] = 24;
			break;
		case 2:
			enemies[i++] = 20;
			break;
		case 3:
			enemies[i++] = 20;
			enemies[i++] = 19;
			enemies[i++] = 20;
			break;
		case 4:
			enemies[i++] = 18;
			enemies[i++] = 26;
			enemies[i++] = 24;
			enemies[i++] = 20;
			break;
		case 5:
			enemies[i++] = 26;
			enemies[i++] = 18;
			enemies[i++] = 19;
			break;
		case 6:
			enemies[i++] = 24;
			enemies[i++] = 20;
			enemies[i++] = 19;
			break;
		case 7:
			enemies[i++] = 20;
			enemies[i++] = 34;
			break;
		case 8:
			enemies[i++] = 26;
			enemies[i++] = 20;
			enemies[i++] = 21;
			break;
		case 9:
			enemies[i++] = 20;
			enemies[i++] = 18;
			enemies[i++] = 26;
			break;
		case 10:
			// The buffer holds repeated ids; only -1 is passed for removal.
			enemies[i++] = 30;
			enemies[i++] = 26;
			enemies[i++] = 30;
			enemies[i++] = 26;
			enemies[i++] = 30;
			enemies[i++] = 26;
			break;
		case 11:
			enemies[i++] = 21;
			enemies[i++] = 24;
			enemies[i++] = 20;
			break;
		case 12:
			enemies[i++] = 26;
			enemies[i++] = 19;
			enemies[i++] = 20;
			break;
		case 13:
			enemies[i++] = 21;
			enemies[i++] = 34;
			break;
		case 14:
			enemies[i++] = 30;
			enemies[i++] = 24;
			enemies[i++] = 20;
			enemies[i++] = 26;
			break;
		case 15:
			enemies[i++] = 19;
			enemies[i++] = 18;
			enemies[i++] = 20;
			break;
		case 16:
			enemies[i++] = 26;
			enemies[i++] = 24;
			enemies[i++] = 21;
			break;
		case 17:
			enemies[i++] = 6;
			break;
		case 18:
			enemies[i++] = 30;
			enemies[i++] = 19;
			enemies[i++] = 30;
			break;
		case 19:
			enemies[i++] = 26;
			enemies[i++] = 20;
			enemies[i++] = 6;
			break;
		case 20:
			enemies[i++] = 21;
			enemies[i++] = 24;
			enemies[i++] = 26;
			enemies[i++] = 21;
			break;
		case 21:
			enemies[i++] = 26;
			enemies[i++] = 19;
			enemies[i++] = 24;
			enemies[i++] = 19;
			enemies[i++] = 26;
			break;
		case 22:
			enemies[i++] = 20;
			// This is the only random pick in this chapter and uses the same arguments as most of
			// Chapter1's calls.
			enemies[i++] = EnemyCreator.getRandomEnemySweet(15, 17);
			enemies[i++] = 24;
			enemies[i++] = 21;
			enemies[i++] = 18;
			break;
		case 23:
			enemies[i++] = 20;
			enemies[i++] = 26;
			enemies[i++] = 30;
			break;
		case 24:
			enemies[i++] = 21;
			enemies[i++] = 26;
			enemies[i++] = 30;
			enemies[i++] = 24;
			enemies[i++] = 26;
			break;
		}
		// Missions outside 1 to 24 pass a buffer that is all -1.
		return Converter.removeValueFromArray(enemies, -1);
	}
}
