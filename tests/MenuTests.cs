/*
 * Checks the menu scene and level loading. This covers saved PlayerPrefs shaping the level
 * buttons, the survival button saving its mode, the link buttons and LevelLoader loading by name
 * or by build index. Play.Printed captures console output, which is how logs, opened links and
 * load failures are observed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Returns the sprite name of a level button's image, or null when that image has no
		/// sprite.
		/// </summary>
		static string Star(int level) => GameObject.Find("Canvas/LevelMenu/Level" + level + "/Image").GetComponent<Image>().sprite?.name;

		[Fact]
		public void TheMenuLoadsTheSavedLevelsAndGivesEachButtonItsStars()
		{
			// A null File keeps PlayerPrefs in memory, so the values set here are what the menu
			// reads when it starts.
			PlayerPrefs.File = null;
			PlayerPrefs.SetInt("LevelEnded", 2);
			PlayerPrefs.SetInt("lvl1", 3);
			PlayerPrefs.SetInt("lvl2", 7);
			PlayerPrefs.SetInt("param_level", 1);
			PlayerPrefs.SetInt("Score", 40);
			string printed = Play.Printed(() => Host.Program.Start());

			Assert.Contains("Android: android.util.Log.i(Unity, devlog--MenuManager--Start)", printed);
			MenuManager menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
			Assert.Equal(2, menu.playerInfo.LevelEnded);
			Assert.Equal(40, menu.playerInfo.Score);
			// With param_level set to 1, the level menu sits at the origin and the main menu is
			// moved away, and the flag is reset to 0.
			Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
			Assert.Equal(Vector2.zero, menu.LevelMenu.anchoredPosition);
			Assert.NotEqual(Vector2.zero, menu.MainMenu.anchoredPosition);
			// Level 1 shows three stars from lvl1, and lvl2 of 7 gives level 2 no sprite. Level 3,
			// just after LevelEnded 2, shows zero stars, while level 4 is locked, blocked and has
			// no number.
			Assert.Equal("stars3", Star(1));
			Assert.Null(Star(2));
			Assert.Equal("stars0", Star(3));
			Assert.Equal("locked", Star(4));
			Assert.Equal("blocked", GameObject.Find("Canvas/LevelMenu/Level4").GetComponent<Image>().sprite.name);
			Assert.Null(GameObject.Find("Canvas/LevelMenu/Level4/Number"));
		}

		[Fact]
		public void SurvivalLoadsTheGameWithTheGameModeSaved()
		{
			Play.Start("click MenuManager SetGameMode 1");
			// The loading text stays hidden before LoadSurvival, which saves level 10 and the
			// chosen game mode.
			Assert.False(GameObject.Find("Canvas/TextLoading").GetComponent<Text>().enabled);
			Play.Do("click MenuManager LoadSurvival");
			Assert.Equal(10, PlayerPrefs.GetInt("LevelCurrent"));
			Assert.Equal(1, PlayerPrefs.GetInt("GAMEMODE"));
			Assert.NotNull(GameObject.Find("GameController"));
		}

		[Fact]
		public void TheLinksPrintTheirAddressesAndTheLoaderLoadsByNameOrIndex()
		{
			Play.Start();
			Assert.Null(GameObject.Find("Canvas/MainMenu/BtnUrl"));
			Assert.Contains("OpenURL: https://www.youtube.com/channel/", Play.Printed(() => Play.Do("click Canvas/MainMenu/ButtonYouTube OpenUrlYouTube")));
			Assert.Contains("OpenURL: market://details?id=com.Company.ProductName", Play.Printed(() => Play.Do("click Canvas/MainMenu/BtnUrl OpenGameURL")));
			Assert.Contains("OpenURL: http://example.invalid/", Play.Printed(() => Play.Do("click MenuManager OpenGameURL http://example.invalid/")));

			BtnUrl more = GameObject.Find("Canvas").transform.Find("MainMenu/BtnUrl").GetComponent<BtnUrl>();
			more.isMoreGames = true;
			Application.companyName = "FensaZo";
			string printed = Play.Printed(() => more.OpenGameURL());
			Application.companyName = "DefaultCompany";
			Assert.Contains("developer?id=FensaZo", printed);

			Play.Do("click LevelLoader LoadLevel nowhere");
			// An unknown name and an index that cannot load both leave the menu in place, while
			// index 1 and the name game each load the game.
			Assert.Contains("build index: 7 couldn't be loaded", Play.Printed(() => Play.Do("click LevelLoader LoadLevel 7")));
			Assert.NotNull(GameObject.Find("MenuManager"));
			Play.Do("click LevelLoader LoadLevel 1");
			Assert.NotNull(GameObject.Find("GameController"));
			Play.Do("click GameController LoadMenu", "click LevelLoader LoadLevel game");
			Assert.NotNull(GameObject.Find("GameController"));
		}
	}
}
