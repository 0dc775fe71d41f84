/*
 * Runs one mission of a candy-matching battle game. It builds the player, background, goals and
 * enemy queue from the saved model for the chosen chapter and mission, then walks the player from
 * enemy to enemy until every goal is done or life runs out. Static events from bullets, blocks and
 * the item menu feed onCol, updateScore, updateEnergy and setElement, which change life, energy,
 * score and the shared _tasks list. A goal is removed from that list once it is completed, and an
 * empty list after an enemy's death means a win. startGame must run before any gameplay call:
 * showStartPanel creates the container, arrays and lists the handlers use, and ExitGame tears them
 * down and writes item counts back to the model.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GamePlay : MainClass {

	/// <summary>
	/// Prefab cloned by createPlayer. Until that runs, Awake points _playerComponent at this
	/// prefab's own Player component.
	/// </summary>
	public GameObject player;
	/// <summary>
	/// Prefab cloned for each mega attack fired in playerAttack.
	/// </summary>
	public GameObject playerAttacker;

	private ResultMessage _resultMessage;
	private ScreenTextsPool _screenTextsPool;
	private GameSoundManager _soundManager;
	private SoundEffect _soundEffect;
	private Hint _hint;

	private ItemMenu _itemMenu;
	private ContinueAfterLose _continueAfterLose;

	private LevelTimer _levelTimer;
	private RandomBonusGenerator _randomBonusGenerator;
	private RandomBulletCreator _randomBulletCreator;
	private ScoreCollect _scoreCollect;
	private TaskPanel _taskPanel;
	private TaskPanelStart _taskPanelStart;
	private MissionCompletedAction _missionCompleted;

	private BackgroundManager _backgroundManager;

	private BaseAttack _enemyAttack;
	private ControlPanel _controlPanel;
	private EnemyGenerator _enemyGenerator;
	private EquipmentsPanel _equipmentsPanel;
	private Player _playerComponent;

	private GameObject _player;
	private GameObject _enemy;
	private GameObject _gameContainer;
	/// <summary>
	/// Enemy ids for this mission's queue, read from ChapterManager and indexed by _currentEnemy.
	/// </summary>
	private int[] _enemies;
	/// <summary>
	/// Enemies now on stage. dieEnemy removes each kill, enemyDiedComplete clears the rest, and the
	/// Ice and Angie items read it.
	/// </summary>
	private List<GameObject> _stageEnemies;
	private List<GameObject> _displayEnemies;

	private int _enemyCount;
	/// <summary>
	/// Player damage multiplier. It starts at model.damage each mission and grows by 10% of its
	/// current value with each damage boost applied.
	/// </summary>
	private float _playerDamage;
	/// <summary>
	/// Scales the energy gained in updateScore. It is reset to 1 per mission and raised by boosts.
	/// </summary>
	private float _playerEnergyMultiplier;

	private int _chapter;
	private int _mission;
	private int _score;
	/// <summary>
	/// Index into _enemies. start sets it to -1, so the first createNextEnemy uses index 0.
	/// </summary>
	private int _currentEnemy;
	/// <summary>
	/// Coin pickups at 100 each, added to the win reward.
	/// </summary>
	private int _collectedMoney;
	/// <summary>
	/// Set when an enemy with KaramillaAttack is created. In chapter 1 it turns heavy damage on
	/// either side into a run-away win, and win clears it.
	/// </summary>
	private bool _isKaramilla;

	/// <summary>
	/// Owned item counts, copied from model.equipments by index. ExitGame writes them back, so
	/// spending persists. _bonusEquipments holds per-mission extras from BonusEquipmentsGenerator
	/// that are spent first and never saved.
	/// </summary>
	private int[] _equipments;
	private int[] _bonusEquipments;

	/// <summary>
	/// Unfinished goals. Every checker removes a goal once it is completed, so a count of 0 means
	/// all goals are done.
	/// </summary>
	private List<BaseTask> _tasks;


	private ChapterManager _chapterManager;
	private float _time;
	private Timer _timer;
	/// <summary>
	/// Timer for the walk between enemies. It lives on the background object, so ExitGame destroys
	/// it separately.
	/// </summary>
	private Timer _moveTimer;

	private Anita _anita;
	private Martin _martin;

	public delegate void OnEnemyCreate(GameObject enemy);
	/// <summary>
	/// Raised when a non-QUEN enemy reaches its place. An Anita summoned with no enemy on stage
	/// waits on it for a target.
	/// </summary>
	public event OnEnemyCreate enemyCreatedEvent;

	void Awake () {
		base.Awake ();

		// Child lookups happen here, before Start. Hint clicks, bonus drops and the continue and
		// cancel buttons are routed into this class.
		_resultMessage = GetComponentInChildren<ResultMessage>();
		_chapterManager = gameObject.AddComponent<ChapterManager>();
		_soundManager = GetComponent<GameSoundManager>();
		_soundEffect = GetComponentInChildren<SoundEffect>();
		_screenTextsPool = GetComponentInChildren<ScreenTextsPool> ();
		_hint = GetComponentInChildren<Hint>();
		_hint.clickedEvent += hintClicked;
		_itemMenu = GetComponentInChildren<ItemMenu>();

		_scoreCollect = GetComponentInChildren<ScoreCollect> ();
		_equipmentsPanel = GetComponentInChildren<EquipmentsPanel>();
		_taskPanel = GetComponentInChildren<TaskPanel>();

		_backgroundManager = GetComponentInChildren<BackgroundManager>();

		_randomBonusGenerator = GetComponentInChildren<RandomBonusGenerator>();
		_randomBonusGenerator.bonusEvent += bonusHandler;
		_randomBonusGenerator.time = 10;

		_randomBulletCreator = GetComponentInChildren<RandomBulletCreator>();
		_randomBulletCreator.moveSpeed = 10;

		_levelTimer = GetComponentInChildren<LevelTimer>();
		_taskPanelStart = GetComponentInChildren<TaskPanelStart>();
		_missionCompleted = GetComponentInChildren<MissionCompletedAction>();

		_enemyGenerator = GetComponent<EnemyGenerator>();

		// This is the prefab's Player. createPlayer replaces it with the component added to the
		// clone.
		_playerComponent = player.GetComponent<Player>();
		_continueAfterLose = GetComponentInChildren<ContinueAfterLose>();
		_continueAfterLose.eventContinue += continueAfterLose;
		_continueAfterLose.eventCancel += loose;
		_controlPanel = GetComponentInChildren<ControlPanel>();
	}

	void Start () {
		// These are static events and hold this instance's handlers. OnDestroy removes the same
		// four, or a destroyed GamePlay would keep being called.
		DelegateManager.bulletCollisionEvent += onCol;
		DelegateManager.updateEnergyEvent += updateEnergy;
		BaseBlock.eventBlockRemoved += updateScore;
		ItemMenu.itemSelectEvent += setElement;
		_missionCompleted.init (model.volMusic);

		_missionCompleted.hide();
		_continueAfterLose.hide();
		_taskPanelStart.hide();
		_taskPanel.hide();
		_controlPanel.hideGameMenu();

		// The object stays inactive until showStartPanel calls show. The panels are hidden first,
		// so only the start panel appears when it opens.
		hide ();

		startGame(ApplicationModel.chapter, ApplicationModel.mission);
	}

	void OnDestroy () {
		DelegateManager.bulletCollisionEvent -= onCol;
		DelegateManager.updateEnergyEvent -= updateEnergy;
		BaseBlock.eventBlockRemoved -= updateScore;
		ItemMenu.itemSelectEvent -= setElement;
	}

	public void hide () {
		gameObject.SetActive(false);
	}

	public void show () {
		gameObject.SetActive (true);
	}

	/// <summary>
	/// Takes sub units from owned stock, updates the panel, and returns false once stock is 0, so
	/// callers can tell an item is spent. IceCream, Chocolate and Desert spend one more unit as
	/// their boost is applied. Shoes, Complect1 and Complect3 apply without being spent. For
	/// example, IceCream with damage 10 gives 11. LifeFull and EnergyFull only refresh the panel:
	/// it shows their count while life is under half or energy under 80%, and 0 otherwise.
	/// </summary>
	private bool checkEquipment (int id, int sub = 0) {
		_equipments[id] -= sub;
		_equipmentsPanel.setValue(id, _equipments[id]);

		if (_equipments[id] == 0) {
			return false;
		}

		switch (id) {
			case Equipments.IceCream: {
				_playerDamage += _playerDamage * 0.1f;
				_equipments[Equipments.IceCream] --;
				break;
			}
			case Equipments.Chocolate: {
				_playerEnergyMultiplier += 0.1f;
				_equipments[Equipments.Chocolate] --;
				break;
			}
			case Equipments.Desert: {
				_playerDamage += _playerDamage * 0.1f;
				_playerEnergyMultiplier += 0.1f;
				_equipments[Equipments.Desert] --;
				break;
			}
			case Equipments.Shoes:
			case Equipments.Complect1: {
				_playerEnergyMultiplier += 0.5f;
				break;
			}
			case Equipments.Complect3: {
				_playerDamage += _playerDamage * 0.1f;
				break;
			}
			case Equipments.LifeFull: {
				if (_playerComponent != null && _playerComponent.life / _playerComponent.lifeDefault < 0.5f) {
					_equipmentsPanel.setValue(id, _equipments[id]);
				} else {
					_equipmentsPanel.setValue(id, 0);
				}
				break;
			}
			case Equipments.EnergyFull: {
				if (_playerComponent != null && _playerComponent.energy / _playerComponent.energyMax < 0.8f) {
					_equipmentsPanel.setValue(id, _equipments[id]);
				} else {
					_equipmentsPanel.setValue(id, 0);
				}
				break;
			}
		}

		return true;
	}

	/// <summary>
	/// Works like checkEquipment on the per-mission bonus stock, but tests for zero before
	/// subtracting. A false result means "no bonus left", and callers then fall back to owned
	/// stock.
	/// </summary>
	private bool checkEquipmentBonus (int id, int sub = 0) {
		if (_bonusEquipments[id] == 0) {
			return false;
		}

		_bonusEquipments[id] -= sub;
		_equipmentsPanel.setValue(id, _bonusEquipments[id]);

		switch (id) {
			case Equipments.IceCream: {
				_playerDamage += _playerDamage * 0.1f;
				_bonusEquipments[Equipments.IceCream] --;
				break;
			}
			case Equipments.Chocolate: {
				_playerEnergyMultiplier += 0.1f;
				_bonusEquipments[Equipments.Chocolate] --;
				break;
			}
			case Equipments.Desert: {
				_playerDamage += _playerDamage * 0.1f;
				_playerEnergyMultiplier += 0.1f;
				_bonusEquipments[Equipments.Desert] --;
				break;
			}
			case Equipments.Shoes:
			case Equipments.Complect1: {
				_playerEnergyMultiplier += 0.5f;
				break;
			}
			case Equipments.LifeFull: {
				if (_playerComponent != null && _playerComponent.life / _playerComponent.lifeDefault < 0.5f) {
					_equipmentsPanel.setValue(id, _equipments[id]);
				} else {
					_equipmentsPanel.setValue(id, 0);
				}
				break;
			}
			case Equipments.EnergyFull: {
				if (_playerComponent != null && _playerComponent.energy / _playerComponent.energyMax < 0.8f) {
					_equipmentsPanel.setValue(id, _equipments[id]);
				} else {
					_equipmentsPanel.setValue(id, 0);
				}
				break;
			}
		}

		return true;
	}

	/// <summary>
	/// Switches the player's bullet, then spends one unit from bonus stock, or from owned stock
	/// once the bonus is gone.
	/// </summary>
	public void setPlayerBullet (int id) {
		_playerComponent.setBullet(id);

		if (!checkEquipmentBonus(id, 1)) {
			checkEquipment(id, 1);
		}
	}

	/// <summary>
	/// Summons a helper or effect whose strength comes from the bonus and owned counts of that item
	/// added together.
	/// </summary>
	public void setElement (int id) {
		_equipmentsPanel.updateElement(id);
		int itemCount = _bonusEquipments[id] + _equipments[id];

		switch (id) {
			case Equipments.Angie: {
				Angel angel = _player.AddComponent<Angel>();
				angel.enemies = _stageEnemies.ToArray();
				angel.start(itemCount);
				break;
			}
			case Equipments.Martin: {
				// Three candies per item. For example, 2 items let Martin hold 6.
				int candyCount = itemCount * 3;

				_martin = _player.AddComponent<Martin>();
				_martin.maxCount = candyCount;
				_martin.start();

				_soundEffect.play(SoundEffect.UFO);
				break;
			}
			case Equipments.Anita: {
				int speed = itemCount;
				// Speed is 1.5 per item, capped at 5, and damage is 20 per item. For example, 3
				// items give speed 4.5 and damage 60, while 4 items reach 6, which is cut to 5.
				float startSpeed = speed * 1.5f;
				int startDamage = speed * 20;

				if (startSpeed > 5) {
					startSpeed = 5;
				}

				_anita = _player.AddComponent<Anita>();
				_anita.startPos = _player.transform.position;
				_anita.speed = startSpeed;
				_anita.damage = startDamage;
				_anita.eatingEvent += dieEnemy;
				// Anita goes for the first stage enemy. With none present, she waits for
				// enemyCreatedEvent.
				if (_stageEnemies.Count > 0) {
					_anita.target = _stageEnemies[0];
					_anita.start();
				} else {
					enemyCreatedEvent += waitForEnemy;
				}

				_soundEffect.play(SoundEffect.ANITA);
				break;
			}
			case Equipments.Wind: {
				int candyCount = itemCount * 3;
				// Random.Range with int arguments excludes the upper bound, so 2 items pick from 6
				// to 19 candies. The result is then capped at BaseBlock.CANDY_COUNT.
				int currentCount = UnityEngine.Random.Range(candyCount, 20);
				if (currentCount > BaseBlock.CANDY_COUNT) {
					currentCount = BaseBlock.CANDY_COUNT;
				}

				Wind wind = _gameContainer.AddComponent<Wind>();
				wind.windEvent += onWind;
				wind.start(currentCount);

				_soundEffect.play(SoundEffect.WIND);
				break;
			}
			case Equipments.Ice: {
				// Four seconds per item, capped at 25. For example, 7 items give 28, which is cut
				// to 25. Every stage enemy's attack, and its Karamilla attack if present, is
				// paused for the same time.
				float time = itemCount * 4f;

				if (time > 25) {
					time = 25;
				}

				Ice ice = _gameContainer.AddComponent<Ice>();
				ice.iceEvent += onIce;
				ice.start(time);

				foreach (GameObject enemy in _stageEnemies) {
					enemy.GetComponent<BaseAttack>().pause(time);
					if (enemy.GetComponent<KaramillaAttack>() != null) {
						enemy.GetComponent<KaramillaAttack>().pause(time);
					}
				}
				break;
			}
			case Equipments.DynamiteRain: {
				// Five dynamites per item.
				int count = itemCount * 5;
				DynamiteRain dynamiteRain = _gameContainer.AddComponent<DynamiteRain>();
				dynamiteRain.start(count);
				break;
			}
			case Equipments.Hail: {
				// Six hailstones per item.
				int count = itemCount * 6;
				Hail hail = _gameContainer.AddComponent<Hail>();
				hail.start(count);
				break;
			}
		}
	}

	/// <summary>
	/// Unsubscribes itself, so only the first enemy to arrive becomes Anita's target.
	/// </summary>
	public void waitForEnemy (GameObject enemy) {
		_anita.target = enemy;
		_anita.start();
		enemyCreatedEvent -= waitForEnemy;
	}

	/// <summary>
	/// Wind and Ice report how many they affected. A colour of -1 here matches only DEFENDER goals
	/// that also carry colour -1.
	/// </summary>
	private void onWind(int count) {
		checkTaskDefender(Equipments.Wind, count, -1);
	}

	private void onIce(int count) {
		checkTaskDefender(Equipments.Ice, count, -1);
	}

	/// <summary>
	/// Only owned stock refills life. It spends one unit, and the panel is refreshed afterwards.
	/// </summary>
	public void addLife () {
		if (_equipments[Equipments.LifeFull] > 0) {
			_equipments[Equipments.LifeFull] --;
			_playerComponent.life = _playerComponent.lifeDefault;
			updateLife();
		}
		checkEquipment(Equipments.LifeFull);
	}

	/// <summary>
	/// Works like addLife for energy. It fills energy to energyMax from owned stock only.
	/// </summary>
	public void addEnergy () {
		if (_equipments[Equipments.EnergyFull] > 0) {
			_equipments[Equipments.EnergyFull] --;
			_playerComponent.energy = _playerComponent.energyMax;
			updateEnergy();
		}
		checkEquipment(Equipments.EnergyFull);
	}

	private void startGame (int chapter, int mission) {
		_chapter = chapter;
		_mission = mission;

		// The chapter and mission are stored before showStartPanel, which reads them for every
		// subsystem it sets up.
		model.isStarted = true;

		showStartPanel (null);
	}

	/// <summary>
	/// Sets up a whole mission. The item arrays must exist before createPlayer fills the item menu.
	/// The player must exist before the boost loop, which reads its life and energy. Damage is
	/// copied to the player again after the loop, because the boosts change _playerDamage after
	/// createPlayer has copied it.
	/// </summary>
	private void showStartPanel (object[] args) {
		BaseBlock.chapter = _chapter;
		BaseBlock.mission = _mission;

		_screenTextsPool.init();
		_soundManager.play ();
		_chapterManager.init(_chapter, _mission);
		_enemyGenerator.init(_chapter, _mission);

		show ();

		_playerEnergyMultiplier = 1;
		_playerDamage = model.damage;
		_collectedMoney = 0;

		_equipments = new int[model.equipments.Length];
		int i = 0;
		foreach (Equipment equipment in model.equipments) {
			// The owned copy lines up with model.equipments by index, which lets ExitGame write
			// counts back in place.
			_equipments[i++] = equipment.count;
		}

		_bonusEquipments = BonusEquipmentsGenerator.getEquipments(_chapter, _mission);

		_continueAfterLose.init (model.volMusic);
		_continueAfterLose.hide();

		_taskPanel.reset ();
		_tasks = _chapterManager.getTasks();

		_taskPanelStart.reset();
		_taskPanelStart.setTaskInfo(_chapter, _mission);

		string[] tasksString = _chapterManager.getTaskMessages();
		int j = 0;
		// Goal text and goal data from ChapterManager are paired by position, so the j-th message
		// must belong to _tasks[j].
		foreach (string item in tasksString) {
			_taskPanelStart.setTaskText(j, item);
			_taskPanel.setTaskText(j, item);
			_taskPanel.setTaskMaxValue(j, _tasks[j].maxCount, false);
			j ++;
		}

		_taskPanelStart.show();

		// Everything spawned during the mission is parented here, so ExitGame removes the player,
		// effects and enemies by destroying this one object.
		_gameContainer = new GameObject();
		_gameContainer.layer = 10;
		_gameContainer.name = "__Game_Container__";

		ColorGenerator.chapter = _chapter;
		ColorGenerator.mission = _mission;

		ExplorationManager.parent = _gameContainer;
		ExplorationManager.start(model.soundOn ? model.volSound : 0);

		setTimer();

		_score = 0;
		// Karamilla status is reset here and set again only when such an enemy is created.
		_isKaramilla = false;
		_scoreCollect.stop();
		_scoreCollect.setScore(_score);

		_controlPanel.showControlPanel();

		_enemies = _chapterManager.getEnemies();
		_enemyCount = _enemies.Length;
		_stageEnemies = new List<GameObject>();

		_taskPanel.show();

		createBackground();
		createPlayer();

		// Applies each item's start-of-mission effect once. Bonus stock is used if any remains,
		// otherwise owned stock, and every panel slot is then refreshed.
		for (int id = 0, count = _equipments.Length; id < count; id++) {
			if (!checkEquipmentBonus(id)) {
				checkEquipment(id);
			}
			_equipmentsPanel.updateElement(id);
		}
		_playerComponent.damage = _playerDamage;

		// The start panel stays up for 4 seconds before start begins play.
		_timer = gameObject.AddComponent<Timer>();
		_timer.time = 4;
		_timer.start ();
		_timer.onComplete = start;
	}

	/// <summary>
	/// Starts mini monsters, player input, bonus drops and random bullets. Mini monsters are
	/// created through createEnemy, so they get the same targeting and wiring.
	/// </summary>
	private void start (object[] args) {
		gameObject.GetComponent<MiniMonsterGenerator>().start (_chapter, _mission);
		gameObject.GetComponent<MiniMonsterGenerator>().onEnemyCreate += createEnemy;

		_taskPanelStart.hide();
		
		_player.GetComponent<PlayerAttack>().start (model.sensitivity);
		_currentEnemy = -1;
		_randomBonusGenerator.start();
		_randomBulletCreator.container = _gameContainer;

		// In chapter 1 mission 1, an unseen first hint holds the game until hintClicked advances
		// it. Chapter 1 mission 4 shows hint 3 without holding anything.
		if (_chapter == 1 && _mission == 1 && model.hints[0] == 0) {
			_hint.showHint(0);
		} else {
			if (_chapter == 1 && _mission == 4 && model.hints[3] == 0) {
				_hint.showHint(3);
			}
			goToNextEnemy();
		}
	}

	/// <summary>
	/// Marks the hint as seen in the model. Hint 0 also releases the walk held back by start. Hint
	/// 2 is left on screen, and hideAll in playerAttack removes it later.
	/// </summary>
	private void hintClicked (int num) {
		model.hints[num] = 1;
		switch (num) {
			case 0: {
				goToNextEnemy();
				_hint.hideHint(num);
				break;
			}
			case 2: {
				break;
			}
			default: {
				_hint.hideHint(num);
				break;
			}
		}
	}

	/// <summary>
	/// Gives the listed chapter and mission pairs a countdown in seconds. When it runs out, the
	/// mission ends with either loose or win. For example, chapter 1 mission 15 loses after 360 s,
	/// while mission 19 wins if the player lasts 360 s. Every other mission has no timer.
	/// </summary>
	private void setTimer () {
		int levelTime = 0;
		LevelTimer.OnCompleteVoid onComplete = null;

		switch (_chapter) {
			case 1: {
				switch (_mission) {
					case 15: {
						levelTime = 360;
						onComplete = loose;
						break;
					}
					case 19: {
						levelTime = 360;
						onComplete = win;
						break;
					}
					default: {
						levelTime = 0;
						break;
					}
				}
				break;
			}
			case 3: {
				switch (_mission) {
					case 10: {
						levelTime = 600;
						onComplete = win;
						break;
					}
					case 17: {
						levelTime = 720;
						onComplete = loose;
						break;
					}
				}
				break;
			}
			case 4: {
				switch (_mission) {
					case 8: {
						levelTime = 900;
						onComplete = loose;
						break;
					}
				}
				break;
			}
			case 5: {
				switch (_mission) {
					case 10: {
						levelTime = 600;
						onComplete = win;
						break;
					}
					case 11: {
						levelTime = 300;
						onComplete = loose;
						break;
					}
				}
				break;
			}
			case 6: {
				switch (_mission) {
					case 7: {
						levelTime = 360;
						onComplete = win;
						break;
					}
				}
				break;
			}
			case 7: {
				switch (_mission) {
					case 4: {
						levelTime = 420;
						onComplete = loose;
						break;
					}
					case 14: {
						levelTime = 900;
						onComplete = loose;
						break;
					}
				}
				break;
			}
		}

		if (levelTime > 0) {
			_levelTimer.setTimerActive(true);
			_levelTimer.time = levelTime;
			_levelTimer.start(-1);
			_levelTimer.onCompleteVoid = onComplete;
		} else {
			_levelTimer.setTimerActive(false);
		}
	}
	
	private void bonusHandler (int bonus) {
		_randomBulletCreator.create(bonus);
	}

	/// <summary>
	/// Outside chapter 4, the player walks and the background scrolls at speed 3 for 2 seconds
	/// before the next enemy appears. Chapter 4 brings the next enemy at once.
	/// </summary>
	private void goToNextEnemy () {
		if (_chapter != 4) {
			float time = 2;
			float speed = 3;

			_playerComponent.move();
			_backgroundManager.resume();
			_backgroundManager.moveSpeed = speed;

			_moveTimer = _backgroundManager.gameObject.AddComponent<Timer>();
			_moveTimer.time = time;
			_moveTimer.start();
			_moveTimer.onComplete = moveComplete;
		} else {
			moveComplete(null);
		}
	}

	/// <summary>
	/// Spawns the next enemy and completes any GOTO goal whose target index has now been reached.
	/// </summary>
	private void moveComplete (params object[] args) {
		createNextEnemy();

		int i = -1;
		// Starting at -1 with a pre-increment, and stepping back after Remove, visits the goal
		// that shifts into the removed slot. The same loop form is used by every goal checker
		// below.
		while (++i < _tasks.Count) {
			BaseTask task = _tasks[i];
			if (task.type == BaseTask.GOTO) {
				GotoTask subTask = (GotoTask)task;
				if (_currentEnemy == subTask.to) {
					task.completed = true;
					_taskPanel.taskCompleted(task.id);
					_tasks.Remove(task);
					i--;
				}
			}
		}
	}

	/// <summary>
	/// Starts the mission that generateNextMission stored in the model when the last mission was
	/// won.
	/// </summary>
	public void NextLevel () {
		ExitGame();
		_chapter = model.chapter;
		_mission = model.mission;
		
		showStartPanel (null);
	}
	
	public void RestartGame () {
		ExitGame ();
		startGame (_chapter, _mission);
		_controlPanel.hideGameMenu();
	}
	
	public void PauseGame () {
		// A time scale of 0 freezes timers and motion. ResumeGame and ExitGame set it back to 1.
		Time.timeScale = 0;
		_controlPanel.showGameMenu();
		_soundManager.pause ();
	}
	
	public void ResumeGame () {
		Time.timeScale = 1;
		_controlPanel.hideGameMenu();
		_soundManager.play ();
	}
	
	/// <summary>
	/// Tears down a mission. It stops generators and sounds, destroys the stage enemies, container
	/// and timers, saves owned item counts and the model, and sets the time scale back to 1 so the
	/// next mission runs.
	/// </summary>
	public void ExitGame () {
		gameObject.GetComponent<MiniMonsterGenerator>().stop();
		_resultMessage.hide ();
		_screenTextsPool.clear();
		_soundManager.stop ();

		foreach (GameObject item in _stageEnemies) {
			Destroy(item);
		}
		
		_randomBulletCreator.stop();
		_randomBonusGenerator.stop();
		// Removing an unused Anita wait keeps a later mission from calling into a helper that has
		// been destroyed.
		enemyCreatedEvent -= waitForEnemy;
		_hint.hideAll();

		for (int i = 0; i < _equipments.Length; i++) {
			model.equipments[i].count = _equipments[i];
		}

		Time.timeScale = 1;
		
		_taskPanelStart.hide();
		_backgroundManager.clear();
		_missionCompleted.hide();

		Destroy(_gameContainer);
		Destroy(_timer);
		Destroy(_moveTimer);

		_controlPanel.hideControlPanel();
		_controlPanel.hideGameMenu();
		model.save();
		
		Resources.UnloadUnusedAssets();
	}
	
	public void LoadMenu () {
		ExitGame ();
		DelegateManager.dispatchLoadSceneEvent(0);
	}

	private void createBackground () {
		_backgroundManager.create(_chapter, _mission);
	}

	/// <summary>
	/// Clones the player under the container and gives it a fresh Player with full life from the
	/// model, no energy and a maximum of 100. The first three item menu slots show the Angie,
	/// Martin and Anita totals.
	/// </summary>
	private void createPlayer () {
		_player = Instantiate(player);
		_player.transform.parent = _gameContainer.transform;
		_playerComponent = _player.AddComponent<Player>();
		_playerComponent.life = _playerComponent.lifeDefault = model.life;
		_playerComponent.energy = 0;
		_playerComponent.energyMax = 100;
		_playerComponent.damage = _playerDamage;
		_player.AddComponent<PlayerHolder>();
		PlayerClotches.clotch(_player);

		_itemMenu.setEquipment(0, _equipments[Equipments.Angie] + _bonusEquipments[Equipments.Angie]);
		_itemMenu.setEquipment(1, _equipments[Equipments.Martin] + _bonusEquipments[Equipments.Martin]);
		_itemMenu.setEquipment(2, _equipments[Equipments.Anita] + _bonusEquipments[Equipments.Anita]);

		_playerComponent.itemMenu = _itemMenu;

		updateLife();
		updateEnergy();
	}

	/// <summary>
	/// Does nothing without a current enemy. The mega projectile carries all current energy as its
	/// damage, and the attack button stays hidden until the projectile finishes.
	/// </summary>
	public void playerAttack () {
		if (_enemy == null) {
			return;
		}
		_hint.hideAll();
		GameObject attacker = Instantiate(playerAttacker, _player.transform.position, Quaternion.identity);
		attacker.transform.parent = _gameContainer.transform;

		PlayerAttackMega playerAttackMega = attacker.AddComponent<PlayerAttackMega>();
		playerAttackMega.damage = _playerComponent.energy;
		playerAttackMega.target = _enemy.transform.position;
		playerAttackMega.speed = 20;
		playerAttackMega.onComplete += ()=>{
			_controlPanel.setAttackVisible(true);
		};
		playerAttackMega.start ();

		_playerComponent.attack ();
		updateEnergy ();

		_controlPanel.setAttackVisible(false);
	}

	/// <summary>
	/// Past the end of the queue, the index is held at the last enemy, so that enemy spawns again.
	/// For example, with 3 enemies, a fourth call reuses index 2.
	/// </summary>
	private void createNextEnemy () {
		_currentEnemy++;
		if (_currentEnemy == _enemyCount) {
			_currentEnemy = _enemyCount - 1;
		}

		_enemy = createEnemy (_enemies[_currentEnemy]);
		// The enemy spawns offsetX further along, and startEnemyMotion slides it back by the same
		// amount to the position the generator gave it.
		_enemy.transform.position = new Vector2(_enemy.transform.position.x + _enemy.GetComponent<Enemy>().offsetX, _enemy.transform.position.y);
		_stageEnemies.Add (_enemy);
		startEnemyMotion (_enemy, _enemy.GetComponent<Enemy>());
	}

	/// <summary>
	/// Creates any enemy, including mini monsters and those spawned by conveyor or Karamilla
	/// attacks, which use this method as their creator. Attacks aim 2 units above the player.
	/// </summary>
	private GameObject createEnemy (int num, bool current = true) {
		GameObject enemy = _enemyGenerator.create (num, current);
		enemy.transform.parent = _gameContainer.transform;

		Enemy enemyComponent = enemy.GetComponent<Enemy>();
		enemyComponent.move();
		
		if (enemyComponent != null) {
			// _enemyAttack always refers to the most recently created enemy's attack. The QUEN
			// check and Karamilla's onComplete rely on this.
			_enemyAttack = enemyComponent.GetComponent<BaseAttack>();
			_enemyAttack.setTarget (new Vector2(_player.transform.position.x, _player.transform.position.y+2));
			_enemyAttack.setDamage (enemyComponent.damage);
		}
		
		ConveyorAttack conveyorAttack = enemy.GetComponent<ConveyorAttack>();
		if (conveyorAttack != null) {
			conveyorAttack.creator = createEnemy;
		}

		BlockAttack blockAttack = enemy.GetComponent<BlockAttack>();
		if (blockAttack != null) {
			blockAttack.setDamage (enemyComponent.damage);
			blockAttack.setTarget (new Vector2(_player.transform.position.x, _player.transform.position.y+2));
			// Block destruction is routed through dieEnemy, so block enemies score and advance
			// goals like the others.
			blockAttack.eventBlockDestroyed += dieEnemy;
		}

		KaramillaAttack karamillaAttack = enemy.GetComponent<KaramillaAttack>();
		if (karamillaAttack != null) {
			_isKaramilla = true;

			karamillaAttack.target = new Vector2(_player.transform.position.x, _player.transform.position.y + 2);
			karamillaAttack.creator = createEnemy;
			karamillaAttack.onComplete = _enemyAttack.startAttack;
		}

		return enemy;
	}

	/// <summary>
	/// A QUEN starts attacking before it moves. On arrival, the player idles, the background stops,
	/// and the enemy begins its attack along with any conveyor or Karamilla behaviour.
	/// </summary>
	private void startEnemyMotion (GameObject target, Enemy enemy) {
		if (enemy.id == Enemy.QUEN) {
			_enemyAttack.attack();
		}
		MotionTo motion = target.AddComponent<MotionTo>();
		motion.speed = 2.5f;
		motion.to = new Vector2(target.transform.position.x - enemy.offsetX, target.transform.position.y);
		motion.resume();
		motion.onComplete = (object[] a) => {
			_playerComponent.idle();
			_backgroundManager.pause();
			
			enemy.idle();
			enemy.GetComponent<BaseAttack>().startAttack();
			
			ConveyorAttack conveyorAttack = enemy.GetComponent<ConveyorAttack>();
			if (conveyorAttack != null) {
				conveyorAttack.start ();
			}

			KaramillaAttack karamillaAttack = enemy.GetComponent<KaramillaAttack>();
			if (karamillaAttack != null) {
				karamillaAttack.start ();
			}
			
			// QUEN arrivals do not raise the event, so a waiting Anita never takes one as her
			// target.
			if (enemy.id != Enemy.QUEN && enemyCreatedEvent != null) { 
				enemyCreatedEvent (target);
			}
			if (_chapter == 1 && _mission == 1 && model.hints[1] == 0) {
				_hint.showHint(1);
			}
		};
	}
	
	/// <summary>
	/// In chapter 1 with Karamilla present, dropping below half life counts as a win ("run away")
	/// rather than a loss. The life item's availability is refreshed on every change.
	/// </summary>
	private void updateLife (float value = 0) {
		// Life is turned into a ratio of the default and capped at 1. Any ratio of 0 or below
		// empties the bar and calls lose.
		float pro = GMath.getProcent (_playerComponent.life, _playerComponent.lifeDefault);
		if (pro > 1) {
			pro = 1;
		}
		if (_isKaramilla && _chapter == 1 && pro < 0.5f) {
			_resultMessage.showText(ResultMessage.MESSAGE_RUN_AWAY);
			win ();
		}
		if (pro > 0) {
			_controlPanel.updateLife (pro);
		} else {
			_controlPanel.updateLife (0);
			lose();
		}
		// Shows or hides the full-life item on the panel according to the new life ratio.
		checkEquipment(Equipments.LifeFull, 0);
	}
	
	/// <summary>
	/// A negative argument drains 1 energy point, except in chapter 1 missions 1 to 5. Energy above
	/// 0 shows the attack button, and in chapter 1 mission 1 it also triggers the unseen hint 2.
	/// </summary>
	private void updateEnergy (float energy = 0) {
		if (energy < 0) {
			if (_chapter > 1 || _mission > 5) {
				_playerComponent.energy -= 1;
				if (_playerComponent.energy < 0) {
					_playerComponent.energy = 0;
				}
			}
		}
		float pro = GMath.getProcent (_playerComponent.energy, _playerComponent.energyMax);
		if (pro < 0) {
			pro = 0;
		}
		if (pro > 1) {
			pro = 1;
		}
		if (_playerComponent.energy > 0) {
			_controlPanel.setAttackVisible(true);
			if (_chapter == 1 && _mission == 1 && model.hints[2] == 0) {
				_hint.showHint(2);
			}
		} else if (_playerComponent.energy <= 0) {
			_controlPanel.setAttackVisible(false);
		}
		if (pro >= 0) {
			_controlPanel.updateEnergy(pro);
		}
		// Shows or hides the full-energy item on the panel according to the new energy ratio.
		checkEquipment(Equipments.EnergyFull, 0);
	}
	
	/// <summary>
	/// Handles collisions according to the tag of the moving object. Ordinary bullets always
	/// explode and vanish. Combo and Angie shots hurt the main enemy. Mini enemies that reach the
	/// player start eating. Hail, Anita and Martin report to DEFENDER goals.
	/// </summary>
	private void onCol (GameObject bullet, GameObject target) {
		string bulletTag = bullet.tag;
		string targetTag = target.tag;
		
		if (bulletTag == "Bullet") {
			if (targetTag == "Candy") {
				Candy candy = target.GetComponent<Candy>();
				// A plain bullet that hits a MINE candy hurts the player. Other candies are
				// handled elsewhere.
				if (candy.color == Color.MINE) {
					_playerComponent.life -= candy.damage;
					updateLife ();
				}
			} else if (targetTag == "Coin") {
				GameObject.Destroy(target);
				_collectedMoney += 100;
			} else if (targetTag == "EnemyMini") {
				Enemy enemy = target.GetComponent<Enemy>();

				// Each plain bullet takes 10 life from a mini enemy, so one with 30 life dies on
				// the third hit.
				float reduce = 10;
				enemy.life -= reduce;

				if (enemy.life <= 0) {
					GameObject.Destroy(target);
					updateScore (enemy.score);
					enemyCurrentDied(enemy.name);
				}
			}
			ExplorationManager.createExploration(-1, bullet.transform.position);
			Destroy (bullet);
		} else if (bulletTag == "ComboBullet") {
			if (targetTag == "Enemy") {
				Destroy(bullet);
				// Unity's Destroy is deferred to the end of the frame, so the damage can still be
				// read from the bullet after the call.
				float damage = bullet.GetComponent<PlayerAttackMega>().damage;
				Enemy enemy = target.GetComponent<Enemy>();
				decreaseEnemyLife (enemy, damage);
			}
		} else if (bulletTag == "AngieBullet") {
			if (targetTag == "Enemy") {
				Destroy (bullet);
				float damage = bullet.GetComponent<PlayerBullet>().damage;
				Enemy enemy = target.GetComponent<Enemy>();
				decreaseEnemyLife (enemy, damage);
			}
		} else if (bulletTag == "EnemyMini") {
			if (targetTag == "Player") {
				Destroy (bullet.GetComponent<MotionTo>());
				Eater eater = bullet.AddComponent<Eater> ();
				eater.setTargetPlayer(_playerComponent);
				eater.onEat += updateLife;
			}
		} else if (bulletTag == "Hail") {
			if (targetTag == "Enemy") {
				// A hailstone takes 2 life and counts for its goal only on the hit that kills.
				int damage = 2;
				ExplorationManager.createExploration(-1, bullet.transform.position);
				Destroy (bullet);
				if (dieEnemy (target, damage)) {
					checkTaskDefender(Equipments.Hail, 1, -1);
				}
			} else if (targetTag == "Candy") {
				checkTaskDefender(Equipments.Hail, 1, target.GetComponent<Candy>().color);
			}
		} else if (bulletTag == "Anita") {
			if (targetTag == "Enemy") {
				Destroy (bullet.GetComponent<MotionTo>());
				// The goal counts only when Anita can actually eat the target.
				bool canEat = _anita.startEating(target);
				if (canEat) {
					checkTaskDefender(Equipments.Anita, 1, -1);
				}
			}
		}
		
		if (bulletTag == "Candy") {
			// Candy acts only once its block has finished showing. It hurts the player on contact,
			// enters Martin's beam, and is collected when it reaches Martin.
			if (bullet.GetComponent<Candy>().parentBlock.showCompleted) {
				if (targetTag == "Player") {
					Destroy (bullet.GetComponent<BaseMotion>());
					_playerComponent.life -= bullet.GetComponent<Candy>().damage;
					updateLife ();
				}
				if (targetTag == "MartinRadius") {
					_martin.addCandy(bullet);
				} else if (targetTag == "Martin") {
					// A candy met in flight, not pulled by the beam, leaves its block here as a pulled one did.
					Candy candy = bullet.GetComponent<Candy>();
					if (bullet.GetComponent<MotionToMagnet>() == null) candy.parentBlock.clearPosition(candy);
					_martin.removeCandy(bullet);
					Destroy (bullet);
					checkTaskDefender(Equipments.Martin, 1, -1);
				}
			}
		}
	}

	/// <summary>
	/// Damage is the shot's power times the player multiplier. Overkill comes back as energy. For
	/// example, power 50 with multiplier 2 deals 100; against 70 life, the 30 overkill returns 15
	/// energy. A surviving enemy leaves energy at 0. The return value is the remaining life.
	/// </summary>
	private float decreaseEnemyLife (Enemy enemy, float damage) {
		float reducedLife = damage * _playerComponent.damage;

		if (reducedLife == 0) {
			return 0;
		}

		float energyReduced = reducedLife - enemy.life;

		enemy.life -= reducedLife;
		if (_isKaramilla && _chapter == 1 && enemy.life < 1000) {
			win ();
			_resultMessage.showText(ResultMessage.MESSAGE_RUN_AWAY_KARAMILLA);
		}

		if (enemy.life > 0) {
			_playerComponent.energy = 0;
		} else {
			_playerComponent.energy = energyReduced / _playerComponent.damage;
		}
		updateEnergy ();

		// With no further decrease, dieEnemy kills only if this hit has already brought life to 0
		// or below.
		dieEnemy (enemy.gameObject, 0, enemy.score);

		return enemy.life;
	}

	/// <summary>
	/// Returns true only on the hit that kills. Clearing dieable stops a second collision in the
	/// same frame from scoring, advancing goals or exploding twice. A target already gone, such as
	/// Anita's enemy killed before she reaches it, is not hit.
	/// </summary>
	private bool dieEnemy (GameObject target, int decrease = 0, int score = 0) {
		if (target == null) return false;
		Enemy enemy = target.GetComponent<Enemy>();
		enemy.life -= decrease;
		if (enemy.life <= 0 && enemy.dieable) {
			updateScore (score);
			_stageEnemies.Remove(target);
			enemy.dieable = false;
			enemyCurrentDied(enemy.name);
			ExplorationManager.createExplorationEnemy(enemy.id, target.transform.position, enemyDiedComplete);
			ScreenScoreManager.show(enemy.transform.position, "Augh!");
			Destroy (target);
			return true;
		}

		return false;
	}

	/// <summary>
	/// Advances BOSS goals on a death. A goal matches its own name, any name when its name is null,
	/// or a listed sub-boss. A goal with a maximum counts up; a goal without one completes on a
	/// single death.
	/// </summary>
	private void enemyCurrentDied(string name) {
		int i = -1;
		while (++i < _tasks.Count) {
			BaseTask task = _tasks[i];
			if (task.type == BaseTask.BOSS) {
				BossTask subTask = (BossTask)task;
				string taskName = subTask.name;
				bool isSub = false;
				string[] subBosses = subTask.subBosses;
				if (subBosses != null) {
					foreach (string item in subBosses) {
						if (item == name) {
							isSub = true;
							break;
						}
					}
				}
				if (taskName == name || taskName == null || isSub) {
					if (subTask.maxCount > 0) {
						subTask.count ++;
					} else {
						subTask.completed = true;
					}
				}
			}

			// Every goal's panel value is refreshed on each death, not only the goals that
			// matched.
			_taskPanel.setTaskValue(task.id, task.count);

			if ((task.count >= task.maxCount && task.maxCount > 0) || task.completed) {
				task.completed = true;
				_taskPanel.taskCompleted(task.id);
				_tasks.Remove(task);
				i--;
			}
		}
	}

	/// <summary>
	/// Called once a death explosion finishes. While any stage enemy is still a named boss goal,
	/// the stage stays and nothing advances. Otherwise the stage is cleared, and the game moves on
	/// or wins once no goals remain. An explosion that goes with the scene after the mission was
	/// left, its container already gone, moves nothing on.
	/// </summary>
	private void enemyDiedComplete () {
		if (_gameContainer == null) return;
		foreach (GameObject deadEnemy in _stageEnemies) {
			int i = -1;
			while (++i < _tasks.Count) {
				BaseTask task = _tasks[i];
				if (task.type == BaseTask.BOSS) {
					BossTask subTask = (BossTask)task;
					if (subTask.name == deadEnemy.name) {
						return;
					}
				}
			}
		}

		foreach (GameObject obj in _stageEnemies) {
			Destroy(obj);
		}
		_stageEnemies.Clear();

		if (checkTask ()) {
			goToNextEnemy();
		} else {
			win ();
		}
	}

	/// <summary>
	/// Adds count to DEFENDER goals for the given item. Goal colour -1 accepts any reported colour;
	/// otherwise the colours must be equal. Goals with no maximum complete on the first match.
	/// </summary>
	private void checkTaskDefender (int element, int count, int color) {
		int i = -1;
		while (++i < _tasks.Count) {
			BaseTask task = _tasks[i];
			if (task.type == BaseTask.DEFENDER) {
				BombTask subTask = (BombTask)task;
				if (subTask.bomb == element) {
					if (subTask.color == -1 || subTask.color == color) {
						if (subTask.maxCount > 0) {
							subTask.count += count;
						} else {
							subTask.completed = true;
						}
					}
				}
			}

			_taskPanel.setTaskValue(task.id, task.count);

			if ((task.count >= task.maxCount && task.maxCount > 0) || task.completed) {
				task.completed = true;
				_taskPanel.taskCompleted(task.id);
				_tasks.Remove(task);
				i--;
			}
		}
	}

	/// <summary>
	/// Runs after each block removal and each kill. Chain size sets energy and bonus score, and the
	/// colour totals drive the CANDY, SCORE, LENGTH and BOMB goals. Returns early before the player
	/// exists.
	/// </summary>
	private void updateScore (int score = 0, int count = 0, int[] colors = null, int bombRemoveCount = 0, int magnetRemoveCount = 0, bool isPalitra = false, int fixedRemoveCount = 0, int glazeRemoveCount = 0) {
		if (_playerComponent == null) {
			return;
		}
		float energyIncrease = count;
		int scoreIncrease = score <= 0 ? 0 : score;
		int extraScore = 0;
		string scoreTextMessage = string.Empty;

		int scoreSoundId = 0;

		// Chains of 3 or more earn more energy per candy and a bonus. For example, 3 candies give
		// 3.9 energy and +2 "Good!", and 5 give 7.5 energy and +4 "Wonderful!". Kills pass a count
		// of 0 and gain no energy.
		if (count > 2) {
			if (count < 4) {
				energyIncrease = count * 1.3f;
				extraScore = 2;
				scoreTextMessage = " Good!";
			} else if (count < 7) {
				energyIncrease = count * 1.5f;
				extraScore = 4;
				scoreTextMessage = " Wonderful!";
			} else if (count < 10) {
				energyIncrease = count * 1.8f;
				extraScore = 2;
				scoreTextMessage = " Fantastic!";
				scoreSoundId = 1;
			} else if (count < 12) {
				energyIncrease = count * 2;
				extraScore = 14;
				scoreTextMessage = " Awesome!";
				scoreSoundId = 3;
			} else if (count < 15) {
				energyIncrease = count * 2.5f;
				extraScore = 40;
				scoreTextMessage = " Perfect!";
				scoreSoundId = 3;
			} else {
				energyIncrease = count * 3;
				extraScore = 100;
				scoreTextMessage = " Amazing!";
				scoreSoundId = 3;
			}
		}

		if (extraScore > 0) {
			ScreenScoreManager.show (Vector2.zero, "+" + extraScore + scoreTextMessage);
			_soundEffect.play(scoreSoundId);
		}

		// Energy gained is scaled by the boost multiplier and capped at energyMax.
		_playerComponent.energy += energyIncrease * _playerEnergyMultiplier;
		if (_playerComponent.energy > _playerComponent.energyMax) {
			_playerComponent.energy = _playerComponent.energyMax;
		}
		updateEnergy ();

		// Negative scores add nothing, and the total never drops below 0.
		_score += (scoreIncrease + extraScore);
		if (_score < 0) {
			_score = 0;
		}
		_scoreCollect.update(_score);

		// Removals that report no colour totals change only score and energy, not goals.
		if (colors == null) {
			return;
		}

		int i = -1;
		while (++i < _tasks.Count) {
			BaseTask task = _tasks[i];
			int taskType = task.type;
			int taskCount = task.count;
			
			// A CANDY goal with colour -1 counts every candy. FIXED counts glaze removals and
			// FIXED_COLOR counts fixed ones. Other colours count their own slot plus any
			// sub-colours.
			if (taskType == BaseTask.CANDY) {
				CandyTask subTask = (CandyTask)task;
				int color = subTask.color;
				if (color == -1) {
					taskCount += count;
				} else if (color == Color.FIXED) {
					taskCount += glazeRemoveCount;
				} else if (color == Color.FIXED_COLOR) {
					taskCount += fixedRemoveCount;
				} else {
					taskCount += colors[color];
					int[] subColors = subTask.subColors;
					if (subColors != null) {
						foreach (int subColor in subColors) {
							taskCount += colors[subColor];
						}
					}
				}
			} else if (taskType == BaseTask.SCORE) {
				taskCount = _score;
			} else if (taskType == BaseTask.LENGTH && bombRemoveCount == 0 && magnetRemoveCount == 0) {
				CandyTask subTask = (CandyTask)task;
				int color = subTask.color;
				if (count >= subTask.length) {
					bool isSubColor = false;
					int[] subColors = subTask.subColors;
					if (subColors != null) {
						foreach (int subColor in subColors) {
							isSubColor = colors[subColor] > 0;
							if (isSubColor) {
								break;
							}
						}
					}
					if (color == -1 || colors[color] > 0 || isSubColor) {
						if (subTask.maxCount > 0) {
							taskCount ++;
						} else {
							subTask.completed = true;
						}
					}
				}
			} else if (taskType == BaseTask.BOMB) {
				BombTask subTask = (BombTask)task;
				if (subTask.bomb == Color.BOMB && bombRemoveCount > 0) {
					if (subTask.color == -1) {
						if (subTask.length <= 0) {
							taskCount += bombRemoveCount;
						} else {
							if (bombRemoveCount >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					} else {
						int currentColors = colors[subTask.color];
						int[] subColors = subTask.subColors;
						if (subColors != null) {
							foreach (int subColor in subColors) {
								currentColors += colors[subColor];
							}
						}
						if (subTask.length <= 0) {
							taskCount += currentColors;
						} else {
							if (currentColors >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					}
				} else if (subTask.bomb == Color.MAGNET && magnetRemoveCount > 0) {
					if (subTask.color == -1) {
						if (subTask.length <= 0) {
							taskCount += magnetRemoveCount;
						} else {
							if (magnetRemoveCount >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					} else {
						int currentColors = colors[subTask.color];
						int[] subColors = subTask.subColors;
						if (subColors != null) {
							foreach (int subColor in subColors) {
								currentColors += colors[subColor];
							}
						}
						if (subTask.length <= 0) {
							taskCount += currentColors;
						} else {
							if (currentColors >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					}
				} else if (subTask.bomb == Color.PALITRA && isPalitra) {
					if (subTask.color == -1) {
						if (subTask.length <= 0) {
							taskCount += count;
						} else {
							if (count >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					} else {
						int currentColors = colors[subTask.color];
						int[] subColors = subTask.subColors;
						if (subColors != null) {
							foreach (int subColor in subColors) {
								currentColors += colors[subColor];
							}
						}
						if (subTask.length <= 0) {
							taskCount += currentColors;
						} else {
							if (currentColors >= subTask.length) {
								if (subTask.maxCount > 0) {
									taskCount ++;
								} else {
									subTask.completed = true;
								}
							}
						}
					}
				}
			}
			
			// The new count is stored before the completion check, so SCORE goals finish as soon
			// as the running score reaches their maximum.
			task.count = taskCount;
			_taskPanel.setTaskValue(task.id, taskCount);
			
			if ((taskCount >= task.maxCount && task.maxCount > 0) || task.completed) {
				task.completed = true;
				_taskPanel.taskCompleted(task.id);
				_tasks.Remove(task);
				i--;
			}
		}
	}

	private bool checkTask () {
		return _tasks.Count > 0;
	}

	/// <summary>
	/// Freezes play, shows the reward, adds the score to the chapter total, and saves the next
	/// mission and money to the model.
	/// </summary>
	private void win () {
		// Running away from Karamilla wins once, however many hits follow in the same frame.
		_isKaramilla = false;
		_soundManager.stop ();
		
		Time.timeScale = 0;

		_controlPanel.hideControlPanel();
		
		int money = getWinMoney(_chapter, _mission, _score);
		// Replaying a mission below the chapter's progress gives a third, using integer division.
		// For example, 360 becomes 120, and coins are then added in full.
		if (_mission < model.chaptersProgresses[_chapter - 1]) {
			money /= 3;
		}

		money += _collectedMoney;
		
		_missionCompleted.showWinPanel(_chapter, _mission, _score, money);
		
		if (_chapter > 0) {
			model.chaptersScores[_chapter - 1] += _score;
		}

		generateNextMission ();
		model.money += money;
		model.save();
	}
	
	/// <summary>
	/// Stores the following mission in the model. Going past the chapter's last mission moves on to
	/// the next chapter; otherwise progress is raised if this mission is new.
	/// </summary>
	private void generateNextMission () {
		int mission = _mission + 1;
		int chapter = _chapter;
		model.chapter = chapter;
		model.mission = mission;
		
		if (mission > model.chaptersMaxMissions[chapter - 1]) {
			generateNextChapter (chapter, mission);
		} else if (mission > model.chaptersProgresses[chapter - 1]) {
			model.chaptersProgresses[chapter - 1] = mission;
		}
	}
	
	/// <summary>
	/// Goes to mission 1 of the next chapter and makes sure its progress is at least 1. After the
	/// last chapter, it wraps to chapter 1 mission 1 and shows the end message. model.chapters only
	/// ever grows.
	/// </summary>
	private void generateNextChapter (int chapter, int mission) {
		if (chapter < model.chaptersMaxMissions.Length) {
			chapter ++;
			mission = 1;
			
			model.chaptersProgresses[chapter - 1] = model.chaptersProgresses[chapter - 1] < mission ? mission : model.chaptersProgresses[chapter - 1];
		} else {
			chapter = mission = 1;
			_resultMessage.showText(ResultMessage.MESSAGE_END_GAME);
		}
		
		model.chapter = chapter;
		model.mission = mission;
		model.chapters = model.chapters < chapter ? chapter : model.chapters;
	}
	
	private void lose () {
		// A mission already won, or lost, in this frame is not lost again.
		if (Time.timeScale == 0) return;
		_soundManager.pause ();

		Time.timeScale = 0;

		// Chapter 1 missions 1 to 4 end at once. Later missions offer the continue screen first.
		if (_chapter == 1 && _mission < 5) {
			loose ();
		} else {
			_continueAfterLose.show();
		}
	}

	/// <summary>
	/// Final loss. Timers with a loose ending call it directly, and so does the continue screen's
	/// cancel button.
	/// </summary>
	private void loose () {
		_soundManager.stop ();
		Time.timeScale = 0;
		_missionCompleted.showLosePanel(_chapter, _mission, _score);
		_continueAfterLose.hide();
		_controlPanel.hideControlPanel();
	}

	/// <summary>
	/// Continuing spends a key when one is left, clears every stage enemy's blocks, and restores
	/// full life before play resumes.
	/// </summary>
	private void continueAfterLose () {
		_soundManager.play ();
		if (model.keys > 0) {
			model.keys --;
		} else {
			model.keys = 0;
		}
		clearScreen ();
		_playerComponent.life = _playerComponent.lifeDefault;
		updateLife ();
		Time.timeScale = 1;
		_controlPanel.showControlPanel();
		_continueAfterLose.hide();
	}

	private void clearScreen () {
		if (_stageEnemies == null) {
			return;
		}
		foreach (GameObject item in _stageEnemies) {
			item.GetComponent<BaseAttack>().clearBlocks();
		}
	}
	
	/// <summary>
	/// Base 300, or 500 in chapter 8, plus 20 per chapter. Example: chapter 3 gives 300+60=360, and
	/// a higher score adds its bonus.
	/// </summary>
	private int getWinMoney (int chapter, int mission, int score = 0) {
		int money = 300;
		if (chapter == 8) {
			money = 500;
		}
		if (chapter == 8 && mission == 16) {
			money = 50000;
		}
		// Thresholds are strict. A score of exactly 5000 falls into the 3000 band and adds 200.
		if (score > 5000) {
			money += 500;
		} else if (score > 3000) {
			money += 200;
		} else if (score > 2000) {
			money += 100;
		} else if (score > 1000) {
			money += 50;
		} else if (score > 500) {
			money += 40;
		} else if (score > 300) {
			money += 30;
		} else if (score > 100) {
			money += 20;
		}

		return money + chapter * 20;
	}
}
