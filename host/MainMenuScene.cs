// Scene 0, the main menu, as Unity's scene would hold it: the objects, components, inspector values
// and button wiring that the menu scripts use (shared/SCENES.md, "Scene 0"). Art is blank.
using UnityEngine;
using UnityEngine.UI;
using static Make;

/// <summary>
/// Builds scene 0 and wires every button to its script. The shop takes its item names from
/// itemKeys, and Helena's parts take theirs from clotchNames.
/// </summary>
public static class MainMenuScene
{
	/// <summary>Shop item keys by equipment id (dictionaries/*/shop_items.xml).</summary>
	public static readonly string[] itemKeys = {
		"bullet_bomb_small", "bullet_magnet", "bullet_palitra", "life_full", "energy_full", "clover", "ice_cream", "chocolate", "desert",
		"angie", "martin", "anita", "wind", "ice", "lightning", "dynamite_rain", "hail",
		"hair_band_1", "hair_band_2", "hair_band_3", "skirt_1", "skirt_2", "korset", "vest_1", "jacket", "jacket_2", "fartuk",
		"glove", "shawl", "shoes", "stockings_1", "stockings_2", "complect_1", "complect_2", "complect_3", "complect_4" };

	/// <summary>
	/// Sixteen part names; buildShop makes one SpriteRenderer child of Helena for each.
	/// </summary>
	public static readonly string[] clotchNames = {
		"clotch_head", "clotch_body_2", "clotch_body_3", "clotch_body_4", "clotch_arm_r", "clotch_body_down", "clotch_body_down_2",
		"clotch_body_down_back", "clotch_sleeve_l", "clotch_sleeve_r", "clotch_leg_l", "clotch_leg_r", "clotch_socks_l", "clotch_socks_r",
		"clotch_shoe_l", "clotch_shoe_r" };

	/// <summary>A button whose caption is a child Text that Localize fills by its key.</summary>
	private static Button captioned(GameObject parent, string name, string key, UnityEngine.Events.UnityAction onClick = null)
	{
		// Creates the button first, so the key Text can be made on the button's object; the button
		// is returned so callers can add more listeners.
		Button b = button(parent, name, onClick);
		text(b.gameObject, key);
		return b;
	}

	public static void build()
	{
		// Main is made first, before the persistent objects.
		add<Main>(obj("Main"));

		// Persistent objects; GameAds is added last (below), once the menu has woken.
		GameObject loadingRoot = obj("Loading");
		GameObject content = obj("LoadingContent", loadingRoot);
		text(content, "LoadingText", "Loading...");
		add<Loading>(loadingRoot, "_content", content);

		GameObject iapRoot = obj("IapStore");
		GameObject store = obj("IapStorePanel", iapRoot);
		add<AudioSource>(iapRoot);
		IapPurchase purchase = add<IapPurchase>(iapRoot);
		IapStore iapStore = add<IapStore>(iapRoot, "_store", store);
		string[] products = { "money_500", "money_1500", "money_3000", "money_10000", "money_50000", "key_1", "key_5", "key_10", "key_20", "key_50" };
		for (int i = 0; i < 10; i++)
		{
			// Copies i for the lambda. A for-loop variable is a single variable shared by all
			// iterations, so capturing i itself would make every button call buy(10).
			int item = i;
			// Button i buys product i; for i = 0 the caption key is
			// iap_item_money_500_caption_key.
			captioned(store, "IapBuyButton_" + i, "iap_item_" + products[i] + "_caption_key", () => iapStore.buy(item));
		}
		// The restore button gets no caption Text.
		button(store, "IapRestoreButton", purchase.restorePurchases);
		captioned(store, "IapCloseButton", "iap_close_caption_key", iapStore.hide);

		GameObject soundRoot = obj("SoundManager");
		add<AudioSource>(soundRoot);
		// SoundManager gets the sounds/menu clip, and the sound on and off buttons below call it
		// directly.
		SoundManager soundManager = add<SoundManager>(soundRoot, "menuSound", Resources.Load<AudioClip>("sounds/menu"));

		// The menu canvas.
		GameObject menuRoot = obj("MenuRoot");
		add<AudioSource>(menuRoot);
		GameObject statePanel = obj("StatePanel", menuRoot);
		GameObject mainMenu = obj("MainMenuPanel", menuRoot);
		GameObject chapterSelect = obj("ChapterSelectPanel", menuRoot);
		GameObject shopPanel = obj("ShopPanel", menuRoot);
		GameObject helpPanel = obj("HelpPanel", menuRoot);
		GameObject settingsPanel = obj("SettingsPanel", menuRoot);

		add<StatePanelScript>(statePanel, "_addButton", button(statePanel, "AddMoneyButton"), "moneyText", text(statePanel, "MoneyText"));

		Button startButton = button(mainMenu, "StartButton");
		// The start caption is a plain Text named StartButtonCaption, not a key, and
		// MainMenuScript receives it as startButtonCaption.
		Text startCaption = text(startButton.gameObject, "StartButtonCaption");
		Button shopButton = captioned(mainMenu, "ShopButton", "main_menu_button_shop_caption_key");
		Button helpButton = captioned(mainMenu, "HelpButton", "main_menu_button_help_caption_key");
		Button settingsButton = captioned(mainMenu, "SettingsButton", "main_menu_button_settings_caption_key");
		Button soundOn = button(mainMenu, "SoundOnButton", soundManager.soundOn);
		Button soundOff = button(mainMenu, "SoundOffButton", soundManager.soundOff);
		GameObject freeMoney = obj("FreeMoneyButton", mainMenu);
		// The free money and continue buttons are built by hand. The script comes first so that
		// its method can be the listener of the Button added after it, and the caption Text goes
		// on the same object.
		GetFreeMoney getFreeMoney = add<GetFreeMoney>(freeMoney);
		add<Button>(freeMoney).onClick.AddListener(getFreeMoney.getFreeMoney);
		text(freeMoney, "main_menu_button_free_money_caption_key");
		GameObject continueButton = obj("ContinueButton", mainMenu);
		ContinueGame continueGame = add<ContinueGame>(continueButton);
		add<Button>(continueButton).onClick.AddListener(continueGame.continueGame);
		text(continueButton, "main_menu_button_continue_caption_key");

		MainMenuScript menu = add<MainMenuScript>(menuRoot, "mainMenu", mainMenu, "chapterSelect", chapterSelect, "shop", shopPanel,
			"help", helpPanel, "settings", settingsPanel, "statePanel", statePanel, "startButtonCaption", startCaption,
			"soundOnButton", soundOn.gameObject, "soundOffButton", soundOff.gameObject);
		// These listeners can only be added once MainMenuScript exists, since they point at it.
		startButton.onClick.AddListener(menu.showChapterSelect);
		shopButton.onClick.AddListener(menu.showShop);
		helpButton.onClick.AddListener(menu.showHelp);
		settingsButton.onClick.AddListener(menu.showSettings);

		// A button that opens a set of pages also shows its first page (a second onClick listener).
		startButton.onClick.AddListener(buildChapterSelect(chapterSelect, menu).showChaptersPage);
		// The shop button gets no page listener; the shop's pages open from the ShopTab buttons.
		buildShop(shopPanel, menu);
		// Like start, the help button also shows the first help page.
		helpButton.onClick.AddListener(buildHelp(helpPanel, menu).show);
		buildSettings(settingsPanel, menu);

		// GameAds goes onto the Loading object as its last component, after the whole menu exists.
		add<GameAds>(loadingRoot, "androidGameId", "1000000", "iosGameId", "1000001");
	}

	private static SelectChapter buildChapterSelect(GameObject panel, MainMenuScript menu)
	{
		add<AudioSource>(panel);
		GameObject chaptersPage = obj("ChaptersPage", panel);
		GameObject missionsPage = obj("MissionsPage", panel);
		Button play = captioned(chaptersPage, "PlayChapterButton", "select_chapter_play_caption_key");
		Button prev = button(chaptersPage, "PrevChapterButton");
		Button next = button(chaptersPage, "NextChapterButton");
		captioned(chaptersPage, "ChaptersBackButton", "select_chapter_back_caption_key", menu.showMainMenu);

		// Slot i holds images/chapters/chapter_(i+1), so the eight images run from chapter_1 to
		// chapter_8.
		Sprite[] chapterImages = new Sprite[8];
		for (int i = 0; i < 8; i++) chapterImages[i] = Resources.Load<Sprite>("images/chapters/chapter_" + (i + 1));

		// The mission button prefab: its first Text is the number, its lock is its own child.
		GameObject missionButton = obj("MissionButton");
		add<Image>(missionButton);
		add<Button>(missionButton);
		text(missionButton, "MissionNumber");
		add<MissionInfo>(missionButton, "lockImage", image(missionButton, "MissionLock"));
		Engine.prefab(missionButton);

		SelectChapter select = add<SelectChapter>(panel, "chaptersPage", chaptersPage, "missionsPage", missionsPage, "missionButton", missionButton,
			"captionText", text(chaptersPage, "ChapterName"), "descriptionText", text(chaptersPage, "ChapterDescription"),
			"chapterNumText", text(chaptersPage, "ChapterNumber"), "playButton", play, "prevButton", prev, "nextButton", next,
			"missionImage", image(chaptersPage, "ChapterImage"), "lockImage", image(chaptersPage, "ChapterLock"), "missionTextures", chapterImages);
		play.onClick.AddListener(select.showMissionsPage);
		// Prev and next both call leaf, with -1 and 1.
		prev.onClick.AddListener(() => select.leaf(-1));
		next.onClick.AddListener(() => select.leaf(1));
		// Back on the missions page returns to the chapters page, not to the main menu.
		captioned(missionsPage, "MissionsBackButton", "select_mission_back_caption_key", select.showChaptersPage);
		return select;
	}

	private static void buildShop(GameObject panel, MainMenuScript menu)
	{
		add<AudioSource>(panel);
		GameObject items = obj("ShopItemsPage", panel);
		GameObject helpers = obj("ShopHelpersPage", panel);
		GameObject clothes = obj("ShopClothesPage", panel);
		text(panel, "price_caption_key");

		for (int id = 0; id <= 16; id++)
		{
			// Ids 0 to 8 go to the items page and 9 to 16 to the helpers page. Each element gets
			// count and price texts plus caption and description keys from itemKeys, so id 1 gets
			// bullet_magnet_caption_text.
			GameObject element = obj("BuyButton_" + id, id < 9 ? items : helpers);
			text(element, "count_text");
			text(element, "price_text");
			text(element, itemKeys[id] + "_caption_text");
			text(element, itemKeys[id] + "_description_text");
			add<Button>(element);
			add<Element>(element, "id", id);
		}

		add<AudioSource>(clothes);
		GameObject pieces = obj("ClothesPiecesPage", clothes);
		GameObject outfits = obj("ClothesOutfitsPage", clothes);
		// Ids 17 to 31 are pieces, and 32 to 35, the four complect keys, are outfits. These
		// elements get no count text, but they get set, unset and buy buttons.
		for (int id = 17; id <= 35; id++)
		{
			GameObject item = obj("Clothes_" + id, id < 32 ? pieces : outfits);
			text(item, "price_text");
			text(item, itemKeys[id] + "_caption_text");
			text(item, itemKeys[id] + "_description_text");
			button(item, "SetButton_" + id, null, "");
			button(item, "UnsetButton_" + id, null, "");
			button(item, "BuyButton_" + id, null, "");
			add<ItemClocth>(item, "id", id);
		}
		// ShopClotches gets the two subpages, 0 for pieces and 1 for outfits, matching the two
		// tabs below.
		ShopClotches shopClotches = add<ShopClotches>(clothes, "pages", new[] { pieces, outfits });
		button(clothes, "ClothesPiecesTab", () => shopClotches.showPage(0));
		button(clothes, "ClothesOutfitsTab", () => shopClotches.showPage(1));

		GameObject helena = obj("Helena", clothes);
		// Helena gets one SpriteRenderer child for each entry of clotchNames, and Shop receives
		// her as player.
		foreach (string name in clotchNames) add<SpriteRenderer>(obj(name, helena));

		Shop shop = add<Shop>(panel, "_bought", Resources.Load<AudioClip>("sounds/bought"), "_notEnough", Resources.Load<AudioClip>("sounds/not_enough"),
			"player", helena, "pages", new[] { items, helpers, clothes });
		for (int i = 0; i < 3; i++)
		{
			// Copies i so that each tab keeps its own page. The third tab, the clothes page, also
			// resets ShopClotches to its pieces page.
			int page = i;
			Button tab = button(panel, "ShopTab_" + i, () => shop.showPage(page));
			if (page == 2) tab.onClick.AddListener(() => shopClotches.showPage(0));
		}
		captioned(panel, "ShopBackButton", "shop_back_caption_key", menu.showMainMenu);
	}

	private static Help buildHelp(GameObject panel, MainMenuScript menu)
	{
		GameObject[] pages = new GameObject[5];
		string[] names = { "Description", "Rules", "Controls", "Authors", "Contacts" };
		for (int i = 0; i < 5; i++)
		{
			// Each page holds a text keyed about_<name>_text in lower case, so the Rules page gets
			// about_rules_text.
			pages[i] = obj("Help" + names[i], panel);
			text(pages[i], "about_" + names[i].ToLower() + "_text");
		}
		Help help = add<Help>(panel, "description", pages[0], "rules", pages[1], "controls", pages[2], "authors", pages[3], "contacts", pages[4]);
		// The tabs follow the order of names. The Description tab calls help.show, the same method
		// the main HelpButton calls.
		UnityEngine.Events.UnityAction[] tabs = { help.show, help.showRules, help.showControls, help.showAuthors, help.showContacts };
		for (int i = 0; i < 5; i++) captioned(panel, "Help" + names[i] + "Tab", "about_" + names[i].ToLower() + "_caption_key", tabs[i]);
		// The Contacts page gets a button that opens a mail link through MainMenuScript.
		button(pages[4], "ContactLinkButton", () => menu.openLink("mailto:support@example.com"));
		captioned(panel, "HelpBackButton", "about_back_caption_key", menu.showMainMenu);
		return help;
	}

	private static void buildSettings(GameObject panel, MainMenuScript menu)
	{
		Scrollbar sound = add<Scrollbar>(obj("SoundScrollbar", panel));
		Scrollbar music = add<Scrollbar>(obj("MusicScrollbar", panel));
		Scrollbar sens = add<Scrollbar>(obj("SensitivityScrollbar", panel));
		text(sound.gameObject, "settings_sound_caption_key");
		text(music.gameObject, "settings_music_caption_key");
		text(sens.gameObject, "settings_sensitivity_caption_key");
		// Settings gets the three scrollbars, and each change writes the new value straight into
		// the matching property.
		Settings settings = add<Settings>(panel, "_sound", sound, "_music", music, "_sens", sens);
		sound.onValueChanged.AddListener(v => settings.Sound = v);
		music.onValueChanged.AddListener(v => settings.Music = v);
		sens.onValueChanged.AddListener(v => settings.Sensitivity = v);
		// The reset button calls Settings.reset.
		captioned(panel, "ResetButton", "settings_reset_caption_key", settings.reset);
		captioned(panel, "SettingsBackButton", "settings_back_caption_key", menu.showMainMenu);
	}
}
