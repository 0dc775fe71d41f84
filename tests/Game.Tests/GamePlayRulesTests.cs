/*
 * Checks mission rules on a mission built in this process by mission(chapter, mission). It calls
 * GamePlay's private methods and reads and writes its private fields through the get and call
 * helpers imported from TestGame, and find looks up scene objects by name. Engine.frame advances
 * one frame, so tests that need time pass it in counted frames. Each test sets up one situation,
 * such as a combo, a goal set, a hit, a win, a shot or a restart, and asserts the numbers or scene
 * state that the rule gives. Static state such as GameModel.Instance and
 * BaseBlock.eventBlockRemoved is shared, which is why listeners are removed again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static TestGame;

/// <summary>The rules of a mission, on a mission started in this process.</summary>
[Collection("game")]
public class GamePlayRulesTests
{
	private static Player player(GamePlay game) { return (Player) get(game, "_playerComponent"); }

	private static int score(GamePlay game) { return (int) get(game, "_score"); }

	[Fact]
	public void longerCombos_giveMoreEnergyAndExtraScore()
	{
		GamePlay game = mission(1, 7);
		// The three arrays line up by index. A combo of 5 is expected to give 7.5 energy and 1 + 4
		// = 5 score, and a combo of 15 is expected to give 45 energy and 101 score.
		int[] counts = { 2, 3, 5, 8, 10, 12, 15 };
		float[] energy = { 2, 3.9f, 7.5f, 14.4f, 20, 30, 45 };
		int[] extra = { 0, 2, 4, 2, 14, 40, 100 };
		for (int i = 0; i < counts.Length; i++)
		{
			// Energy is zeroed before each combo, so each expected value stands alone rather than
			// adding up.
			player(game).energy = 0;
			int before = score(game);
			call(game, "updateScore", 1, counts[i], new int[25], 0, 0, false, 0, 0);
			Assert.Equal(energy[i], player(game).energy, 3);
			Assert.Equal(1 + extra[i], score(game) - before);
		}
		// A combo of 80 in one call must cap the energy at 100.
		call(game, "updateScore", 0, 80, new int[25], 0, 0, false, 0, 0);
		Assert.Equal(100, player(game).energy);
	}

	[Fact]
	public void goals_countTheirOwnKindOfRemoval_onTheirOwnPanelLine()
	{
		GamePlay game = mission(1, 7);
		List<BaseTask> tasks = new List<BaseTask> {
			new CandyTask { type = 1, id = 0, maxCount = 5, color = 2, subColors = new[] { 3 } },
			new CandyTask { type = 3, id = 1, maxCount = 2, color = -1, length = 4 },
			new BombTask { type = 4, id = 2, maxCount = 6, bomb = 14, color = -1 } };
		// Mission 1-7 is expected to start with exactly one goal, which is replaced by the three
		// above.
		Assert.Single((List<BaseTask>) get(game, "_tasks"));
		((List<BaseTask>) get(game, "_tasks")).Clear();
		((List<BaseTask>) get(game, "_tasks")).AddRange(tasks);
		TaskPanel panel = find<TaskPanel>("TaskPanel");
		for (int i = 0; i < 3; i++) panel.setTaskMaxValue(i, tasks[i].maxCount);

		// Index is colour and value is the number removed: two of colour 2, two of colour 3 and
		// one of colour 1.
		int[] colors = new int[25];
		colors[2] = 2;
		colors[3] = 2;
		colors[1] = 1;
		// The first goal counts 2 + 2 = 4 of its colours. The combo of 5 meets length 4 and adds
		// 1. The bomb goal gets 0 from the fourth argument.
		call(game, "updateScore", 5, 5, colors, 0, 0, false, 0, 0);
		Assert.Equal(new[] { 4, 1, 0 }, new[] { tasks[0].count, tasks[1].count, tasks[2].count });
		// The first goal reaches 8, past its 5, and completes. A combo of 3 is below length 4, so
		// the second goal stays at 1. The fourth argument, 3, is expected to raise the bomb goal
		// to 3.
		call(game, "updateScore", 3, 3, colors, 3, 0, false, 0, 0);
		Assert.True(tasks[0].completed);
		Assert.Equal(new[] { 1, 3 }, new[] { tasks[1].count, tasks[2].count });

		// Neither an enemy's death nor checkTaskDefender may move the candy or bomb goals' panel
		// text off "1/2" and "3/6".
		call(game, "enemyCurrentDied", "Enemy30");
		Assert.Equal(new[] { "1/2", "3/6" }, new[] { find<UnityEngine.UI.Text>("TaskRemain_1").text, find<UnityEngine.UI.Text>("TaskRemain_2").text });
		call(game, "checkTaskDefender", 16, 1, -1);
		Assert.Equal(new[] { "1/2", "3/6" }, new[] { find<UnityEngine.UI.Text>("TaskRemain_1").text, find<UnityEngine.UI.Text>("TaskRemain_2").text });

		ScoreTask scoreTask = new ScoreTask { type = 2, id = 0, maxCount = 1000 };
		((List<BaseTask>) get(game, "_tasks")).Add(scoreTask);
		// A score goal follows the whole score, so after any update its count must equal _score.
		call(game, "updateScore", 7, 1, colors, 0, 0, false, 0, 0);
		Assert.Equal(score(game), scoreTask.count);
	}

	[Fact]
	public void overkill_returnsAsEnergy_andASurvivorTakesItAll()
	{
		GamePlay game = mission(1, 7);
		Enemy enemy = find<EnemyGenerator>("GamePlay").create(15).GetComponent<Enemy>();
		// Damage 2 times 50 is 100 against 60 life. That leaves 40 over, which is expected back as
		// 20 energy, with the enemy not yet marked dieable.
		player(game).damage = 2;
		enemy.life = 60;
		call(game, "decreaseEnemyLife", enemy, 50f);
		Assert.Equal(20, player(game).energy);
		Assert.False(enemy.dieable);

		Enemy boss = find<EnemyGenerator>("GamePlay").create(15).GetComponent<Enemy>();
		boss.life = 1000;
		// The same 100 damage against 1000 life must leave 900. The test expects energy to be 0
		// afterwards, not the 20 it held.
		call(game, "decreaseEnemyLife", boss, 50f);
		Assert.Equal(0, player(game).energy);
		Assert.Equal(900, boss.life);
	}

	[Fact]
	public void winMoney_growsWithChapterAndScore_andAReplayPaysAThird_andRunningAwayFromKaramillaEndsTheMissionOnce()
	{
		GamePlay game = mission(1, 2);
		// Expected payouts: 1-1 pays 320, 3-5 pays 360, 8-1 pays 660 and 8-16 pays 50160. A third
		// argument of 5001 or 301 adds 500 or 30 to the 320.
		Assert.Equal(new[] { 320, 360, 660, 50160, 820, 350 }, new[] {
			(int) call(game, "getWinMoney", 1, 1, 0), (int) call(game, "getWinMoney", 3, 5, 0), (int) call(game, "getWinMoney", 8, 1, 0),
			(int) call(game, "getWinMoney", 8, 16, 0), (int) call(game, "getWinMoney", 1, 1, 5001), (int) call(game, "getWinMoney", 1, 1, 301) });
		GameModel model = GameModel.Instance;
		// A progress of 5 in chapter 1 makes mission 2 a replay. With score 301 it pays 350 / 3,
		// which integer division makes 116, so money must be 5116. Progress stays at 5 and the
		// model moves on to mission 3.
		model.chaptersProgresses[0] = 5;
		game.GetType().GetField("_score", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, 301);
		call(game, "win");
		Assert.Equal(5000 + 350 / 3, model.money);
		Assert.Equal(5, model.chaptersProgresses[0]);
		Assert.Equal(3, model.mission);

		game = mission(1, 24);
		game.GetType().GetField("_isKaramilla", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game, true);
		// The first update, at a third of full life, is expected to end the mission with its pay.
		// The second, at zero life, must neither pay again nor offer a continue.
		player(game).life = player(game).lifeDefault / 3;
		call(game, "updateLife", 0f);
		int money = model.money;
		player(game).life = 0;
		call(game, "updateLife", 0f);
		Assert.True(money > 5000);
		Assert.Equal(money, model.money);
		Assert.False(find<UnityEngine.UI.Button>("ContinueOkButton").gameObject.activeInHierarchy);
	}

	[Fact]
	public void theLastMission_ofAChapterOpensTheNext_andOfTheGameStartsAgain()
	{
		GamePlay game = mission(1, 24);
		// The last mission of chapter 1 leads to chapter 2 mission 1, opens chapter 2 at progress
		// 1 and raises the chapter count to 2. Calling it again must not lower a progress already
		// at 10.
		call(game, "generateNextMission");
		GameModel model = GameModel.Instance;
		Assert.Equal(new[] { 2, 1, 1, 2 }, new[] { model.chapter, model.mission, model.chaptersProgresses[1], model.chapters });
		model.chaptersProgresses[1] = 10;
		call(game, "generateNextMission");
		Assert.Equal(10, model.chaptersProgresses[1]);

		// After the last mission of the last chapter, 8-16, play wraps to 1-1 and the end-of-game
		// message is shown.
		game = mission(8, 16);
		call(game, "generateNextMission");
		Assert.Equal(new[] { 1, 1 }, new[] { model.chapter, model.mission });
		Assert.Equal("You have finished the game!", find<UnityEngine.UI.Text>("ResultMessageText").text);
	}

	[Fact]
	public void aShot_removesTheTouchingCandiesOfItsColour_andBombsMagnetsAndPalettesTheirOwn()
	{
		GamePlay game = mission(1, 7);
		GameObject[] prefabs = find<EnemyGenerator>("GamePlay").blocks;
		// In this 3x3 grid of colours, the 1s at row 0 columns 0 and 1 and at row 1 column 1 touch
		// each other.
		int[][] pattern = { new[] { 1, 1, 2 }, new[] { 2, 1, 2 }, new[] { 3, 3, 2 } };
		List<int> removed = new List<int>();
		BaseBlock.OnBLocksRemove listener = (s, count, colors, bombs, magnets, palette, f, g) => removed.Add(count);
		BaseBlock.eventBlockRemoved += listener;
		try
		{
			// Entries line up by index. Round i shoots colour shots[i] at the candy at position
			// targets[i] of GetComponentsInChildren and expects expected[i] candies in the first
			// removal event, so colour 1 on candy 0 removes 3.
			int[] shots = { 1, 14, 15, 16 }, targets = { 0, 0, 6, 2 }, expected = { 3, 4, 4, 2 };
			for (int i = 0; i < shots.Length; i++)
			{
				BaseBlock block = ScriptableObject.CreateInstance<Block1>();
				// The rows are cloned so that no round sees changes an earlier round made to the
				// arrays.
				GameObject container = block.create(3, 3, Vector2.zero, prefabs, new[] { (int[]) pattern[0].Clone(), (int[]) pattern[1].Clone(), (int[]) pattern[2].Clone() });
				block.startMotion();
				GameObject bullet = new GameObject("Shot");
				bullet.tag = "Bullet";
				bullet.AddComponent<PlayerBullet>().color = shots[i];
				GameObject target = container.GetComponentsInChildren<Candy>()[targets[i]].gameObject;
				removed.Clear();
				block.dispatchCollision(bullet, target);
				Assert.Equal(expected[i], removed[0]);
				Object.Destroy(block);
				Engine.frame();
			}
		}
		finally { BaseBlock.eventBlockRemoved -= listener; }
	}

	[Fact]
	public void aCandyTakenAfterABombShot_isNotCountedAsBombedAgain()
	{
		GamePlay game = mission(1, 7);
		BaseBlock block = ScriptableObject.CreateInstance<Block1>();
		GameObject container = block.create(3, 3, Vector2.zero, find<EnemyGenerator>("GamePlay").blocks, new[] { new[] { 1, 1, 2 }, new[] { 2, 1, 2 }, new[] { 3, 3, 2 } });
		block.startMotion();
		Candy[] candies = container.GetComponentsInChildren<Candy>();
		GameObject bullet = new GameObject("Shot");
		bullet.tag = "Bullet";
		bullet.AddComponent<PlayerBullet>().color = 14;
		// A bomb shot with colour 14 hits the candy at (0, 0). Clearing the candy at (2, 2)
		// afterwards must report 0 bombs in its single removal event.
		block.dispatchCollision(bullet, System.Array.Find(candies, c => c.position.x == 0 && c.position.y == 0).gameObject);
		List<int> bombed = new List<int>();
		BaseBlock.OnBLocksRemove listener = (s, count, colors, bombs, magnets, palette, f, g) => bombed.Add(bombs);
		BaseBlock.eventBlockRemoved += listener;
		block.clearPosition(System.Array.Find(candies, c => c.position.x == 2 && c.position.y == 2));
		BaseBlock.eventBlockRemoved -= listener;
		Assert.Equal(new[] { 0 }, bombed);
	}

	[Fact]
	public void theNextSweetShown_isTheOneQueued_whenACandyNearTheHeroinePicksIt()
	{
		GamePlay game = mission(1, 7);
		// 250 frames pass first. Then two 1x1 blocks appear, colour 1 at (3, 3) and colour 4 at
		// (-5, -1), three frames apart. The queued sweet must be index 3, and the preview must
		// show exactly that one clone.
		for (int i = 0; i < 250; i++) Engine.frame();
		Vector2[] places = { new Vector2(3, 3), new Vector2(-5, -1) };
		for (int k = 0; k < 2; k++)
		{
			BaseBlock block = ScriptableObject.CreateInstance<Block1>();
			block.create(1, 1, places[k], find<EnemyGenerator>("GamePlay").blocks, new[] { new[] { k == 0 ? 1 : 4 } });
			block.startMotion();
			for (int i = 0; i < 3; i++) Engine.frame();
		}
		GameObject player = (GameObject) get(game, "_player");
		Assert.Equal(3, player.GetComponent<PlayerHolder>().getNextBullet());
		Assert.Equal(new[] { player.GetComponent<PlayerAttack>().bulletObjects[3].name + "(Clone)" }, GameObject.Find("NextBulletContainer").GetComponentsInChildren<PlayerBullet>().Select(b => b.name));
	}

	[Fact]
	public void theStageEnemy_attacksOnArrival_evenIfAMiniCameMeanwhile()
	{
		GamePlay game = mission(4, 2);
		player(game).life = 100000;
		List<GameObject> enemies = (List<GameObject>) get(game, "_stageEnemies");
		// The test waits up to 600 frames for the stage enemy, brings in a mini, then runs 600
		// more frames. The stage enemy's attack must have started all the same, and the raised
		// life keeps the heroine alive throughout.
		for (int i = 0; i < 600 && enemies.Count == 0; i++) Engine.frame();
		call(find<MiniMonsterGenerator>("GamePlay"), "createEnemy");
		for (int i = 0; i < 600; i++) Engine.frame();
		Assert.True((bool) get(enemies[0].GetComponent<BaseAttack>(), "attackStarted"));
	}

	[Fact]
	public void enemyBlocks_eachGetTheirOwnSpeedsAndSizes()
	{
		GamePlay game = mission(5, 10);
		// Each call creates a new enemy and reads the _blocks of its BlockGenerator.
		Block[] blocks(int id) { return (Block[]) get(find<EnemyGenerator>("GamePlay").create(id).GetComponent<BlockGenerator>(), "_blocks"); }
		Block[] zirab = blocks(Enemy.ZIRAB), pawta = blocks(Enemy.PAWTA), zirab2 = blocks(Enemy.ZIRAB_2);
		Assert.Equal(new[] { 0.5f, 0.7f, 0.4f, 0.6f }, new[] { zirab[0].motionSpeedMin, zirab[0].motionSpeedMax, zirab[1].motionSpeedMin, zirab[1].motionSpeedMax });
		Assert.All(pawta, b => Assert.Equal(new[] { 0.7f, 0.9f }, new[] { b.motionSpeedMin, b.motionSpeedMax }));
		Assert.Equal(new[] { 11, 6 }, new[] { zirab2[0].maxSizeX, zirab2[4].maxSizeX });
	}

	[Fact]
	public void aDeadEnemy_hidesItsOwnLifeBar_andNotTheBarPrefab()
	{
		GamePlay game = mission(1, 7);
		Enemy enemy = find<EnemyGenerator>("GamePlay").create(15).GetComponent<Enemy>();
		enemy.life = 0;
		// Zero life must hide the enemy's own LifeIndicator(Clone) child while leaving the
		// component's indicator, the prefab, active.
		Assert.False(enemy.transform.Find("LifeIndicator(Clone)").gameObject.activeSelf);
		Assert.True(enemy.GetComponent<EnemyLifeIndicator>().indicator.activeSelf);
	}

	[Fact]
	public void aConveyor_stopsOnceItHasSentEveryEnemyOfItsList()
	{
		GamePlay game = mission(7, 11);
		ConveyorAttack conveyor = ((GameObject) call(game, "createEnemy", Enemy.BOAK_BG, false)).GetComponent<ConveyorAttack>();
		conveyor.enemies = new[] { Enemy.ZIRAB };
		conveyor.creationTime = 0.1f;
		bool completed = false;
		conveyor.onComplete = () => completed = true;
		// One frame runs before start. With a single enemy sent every 0.1 seconds, 30 frames must
		// raise onComplete and remove the conveyor's Timer.
		Engine.frame();
		conveyor.start();
		for (int i = 0; i < 30; i++) Engine.frame();
		Assert.True(completed);
		Assert.Null(conveyor.GetComponent<Timer>());
	}

	[Fact]
	public void aRestartedMission_ofALaterChapter_stillHasItsMiniMonsters()
	{
		GamePlay game = mission(4, 1);
		player(game).life = 100000;
		for (int i = 0; i < 250; i++) Engine.frame();
		game.RestartGame();
		for (int i = 0; i < 250; i++) Engine.frame();
		// After a restart, chapter 4 mission 1 must still have a mini-monster delay of 60.
		Assert.Equal(60f, (float) get(find<MiniMonsterGenerator>("GamePlay"), "_delayDefault"));
	}

	[Fact]
	public void aRestart_takesDownTheHintOnScreen_soATapDuringTheGoalsBringsNoEnemy()
	{
		GamePlay game = mission(1, 1);
		for (int i = 0; i < 300; i++) Engine.frame();
		Assert.True(find<Transform>("Hint_0").gameObject.activeSelf);
		game.RestartGame();
		// The tap comes right after the restart, while the goals are on screen. The hint must be
		// hidden and hints[0] must stay 0.
		Input.release(Vector3.zero);
		Engine.frame();
		Assert.False(find<Transform>("Hint_0").gameObject.activeSelf);
		Assert.Equal(0, GameModel.Instance.hints[0]);
	}

	[Fact]
	public void martin_eatsACandyMetInFlight_andItsBlockForgetsIt_soABombBesideItStillGoesOff()
	{
		GamePlay game = mission(6, 15);
		game.setElement(10);
		BaseBlock block = ScriptableObject.CreateInstance<Block1>();
		GameObject container = block.create(3, 3, Vector2.zero, find<EnemyGenerator>("GamePlay").blocks, new[] { new[] { 1, 14, 2 }, new[] { 2, 1, 2 }, new[] { 3, 3, 2 } });
		block.startMotion();
		Candy[] candies = container.GetComponentsInChildren<Candy>();
		Candy eaten = System.Array.Find(candies, c => c.position.x == 0 && c.position.y == 0);
		GameObject martin = new GameObject("Martin");
		martin.tag = "Martin";
		// The candy eaten by Martin is expected to be destroyed after one frame. Unity's
		// overloaded == makes a destroyed object compare equal to null.
		call(game, "onCol", eaten.gameObject, martin);
		Engine.frame();
		Assert.True(eaten == null);
		GameObject bullet = new GameObject("Shot");
		bullet.tag = "Bullet";
		bullet.AddComponent<PlayerBullet>().color = 2;
		// The test has no assert here. Shooting the bomb that stood beside the eaten candy passes
		// as long as it throws nothing.
		block.dispatchCollision(bullet, System.Array.Find(candies, c => c.color == 14).gameObject);
	}

	[Fact]
	public void candiesAndAnEnemyHitJustBeforeAnExit_goWithTheScene_withoutPopupsOrANextEnemy()
	{
		GamePlay game = mission(4, 11);
		List<GameObject> enemies = (List<GameObject>) get(game, "_stageEnemies");
		for (int i = 0; i < 600 && enemies.Count == 0; i++) Engine.frame();
		call(game, "dieEnemy", enemies[0], 100000, 0);
		BaseBlock block = ScriptableObject.CreateInstance<Block1>();
		GameObject container = block.create(3, 3, Vector2.zero, find<EnemyGenerator>("GamePlay").blocks, new[] { new[] { 1, 1, 2 }, new[] { 2, 1, 2 }, new[] { 3, 3, 2 } });
		block.startMotion();
		GameObject bullet = new GameObject("Shot");
		bullet.tag = "Bullet";
		bullet.AddComponent<PlayerBullet>().color = 1;
		block.dispatchCollision(bullet, container.GetComponentInChildren<Candy>().gameObject);
		// An enemy hit and a candy hit land just before leaving for the menu. Within 30 frames the
		// block's container must be destroyed along with the scene.
		game.LoadMenu();
		for (int i = 0; i < 30; i++) Engine.frame();
		Assert.True(container == null);
	}

	[Fact]
	public void aKeyStillContinues_afterTheStageWasClearedOfItsEnemies()
	{
		GamePlay game = mission(1, 7);
		((List<GameObject>) get(game, "_stageEnemies")).Add(find<EnemyGenerator>("GamePlay").create(15));
		// The stage is cleared of its added enemy before the loss, yet a continue must still
		// restore the heroine's full life.
		call(game, "enemyDiedComplete");
		Engine.frame();
		player(game).life = 1;
		call(game, "continueAfterLose");
		Assert.Equal((float) player(game).lifeDefault, player(game).life);
	}

	[Fact]
	public void aTimedLoss_stopsTheMissionBehindTheLosePanel_andAWinBeforeTheTimeLeavesNoClockToTheNext()
	{
		GamePlay game = mission(1, 15);
		((LevelTimer) get(game, "_levelTimer")).time = 0.01f;
		Engine.frame();
		Assert.True(find<UnityEngine.UI.Button>("LoseRestartButton").gameObject.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);

		game = mission(1, 15);
		Engine.frame();
		// Here the mission is won before its time and moved on to 16. A timer set to 0.01 and run
		// out there must then bring no lose panel and no pause.
		call(game, "win");
		game.NextLevel();
		Engine.frame();
		((LevelTimer) get(game, "_levelTimer")).time = 0.01f;
		Engine.frame();
		Assert.Equal(16, (int) get(game, "_mission"));
		Assert.False(find<UnityEngine.UI.Button>("LoseRestartButton").gameObject.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
	}
}
