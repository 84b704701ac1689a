/*
 * Exercises looting, the backpack, chests and the item catalogue by driving a running survival
 * game through Play and then asserting on the inventory singletons, the loot journal text and
 * scene objects. Each test starts from Play.Game, which loads survival with the intro and tutorial
 * closed and a fixed seed, so positions such as 4 1 0 or -8 1 8 land beside the same loot every
 * run. Commands run in the order given. A short wait after a move gives the game a frame to
 * register what is in range before LootTheItem is clicked. Play.Held reads the backpack and
 * returns 0 when a type has no entry.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class LootTests
	{
		/// <summary>
		/// Assertions check only how this text ends, so text left by earlier pickups does not
		/// affect them.
		/// </summary>
		static string Journal(GameController gc) => gc.lootJournal.GetComponent<Text>().text;

		[Fact]
		public void WalkingToLootAndLootingItPutsItInTheBackpack()
		{
			// Moving to 4 1 0 and waiting a frame puts the player in range of the Wood loot, which
			// shows the loot button.
			GameController gc = Play.Game("move FPSController 4 1 0", "wait 0.1");
			Assert.True(gc.btnLoot.activeSelf);

			Play.Do("click GameController LootTheItem", "wait 0.1");

			// A single pickup shows up in both the backpack and the hot panel and is logged. It
			// also removes the world object and empties the in-range list, which hides the button.
			Assert.Equal(1, Play.Held(ItemType.Wood));
			Assert.Equal(1, InventoryHotPanel.Instance.itemsDictionary[ItemType.Wood].count);
			Assert.EndsWith("你捡起了 木材", Journal(gc));
			Assert.Null(GameObject.Find("Wood"));
			Assert.Empty(gc.lootsInRange);
			Assert.False(gc.btnLoot.activeSelf);
		}

		[Fact]
		public void WaterStaysFishBitesSometimesAndTreasureIsMoney()
		{
			// Both loots at the sea give a bottle, and the Sea object remains afterwards, so water
			// is not used up.
			GameController gc = Play.Game("move FPSController 0 1 -20", "wait 0.1", "click GameController LootTheItem", "click GameController LootTheItem");
			Assert.Equal(2, Play.Held(ItemType.Bottle));
			Assert.NotNull(GameObject.Find("Sea"));

			Play.Do("move FPSController 20 1 -20", "wait 0.1");
			// With seed 7, thirty tries at the fish spot are expected to give between 1 and 15
			// fish, so some tries bite and others do not.
			for (int i = 0; i < 30; i++) Play.Do("click GameController LootTheItem");
			Assert.InRange(Play.Held(ItemType.Fish), 1, 15);
			Assert.NotNull(GameObject.Find("FishSpot"));

			// Looting the treasure removes it and adds 500 scores instead of an item.
			Play.Do("move FPSController 8 1 8", "wait 0.1", "click GameController LootTheItem", "wait 0.1");
			Assert.Equal(500, gc.scores);
			Assert.Null(GameObject.Find("Treasure"));
		}

		[Fact]
		public void AFullBackpackRefusesANewKindButStacksAHeldOne()
		{
			GameController gc = Play.Game();
			// Two slots are filled by the starting fists and the wood looted next.
			gc.playerData.InventoryMaxSize = 2;
			gc.LootTheItem(ItemType.Wood);

			// A new kind is refused with the journal message and takes no slot, so the dictionary
			// still holds only fists and wood.
			gc.LootTheItem(ItemType.Stone);
			Assert.Equal(0, Play.Held(ItemType.Stone));
			Assert.EndsWith("不能掠夺", Journal(gc));
			Assert.Equal(2, InventoryBackpack.Instance.itemsDictionary.Count);

			// More of a held kind stacks without needing a slot, so wood reaches 2 while
			// InventorySize stays at 2.
			gc.LootTheItem(ItemType.Wood);
			Assert.Equal(2, Play.Held(ItemType.Wood));
			Assert.Equal(2, gc.playerData.InventorySize);
		}

		[Fact]
		public void AddItemsGivesEachItemAndConsumingTheLastUnitFreesItsSlot()
		{
			// AddItems gives two YBody and fills 17 slots in all.
			GameController gc = Play.Game("click GameController AddItems");
			Assert.Equal(2, Play.Held(ItemType.YBody));
			Assert.Equal(17, gc.playerData.InventorySize);

			// Consuming the only wood removes its backpack and hot panel entries and frees a slot.
			// A second call returns false because nothing is left to consume.
			Assert.True(gc.ConsumeItem(ItemType.Wood));
			Assert.Equal(0, Play.Held(ItemType.Wood));
			Assert.Equal(16, gc.playerData.InventorySize);
			Assert.False(InventoryHotPanel.Instance.itemsDictionary.ContainsKey(ItemType.Wood));
			Assert.False(gc.ConsumeItem(ItemType.Wood));
		}

		[Fact]
		public void AChestOpensPausedMovesOneUnitAndKeepsTheRestForNextTime()
		{
			// Wood is looted first so the chest panel's backpack list holds exactly that one kind.
			// The chest at -8 1 8 then opens and pauses time.
			GameController gc = Play.Game("move FPSController 4 1 0", "wait 0.1", "click GameController LootTheItem",
				"move FPSController -8 1 8", "wait 0.1", "click GameController LootTheItem");
			Assert.True(gc.boxpanel.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(2, Box_pack.Instance.itemsDictionary[ItemType.Iron].count);
			Assert.Equal(new[] { ItemType.Wood }, InventoryBackpackBox.Instance.itemsDictionary.Keys.ToArray());

			// Clicking the iron item in the chest grid moves one unit only: the chest goes from 2
			// to 1 and the player gains 1.
			Play.Do("click \"Canvas/Game/BoxPanel/Scroll View (2)/Grid/络铁Item(Clone)\" ItemClick");
			Assert.Equal(1, Play.Held(ItemType.Iron));
			Assert.Equal(1, InventoryHotPanel.Instance.itemsDictionary[ItemType.Iron].count);
			Assert.Equal(1, Box_pack.Instance.itemsDictionary[ItemType.Iron].count);

			// poot2backpack moves the rest and empties the chest, and closing the inventory
			// resumes time.
			Play.Do("click GameController poot2backpack", "click FPSController CloseInventory");
			Assert.Empty(Box_pack.Instance.itemsDictionary);
			Assert.Equal(1f, Time.timeScale);

			// Walking out of range and back reopens the chest, which is expected to hold one iron
			// and one meat this time.
			Play.Do("move FPSController 0 1 0", "wait 0.1", "move FPSController -8 1 8", "wait 0.1", "click GameController LootTheItem");
			Assert.Equal(1, Box_pack.Instance.itemsDictionary[ItemType.Iron].count);
			Assert.Equal(1, Box_pack.Instance.itemsDictionary[ItemType.Meat].count);

			// counterGathered is indexed by item type. UpdateItemsCount copies those counts into
			// the box list and the backpack, so wood becomes 3 and stone, which was not held
			// before, appears with 2.
			gc.playerData.counterGathered[(int)ItemType.Wood] = 3;
			gc.playerData.counterGathered[(int)ItemType.Iron] = 1;
			gc.playerData.counterGathered[(int)ItemType.Stone] = 2;
			InventoryBackpackBox.Instance.UpdateItemsCount();
			Assert.Equal(3, InventoryBackpackBox.Instance.itemsDictionary[ItemType.Wood].count);
			Assert.Equal(3, Play.Held(ItemType.Wood));
			Assert.Equal(2, Play.Held(ItemType.Stone));
		}

		[Fact]
		public void TappingAHeldFoodEatsItAndTappingPlainLootDoesNothing()
		{
			// LootTheItem with a type argument adds that item directly, without walking to any
			// loot.
			GameController gc = Play.Game("move FPSController -8 1 8", "wait 0.1", "click GameController LootTheItem",
				"click GameController poot2backpack", "click FPSController CloseInventory",
				"click GameController LootTheItem Meat", "click GameController LootTheItem Wood");
			gc.playerData.foodCurrent = 50;

			// Tapping meat in the hot panel eats it and raises food from 50 to 60. Tapping wood,
			// which is plain loot, leaves it held.
			Play.Do("click \"Canvas/Game/PlayingPanel/HotPanel/Grid/肉Item(Clone)\" ItemClick",
				"click \"Canvas/Game/PlayingPanel/HotPanel/Grid/木材Item(Clone)\" ItemClick");
			Assert.Equal(0, Play.Held(ItemType.Meat));
			Assert.Equal(60, gc.playerData.foodCurrent, 1);
			Assert.Equal(1, Play.Held(ItemType.Wood));
		}

		[Fact]
		public void AChestItemThatDoesNotFitStaysInTheChest()
		{
			GameController gc = Play.Game();
			// The fists already take the only slot, so PootItem Iron cannot place iron and both
			// units stay in the chest.
			gc.playerData.InventoryMaxSize = 1;
			Play.Do("move FPSController -8 1 8", "wait 0.1", "click GameController LootTheItem",
				"click \"Canvas/Game/BoxPanel/Scroll View (2)\" PootItem Iron");

			Assert.Equal(0, Play.Held(ItemType.Iron));
			Assert.Equal(2, Box_pack.Instance.itemsDictionary[ItemType.Iron].count);
		}

		[Fact]
		public void AnUnsetChestRollsLootOrFoodAndASpentLootComesBack()
		{
			GameController gc = Play.Game();
			LootItem crate = GameObject.Find("Crate").GetComponent<LootItem>();
			// The crate has no set contents, so it rolls up to three entries. Each rolled entry
			// must be a Poot or Eat item with 1 or 2 units.
			Assert.InRange(crate.whatToLoot.Length, 0, 3);
			foreach (CraftingIngredient c in crate.whatToLoot.Where(c => c.type != ItemType.None))
			{
				Assert.Contains(ItemsSetup.Instance.itemsDictionary[c.type].usingType, new[] { ItemUsingType.Poot, ItemUsingType.Eat });
				Assert.InRange(c.count, 1, 2);
			}

			LootItem stone = GameObject.Find("Stone").GetComponent<LootItem>();
			// A spent loot is still spent after 3 seconds and becomes lootable again by 6.
			stone.canLoot = false;
			Play.Do("wait 3");
			Assert.False(stone.canLoot);
			Play.Do("wait 3");
			Assert.True(stone.canLoot);
		}

		[Fact]
		public void TheCatalogueNamesItemsInChineseAndFallsBackOnUnknownNames()
		{
			Play.Game("click GameController LootTheItem Wood");
			ItemsSetup setup = ItemsSetup.Instance;

			Assert.Equal("木材", setup.GetName(ItemType.Wood));
			Assert.Equal("一瓶水", setup.GetName(ItemType.Bottle));
			Assert.Equal(ItemType.BBed, setup.GetType("BBed"));
			// Unknown names fall back: an unknown item name gives Fists and an unknown slot name
			// gives body.
			Assert.Equal(ItemType.Fists, setup.GetType("Rifle"));
			Assert.Equal(Slot.hand, setup.GetSlot("hand"));
			Assert.Equal(Slot.body, setup.GetSlot("tail"));
			Assert.Equal("BBed", setup.GetPrefab("BBed").name);
			Assert.Equal("Wood", setup.GetItemSprite(ItemType.Wood).name);
			// The wait gives a frame for the hot panel entry to be built before its Name label is
			// read.
			Play.Do("wait 0.1");
			Assert.Equal("木材", InventoryHotPanel.Instance.itemsDictionary[ItemType.Wood].transform.Find("Name").GetComponent<Text>().text);

			Play.Do("click Canvas/Game/Inventory SetActive true", "wait 0.1");
			Assert.Equal("木材", GameObject.Find("DetailsWindow/Ingredient1/Name").GetComponent<Text>().text);
			// With one wood held, the first ingredient in the details window reads 1/1.
			Assert.Equal("1/1", GameObject.Find("DetailsWindow/Ingredient1/Count").GetComponent<Text>().text);
		}
	}
}
