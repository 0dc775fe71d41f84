/*
 * Tests menu jobs end to end. Each runs the host program with a command script and reads numbered
 * screen dumps with screen(i), the raw output, and the saved XML through save. A later run on the
 * same HostRun keeps its data directory and so loads what the previous run saved; a new HostRun
 * starts a fresh game. Prices are read from the shipped English shop dictionary, so expected money
 * follows that file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>Menu jobs played through the host program, as a player would, from a fresh start.</summary>
public class MenuJobTests
{
	/// <summary>
	/// Parses the save on every call, so a helper always sees the latest run.
	/// </summary>
	private static XElement saved(HostRun host) { return XDocument.Parse(host.save).Root; }

	private static string field(HostRun host, string name) { return saved(host).Element(name).Value; }

	private static XElement item(HostRun host, int id)
	{
		// Single throws if the id is missing or listed twice.
		return saved(host).Element("Equipments").Elements().Single(e => (int) e.Element("id") == id);
	}

	private static int price(int id)
	{
		XElement items = XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources/dictionaries/en/shop_items.xml"));
		return (int) items.Elements("item").Single(e => (int) e.Attribute("id") == id).Element("price");
	}

	/// <summary>
	/// Repeats a command n times, each followed by ";": times(2, "show") gives "show;show;".
	/// </summary>
	private static string times(int n, string command) { return string.Concat(Enumerable.Repeat(command + ";", n)); }

	[Fact]
	public void start_makesAFreshGame_andALaterStartLoadsTheSave()
	{
		HostRun host = new HostRun().run("show;click ShopButton;click BuyButton_0;click ShopBackButton");
		// Screen 0 was taken before the purchase, so it still shows the starting 5000.
		Assert.Contains("MoneyText: 5000", host.screen(0));
		Assert.Contains("StartButtonCaption: Start", host.screen(0));
		Assert.Equal("2", field(host, "keys"));
		Assert.Equal(new[] { 4, 3, 3 }, Enumerable.Range(0, 3).Select(id => (int) item(host, id).Element("count")));

		// The second run loads the save, so the money reflects the purchase.
		host.run("show");
		Assert.Contains("MoneyText: " + (5000 - price(0)), host.screen(0));
	}

	[Theory]
	[InlineData("en_US.UTF-8", "Start", "Price", "Candy Meadow", "Helena meets the first sweet monsters.", "Chapter: 1 Mission: 1", "Collect 4 candies", "Defeat an enemy")]
	[InlineData("ru_RU.UTF-8", "Играть", "Цена", "Луг конфет", "Хелена встречает первых сладких монстров.", "Глава: 1 Миссия: 1", "Соберите 4 конфеты", "Победите врага")]
	public void start_loadsTheSystemLanguage_andAPickedMissionStarts(string lang, string start, string priceCaption, string chapter,
		string description, string info, string goal1, string goal2)
	{
		// The locale is handed to the host. Screens 0 to 3 are the main menu, the shop, the
		// chapter book and the mission start.
		HostRun host = new HostRun().run("show;click ShopButton;show;click ShopBackButton;click StartButton;show;"
			+ "click PlayChapterButton;click MissionButton(Clone);wait 0.2;show", lang);
		Assert.Contains("StartButtonCaption: " + start, host.screen(0));
		Assert.Contains("price_caption_key: " + priceCaption, host.screen(1));
		Assert.Contains("BuyButton_0/price_text: " + price(0), host.screen(1));
		Assert.Contains("ChapterName: " + chapter, host.screen(2));
		Assert.Contains("ChapterDescription: " + description, host.screen(2));
		Assert.Contains("StartTaskInfo: " + info, host.screen(3));
		Assert.Contains("StartTaskText_1: " + goal1, host.screen(3));
		Assert.Contains("StartTaskText_2: " + goal2, host.screen(3));
	}

	[Fact]
	public void menu_opensAndLeavesEveryPanel_andSavesTheSoundChoice()
	{
		string[] help = { "description", "rules", "controls", "authors", "contacts" };
		// Each help tab's name is built by capitalising its key: "rules" becomes HelpRulesTab.
		HostRun host = new HostRun().run("click SoundOnButton;click StartButton;show;click ChaptersBackButton;click ShopButton;show;click ShopBackButton;"
			+ "click SettingsButton;show;click SettingsBackButton;click HelpButton;show;"
			+ string.Concat(help.Select(p => "click Help" + char.ToUpper(p[0]) + p.Substring(1) + "Tab;show;"))
			+ "click ContactLinkButton;click HelpBackButton;show");
		string[] panels = { "[ChaptersBackButton]", "[ShopBackButton]", "[SettingsBackButton]" };
		// Screens 0–2 are the chapter, shop and settings panels. Screen 3 is the help landing and
		// 4–8 the five tabs, so Max(i - 4, 0) maps screens 3 and 4 to "description" and 8 to
		// "contacts". Each must hold exactly one about text.
		for (int i = 0; i < 9; i++)
		{
			Assert.DoesNotContain("[StartButton]", host.screen(i));
			if (i < 3) Assert.Contains(panels[i], host.screen(i));
			else Assert.Equal("about_" + help[Math.Max(i - 4, 0)] + "_text", Regex.Matches(host.screen(i), @"about_\w+_text").Single().Value);
		}
		// The contact link must have opened its mail URL exactly once.
		Assert.Single(Regex.Matches(host.output, "open url: mailto:support@example.com"));
		Assert.Contains("[StartButton]", host.screen(9));
		Assert.Equal("true", field(host, "soundOn"));

		// While sound is on only SoundOffButton shows; after clicking it, SoundOnButton shows and
		// the save holds false.
		host.run("show;click SoundOffButton;show");
		Assert.Contains("[SoundOffButton]", host.screen(0));
		Assert.Contains("[SoundOnButton]", host.screen(1));
		Assert.Equal("false", field(host, "soundOn"));
	}

	[Fact]
	public void chapterBook_locksChaptersBeyondProgress_andContinueStartsTheSavedMission()
	{
		// Pages forward through all eight chapters, then back seven times to chapter 1, and plays
		// it; screen 8 is its mission list.
		HostRun host = new HostRun().run("click StartButton;show;" + times(7, "click NextChapterButton;show")
			+ times(7, "click PrevChapterButton") + "click PlayChapterButton;show");
		for (int i = 0; i < 8; i++)
		{
			Assert.Contains("ChapterNumber: " + (i + 1), host.screen(i));
			// In a fresh game only chapter 1 is playable, and the last chapter has no next button.
			Assert.Equal(i == 0, host.screen(i).Contains("[PlayChapterButton]"));
			Assert.Equal(i < 7, host.screen(i).Contains("[NextChapterButton]"));
		}
		Assert.Contains("[MissionButton(Clone)]", host.screen(8));
		// Only one mission button is listed in a fresh game, though the mission count still reads
		// 24.
		Assert.DoesNotContain("[MissionButton(Clone)#", host.screen(8));
		Assert.Contains("MissionNumber: 24", host.screen(8));
		Assert.Contains("select_mission_back_caption_key: Back", host.screen(8));

		// Edits the save to unlock chapter 2 with progress 2 and make chapter 2 mission 2 current.
		// It is written into the host's data directory so the next run loads it.
		XDocument save = XDocument.Parse(host.save);
		save.Root.Element("chapters").Value = "2";
		save.Root.Element("chapter").Value = "2";
		save.Root.Element("mission").Value = "2";
		save.Root.Element("chaptersProgresses").Elements().ElementAt(1).Value = "2";
		save.Save(Path.Combine(host.dataDir, "saveDatas.xml"));

		host.run("click StartButton;click NextChapterButton;click PlayChapterButton;show;click MissionsBackButton;click ChaptersBackButton;"
			+ "click ContinueButton;wait 0.2;show");
		// Missions 1 and 2 of chapter 2 are open and 3 is not. Continue starts the saved chapter 2
		// mission 2.
		Assert.Contains("[MissionButton(Clone)#2]", host.screen(0));
		Assert.DoesNotContain("[MissionButton(Clone)#3]", host.screen(0));
		Assert.Contains("StartTaskInfo: Chapter: 2 Mission: 2", host.screen(1));
		Assert.Contains("StartTaskText_1: Defeat 3 Bagels", host.screen(1));
	}

	[Fact]
	public void shop_sellsUpToTheCap_andOpensTheStoreWhenShort()
	{
		// Only 10 of item 9 are paid for; the eleventh click is refused at the cap.
		int left = 5000 - 10 * price(9);
		HostRun host = new HostRun().run("click ShopButton;click ShopTab_1;" + times(11, "click BuyButton_9")
			+ "show;click ShopTab_0;show;click ShopTab_2;click ClothesOutfitsTab;click BuyButton_34;show");
		Assert.Contains("BuyButton_9/count_text: x10", host.screen(0));
		Assert.Contains("MoneyText: " + left, host.screen(0));
		// Each shop tab lists only its own items.
		Assert.DoesNotContain("[BuyButton_0]", host.screen(0));
		Assert.Contains("[BuyButton_0]", host.screen(1));
		Assert.DoesNotContain("[BuyButton_9]", host.screen(1));
		// Item 34 costs more than is left, so its buy opens the IAP store. Money stays unchanged
		// and its count stays 0.
		Assert.Contains("[IapBuyButton_0]", host.screen(2));
		Assert.Contains("MoneyText: " + left, host.screen(2));
		Assert.Equal(left.ToString(), field(host, "money"));
		Assert.Equal("10", item(host, 9).Element("count").Value);
		Assert.Equal("0", item(host, 34).Element("count").Value);
	}

	[Fact]
	public void clothes_areBoughtWornAndTakenOff_andAnOutfitBringsThePiecesItPaysFor()
	{
		// Outfit 33 and the three pieces 17, 23 and 31 it brings.
		int[] outfit = { 33, 17, 23, 31 };
		// Buys piece 17, takes it off, wears it again, then buys outfit 33, which must leave all
		// four worn.
		HostRun host = new HostRun().run("click ShopButton;click ShopTab_2;click ClothesPiecesTab;show;click BuyButton_17;show;"
			+ "click UnsetButton_17;show;click SetButton_17;click ClothesOutfitsTab;click BuyButton_33");
		Assert.Contains("[BuyButton_17]", host.screen(0));
		Assert.DoesNotContain("[SetButton_17]", host.screen(0));
		Assert.DoesNotContain("[BuyButton_33]", host.screen(0));
		Assert.Contains("[UnsetButton_17]", host.screen(1));
		Assert.DoesNotContain("[BuyButton_17]", host.screen(1));
		Assert.Contains("[SetButton_17]", host.screen(2));
		Assert.All(outfit, id => Assert.Equal("true", item(host, id).Element("setted").Value));

		// The second run shows the pieces worn. Taking the outfit off removes every piece but
		// keeps one of each owned.
		host.run("click ShopButton;click ShopTab_2;click ClothesPiecesTab;show;click ClothesOutfitsTab;click UnsetButton_33;"
			+ "click ClothesPiecesTab;show;click ShopBackButton");
		Assert.All(outfit.Skip(1), id => Assert.Contains("[UnsetButton_" + id + "]", host.screen(0)));
		Assert.All(outfit.Skip(1), id => Assert.Contains("[SetButton_" + id + "]", host.screen(1)));
		Assert.All(outfit, id => Assert.Equal("false", item(host, id).Element("setted").Value));
		Assert.All(outfit, id => Assert.Equal("1", item(host, id).Element("count").Value));

		// A new HostRun is a fresh game. Buying outfit 35 leaves 400, and piece 22 stays for sale
		// and unworn.
		host = new HostRun().run("click ShopButton;click ShopTab_2;click ClothesOutfitsTab;click BuyButton_35;click ClothesPiecesTab;show");
		Assert.Contains("MoneyText: 400", host.screen(0));
		Assert.Contains("[BuyButton_22]", host.screen(0));
		Assert.Equal("false", item(host, 22).Element("setted").Value);
	}

	[Fact]
	public void iapStore_opensFromTheMoneyPanel_andAnUnpaidPurchaseAddsNothing()
	{
		// Closing the store after an unpaid purchase must add no money.
		HostRun host = new HostRun().run("click AddMoneyButton;show;click IapBuyButton_0;click IapCloseButton;show");
		Assert.Contains("[IapBuyButton_0]", host.screen(0));
		Assert.DoesNotContain("[IapBuyButton_0]", host.screen(1));
		Assert.Contains("MoneyText: 5000", host.screen(1));
		Assert.Equal("5000", field(host, "money"));
	}

	[Fact]
	public void freeMoney_paysOnceInTwoHours_andTheBookShowsTheAdAtMostEvery15Minutes()
	{
		// Free money adds 500, hides its button and stamps dateMoney. Opening the chapter book
		// stamps dateAdShowed.
		HostRun host = new HostRun().run("show;click FreeMoneyButton;show;click StartButton");
		Assert.Contains("[FreeMoneyButton]", host.screen(0));
		Assert.DoesNotContain("[FreeMoneyButton]", host.screen(1));
		Assert.Contains("MoneyText: 5500", host.screen(1));
		Assert.Equal("5500", field(host, "money"));
		Assert.NotEqual("0", field(host, "dateMoney"));
		string adShowed = field(host, "dateAdShowed");
		Assert.NotEqual("0", adShowed);

		// An immediate second run keeps the button hidden and does not stamp the ad date again.
		host.run("show;click StartButton");
		Assert.DoesNotContain("[FreeMoneyButton]", host.screen(0));
		Assert.Equal(adShowed, field(host, "dateAdShowed"));
	}

	[Fact]
	public void settings_saveTheBarsOnClose_andResetMakesAFreshGame()
	{
		HostRun host = new HostRun().run("click ShopButton;click BuyButton_0;click ShopBackButton;click SettingsButton;"
			+ "scroll SoundScrollbar 0.25;scroll MusicScrollbar 0.5;scroll SensitivityScrollbar 0.75;click SettingsBackButton");
		// The saved sensitivity 1.5 is twice the scrollbar's 0.75.
		Assert.Equal(new[] { "0.25", "0.5", "1.5" }, new[] { "volSound", "volMusic", "sensitivity" }.Select(f => field(host, f)));

		// The run starts from a prepared save at chapter 2. Screen 0 shows the bars loaded from
		// the save. Reset then restores 5000 money, a sound volume of 1 and a locked chapter 2.
		host.prepared(2, 5, 2).run("click SettingsButton;show;click ResetButton;click SettingsBackButton;show;click StartButton;click NextChapterButton;show");
		Assert.Contains("SoundScrollbar = 0.25", host.screen(0));
		Assert.Contains("SensitivityScrollbar = 0.75", host.screen(0));
		Assert.Contains("MoneyText: 5000", host.screen(1));
		Assert.DoesNotContain("[PlayChapterButton]", host.screen(2));
		Assert.Equal("5000", field(host, "money"));
		Assert.Equal("1", field(host, "volSound"));
	}
}
