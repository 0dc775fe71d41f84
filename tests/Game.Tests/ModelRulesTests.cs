/*
 * Checks GameModel's rules with xUnit: life, damage and money probability as derived from equipped
 * items, reset and save/load round trips, and the ad timer intervals. Every test starts from
 * TestGame.start(), and GameAdsTimer reads the date fields of the model that call starts.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs tests in one collection one at a time, so these tests never share a started game or
/// the save file at once.
/// </summary>
[Collection("game")]
public class ModelRulesTests
{
	/// <summary>
	/// Marks the given equipment ids as set on a fresh game, so derived stats can be read without
	/// buying anything.
	/// </summary>
	private static GameModel wearing(params int[] ids)
	{
		GameModel model = TestGame.start();
		foreach (int id in ids) model.equipments[id].setted = true;
		return model;
	}

	[Fact]
	public void life_countsEachHairBandOnce_andOutfitsReplaceThePieces()
	{
		Assert.Equal(100, wearing().life);
		Assert.Equal(110, wearing(18).life);
		Assert.Equal(110, wearing(19).life);
		Assert.Equal(100 + 10 + 10 + 10 + 14 + 20 + 15 + 18, wearing(17, 18, 19, 23, 22, 26, 31).life);
		Assert.Equal(220, wearing(32, 33, 17).life);
		Assert.Equal(200, wearing(34, 17).life);
	}

	[Fact]
	public void damageAndMoneyProbability_followTheItems()
	{
		Assert.Equal(5f, wearing().damage);
		Assert.Equal(7f, wearing(27, 34).damage);
		GameModel model = wearing(28, 33);
		model.equipments[5].count = 5;
		// The third argument compares to three decimal places, which avoids float rounding.
		Assert.Equal(0.65f, model.moneyProbability, 3);
	}

	[Fact]
	public void reset_makesAFreshGame_andSavesIt()
	{
		GameModel model = TestGame.start();
		model.money = 1;
		model.reset();
		Assert.Equal(5000, model.money);
		Assert.Equal(2, model.keys);
		Assert.Equal(new[] { 3, 3, 3, 1, 1, 0 }, new[] { model.equipments[0].count, model.equipments[1].count, model.equipments[2].count,
			model.equipments[3].count, model.equipments[4].count, model.equipments[5].count });
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0, 0 }, model.chaptersProgresses);
		// relatedIds are asserted after reset and again after load, so both paths must restore
		// them.
		Assert.Equal(new[] { 19, 25, 21, 30 }, model.equipments[32].relatedIds);
		Assert.Contains("<money>5000</money>", File.ReadAllText(Path.Combine(TestGame.dataDir, "saveDatas.xml")));
	}

	[Fact]
	public void save_thenLoad_bringsBackTheSavedGame()
	{
		GameModel model = TestGame.start();
		model.money = 1234;
		model.chaptersProgresses[2] = 7;
		model.equipments[24].count = 1;
		model.equipments[24].setted = true;
		model.save();
		model.money = 0;
		// Clearing equipments proves that load rebuilds the whole list rather than patching it.
		model.equipments = null;
		model.load();
		Assert.Equal(1234, model.money);
		Assert.Equal(7, model.chaptersProgresses[2]);
		Assert.True(model.equipments[24].setted);
		Assert.Equal(new[] { 17, 23, 31 }, model.equipments[33].relatedIds);
	}

	[Fact]
	public void adTimers_openAfterTheirIntervals()
	{
		GameModel model = TestGame.start();
		Assert.True(GameAdsTimer.getIsFreeMoney());
		// At 119 minutes the timer is still closed and at 121 it is open, which brackets the money
		// interval between them.
		model.dateMoney = DateTime.Now.AddMinutes(-119).ToBinary();
		Assert.False(GameAdsTimer.getIsFreeMoney());
		model.dateMoney = DateTime.Now.AddMinutes(-121).ToBinary();
		Assert.True(GameAdsTimer.getIsFreeMoney());
		model.dateContinue = DateTime.Now.AddMinutes(-19).ToBinary();
		Assert.False(GameAdsTimer.getIsFreeContinue());
		model.dateContinue = DateTime.Now.AddMinutes(-65).ToBinary();
		Assert.True(GameAdsTimer.getIsFreeContinue());
		model.dateAdShowed = DateTime.Now.AddMinutes(-14).ToBinary();
		Assert.False(GameAdsTimer.getAdShowed());
	}
}
