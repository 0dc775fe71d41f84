// Scene 1, the game play, as Unity's scene would hold it, and the prefabs that its scripts use or
// load by path (shared/SCENES.md, "Scene 1"; shared/ENEMIES.md). Art is blank; sizes are in world units.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// Two calls must run in order. registerPrefabs fills the static fields with templates, and build
/// then hands those same objects to EnemyGenerator, GamePlay and RandomBulletCreator. If build ran
/// first, those scripts would receive nulls.
/// </summary>
public static class GamePlayScene
{
	/// <summary>
	/// These templates are made by registerPrefabs and read by build. Each goes through
	/// Engine.prefab, so none of them stays among the scene roots.
	/// </summary>
	private static GameObject _player, _attacker, _coin;
	/// <summary>
	/// _enemies is indexed by enemy id, 0 to 39. _blocks is indexed by candy colour code, 1 to 14,
	/// so slot 0 always stays null.
	/// </summary>
	private static readonly GameObject[] _enemies = new GameObject[40], _blocks = new GameObject[15];

	/// <summary>
	/// Every circle body is a trigger with gravity scale 0, and its tag is set here so callers need
	/// not set it. kinematic chooses between a body that forces do not move and a dynamic one;
	/// bullet passes false.
	/// </summary>
	private static GameObject body(string name, string tag, float radius, bool kinematic, GameObject parent = null)
	{
		GameObject go = obj(name, parent);
		go.tag = tag;
		add<CircleCollider2D>(go, "radius", radius, "isTrigger", true);
		add<Rigidbody2D>(go, "isKinematic", kinematic, "gravityScale", 0f);
		return go;
	}

	/// <summary>
	/// Registers the object under its Resources path and returns it, so a call can be chained, as
	/// the backgrounds below do with AddComponent.
	/// </summary>
	private static GameObject prefab(string path, GameObject go)
	{
		Engine.registerPrefab(path, go);
		return go;
	}

	public static void registerPrefabs()
	{
		// The player: the code adds Player and PlayerHolder to the clone.
		_player = obj("Player");
		_player.tag = "Player";
		// The box is 2 wide and 4 tall with its centre 1.5 up, so it spans y -0.5 to 3.5 about the
		// player's origin.
		add<BoxCollider2D>(_player, "size", new Vector2(2, 4), "offset", new Vector2(0, 1.5f), "isTrigger", true);
		add<Rigidbody2D>(_player, "isKinematic", true);
		add<Animator>(_player);
		add<LineRenderer>(obj("Line", _player));
		obj("CurrentBulletContainer", _player, 2f, 1.5f);
		obj("NextBulletContainer", _player, 0.8f, 0.6f);
		GameObject[] bullets = new GameObject[8];
		// These are the colour codes of the eight player bullets, in the order of bulletObjects.
		// Index 5 is code 14, the same code the dynamite below uses, and index 7 is code 16, the
		// colour of AngelBullet.
		int[] colors = { 1, 2, 3, 4, 5, 14, 15, 16 };
		for (int i = 0; i < 8; i++)
		{
			// Each bullet is a dynamic trigger circle of radius 0.3 tagged Bullet, and is already
			// a template when bullet returns it.
			bullets[i] = bullet("Bullet_" + colors[i], "Bullet", colors[i], 0.3f);
			add<CollisionTrigger>(bullets[i]);
		}
		add<PlayerAttack>(_player, "bulletObjects", bullets, "head", obj("Head", _player));
		// The player becomes a template only after all its children and components are on it, so
		// its whole tree is the template.
		Engine.prefab(_player);

		// MegaAttack is a kinematic trigger circle of radius 1 tagged ComboBullet, and build hands
		// it to GamePlay as playerAttacker.
		_attacker = body("MegaAttack", "ComboBullet", 1f, true);
		add<CollisionTrigger>(_attacker);
		Engine.prefab(_attacker);

		// The coin has a trigger circle but no Rigidbody2D. build gives it to RandomBulletCreator
		// as _coinPrefab.
		_coin = obj("Coin");
		_coin.tag = "Coin";
		add<AudioSource>(_coin);
		add<CircleCollider2D>(_coin, "radius", 0.5f, "isTrigger", true);
		Engine.prefab(_coin);

		// Candies by colour code; 6 and 7 are the glaze and fixed overlays.
		for (int code = 1; code < 15; code++)
		{
			GameObject candy = obj("Candy_" + code);
			// Codes 6 and 7 get no tag, collider or Candy script, only a renderer, and 7 also gets
			// a disabled Animator. They still fill their slot, so _blocks holds a template for
			// every code from 1 to 14.
			if (code == 6 || code == 7)
			{
				add<SpriteRenderer>(candy);
				if (code == 7) add<Animator>(candy, "enabled", false);
				_blocks[code] = Engine.prefab(candy);
				continue;
			}
			candy.tag = "Candy";
			add<SpriteRenderer>(candy);
			// Ordinary candies are 0.8 by 0.8 trigger boxes tagged Candy, carrying their colour
			// code and a damage of 5.
			add<BoxCollider2D>(candy, "size", new Vector2(0.8f, 0.8f), "isTrigger", true);
			add<CollisionTrigger>(candy);
			add<Candy>(candy, "color", code, "damage", 5f);
			// BlockIce gets the Ice child's own SpriteRenderer, apart from the candy's renderer,
			// together with the images/ice sprite.
			add<BlockIce>(candy, "_renderer", add<SpriteRenderer>(obj("Ice", candy)), "_ice", Resources.Load<Sprite>("images/ice"));
			_blocks[code] = Engine.prefab(candy);
		}

		// One shared LifeIndicator template, with its Ind child, is passed to every enemy rather
		// than one per enemy.
		GameObject indicator = obj("LifeIndicator");
		obj("Ind", indicator);
		Engine.prefab(indicator);
		// Builds the 40 enemy templates, ids 0 to 39, straight into _enemies.
		for (int id = 0; id < 40; id++) _enemies[id] = enemy(id, indicator);

		// The object is named after the part of the path after the last slash, so
		// prefabs/MonsterExploration gives MonsterExploration. Only that one, with destroyer true,
		// also gets a Destroyer.
		GameObject particles(string path, bool destroyer)
		{
			GameObject go = obj(path.Substring(path.LastIndexOf('/') + 1));
			add<AudioSource>(go);
			ParticleSystem system = add<ParticleSystem>(go);
			if (destroyer) add<Destroyer>(go);
			add<ExplorationDestroyer>(go, "particleSystem", system);
			return prefab(path, go);
		}
		particles("prefabs/BlockExploration", false);
		particles("prefabs/MonsterExploration", true);
		particles("prefabs/AnitaExploration", false);
		particles("prefabs/SnowExploration", false);

		for (int chapter = 1; chapter <= 7; chapter++)
			prefab("images/backgrounds/" + chapter + "/Background_1", obj("Background_" + chapter)).AddComponent<Background>();
		// The seven backgrounds above sit at images/backgrounds/1 to 7, each under Background_1
		// with a Background script. The clouds are registered only under chapter 1.
		GameObject clouds = prefab("images/backgrounds/1/Clouds", obj("Clouds"));
		// The cloud script gets a single images/cloud sprite and the speed pair 0.2 and 0.5.
		add<BackgroundClouds>(clouds, "clouds", new[] { Resources.Load<Sprite>("images/cloud") }, "_speedMin", 0.2f, "_speedMax", 0.5f);

		// What the items of the shop bring into the mission.
		GameObject angel = obj("Angel");
		add<Animator>(angel);
		// The angel carries only an Animator and a BulletCreator child. AngelBullet below is a
		// separate template tagged AngieBullet with colour 16.
		obj("BulletCreator", angel, 0.5f, -0.5f);
		prefab("prefabs/Angel", angel);
		GameObject angelBullet = bullet("AngelBullet", "AngieBullet", 16, 0.3f);
		add<CollisionTrigger>(angelBullet);
		prefab("prefabs/AngelBullet", angelBullet);
		// Anita is a kinematic trigger circle of radius 0.5 with an Animator and a
		// CollisionTrigger.
		GameObject anita = body("Anita", "Anita", 0.5f, true);
		add<Animator>(anita);
		add<CollisionTrigger>(anita);
		// Engine keeps prefab paths in a case-insensitive table, so the capital P in Prefabs/Anita
		// and Prefabs/Martin still matches lookups written in lower case.
		prefab("Prefabs/Anita", anita);
		// Martin hovers at y 3.3; his beam reaches the candies' lane below him (y -1.5..0.5), and the
		// candies it pulls up to a point above him must pass through his body to be caught.
		GameObject martin = body("Martin", "Martin", 1.5f, true);
		// The beam is a second, larger trigger of radius 3, tagged MartinRadius, set 3 below the
		// body. With Martin at y 3.3 its centre is at 0.3, so it covers y -2.7 to 3.3, while his
		// own radius of 1.5 covers 1.8 to 4.8.
		GameObject beam = body("Radius", "MartinRadius", 3f, true, martin);
		beam.transform.localPosition = new Vector3(0, -3);
		// Martin keeps the beam object in its radius field.
		add<Martin>(martin, "radius", beam);
		prefab("Prefabs/Martin", martin);
		// SnowMan is registered with no components at all.
		prefab("prefabs/SnowMan", obj("SnowMan"));
		// Dynamites and hail fall from above the screen: unlike the player's bullets, which get their
		// gravity at launch, they keep the body's own gravity (DynamiteRain.cs, Hail.cs set none).
		// Hail falls lightly, so that Hail.cs's push to the right can carry some of it to the enemy.
		GameObject dynamite = bullet("DynamiteRain", "Dynamites", 14, 0.3f);
		set(dynamite.GetComponent<Rigidbody2D>(), "gravityScale", 1f);
		// body gave the dynamite gravity scale 0, so the set to 1 above has to come after bullet.
		// Registering it again after bullet's own Engine.prefab only repeats the removal and the
		// template flag.
		prefab("prefabs/DynamiteRain", dynamite);
		string[] fruits = { "HailApple", "HailOrange", "HailBerry", "HailStrawberry", "HailPear", "HailOrange2", "HailPear2" };
		// The colours run parallel to the names: HailApple is 1, both oranges are 4, the berry 2,
		// the strawberry 5 and both pears 3.
		int[] fruitColors = { 1, 4, 2, 5, 3, 4, 3 };
		for (int i = 0; i < fruits.Length; i++)
		{
			// Like the dynamite, each fruit starts at gravity scale 0 from body, and the set below
			// raises it only to 0.3, not 1.
			GameObject fruit = bullet(fruits[i], "Hail", fruitColors[i], 0.3f);
			set(fruit.GetComponent<Rigidbody2D>(), "gravityScale", 0.3f);
			add<CollisionTrigger>(fruit);
			prefab("prefabs/" + fruits[i], fruit);
		}
	}

	/// <summary>A thrown piece: a dynamic body without gravity until launched, removed off screen.</summary>
	private static GameObject bullet(string name, string tag, int color, float radius)
	{
		GameObject go = body(name, tag, radius, false);
		add<BulletRemover>(go);
		add<PlayerBullet>(go, "color", color);
		add<SpriteRenderer>(obj("Sprite", go));
		return Engine.prefab(go);
	}

	/// <summary>
	/// Ids 11 to 14, 32 and 33 are minis, 1 by 1 and tagged EnemyMini; every other id is 2 wide and
	/// 3 tall. The sprite is asked for at a hundred times those sizes, so 200 by 300 for a full
	/// enemy.
	/// </summary>
	private static GameObject enemy(int id, GameObject indicator)
	{
		bool mini = id >= 11 && id <= 14 || id == 32 || id == 33;
		GameObject go = obj("Enemy" + id);
		go.tag = mini ? "EnemyMini" : "Enemy";
		float w = mini ? 1f : 2f, h = mini ? 1f : 3f;
		add<SpriteRenderer>(go, "sprite", sprite("images/enemies/enemy_" + id, w * 100, h * 100));
		add<BoxCollider2D>(go, "size", new Vector2(w, h), "isTrigger", true);
		add<GetRectSize>(go);
		add<EnemyLifeIndicator>(go, "indicator", indicator);
		// BlockCreator sits half a unit beyond the top-left corner of the box: at (-1.5, 2) for a
		// full enemy and at (-1, 1) for a mini.
		obj("BlockCreator", go, -w / 2 - 0.5f, h / 2 + 0.5f);
		Animator animator = add<Animator>(go);
		// Only minis carry a CollisionTrigger.
		if (mini) add<CollisionTrigger>(go);
		switch (id)
		{
			case 0:
				// Enemy 0's state behaviour is made as a ScriptableObject with maxCount 3 and
				// added to the Animator before the attack script.
				StateMachineBehaviour idle = ScriptableObject.CreateInstance<ChupsGiantAnimationStateMachineBehaviour>();
				set(idle, "maxCount", 3);
				animator.stateBehaviours.Add(idle);
				add<ChupsGiantAttack>(go);
				break;
			case 1: add<CakeGiantAttack>(go, "_head", obj("Head", go).transform, "_mouth", obj("Mouth", go).transform, "_speed", 10f); break;
			case 3: add<DestroyerAttack>(go); break;
			case 4: add<IllusionistAttack>(go); break;
			case 8: add<TetroAttack>(go, "_mouthUp", obj("MouthUp", go, 0, 0.4f).transform, "_mouthDown", obj("MouthDown", go, 0, 0.28f).transform); break;
			case 11: case 14: add<MouseAttack>(go); break;
			case 12: case 13: add<SkeletonAttack>(go); break;
			case 32: case 33: add<CornMiniAttack>(go); break;
			case 15: case 16: case 17:
				animator.stateBehaviours.Add(ScriptableObject.CreateInstance<Iris1AnimationStateMachineBehaviour>());
				add<IrisAttack>(go, "_mouth", obj("Mouth", go).transform, "_endPosOpen", new Vector3(0, -0.1f), "_speed", 1f);
				break;
			// Id 35 gets no attack component. Ids with no case of their own, such as 2, 5, 6 or 7,
			// fall to StaticAttack.
			case 35: break;
			case 10:
				// Enemy 10 also carries three creator children, for the flyer, the bee and the
				// skeleton, besides its StaticAttack.
				obj("EnemyFlyerCreator", go, -2, 2);
				obj("EnemyBeeCreator", go, -2, 3);
				obj("EnemySkeletonCreator", go, -1, 0);
				add<StaticAttack>(go);
				break;
			default: add<StaticAttack>(go); break;
		}
		return Engine.prefab(go);
	}

	public static void build()
	{
		GameObject camera = obj("Main Camera");
		camera.tag = "MainCamera";
		add<Camera>(camera);

		GameObject root = obj("GamePlay");
		// GamePlay is added only at the end of build, so the buttons look it up through this
		// function on each click. Reading root.GetComponent<GamePlay>() at this point would give
		// null.
		Func<GamePlay> game = () => root.GetComponent<GamePlay>();

		GameObject result = obj("ResultMessage", root);
		Button resultButton = button(result, "ResultMessageButton");
		ResultMessage resultMessage = add<ResultMessage>(result, "_text", text(result, "ResultMessageText"), "_textButtonCaption", text(resultButton.gameObject, "ResultMessageButtonCaption"));
		// The result button's only listener is the message's own hide.
		resultButton.onClick.AddListener(resultMessage.hide);

		AudioClip[] clips = new AudioClip[7];
		// Loads sounds/effect_0 to sounds/effect_6 into the seven slots.
		for (int i = 0; i < 7; i++) clips[i] = Resources.Load<AudioClip>("sounds/effect_" + i);
		add<SoundEffect>(obj("SoundEffect", root), "_clips", clips);

		GameObject pool = obj("ScreenTexts", root);
		// The text sample is made with a RectTransform and parented with worldPositionStays false,
		// so it keeps its local values. PoolableText receives that same transform, and the pool
		// receives the PoolableText as textSample.
		GameObject sample = new GameObject("ScreenText", typeof(RectTransform));
		sample.transform.SetParent(pool.transform, false);
		add<Text>(sample);
		add<ScreenTextsPool>(pool, "textSample", add<PoolableText>(sample, "_rectTransform", sample.transform));

		GameObject hint = obj("Hint", root);
		GameObject[] hints = new GameObject[4];
		// All four hints get the same text, and the hint objects are stored in order 0 to 3.
		for (int i = 0; i < 4; i++) text(hints[i] = obj("Hint_" + i, hint), "HintText_" + i, "Tap to go on");
		add<Hint>(hint, "_hints", hints);

		GameObject itemMenu = obj("ItemMenu", root);
		string[] helpers = { "AngieButton", "MartinButton", "AnitaButton" };
		GameObject[] items = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			items[i] = button(itemMenu, helpers[i]).gameObject;
			// Ids 0, 1 and 2 follow the helpers array: Angie, Martin, Anita.
			add<ItemMenuElement>(items[i], "id", i);
		}
		add<ItemMenu>(itemMenu, "_items", items);

		GameObject score = obj("ScoreCollect", root);
		text(score, "Score", "0");
		add<ScoreCollect>(score);

		GameObject control = obj("ControlPanel", root);
		GameObject controls = obj("Controls", control), menu = obj("GameMenu", control);
		// The item buttons belong to the controls that the win and lose panels hide.
		GameObject equipments = obj("EquipmentsPanel", controls);
		Button counted(string name, int id)
		{
			// The counted buttons call setPlayerBullet with ids 0 to 2, which are
			// bullet_bomb_small, bullet_magnet and bullet_palitra in MainMenuScene.itemKeys. The
			// count text is named by swapping Button for Count, so BombButton gives BombCount.
			Button b = button(equipments, name, () => game().setPlayerBullet(id));
			add<LayoutElement>(b.gameObject);
			text(b.gameObject, name.Replace("Button", "Count"));
			return b;
		}
		Button weather(string name, int id)
		{
			// Element ids 12, 13, 15 and 16 are wind, ice, dynamite_rain and hail in
			// MainMenuScene.itemKeys. The loader image is named in the same way, so WindButton
			// gives WindLoader.
			Button b = button(equipments, name, () => game().setElement(id));
			add<LayoutElement>(b.gameObject);
			// Every loader gets 10 for defaultLoadTime and 1 for upgradeStep.
			add<ElementLoader>(b.gameObject, "loader", image(b.gameObject, name.Replace("Button", "Loader")), "defaultLoadTime", 10, "upgradeStep", 1);
			return b;
		}
		add<EquipmentsPanel>(equipments, "buttonBomb", counted("BombButton", 0), "buttonMagnet", counted("MagnetButton", 1),
			"buttonPalitra", counted("PalitraButton", 2), "buttonWind", weather("WindButton", 12), "buttonIce", weather("IceButton", 13),
			"buttonDynamiteRain", weather("DynamiteRainButton", 15), "buttonHail", weather("HailButton", 16),
			"buttonFullLife", button(equipments, "FullLifeButton", () => game().addLife()),
			"buttonFullEnergy", button(equipments, "FullEnergyButton", () => game().addEnergy()),
			"textValueFullLife", text(equipments, "FullLifeCount"), "textValueFullEnergy", text(equipments, "FullEnergyCount"));

		GameObject taskPanel = obj("TaskPanel", root);
		add<Animator>(taskPanel);
		for (int i = 0; i < 3; i++)
		{
			GameObject line = obj("TaskLine_" + i, taskPanel);
			// Three task lines, each tagged TaskLine, with two texts, its own Animator and a
			// TaskDone image handed to ImageOkEnable.
			line.tag = "TaskLine";
			text(line, "TaskText_" + i);
			text(line, "TaskRemain_" + i);
			add<Animator>(line);
			add<ImageOkEnable>(line, "image", image(line, "TaskDone_" + i));
		}
		TaskPanel tasks = add<TaskPanel>(taskPanel);
		// The toggle button sits on root, outside the panel it switches, and is wired to the
		// TaskPanel just added.
		button(root, "TaskPanelButton", tasks.switchTaskPanel);

		add<BackgroundManager>(obj("Background", root));
		add<RandomBonusGenerator>(obj("RandomBonus", root));
		// RandomBulletCreator gets the coin template made by registerPrefabs.
		add<RandomBulletCreator>(obj("RandomBullet", root), "_coinPrefab", _coin);

		// The timer runs on its own panel, so hiding the panel for a mission without a time limit
		// also stops a clock left running by the mission before.
		GameObject timerPanel = obj("TimerPanel", root);
		// LevelTimer receives the very panel it sits on as timerPanel.
		add<LevelTimer>(timerPanel, "timerPanel", timerPanel, "timerText", text(timerPanel, "TimerText"));

		GameObject start = obj("TaskPanelStart", root);
		GameObject startPanel = obj("StartTasksPanel", start);
		add<TaskPanelStart>(start, "taskPanel", startPanel, "taskInfo", text(startPanel, "StartTaskInfo"), "taskCaption", text(startPanel, "StartTaskCaption"),
			"taskText1", text(startPanel, "StartTaskText_1"), "taskText2", text(startPanel, "StartTaskText_2"), "taskText3", text(startPanel, "StartTaskText_3"));

		GameObject completed = obj("MissionCompleted", root);
		GameObject win = obj("WinPanel", completed), lose = obj("LosePanel", completed);
		Button captioned(GameObject parent, string name, UnityEngine.Events.UnityAction onClick)
		{
			Button b = button(parent, name, onClick);
			// The caption Text is named after the button, so WinNextButton gets
			// WinNextButtonCaption.
			text(b.gameObject, name + "Caption");
			return b;
		}
		text(win, "win_caption_key");
		text(lose, "lose_caption_key");
		add<AudioSource>(win);
		// The win panel has next, restart and exit buttons; the lose panel below has only restart
		// and exit.
		add<WinPanel>(win, "nextButton", captioned(win, "WinNextButton", () => game().NextLevel()).gameObject,
			"restartButton", captioned(win, "WinRestartButton", () => game().RestartGame()).gameObject,
			"exitButton", captioned(win, "WinExitButton", () => game().LoadMenu()).gameObject,
			"scoreText", text(win, "WinScore"), "moneyText", text(win, "WinMoney"));
		add<AudioSource>(lose);
		add<LosePanel>(lose, "restartButton", captioned(lose, "LoseRestartButton", () => game().RestartGame()).gameObject,
			"exitButton", captioned(lose, "LoseExitButton", () => game().LoadMenu()).gameObject, "scoreText", text(lose, "LoseScore"));
		add<MissionCompletedAction>(completed, "winPanel", win, "losePanel", lose);

		GameObject cont = obj("ContinueAfterLose", root);
		add<AudioSource>(cont);
		GameObject buyAd = obj("BuyAdPanel", cont);
		text(cont, "continue_caption_key");
		text(cont, "continue_keys_caption_key");
		Button ok = button(cont, "ContinueOkButton"), cancel = button(cont, "ContinueCancelButton");
		text(ok.gameObject, "continue_ok_caption_key");
		text(cancel.gameObject, "continue_cancel_caption_key");
		// ContinueAfterLose gets its own ok and cancel buttons, the ad, purchase and cancel
		// buttons of BuyAdPanel, the keys balance text and the BuyAdPanel itself.
		add<ContinueAfterLose>(cont, "okButton", ok, "cancelButton", cancel,
			"showAdButton", button(buyAd, "ContinueAdButton"), "showIapButton", button(buyAd, "ContinueIapButton"),
			"showCancelButton", button(buyAd, "ContinueAdCancelButton"), "balanceText", text(cont, "KeysBalance"), "panelBuyAd", buyAd);

		add<AudioSource>(menu);
		// Pause sits in controls, while resume, restart and exit sit in GameMenu. ControlPanel
		// receives both groups below.
		button(controls, "PauseButton", () => game().PauseGame());
		text(button(menu, "ResumeButton", () => game().ResumeGame()).gameObject, "game_menu_resume_caption_key");
		text(button(menu, "RestartButton", () => game().RestartGame()).gameObject, "game_menu_restart_caption_key");
		text(button(menu, "MenuButton", () => game().LoadMenu()).gameObject, "game_menu_exit_caption_key");
		// ControlPanel gets the two groups, the life and energy bars, a MessagePanel and the
		// attack button.
		add<ControlPanel>(control, "controlPanel", controls, "gameMenu", menu, "lifeIndicator", image(controls, "LifeBar"),
			"energyIndicator", image(controls, "EnergyBar"), "messagePanel", obj("MessagePanel", control),
			"buttonAttack", button(controls, "AttackButton", () => game().playerAttack()));

		add<ExplorationManager>(obj("ExplorationManager", root));

		add<GameSoundManager>(root);
		// EnemyGenerator receives the arrays themselves, so the null slot 0 of _blocks reaches it
		// too.
		add<EnemyGenerator>(root, "enemies", _enemies, "blocks", _blocks);
		add<MiniMonsterGenerator>(root);
		// GamePlay comes last; the game() lookups above find it once a button is pressed.
		add<GamePlay>(root, "player", _player, "playerAttacker", _attacker);
	}
}
