/*
 * Periodically spawns a random mini monster from a pool chosen by chapter and mission. start fills
 * delay and the pool, and Update counts delay down in unpaused frames. createEnemy asks
 * onEnemyCreate for the object, sets its MouseAttack speed from the monster type and restarts the
 * countdown. stop zeroes the default delay and clears subscribers, so Update then does nothing.
 */
using UnityEngine;

public class MiniMonsterGenerator : MonoBehaviour
{

	public delegate GameObject OnEnemyCreate(int enemy, bool current = true);

	public event OnEnemyCreate onEnemyCreate;

	float delay;
	int[] monsters;

	bool _started;
	bool _created;

  	float _delayDefault;
	int _chapter;

	public void start(int chapter, int mission){

	

		_chapter = chapter;

		// Both values are reset first, so a mission missing from the table gets no pool unless the
		// default below applies.
		delay = 0;
		monsters = null;
	
		switch (chapter) {
			case 2:
				switch (mission) {
					case 6:
						delay = 30;
						monsters = new int[] {EnemyCreator.FLYER};
						break;
				}
				break;
			case 4:
				switch (mission) {
					case 2:
						delay = 12;
						monsters = new int[] {EnemyCreator.SKELETON, EnemyCreator.MOUSE};
						break;
					case 7:
						delay = 30;
						monsters = new int[] {EnemyCreator.FLYER, EnemyCreator.MOUSE, EnemyCreator.SKELETON};
						break;
					case 20:
						delay = 15;
						monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2, EnemyCreator.SKELETON};
						break;
				}
				break;

			case 5:
				switch (mission) {
				case 7:
					delay = 30;
					monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2, EnemyCreator.SKELETON};
					break;
				case 8:
					delay = 30;
					monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2};
					break;
				case 20:
					delay = 25;
					monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2, EnemyCreator.SKELETON};
					break;
				}
					break;

			case 6:

				switch (mission) {
				case 10:
					delay = 30;
					monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2};
					break;
				}

				break;

			case 7:
				switch (mission) {
				case 8:
					delay = 30;
					monsters = new int[] {EnemyCreator.FLYER, EnemyCreator.MOUSE};
					break;
				case 12:
					delay = 30;
					monsters = new int[] {EnemyCreator.CORN_MINI_1, EnemyCreator.CORN_MINI_2};
					break;
				}
				
				break;

			case 8:

				// Chapter 8 missions below 16 share this pool with a 40 second delay. Missions
				// from 16 up fall to the default, which has the same four monsters with 60
				// seconds.
				if(mission < 16)
				{
					delay = 40;
					monsters = new int[] {EnemyCreator.FLYER, EnemyCreator.MOUSE, EnemyCreator.SKELETON, EnemyCreator.ZOMBIE};
				}

				break;
		}
		

		// Chapters above 3 with no listed mission get a 60 second default pool.
		if (chapter > 3  && monsters == null){
			delay = 60;
			monsters = new int[] {EnemyCreator.FLYER, EnemyCreator.MOUSE, EnemyCreator.SKELETON, EnemyCreator.ZOMBIE};}



		// A zero delay here, as for chapters up to 3 outside the table, makes Update skip spawning
		// entirely.
		_delayDefault = delay;	


		_started = true;


	}

	public void stop ()
	{

		_delayDefault = 0;	
		
		_started = false;
		onEnemyCreate = null;
	}
	

	void Update(){


		if (Time.timeScale == 0)
						return;


		if (_delayDefault == 0)
						return;
		if (!_started)
						return;


		// The first spawn waits the full delay; for example, chapter 2 mission 6 waits 30 seconds
		// and then spawns every 30 seconds.
		if (this.delay > 0) 
						this.delay -= Time.deltaTime;

		else if(!_created)
				createEnemy ();
						


	}


	void createEnemy ()
	{

		print (_delayDefault);
		if (monsters == null)
			return;

		delay = _delayDefault;

		int index = Random.Range (0, monsters.Length);
		int  monster =  monsters[index];

		if (onEnemyCreate != null) {
		
			// The returned object's MouseAttack gets the type speed through setAttackSpeed, while
			// its motion speed is fixed at 1.
			GameObject monsterGO = onEnemyCreate (monster, false);

			MouseAttack attack = monsterGO.GetComponent<MouseAttack> ();
			

			// Monster ids that are not listed keep the base value of 20.
			float speed = 20;

			switch (monster){

				case EnemyCreator.MOUSE:
					speed = 8;
					break;
				case EnemyCreator.FLYER:
					speed = 30;
					break;
				case EnemyCreator.SKELETON:
				case EnemyCreator.ZOMBIE:
					speed = 6;
					break;
				case EnemyCreator.CORN_MINI_1:
				case EnemyCreator.CORN_MINI_2:
					speed = 9;
					break;

			}

		 	// From chapter 5 on each speed drops by one; for example, a skeleton goes from 6 to 5.
		 	if(_chapter > 4)
                    	speed--;

			
			attack.setAttackSpeed (speed);
			attack.speed = 1;
			attack.startAttack ();

		}

		_created = false;

	}

}
