/*
 * Xunit facts for the crafting window under the Craft path. Recipe entries are reached as
 * <name>Recipe(Clone) under the recipe grid, selected with ItemClick and made through the details
 * window's Craft, and Play.Held then checks what the inventory holds. The last test places a
 * building, saves it, and reloads survival through the menu to find it again.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class CraftTests
	{
		const string Craft = "Canvas/Game/Inventory/newOne/BgrPlayerCraft";

		static RecipeItem Entry(string name) => GameObject.Find(Craft + "/Recipes/Grid/" + name + "Recipe(Clone)").GetComponent<RecipeItem>();

		[Fact]
		public void TheBenchListsItsRecipesGreyedUntilTheIngredientsAreHeld()
		{
			GameController gc = Play.Game("click GameController LootTheItem Wood", "click GameController LootTheItem Wood", "click GameController LootTheItem Stone",
				"click Canvas/Game/Inventory SetActive true");
			RecipesWindow window = RecipesWindow.Instance;
			Assert.Equal(ItemsSetup.Instance.recipes.Count(r => r.recList == RecList.Player), window.recipeItems.Count);
			Assert.Equal(Color.white, Entry("棍子").button.colors.normalColor);
			Assert.Equal(window.inactiveColor, Entry("篝火").button.colors.normalColor);

			Play.Do("click " + Craft + "/Recipes/Grid/篝火Recipe(Clone) ItemClick");
			RecipeDetails details = RecipeDetails.Instance;
			Assert.Equal("篝火", details.Recname.text);
			Assert.Equal("Campfire", details.icon.sprite.name);
			// With 2 Wood and 1 Stone held, the counts read held/needed: one ingredient shows 2 of
			// 2 and the other 1 of 2. Alongside that short count the craft button is expected red.
			Assert.Equal(new[] { "2/2", "1/2" }, details.ingredients.Take(2).Select(i => i.countText.text));
			Assert.False(details.ingredients[2].gameObject.activeSelf);
			Assert.Equal(Color.red, details.CraftButton.color);

			// Switching to the WeaponTable list is expected to show these four recipes in this
			// order and to swap the two tab sprites.
			Play.Do("click " + Craft + " changeReclist WeaponTable", "click " + Craft + "/Tabs/WeaponTable SetOn", "wait 0.1");
			Assert.Equal(new[] { ItemType.Bow, ItemType.Arrow, ItemType.Axe, ItemType.FishingPole }, window.recipeItems.Select(r => r.craftingRecipe.result));
			Assert.Equal("tabOn", GameObject.Find(Craft + "/Tabs/WeaponTable").GetComponent<Image>().sprite.name);
			Assert.Equal("tabOff", GameObject.Find(Craft + "/Tabs/Player").GetComponent<Image>().sprite.name);
		}

		[Fact]
		public void CraftingTakesTheIngredientsAndGivesTheResult()
		{
			Play.Game("click GameController LootTheItem Stone", "click GameController LootTheItem Stone", "click GameController LootTheItem Wood",
				"click GameController LootTheItem Wood", "click Canvas/Game/Inventory SetActive true",
				"click " + Craft + "/Recipes/Grid/篝火Recipe(Clone) ItemClick", "click " + Craft + "/DetailsWindow Craft");
			Assert.Equal(1, Play.Held(ItemType.Campfire));
			Assert.Equal(0, Play.Held(ItemType.Wood));
			Assert.Equal(0, Play.Held(ItemType.Stone));

			// A second Craft with every ingredient spent is expected to add nothing.
			Play.Do("click " + Craft + "/DetailsWindow Craft");
			Assert.Equal(1, Play.Held(ItemType.Campfire));
		}

		[Fact]
		public void AFullBackpackCraftsOnlyWhatItAlreadyHolds()
		{
			GameController gc = Play.Game("click GameController LootTheItem Wood", "click GameController LootTheItem Wood", "click GameController LootTheItem Stick");
			// InventoryMaxSize is cut to 3 after these loots. 棍子 is still expected to be
			// craftable, but 地板 is not, even after two more Wood.
			gc.playerData.InventoryMaxSize = 3;
			Play.Do("click Canvas/Game/Inventory SetActive true", "click " + Craft + "/Recipes/Grid/棍子Recipe(Clone) ItemClick");
			Assert.True(RecipeDetails.Instance.CheckCanCraft());

			Play.Do("click " + Craft + "/Recipes/Grid/地板Recipe(Clone) ItemClick");
			gc.LootTheItem(ItemType.Wood, 2);
			// LootTheItem is called directly here, and UpdateCount recounts the open details
			// before CheckCanCraft is asked.
			RecipeDetails.Instance.UpdateCount();
			Assert.False(RecipeDetails.Instance.CheckCanCraft());
		}

		[Fact]
		public void ABuildingIsHeldThenPlacedAndComesBackAfterARestart()
		{
			GameController gc = Play.Game("click GameController LootTheItem BFloor", "click GameController LootTheItem BFloor",
				"click GameController UseItem 33", "wait 0.1");
			Assert.Equal(Vector3.one, gc.btnCreator.transform.localScale);
			GameObject floor = gc.creator.obj;
			// Using item 33 with two BFloor held is expected to show the placement button and a
			// floor preview at (0, 0, 3).
			Assert.Equal(new Vector3(0, 0, 3), floor.transform.position);

			Play.Do("click Creator Create", "click GameController SaveAllBuilds");
			Assert.Equal(Vector3.zero, gc.btnCreator.transform.localScale);
			Assert.Equal(Vector3.zero, gc.Slider.transform.localScale);
			// Of the two BFloor looted, one is expected left after placing.
			Assert.Equal(1, Play.Held(ItemType.BFloor));

			// 500 units out on x and z, using item 33 again is expected to give no preview.
			Play.Do("move FPSController 500 1 500", "click GameController UseItem 33");
			Assert.Null(gc.creator.obj);

			// Going to the menu and back into survival is expected to rebuild the saved floor at
			// the same spot.
			Play.Do("click GameController LoadMenu", "click MenuManager LoadSurvival");
			Assert.Equal(new Vector3(0, 0, 3), GameObject.Find("BFloor(Clone)").transform.position);
		}
	}
}
