/*
 * Checks item rules inside a mission or a fresh game started in this process. GamePlay's private
 * state is reached by field and method name through get and call: _bonusEquipments is the
 * mission's stock and _equipments the owned stock. The tests shoot, refill, reload and upgrade
 * helpers and weather, then compare counts, stats and button states, so renaming those members
 * breaks them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestGame;

/// <summary>The rules of the shop's items in a mission started in this process.</summary>
[Collection("game")]
public class ItemsRulesTests
{
	private static Player player(GamePlay game) { return (Player) get(game, "_playerComponent"); }

	private static int[] owned(GamePlay game) { return (int[]) get(game, "_equipments"); }

	[Fact]
	public void bulletItems_spendTheMissionStockFirst_thenOwnedStock()
	{
		GamePlay game = mission(1, 4);
		// The 250 frames let the mission finish starting before the bomb counter is read.
		for (int i = 0; i < 250; i++) Engine.frame();
		int[] bonus = (int[]) get(game, "_bonusEquipments");
		Text count = find<Text>("BombCount");
		Assert.Equal("10", count.text);
		game.setPlayerBullet(0);
		// The first shot takes from mission stock: 10 becomes 9 and owned stays 3.
		Assert.Equal(new[] { 9, 3 }, new[] { bonus[0], owned(game)[0] });
		// With mission stock set to 1, the first shot empties it and the second takes owned 3 down
		// to 2. The counter then shows the owned count and stays visible.
		bonus[0] = 1;
		game.setPlayerBullet(0);
		game.setPlayerBullet(0);
		Assert.Equal(new[] { 0, 2 }, new[] { bonus[0], owned(game)[0] });
		Assert.Equal("2", count.text);
		Assert.True(count.gameObject.activeInHierarchy);
	}

	[Fact]
	public void ownedItems_raiseDamageAndEnergyGainAtTheStart_andTreatsAreUsedOnePerMission()
	{
		GameModel model = start();
		int[] ids = { 6, 7, 8, 29, 32, 34 };
		// Id 6 is owned twice and the other ids once.
		foreach (int id in ids) model.equipments[id].count = id == 6 ? 2 : 1;
		DelegateManager.dispatchStartLevelEvent(1, 7);
		Engine.frame();
		Engine.frame();
		GamePlay game = find<GamePlay>("GamePlay");
		// Base damage 5 is raised by three factors of 1.1.
		Assert.Equal(5 * 1.1f * 1.1f * 1.1f, player(game).damage, 3);
		Assert.Equal(2.2f, (float) get(game, "_playerEnergyMultiplier"), 3);
		call(game, "updateScore", 1, 2, new int[25], 0, 0, false, 0, 0);
		// 4.4 is 2 times the 2.2 energy multiplier.
		Assert.Equal(4.4f, player(game).energy, 3);
		game.LoadMenu();
		Engine.frame();
		// After leaving the mission, id 6 went from 2 to 1 and ids 7 and 8 to 0, while 29, 32 and
		// 34 are kept.
		Assert.Equal(new[] { 1, 0, 0, 1, 1, 1 }, System.Array.ConvertAll(ids, id => model.equipments[id].count));
	}

	[Fact]
	public void lifeRefill_isOfferedUnderHalfLife_andRestoresItFromOwnedStockOnly()
	{
		GamePlay game = mission(1, 7);
		Player hero = player(game);
		GameObject button = find<Button>("FullLifeButton").gameObject;
		Assert.False(button.activeSelf);
		// At 60% life the button stays hidden; at 40% it shows.
		hero.life = hero.lifeDefault * 0.6f;
		call(game, "updateLife", 0f);
		Assert.False(button.activeSelf);
		hero.life = hero.lifeDefault * 0.4f;
		call(game, "updateLife", 0f);
		Assert.True(button.activeSelf);
		game.addLife();
		Assert.Equal((float) hero.lifeDefault, hero.life);
		Assert.Equal(0, owned(game)[3]);
		Assert.False(button.activeSelf);
		// With no owned refill left, addLife leaves life at 10.
		hero.life = 10;
		game.addLife();
		Assert.Equal(10f, hero.life);
	}

	[Fact]
	public void weatherButton_withNoLoadTimeLeft_staysUsable()
	{
		GameObject button = new GameObject("WeatherButton", typeof(Button), typeof(ElementLoader));
		ElementLoader loader = button.GetComponent<ElementLoader>();
		loader.defaultLoadTime = 3;
		loader.upgradeStep = 1;
		// Level 4 in steps of 1 against a default of 3 leaves no load time, and one Update must
		// not disable the button.
		loader.setLevel(4);
		call(loader, "Update");
		Assert.True(button.GetComponent<Button>().enabled);
		Object.Destroy(button);
	}

	[Fact]
	public void helpersAndWeather_growWithBonusPlusOwnedCount_upToTheirCaps()
	{
		GamePlay game = mission(1, 22);
		game.setElement(11);
		Anita anita = (Anita) get(game, "_anita");
		// From the mission stock alone, Anita gets speed 5 and damage 140. With 2 owned instead
		// she gets 3 and 40, so her stats follow bonus plus owned.
		Assert.Equal(new[] { 5f, 140f }, new[] { anita.speed, anita.damage });
		((int[]) get(game, "_bonusEquipments"))[11] = 0;
		owned(game)[11] = 2;
		game.setElement(11);
		anita = (Anita) get(game, "_anita");
		Assert.Equal(new[] { 3f, 40f }, new[] { anita.speed, anita.damage });

		owned(game)[13] = 7;
		game.setElement(13);
		// Seven owned ice items still give a time of 25, the cap.
		Assert.Equal(25f, (float) get(((GameObject) get(game, "_gameContainer")).GetComponent<Ice>(), "_time"));

		foreach (int id in new[] { 10, 15, 16 })
		{
			((int[]) get(game, "_bonusEquipments"))[id] = 0;
			owned(game)[id] = 2;
			game.setElement(id);
		}
		GameObject container = (GameObject) get(game, "_gameContainer");
		Assert.Equal(6, ((Martin) get(game, "_martin")).maxCount);
		// With 2 owned of each, Martin catches up to 6, the dynamite count plus one is 10, and
		// hail has 12 pieces.
		Assert.Equal(new[] { 10, 12 }, new[] { (int) get(container.GetComponent<DynamiteRain>(), "_count") + 1,
			((GameObject[]) get(container.GetComponent<Hail>(), "_hails")).Length });

		((List<GameObject>) get(game, "_stageEnemies")).Add(find<EnemyGenerator>("GamePlay").create(15));
		GameObject hero = (GameObject) get(game, "_player");
		owned(game)[9] = 4;
		game.setElement(9);
		// At 4 owned the first Angel fires no bullet. At 5 a second Angel child appears whose shot
		// deals 5.
		call(hero.GetComponent<Angel>(), "shot");
		Assert.Null(find<PlayerBullet>("AngelBullet(Clone)"));
		owned(game)[9] = 5;
		game.setElement(9);
		call(hero.GetComponentsInChildren<Angel>()[1], "shot");
		Assert.Equal(5, find<PlayerBullet>("AngelBullet(Clone)").damage);
	}
}
