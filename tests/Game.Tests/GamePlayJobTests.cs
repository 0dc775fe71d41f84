/*
 * Plays the game through a HostRun, driving it with semicolon-joined command strings: clicks by
 * object name, taps and drags in screen pixels, and waits in seconds. Each test starts a host and
 * sends pickMission to open a mission from the menu. It reads the text dump from show and checks
 * what it shows, and it checks the save text the host holds, some of it only after stop. A button
 * is looked for as its name in square brackets. Objects are read from lines of the form "Tag name
 * @ x,y". play makes one player move from such a dump, and win repeats play until the win panel
 * appears.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Missions played from the menu through the host, as a player would.</summary>
public class GamePlayJobTests
{
	/// <summary>
	/// string.Format fills {0} with the mission number, so 6 clicks "MissionButton(Clone)#6".
	/// </summary>
	private const string pickMission = "click StartButton;click PlayChapterButton;wait 0.1;click MissionButton(Clone)#{0};wait 0.2";

	private static (string name, float x, float y)[] objects(string screen, string tag)
	{
		// The pattern is anchored at each line start through Multiline. It takes the tag, a name
		// with no spaces, then two signed decimals. Invariant culture keeps the decimal point
		// working under any locale. With tag "Player", the line "Player Player(Clone) @
		// -8.89,-3.50" gives ("Player(Clone)", -8.89, -3.5).
		return Regex.Matches(screen, "^" + tag + @" (\S+) @ (-?[\d.]+),(-?[\d.]+)", RegexOptions.Multiline)
			.Select(m => (m.Groups[1].Value, float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)))
			.ToArray();
	}

	/// <summary>
	/// One move of a player: dismiss a hint, use the attack once it is offered, or shoot the loaded
	/// sweet at a candy of its colour (a drag of 28.125 pixels per unit of launch speed, one second of flight).
	/// </summary>
	internal static void play(HostRun host, string screen)
	{
		// The loaded sweet is the bullet lying within 0.01 of (-6.89, -2), the launch point.
		// Bullets elsewhere are in flight or queued.
		var loaded = objects(screen, "Bullet").Where(b => Math.Abs(b.x + 6.89f) < 0.01f && Math.Abs(b.y + 2f) < 0.01f).ToArray();
		var candies = objects(screen, "Candy");
		// Moves are tried in priority order. First comes the attack, when it is offered and an
		// enemy is on screen. Next, a tap at 960,540 dismisses hint 0, 1 or 3. Then comes a shot,
		// and waiting is the last resort.
		if (screen.Contains("[AttackButton]") && objects(screen, "Enemy").Length > 0)
			host.send("click AttackButton;wait 1.5");
		else if (Regex.IsMatch(screen, "HintText_[013]"))
			host.send("tap 960 540;wait 0.5");
		else if (loaded.Length > 0 && candies.Length > 0)
		{
			// The colour is the second '_'-separated part of the name before any '(': a name like
			// A_2(Clone) gives "2". A name without '_' throws.
			string color = loaded[0].name.Split('(')[0].Split('_')[1];
			var target = candies.FirstOrDefault(c => c.name.Split('(')[0].Split('_')[1] == color);
			// With no candy of that colour, FirstOrDefault gives a default tuple whose name is
			// null, so the first candy is aimed at instead.
			if (target.name == null) target = candies[0];
			// vx is the target's horizontal offset from the launch point, and vy is its vertical
			// offset plus 4.4636 / 2. A target at (0, 0) gives vx 6.89 and vy 4.2318, so the drag
			// ends at (694, 619), since {0:0} rounds 693.78 and 619.02.
			float vx = target.x + 6.89f, vy = target.y + 2f + 4.4636f / 2;
			host.send(string.Format(CultureInfo.InvariantCulture, "drag 500 500 {0:0} {1:0};wait 1.2", 500 + vx * 28.125f, 500 + vy * 28.125f));
		}
		else host.send("wait 1");
	}

	/// <summary>Plays the mission on screen until the win panel shows.</summary>
	internal static string win(HostRun host)
	{
		string screen = host.show();
		// The 200-move cap turns a mission that is never won into a failed assert rather than an
		// endless loop.
		for (int move = 0; move < 200 && !screen.Contains("[WinNextButton]"); move++)
		{
			play(host, screen);
			screen = host.show();
		}
		Assert.Contains("[WinNextButton]", screen);
		return screen;
	}

	[Fact]
	public void missionStart_showsItsGoals_thenWaitsForTheFirstHint()
	{
		HostRun host = new HostRun().start();
		host.send(string.Format(pickMission, 1));
		string screen = host.show();
		Assert.Contains("StartTaskInfo: Chapter: 1 Mission: 1", screen);
		Assert.Contains("StartTaskText_1: Collect 4 candies", screen);
		Assert.Contains("StartTaskText_2: Defeat an enemy", screen);
		Assert.Contains("TaskRemain_0: 0/4", screen);
		Assert.Contains("BombCount: 3", screen);
		Assert.Contains("Player Player(Clone) @ -8.89,-3.50", screen);
		// After 10 seconds the goal panel must be gone and hint 0 must be up, with no enemy yet.
		// Enemies only come after the hint is tapped away.
		host.send("wait 10");
		screen = host.show();
		Assert.DoesNotContain("StartTaskInfo", screen);
		Assert.Contains("HintText_0", screen);
		Assert.Empty(objects(screen, "Enemy"));
		host.send("tap 960 540;wait 4");
		Assert.NotEmpty(objects(host.show(), "Enemy"));
		host.stop();
	}

	[Fact]
	public void mission_isPlayedToAWin_paysAndUnlocksTheNext_andNextStartsIt()
	{
		HostRun host = new HostRun().start();
		host.send(string.Format(pickMission, 1) + ";wait 4.2");
		string screen = win(host);
		// Coins are parsed from the win panel. The save is expected to hold 5000 plus them, so a
		// win paying 320 must store <money>5320</money>. A progress of 2 in the save means mission
		// 2 is unlocked.
		int money = int.Parse(Regex.Match(screen, @"WinMoney: Coins: (\d+)").Groups[1].Value);
		Assert.True(money >= 320, screen);
		Assert.Matches(@"WinScore: Score: [1-9]", screen);
		Assert.Contains("<money>" + (5000 + money) + "</money>", host.save);
		Assert.Contains("<ChapterProgresses>2</ChapterProgresses>", host.save);
		host.send("click WinNextButton;wait 0.2");
		Assert.Contains("StartTaskInfo: Chapter: 1 Mission: 2", host.show());
		host.stop();
	}

	/// <summary>A drag let go while the last sweet is leaving shoots nothing; the next shoots as dragged (100 px up: 3.56 units/s).</summary>
	[Fact]
	public void aDragDuringALaunch_shootsNothing_andTheNextShootsAsDragged_byTheScreensAspect()
	{
		HostRun host = new HostRun().start();
		// After the tap clears the hint, two drags follow at once without a wait, and only the
		// last drag 0.5 seconds later is expected to shoot. It drags 100 pixels straight up, so
		// the sweet must keep x -6.89 and reach y near -0.78, within 0.05, after 0.5 seconds.
		host.send(string.Format(pickMission, 1) + ";wait 4.2;tap 960 540;drag 500 500 500 900;drag 500 500 900 500;wait 0.5;drag 500 500 500 600;wait 0.5");
		Assert.Contains(objects(host.show(), "Bullet"), b => Math.Abs(b.x + 6.89f) < 0.01f && Math.Abs(b.y + 0.78f) < 0.05f);
		host.stop();
	}

	[Fact]
	public void earlyMission_isLostAtOnce_andRestarts()
	{
		// Mission 2 is expected to end in a loss with neither a continue offer nor a bomb button.
		// The restart brings the bomb button back.
		HostRun host = new HostRun().prepared(1, 6, 2).start();
		host.send(string.Format(pickMission, 2));
		string screen = host.waitFor("[LoseRestartButton]", 300);
		Assert.DoesNotContain("[ContinueOkButton]", screen);
		Assert.DoesNotContain("[BombButton]", screen);
		host.send("click LoseRestartButton;wait 0.2");
		screen = host.show();
		Assert.Contains("StartTaskInfo: Chapter: 1 Mission: 2", screen);
		Assert.Contains("[BombButton]", screen);
		host.stop();
	}

	[Fact]
	public void laterMission_offersContinue_forAKey_thenAnAd_thenTheStore()
	{
		// Mission 6 offers a continue three times. The first use spends the one key, so the
		// balance goes from 1 to 0. The second is paid by watching an ad, which the stub always
		// finishes. The third opens the store. Cancelling then leads to the lose panel and back to
		// the menu, and the save ends with 0 keys and a dateContinue that is no longer 0.
		HostRun host = new HostRun().prepared(1, 6, 1).start();
		host.send(string.Format(pickMission, 6));
		Assert.Contains("KeysBalance: 1", host.waitFor("[ContinueOkButton]", 300));
		host.send("click ContinueOkButton");
		Assert.Contains("[PauseButton]", host.show());
		Assert.Contains("KeysBalance: 0", host.waitFor("[ContinueOkButton]", 300));
		host.send("click ContinueOkButton");
		host.send("click ContinueAdButton");
		Assert.Contains("[PauseButton]", host.show());
		host.waitFor("[ContinueOkButton]", 300);
		host.send("click ContinueOkButton");
		Assert.Contains("[IapBuyButton_5]", host.show());
		host.send("click IapCloseButton;click ContinueCancelButton");
		Assert.Contains("[LoseExitButton]", host.show());
		host.send("click LoseExitButton;wait 0.5");
		Assert.Contains("[StartButton]", host.show());
		host.stop();
		Assert.Contains("<keys>0</keys>", host.save);
		Assert.DoesNotContain("<dateContinue>0</dateContinue>", host.save);
	}

	[Fact]
	public void pauseRestartAndExit_fromTheGameMenuAndTheWinPanel()
	{
		HostRun host = new HostRun().start();
		host.send(string.Format(pickMission, 1) + ";wait 4.2;tap 960 540;wait 2.5;click PauseButton");
		string paused = host.show();
		Assert.Contains("[ResumeButton]", paused);
		host.send("wait 3");
		// xUnit compares the arrays element by element. Equal positions after 3 seconds mean the
		// pause froze the enemies, and different positions after resuming mean they move again.
		Assert.Equal(objects(paused, "Enemy"), objects(host.show(), "Enemy"));
		host.send("click ResumeButton;wait 1");
		Assert.NotEqual(objects(paused, "Enemy"), objects(host.show(), "Enemy"));
		host.send("click PauseButton;click RestartButton;wait 0.2");
		Assert.Contains("StartTaskInfo: Chapter: 1 Mission: 1", host.show());
		host.send("wait 4.2");
		win(host);
		host.send("click WinRestartButton;wait 0.2");
		Assert.Contains("StartTaskInfo: Chapter: 1 Mission: 1", host.show());
		// The bomb used here lowers the count from 3 to 2, and after the win the shop and the save
		// must both show 2 of item 0.
		host.send("wait 4.2;click BombButton");
		Assert.Contains("BombCount: 2", host.show());
		win(host);
		host.send("click WinExitButton");
		Assert.DoesNotContain("[IapBuyButton_0]", host.show());
		host.send("click ShopButton");
		Assert.Contains("BuyButton_0/count_text: x2", host.show());
		host.stop();
		// Stripping carriage returns makes the check independent of the save's line endings. The
		// expected text includes the newline and six-space indent between the two XML elements.
		Assert.Contains("<id>0</id>\n      <count>2</count>", host.save.Replace("\r", ""));
	}

	[Fact]
	public void timedMission_isWonWhenItsTimerEnds()
	{
		// Mission 19 is timed, and 5 seconds in its timer reads 5:54. The loop waits up to 150
		// steps of 10 seconds, taking every continue offered. The mission must end in a win with
		// the timer at 0:0.
		HostRun host = new HostRun().prepared(1, 19, 50).start();
		host.send(string.Format(pickMission, 19) + ";wait 5");
		Assert.Contains("TimerText: 5:54", host.show());
		string screen = host.show();
		for (int step = 0; step < 150 && !screen.Contains("[WinNextButton]"); step++)
		{
			if (screen.Contains("[ContinueOkButton]")) host.send("click ContinueOkButton");
			host.send("wait 10");
			screen = host.show();
		}
		Assert.True(screen.Contains("[WinNextButton]"), screen);
		Assert.Contains("TimerText: 0:0", screen);
		host.stop();
	}
}
