/*
 * Drives survival mechanics in a running game: eating within stat maxima, cooking at a campfire,
 * wearing and removing gear, stats running down over time, hits and pickups, and days and sleep.
 * Stats are set directly on PlayerData before commands run. Most checks allow a tolerance because
 * the values change frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class SurvivalTests
	{
		[Fact]
		public void EatingAFoodChangesTheStatsWithinTheMaxima()
		{
			// Wood is held as well so that trying to eat something that is not food can be
			// checked.
			GameController gc = Play.Game("click GameController LootTheItem Meat", "click GameController LootTheItem Wood");
			PlayerData pd = gc.playerData;
			pd.healthCurrent = 50;
			pd.foodCurrent = 95;

			Play.Do("click GameController Eat Meat");
			// Meat raises health by 2, and food is capped at 100 from 95.
			Assert.Equal(52, pd.healthCurrent, 1);
			Assert.Equal(100, pd.foodCurrent, 1);
			Assert.Equal(0, Play.Held(ItemType.Meat));

			// With no meat left, and with wood not edible, both calls leave the stats and the wood
			// unchanged.
			Play.Do("click GameController Eat Meat", "click GameController Eat Wood");
			Assert.Equal(52, pd.healthCurrent, 1);
			Assert.Equal(1, Play.Held(ItemType.Wood));
		}

		[Fact]
		public void CookingTurnsMeatIntoFriedMeatOnlyAtACampfire()
		{
			// Cooking away from a campfire leaves the meat raw.
			GameController gc = Play.Game("click GameController LootTheItem Meat", "click GameController Cook");
			Assert.Equal(1, Play.Held(ItemType.Meat));

			// Standing at -15 1 5 puts the player beside a campfire, which shows the cook button.
			Play.Do("move FPSController -15 1 5", "wait 0.1");
			Assert.True(gc.CookButton.activeSelf);
			Play.Do("click Canvas/Game/Inventory SetActive true", "click GameController Cook");
			Assert.Equal(0, Play.Held(ItemType.Meat));
			Assert.Equal(1, Play.Held(ItemType.FriedMeat));
			// Cooking turns the meat into fried meat and closes the inventory panel.
			Assert.False(gc.inventorypanel.activeSelf);

			// A second cook with no meat changes nothing. Walking away clears canCook and hides
			// the button.
			Play.Do("click GameController Cook", "move FPSController 0 1 0", "wait 0.1");
			Assert.Equal(1, Play.Held(ItemType.FriedMeat));
			Assert.False(gc.canCook);
			Assert.False(gc.CookButton.activeSelf);
		}

		[Fact]
		public void WearingFillsTheSlotAndTakingItOffGivesItBackOnce()
		{
			GameController gc = Play.Game("click GameController AddItems", "click GameController Wear YBody", "click GameController SaveAllItems");
			Assert.Equal(ItemType.YBody, gc.Slots[Slot.body]);
			Assert.Equal(ItemType.YBody, gc.Body.Type);
			Assert.Equal("YBody", gc.Body.SlotImage.sprite.name);
			// YBody raises healthMax from 100 to 110 while it is worn.
			Assert.Equal(110, gc.playerData.healthMax);
			Assert.Equal(1, Play.Held(ItemType.YBody));

			// Wearing the same type again does not use a second unit.
			Play.Do("click GameController Wear YBody");
			Assert.Equal(1, Play.Held(ItemType.YBody));

			string body = "Canvas/Game/Inventory/newOne/BgrPlayerStats/Slots/body";
			// The first click on the body slot takes the item off. The second click and the click
			// on the empty head slot return nothing more, so YBody goes back to 2 only once.
			Play.Do("click Canvas/Game/Inventory SetActive true", "click " + body + " Onclick", "click " + body + " Onclick",
				"click Canvas/Game/Inventory/newOne/BgrPlayerStats/Slots/head Onclick");
			Assert.False(gc.Slots.ContainsKey(Slot.body));
			Assert.Equal(ItemType.None, gc.Body.Type);
			Assert.Equal("slot", gc.Body.SlotImage.sprite.name);
			Assert.Equal(2, Play.Held(ItemType.YBody));
			Assert.Equal(100, gc.playerData.healthMax);
			// Taking it off returns healthMax to 100 and warmCoaf to 1.
			Assert.Equal(1f, gc.playerData.warmCoaf, 3);

			// The emptied slot is saved and is still empty after a restart.
			Play.Do("click GameController SaveAllItems", "click GameController LoadMenu", "click MenuManager LoadSurvival");
			Assert.Equal(ItemType.None, GameController.Instance.Body.Type);
			Assert.Equal(2, Play.Held(ItemType.YBody));
		}

		[Fact]
		public void StatsRunDownEachStepAndAnEmptyOneKillsThePlayerOnce()
		{
			GameController gc = Play.Game();
			PlayerData pd = gc.playerData;
			// Ten seconds drain food by 5 and water by 6 while health stays full.
			Play.Do("wait 10");
			Assert.Equal(95, pd.foodCurrent, 0);
			Assert.Equal(94, pd.waterCurrent, 0);
			Assert.Equal(100, pd.healthCurrent, 0);

			// With warmCoaf 2, warmth drops by 1 over the next 10 seconds.
			pd.warmCoaf = 2;
			float warm = pd.warmCurrent;
			Play.Do("wait 10");
			Assert.Equal(warm - 1, pd.warmCurrent, 1);

			// Empty water drains health, and from 1 health the player dies within 2 seconds. Death
			// pauses the game, shows a price of 500 with no scores and stops the controller.
			pd.waterCurrent = 0;
			pd.healthCurrent = 1;
			Play.Do("wait 2");
			Assert.True(gc.ScreenLose.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("500", gc.textToNewLife.text);
			Assert.False(gc.playerController.isActive);
		}

		[Fact]
		public void HitsWaterCoinsAndHealthPacksChangeThePlayer()
		{
			// GetHit 30 and AddEnergy -10 are taken straight off the starting 100.
			GameController gc = Play.Game("click FPSController GetHit 30", "click GameController AddEnergy -10");
			Assert.Equal(70, gc.playerData.healthCurrent);
			Assert.Equal(90, gc.playerData.energyCurrent);

			// At 0 1 -20, walking forward for one second costs about 2 to 3 energy, and standing
			// for another second costs nothing measurable.
			Play.Do("move FPSController 0 1 -20", "wait 0.1", "axis Vertical 1", "wait 1", "axis Vertical 0");
			Assert.InRange(gc.playerData.energyCurrent, 87, 88);
			Play.Do("wait 1");
			Assert.InRange(gc.playerData.energyCurrent, 87, 88);

			// The coin at 3 1 3 sets money to 310 and is removed.
			Play.Do("move FPSController 3 1 3", "wait 0.1");
			Assert.Equal(310, gc.playerController.money);
			Assert.Null(GameObject.Find("Coin"));

			Player player = gc.playerController.GetComponent<Player>();
			// From 9950, the health pack brings Player.health to 10000 and is removed.
			player.health = 9950;
			Play.Do("move FPSController -3 1 -3", "wait 0.3");
			Assert.Equal(10000, player.health);
			Assert.Null(GameObject.Find("HealthPack"));
		}

		[Fact]
		public void DaysPassAndSleepingInABedSkipsToTheMorning()
		{
			// Adding 23.9 hours and then waiting passes midnight, making it day 2.
			GameController gc = Play.Game("click DayNightSurvival AddTime 23.9", "wait 2");
			Assert.Equal(2, gc.Day);

			// With energy at 50, standing by the bed at -15 1 -5 shows the sleep button.
			Play.Do("click GameController AddEnergy -50", "move FPSController -15 1 -5", "wait 0.1");
			Assert.True(gc.btnSleep.activeSelf);
			Play.Do("click GameController BtnSleep");
			// Sleeping jumps the time to 6 without changing the day count, refills energy and
			// fades to black with the sleeping text.
			Assert.Equal(6f, gc.daynight.time, 1);
			Assert.Equal(2, gc.Day);
			Assert.Equal(100, gc.playerData.energyCurrent);
			Assert.True(gc.textSleeping.activeSelf);
			Assert.True(gc.faderBlack1.enabled);

			// The text is gone after 3.1 seconds, and moving away hides the button.
			Play.Do("wait 3.1", "move FPSController 0 1 0", "wait 0.1");
			Assert.False(gc.textSleeping.activeSelf);
			Assert.False(gc.btnSleep.activeSelf);
		}
	}
}
