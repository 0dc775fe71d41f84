/*
 * Base for chapter definitions: init stores the mission number, subclasses override getTasks and
 * getEnemies to switch on it, and the protected generate helpers build task objects, each taking
 * the next value of the shared id counter.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chapter : MonoBehaviour {

	protected int _mission;

	public static int[] COLORS;

	/// <summary>
	/// Every helper call that builds a task takes the current value and increments it; subclasses
	/// set it to 0 at the start of getTasks so ids run 0, 1, 2 within one mission.
	/// </summary>
	protected int id;



	public void init(int mission) {
		_mission = mission;
	}
	

	public virtual List<BaseTask> getTasks() {
		return null;
	}

	public virtual int[] getEnemies() {
		return null;
	}


	/// <summary>
	/// CANDY and LENGTH both build a CandyTask, and param2 is read only for LENGTH; GOTO stores
	/// count in to; TIME builds a BossTask with no count; any other type returns null without using
	/// an id.
	/// </summary>
	protected BaseTask generateTask(int type, int count=0, int param1=-1, int param2=-1, int[] subColors=null) {
		if(type == BaseTask.CANDY) {
			return new CandyTask () {
				type = type,
				id = id++,
				maxCount = count,
				color = param1,
				subColors = subColors
			};
		} else if(type == BaseTask.SCORE) {
			return new ScoreTask () {
				type = type,
				id = id++,
				maxCount = count
			};
		} else if(type == BaseTask.GOTO) {
			return new GotoTask () {
				type = type,
				id = id++,
				to = count
			};
		} else if(type == BaseTask.LENGTH) {
			return new CandyTask () {
				type = type,
				id = id++,
				maxCount = count,
				color = param1,
				length = param2,
				subColors = subColors
			};
		} else if(type == BaseTask.TIME) {
			return new BossTask () {
				type = type,
				id = id++
			};
		}

		return null;
	}
	
	protected BaseTask generateTaskBoss(int bossId=-1, int count=0, string[] subBosses=null) {
		BossTask task = new BossTask();
		task.type = BaseTask.BOSS;
		task.id = id++;
		task.maxCount = count;
		if(bossId != -1) {
			task.name = "Enemy"+bossId;
			task.subBosses = subBosses;
		}
		return task;
	}

	protected BaseTask generateTaskBomb(int bomb, int count=0, int color=-1, int length=0, int[] subColors=null) {
		BombTask task = new BombTask();
		task.type = BaseTask.BOMB;
		task.id = id++;
		task.bomb = bomb;
		task.maxCount = count;
		task.length = length;
		task.color = color;
		task.subColors = subColors;
		return task;
	}

	protected BaseTask generateTaskDefender(int defenderId, int count=-1, int color=-1) {
		BombTask task = new BombTask();
		task.type = BaseTask.DEFENDER;
		task.bomb = defenderId;
		task.id = id++;
		task.maxCount = count;
		task.color = color;
		return task;
	}
}
