/*
 * Spawns enemies one at a time through the creator delegate. Each enemy is placed at a named child
 * spawn point and its attack is started. A new Timer then schedules the next spawn after
 * creationTime seconds, and pause only affects that latest Timer.
 */
using UnityEngine;

public class KaramillaAttack : MonoBehaviour
{
	public OnStart creator;
	public OnComplete onComplete;
	public int[] enemies;
	public float creationTime;
	public Vector2 target;

	Timer _timer;

	public delegate void OnComplete();
	public delegate GameObject OnStart(int enemy, bool current = true);

	public void start(){

		createEnemy ();

	}

	private void createEnemy(){

		int len = enemies.Length;
		// An empty list ends the chain, creating neither an enemy nor a timer.
		if (len == 0)
			return;


		Vector3 place = Vector3.zero;

		// One random index picks both the enemy id and its spawn child. Indices 2 and 3 share the
		// skeleton creator, and any index above 3 keeps the origin.
		int index = Random.Range (0, len);

		switch(index){

			case 0:
				place = gameObject.transform.FindChild("EnemyFlyerCreator").transform.position;
				break;
			case 1:
				place = gameObject.transform.FindChild("EnemyBeeCreator").transform.position;
				break;
			case 2:
				place = gameObject.transform.FindChild("EnemySkeletonCreator").transform.position;
				break;
			case 3:
				place = gameObject.transform.FindChild("EnemySkeletonCreator").transform.position;
				break;
		}

		GameObject enemyGO = creator (enemies[index]);

		enemyGO.transform.position = place;

		BaseAttack attack = enemyGO.GetComponent<BaseAttack> ();
		attack.startAttack ();


		_timer = gameObject.AddComponent<Timer> ();
		_timer.time = creationTime;
		_timer.onComplete = delegate(object[] args) {
			createEnemy();
		};
		_timer.start ();

	}

	public void pause (float time)
	{

		if (_timer != null)
			_timer.pause (time);

	}

}
