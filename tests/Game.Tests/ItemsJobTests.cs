/*
 * Tests the items a player uses during a mission, driving the game through HostRun. HostRun takes
 * command scripts (click, tap, drag, wait) and dumps the screen as text through show, with lines
 * such as "Tag Name @ x,y" and "Label: value". Each test prepares a save at a chapter and mission
 * with given owned item counts and continues it. It then plays, leaves through exit, stops the
 * host, and reads the saved counts to see which stock was spent. The waits are timed to when
 * buttons, enemies and projectiles appear, so changing mission pacing can break them.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>The shop's items used during a mission, through the host, as a player would.</summary>
public class ItemsJobTests
{
	/// <summary>
	/// Leaves a running mission through the pause menu. The tests that read saved counts send it
	/// before stop.
	/// </summary>
	private const string exit = "click PauseButton;click MenuButton;wait 0.5";

	/// <summary>A game saved at the mission with the given item counts (id, count, ...), started with Continue.</summary>
	private static HostRun prepared(int chapter, int mission, params int[] items)
	{
		// Continue starts the saved mission, and the short wait lets it load before the first
		// command.
		HostRun host = new HostRun().prepared(chapter, mission, 2, items).start();
		host.send("click ContinueButton;wait 0.2");
		return host;
	}

	private static int[] saved(HostRun host, params int[] ids)
	{
		// Reads each id's count element from the saved XML, in the order the ids are given.
		return ids.Select(id => (int) HostRun.item(XDocument.Parse(host.save).Root, id).Element("count")).ToArray();
	}

	private static float[] heights(string screen, string tag)
	{
		// Matches lines that start with the tag, then a name, "@" and x, and captures y. Parsing
		// with the invariant culture keeps "." as the decimal point on any locale. The result is
		// the y of every object with that tag.
		return Regex.Matches(screen, "^" + tag + @" \S+ @ -?[\d.]+,(-?[\d.]+)", RegexOptions.Multiline)
			.Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void bulletButtons_loadTheirBullet_spendMissionStockFirst_andBombsAdvanceTheBombGoal()
	{
		HostRun host = prepared(1, 4);
		host.send("wait 4.5;tap 960 540;wait 6;click MagnetButton;click PalitraButton;click BombButton");
		string screen = host.show();
		// These on-screen counts come from the mission's own stock; no owned items were passed to
		// prepared.
		Assert.Contains("BombCount: 9", screen);
		Assert.Contains("MagnetCount: 2", screen);
		Assert.Contains("PalitraCount: 2", screen);
		// The loaded bomb sits at the launch point and the queued palette waits behind it at the
		// second point.
		Assert.Contains("Bullet Bullet_14(Clone) @ -6.89,-2.00", screen);
		Assert.Contains("Bullet Bullet_16(Clone) @ -8.09,-2.90", screen);
		// The queued palette comes next, with candies on screen while the bomb flies.
		host.send("drag 500 500 700 900;wait 0.6");
		// After the drag fires, the queued palette moves up to the launch point.
		Assert.Contains("Bullet Bullet_16(Clone) @ -6.89,-2.00", host.show());
		// Plays up to 30 moves while the bomb goal is still 0/4, clicking BombButton again
		// whenever no bomb is loaded. GamePlayJobTests.play makes one move from the given screen.
		for (int move = 0; move < 30 && screen.Contains("TaskRemain_0: 0/4"); move++)
		{
			if (!screen.Contains("Bullet Bullet_14(Clone) @ -6.89,-2.00")) host.send("click BombButton");
			GamePlayJobTests.play(host, host.show());
			screen = host.show();
		}
		Assert.Matches("TaskRemain_0: [1-3]/4", screen);
		host.send(exit);
		host.stop();
		// Only the saved owned counts for ids 0, 1 and 2 are checked; the items used above come
		// from the mission stock first.
		Assert.Equal(new[] { 3, 2, 2 }, saved(host, 0, 1, 2));
	}

	[Fact]
	public void fullEnergy_refillsFromOwnedStock_andIsOfferedOnlyWhileEnergyIsUnder80Percent()
	{
		// Owned items: id 3 twice and id 4 twice.
		HostRun host = prepared(2, 2, 3, 2, 4, 2);
		string screen = host.show();
		Assert.Contains("[FullEnergyButton]", screen);
		Assert.DoesNotContain("[FullLifeButton]", screen);
		Assert.DoesNotContain("[AttackButton]", screen);
		host.send("click FullEnergyButton");
		screen = host.show();
		Assert.DoesNotContain("[FullEnergyButton]", screen);
		Assert.Contains("[AttackButton]", screen);
		host.send("wait 8");
		// The 8-second wait brings the enemy to this spot, so the attack that follows has a
		// target.
		Assert.Contains("Enemy Enemy20 @ 7.89,-3.50", host.show());
		host.send("click AttackButton;wait 1.5");
		screen = host.show();
		Assert.Contains("TaskRemain_0: 1/3", screen);
		// The attack spends energy, so the refill is offered again.
		Assert.Contains("[FullEnergyButton]", screen);
		host.send("click FullEnergyButton;" + exit);
		host.stop();
		// Two refills used both of id 4, and id 3 stays at 2.
		Assert.Equal(new[] { 2, 0 }, saved(host, 3, 4));
	}

	[Fact]
	public void helpers_fromTheItemMenu_anitaEatsTheNextEnemy_martinCatchesCandies_angieShoots()
	{
		// Owns 5 of id 9 and 1 of id 10. The Anita button is offered too, from mission stock.
		HostRun host = prepared(1, 22, 9, 5, 10, 1);
		host.send("wait 4.5;tap 50 300");
		string screen = host.show();
		foreach (string name in new[] { "Angie", "Martin", "Anita" }) Assert.Contains("[" + name + "Button]", screen);
		host.send("click AnitaButton");
		screen = host.show();
		// Once one helper is picked, the other buttons leave the item menu.
		Assert.DoesNotContain("[AngieButton]", screen);
		Assert.DoesNotContain("Anita Anita", screen);
		string seen = "";
		// Polls once a second for up to 12 seconds until the goal reads 1/3. Every screen is kept
		// in seen, because the short-lived Anita clone is gone by the last one.
		for (int step = 0; step < 12 && !screen.Contains("TaskRemain_0: 1/3"); step++)
		{
			host.send("wait 1");
			seen += screen = host.show();
		}
		Assert.Contains("Anita Anita(Clone) @ ", seen);
		Assert.Contains("TaskRemain_0: 1/3", screen);
		Assert.DoesNotContain("Anita Anita", screen);
		host.send("wait 3;tap 50 300");
		screen = host.show();
		Assert.Contains("Score: 80", screen);
		Assert.Contains("[MartinButton]", screen);
		Assert.DoesNotContain("[AnitaButton]", screen);
		host.send("click MartinButton;tap 50 300;click AngieButton");
		seen = screen = "";
		// Polls until Angie's bullet and Martin have both been seen and Martin has left the
		// screen.
		for (int step = 0; step < 12 && !(seen.Contains("AngieBullet") && seen.Contains("Martin") && !screen.Contains("Martin")); step++)
		{
			host.send("wait 1");
			seen += screen = host.show();
		}
		Assert.Contains("MartinRadius Radius @ ", seen);
		Assert.Contains("AngieBullet AngelBullet(Clone) @ ", seen);
		Assert.DoesNotContain("Martin", screen);
		// Accepts a score of 83 or more: 83–89, 90–99 or any three digits.
		Assert.Matches(@"Score: (8[3-9]|9\d|\d{3})", screen);
		host.send(exit);
		host.stop();
		// The owned counts of ids 9 and 10 are unchanged, and id 11 is saved as 0.
		Assert.Equal(new[] { 5, 1, 0 }, saved(host, 9, 10, 11));
	}

	[Fact]
	public void anita_waitingOrRunningWhenTheMissionRestarts_staysBehind_andWhoseEnemyDiesFirst_leavesWithoutThrowing()
	{
		HostRun host = prepared(1, 22, 11, 3, 4, 2);
		// Anita is picked and the mission restarted before she appears. After the 8.5-second wait
		// an enemy is back and she is not.
		host.send("wait 4.3;tap 50 300;click AnitaButton;click PauseButton;click RestartButton;wait 8.5");
		string screen = host.show();
		Assert.Contains("Enemy Enemy", screen);
		Assert.DoesNotContain("Anita Anita", screen);
		host.send("tap 50 300;click AnitaButton;wait 0.5");
		Assert.Contains("Anita Anita", host.show());
		// A restart while she is running removes her too.
		host.send("click PauseButton;click RestartButton;wait 0.2");
		Assert.DoesNotContain("Anita Anita", host.show());
		// FullEnergy and Attack kill her target enemy before she reaches it. She leaves without an
		// error and the kill still counts toward the goal.
		host.send("wait 8.3;tap 50 300;click AnitaButton;click FullEnergyButton;click AttackButton;wait 3.5");
		screen = host.show();
		Assert.Contains("TaskRemain_0: 1/3", screen);
		Assert.DoesNotContain("Anita Anita", screen);
		host.send(exit);
		host.stop();
	}

	[Fact]
	public void weather_loadsOnThePanel_windBlowsCandiesAway_iceFreezes_andDynamitesAndHailFall()
	{
		// Owns one each of ids 13, 15 and 16.
		HostRun host = prepared(2, 21, 13, 1, 15, 1, 16, 1);
		host.send("wait 3");
		// The wind button must not be loaded after 3 seconds but must be after 6.
		Assert.DoesNotContain("[WindButton]", host.show());
		host.send("wait 3");
		string screen = host.show();
		Assert.Contains("[WindButton]", screen);
		Assert.DoesNotContain("[IceButton]", screen);
		host.send("wait 4");
		Assert.NotEmpty(heights(host.show(), "Candy"));
		host.send("click WindButton;wait 0.5");
		screen = host.show();
		// Wind clears candies, and they count toward the 36-candy goal.
		Assert.Matches("TaskRemain_0: [1-9]/36", screen);
		Assert.DoesNotContain("[WindButton]", screen);
		host.send("wait 1.5");
		screen = host.show();
		foreach (string name in new[] { "Ice", "DynamiteRain", "Hail" }) Assert.Contains("[" + name + "Button]", screen);
		host.send("click IceButton;wait 1");
		string frozen = host.show();
		host.send("wait 2");
		screen = host.show();
		Assert.DoesNotContain("[IceButton]", screen);
		Assert.NotEmpty(heights(frozen, "Candy"));
		// The frozen screen and the one 2 seconds later must list identical candy and enemy lines,
		// so nothing moved.
		Assert.Equal(Regex.Matches(frozen, "^(Candy|Enemy) .*$", RegexOptions.Multiline).Select(m => m.Value),
			Regex.Matches(screen, "^(Candy|Enemy) .*$", RegexOptions.Multiline).Select(m => m.Value));
		host.send("click DynamiteRainButton;click HailButton;wait 1");
		screen = host.show();
		// One second after the drop, dynamites and hail are on screen below y 5. Five seconds
		// later they are all gone.
		Assert.Contains(heights(screen, "Dynamites"), y => y < 5);
		Assert.Contains(heights(screen, "Hail"), y => y < 5);
		host.send("wait 5");
		screen = host.show();
		Assert.Empty(heights(screen, "Dynamites"));
		Assert.Empty(heights(screen, "Hail"));
		host.send(exit);
		host.stop();
		// Id 12 ends at 0 while 13, 15 and 16 keep their single owned count.
		Assert.Equal(new[] { 0, 1, 1, 1 }, saved(host, 12, 13, 15, 16));
	}
}
