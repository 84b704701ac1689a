/*
 * Checks what a fresh survival start sets up: fists held, wielded and equipped, the intro shown,
 * the tutorial flag saved and Chinese UI text. It also checks that a second start skips the intro
 * and that only a playable level loads the game.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void GameStartEquipsFistsShowsTheIntroAndSpeaksChinese()
		{
			Play.Start("click MenuManager LoadSurvival");

			GameController gc = GameController.Instance;
			Assert.Equal(1, InventoryBackpack.Instance.itemsDictionary[ItemType.Fists].count);
			Assert.Equal(ItemType.Fists, gc.weaponController.currentWeaponType);
			Assert.Equal(ItemType.Fists, InventoryEquipped.Instance.items[0].type);
			Assert.True(gc.intro.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("tutor_"));
			Transform canvas = GameObject.Find("Canvas").transform;
			Assert.Equal("暂停", canvas.Find("Pause/TextPause").GetComponent<Text>().text);
			Assert.Equal("你死了!", canvas.Find("Lose/TextYouHaveDied").GetComponent<Text>().text);
			Assert.Equal(Strings.InvenActionsBarText, canvas.Find("Game/Inventory/newOne/ActionsBarText").GetComponent<Text>().text);
			Assert.Equal("你拿起了 拳头", gc.lootJournal.GetComponent<Text>().text);
		}

		[Fact]
		public void ASecondStartSkipsTheIntro()
		{
			// Going back to the menu and starting again finds the intro already seen.
			Play.Start("click MenuManager LoadSurvival", "click GameController LoadMenu", "click MenuManager LoadSurvival");

			Assert.False(GameController.Instance.intro.activeSelf);
		}

		[Fact]
		public void APlayableLevelLoadsTheGameAndALockedOneDoesNot()
		{
			// With fresh prefs level 2 is locked, so nothing loads and LevelCurrent is not
			// written. Level 1 then loads and saves it.
			Play.Start("click MenuManager LoadLevel 2");
			Assert.Null(GameObject.Find("GameController"));
			Assert.False(PlayerPrefs.HasKey("LevelCurrent"));

			Play.Do("click MenuManager LoadLevel 1");
			Assert.NotNull(GameObject.Find("GameController"));
			Assert.Equal(1, PlayerPrefs.GetInt("LevelCurrent"));
		}
	}
}
