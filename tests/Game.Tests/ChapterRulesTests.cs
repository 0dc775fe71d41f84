/*
 * Checks every mission of the eight chapters against the goals its Chapter component builds. Each
 * mission must build at least one goal and no null one. The English and Russian tasks.xml
 * dictionaries must hold one description per goal. Every boss, travel and candy goal must ask only
 * for enemies, places and colours that the mission actually brings. A mission is built by adding
 * the chapter's component to a new GameObject and calling init with the mission number before
 * getTasks. The class sits in the xUnit collection "game", so it never runs in parallel with other
 * classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

[Collection("game")]
public class ChapterRulesTests
{
	public static readonly Type[] chapters = { typeof(Chapter1), typeof(Chapter2), typeof(Chapter3), typeof(Chapter4),
		typeof(Chapter5), typeof(Chapter6), typeof(Chapter7), typeof(Chapter8) };
	/// <summary>
	/// Entry i holds the mission count of chapter i + 1, in the order of chapters, so chapter 3 has
	/// missions 1 to 18. Both arrays are read with chapter - 1.
	/// </summary>
	public static readonly int[] maxMissions = { 24, 24, 18, 22, 15, 17, 24, 16 };

	internal static List<BaseTask> tasks(int chapter, int mission)
	{
		// Chapters are numbered from 1. Passing 0, or anything above 8, throws
		// IndexOutOfRangeException from the array.
		Chapter c = (Chapter) new GameObject().AddComponent(chapters[chapter - 1]);
		c.init(mission);
		return c.getTasks();
	}

	[Fact]
	public void aGoal_passedInOneStep_isDone()
	{
		// A value of 5 against a target of 4 must count as done, not only a value that lands
		// exactly on the target.
		Assert.True(new Task { value = 5, targetValue = 4 }.checkTask());
	}

	[Fact]
	public void everyMission_buildsItsGoals_withNoNullGoal()
	{
		for (int chapter = 1; chapter <= 8; chapter++)
			for (int mission = 1; mission <= maxMissions[chapter - 1]; mission++)
			{
				List<BaseTask> goals = tasks(chapter, mission);
				// Each mission is expected to build at least one goal, with no null goal in the
				// list.
				Assert.NotEmpty(goals);
				Assert.DoesNotContain(null, goals);
			}
	}

	[Theory]
	[InlineData("en")]
	[InlineData("ru")]
	public void everyMission_hasOneDescriptionPerGoal(string lang)
	{
		XDocument dictionary = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "dictionaries", lang, "tasks.xml"));
		for (int chapter = 1; chapter <= 8; chapter++)
		{
			// Single throws if a chapter is missing from the dictionary or appears twice, and the
			// same holds for a mission's task level.
			XElement book = dictionary.Descendants("chapter").Single(c => (int) c.Attribute("value") == chapter);
			for (int mission = 1; mission <= maxMissions[chapter - 1]; mission++)
				Assert.True(tasks(chapter, mission).Count == book.Elements("task").Single(t => (int) t.Attribute("level") == mission).Elements("description").Count(),
					lang + " " + chapter + "-" + mission);
		}
	}

	[Fact]
	public void everyGoal_asksForWhatItsMissionBrings()
	{
		var wrong = new List<string>();
		for (int chapter = 1; chapter <= 8; chapter++)
			for (int mission = 1; mission <= maxMissions[chapter - 1]; mission++)
			{
				Chapter c = (Chapter) new GameObject().AddComponent(chapters[chapter - 1]);
				c.init(mission);
				MiniMonsterGenerator minis = new GameObject().AddComponent<MiniMonsterGenerator>();
				minis.start(chapter, mission);
				// The mission's enemies are the chapter's own plus the mini-monster generator's
				// "monsters" field, read after start; a null field counts as none. Ids become
				// names in the form used by boss goals, so 15 becomes "Enemy15".
				var enemies = c.getEnemies().Concat((int[]) TestGame.get(minis, "monsters") ?? new int[0]).Select(e => "Enemy" + e).ToList();
				ColorGenerator.chapter = chapter;
				ColorGenerator.mission = mission;
				// For each size from 1 to 121, generate gives a count per colour index. An index
				// with a positive count is kept and any other maps to 0. For example, counts [0,
				// 3, 0] add {0, 1}.
				var colors = Enumerable.Range(1, 121).SelectMany(size => ColorGenerator.generate(size).Select((n, color) => n > 0 ? color : 0)).ToHashSet();
				foreach (BaseTask goal in c.getTasks())
				{
					// A boss goal passes when it has no name, or when it or any of its sub-bosses
					// is among the enemies. A travel goal's target must index the chapter's own
					// enemies, so minis don't count. A candy goal passes for colour -1, or when
					// its colour or a sub-colour was generated.
					bool brought = goal switch
					{
						BossTask boss => boss.name == null || enemies.Contains(boss.name) || (boss.subBosses ?? new string[0]).Any(enemies.Contains),
						GotoTask travel => travel.to < c.getEnemies().Length,
						CandyTask candy => candy.color == -1 || colors.Contains(candy.color) || (candy.subColors ?? new int[0]).Any(colors.Contains),
						_ => true
					};
					// A mission with several wrong goals is listed once for each of them.
					if (!brought) wrong.Add(chapter + "-" + mission);
				}
			}
		Assert.True(wrong.Count == 0, string.Join(", ", wrong));
	}
}
