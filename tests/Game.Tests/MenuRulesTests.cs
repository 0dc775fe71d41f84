/*
 * Tests menu rules in this process within the shared game collection. Each test starts the game
 * with TestGame.start and presses buttons by invoking their onClick directly. It then checks the
 * GameModel, the sprites on the dressed character, the chapter book, purchases, links and music.
 * openShop shows the main menu first and then the shop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[Collection("game")]
public class MenuRulesTests
{
	/// <summary>
	/// Finds the Button by object name and fires its listeners at once, with no input event.
	/// </summary>
	private static void click(string name) { TestGame.find<Button>(name).onClick.Invoke(); }

	private static GameModel openShop()
	{
		GameModel model = TestGame.start();
		TestGame.find<MainMenuScript>("MenuRoot").showMainMenu();
		TestGame.find<MainMenuScript>("MenuRoot").showShop();
		return model;
	}

	[Fact]
	public void shop_stopsSellingAnItemAtItsCap()
	{
		GameModel model = openShop();
		// Item 14 sells once: the second click is refused, and only one price is taken.
		int price = Dictionary.shopPrices[14];
		click("BuyButton_14");
		click("BuyButton_14");
		Assert.Equal(1, model.equipments[14].count);
		Assert.Equal(5000 - price, model.money);
	}

	[Fact]
	public void outfit_bringsItsPieces_andHelenaWearsThem()
	{
		GameModel model = openShop();
		// Enough money for the outfit whatever its price.
		model.money = 100000;
		click("BuyButton_32");
		foreach (int piece in new[] { 19, 25, 21, 30 })
		{
			Assert.Equal(1, model.equipments[piece].count);
			Assert.True(model.equipments[piece].setted);
		}
		// Keys the character's renderers by object name; ToDictionary throws if two share a name.
		Dictionary<string, SpriteRenderer> helena = TestGame.find<Transform>("Helena").GetComponentsInChildren<SpriteRenderer>().ToDictionary(r => r.name);
		Assert.Equal("helena_mod_4_hair_band", helena["clotch_head"].sprite.name);
		Assert.Equal("helena_mod_4_skirt", helena["clotch_body_down"].sprite.name);
		// This outfit has no left-leg piece, so that renderer stays empty.
		Assert.Null(helena["clotch_leg_l"].sprite);

		// Taking the outfit off clears the head sprite and puts back the default trousers.
		click("UnsetButton_32");
		Assert.False(model.equipments[19].setted);
		Assert.Null(helena["clotch_head"].sprite);
		Assert.Equal("helena_mod_default_trousers", helena["clotch_body_down"].sprite.name);
	}

	[Fact]
	public void reset_takesEveryPieceOffHelena()
	{
		GameModel model = openShop();
		click("BuyButton_29");
		click("BuyButton_31");
		Dictionary<string, SpriteRenderer> helena = TestGame.find<Transform>("Helena").GetComponentsInChildren<SpriteRenderer>().ToDictionary(r => r.name);
		Assert.Equal("helena_mod_2_shoe_l", helena["clotch_shoe_l"].sprite.name);
		Assert.Equal("helena_mod_1_socks_l", helena["clotch_socks_l"].sprite.name);
		TestGame.find<MainMenuScript>("MenuRoot").showSettings();
		// Reset puts the default shoe back and clears the socks.
		click("ResetButton");
		Assert.Equal("helena_mod_default_shoe_l", helena["clotch_shoe_l"].sprite.name);
		Assert.Null(helena["clotch_socks_l"].sprite);
	}

	[Fact]
	public void chapterBook_locksChaptersAndMissionsBeyondProgress()
	{
		GameModel model = TestGame.start();
		model.chapters = 2;
		// Index 1 is chapter 2, and progress 3 should open its first three missions.
		model.chaptersProgresses[1] = 3;
		Localize.localizeMainMenu();
		TestGame.find<MainMenuScript>("MenuRoot").showChapterSelect();
		click("NextChapterButton");
		Assert.False(TestGame.find<Image>("ChapterLock").enabled);
		click("NextChapterButton");
		Assert.True(TestGame.find<Image>("ChapterLock").enabled);
		Assert.False(TestGame.find<Button>("PlayChapterButton").gameObject.activeSelf);
		click("PrevChapterButton");
		click("PlayChapterButton");
		Engine.frame();
		MissionInfo[] missions = TestGame.find<Transform>("MissionsPage").GetComponentsInChildren<MissionInfo>();
		Assert.Equal(24, missions.Length);
		// The first three mission buttons are enabled and the fourth is not.
		Assert.Equal(new[] { true, true, true, false }, missions.Take(4).Select(m => m.GetComponent<Button>().enabled));
		click("MissionsBackButton");
	}

	[Fact]
	public void approvedPurchases_payTheirProduct()
	{
		GameModel model = TestGame.start();
		IapStore store = TestGame.find<IapStore>("IapStore");
		int[] money = { 500, 1500, 3000, 10000, 50000 }, keys = { 1, 5, 10, 20, 50 };
		// Without approval a purchase adds nothing.
		store.buy(0);
		Assert.Equal(5000, model.money);
		// approvePurchases is static, so the finally block restores it for later tests.
		StandardPurchasingModule.approvePurchases = true;
		try
		{
			for (int i = 0; i < 10; i++)
			{
				int before = i < 5 ? model.money : model.keys;
				store.buy(i);
				// Products 0–4 add money and 5–9 add keys.
				Assert.Equal(before + (i < 5 ? money[i] : keys[i - 5]), i < 5 ? model.money : model.keys);
			}
		}
		finally { StandardPurchasingModule.approvePurchases = false; }
		model.load();
		// Reloading the save shows the purchases were stored: 500+1500+3000+10000+50000 is 65000.
		Assert.Equal(5000 + 65000, model.money);
	}

	[Fact]
	public void menu_opensOnlyRealLinks_andMusicFollowsTheSoundButtons()
	{
		TestGame.start();
		List<string> opened = new List<string>();
		System.Action<string> before = Application.urlOpened;
		// Records every opened URL, and the previous hook is restored before the asserts.
		Application.urlOpened = opened.Add;
		MainMenuScript menu = TestGame.find<MainMenuScript>("MenuRoot");
		menu.openLink("abcde");
		menu.openLink("mailto:a@b");
		Application.urlOpened = before;
		// Only the mailto link was opened; "abcde" was not forwarded.
		Assert.Equal(new[] { "mailto:a@b" }, opened);

		AudioSource music = TestGame.find<AudioSource>("SoundManager");
		click("SoundOnButton");
		Assert.True(music.isPlaying);
		click("SoundOffButton");
		Assert.False(music.isPlaying);
	}
}
