/*
 * Covers saving and restoring, the autosave, experience levels, death and buying a new life,
 * replay, money kept on return to the menu, and the pause states of the intro and tutorial. Tests
 * drive the game through Play and read PlayerPrefs directly to see what a save wrote. They restart
 * by going to the menu and loading survival again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class ProgressTests
	{
		[Fact]
		public void ASaveComesBackAfterARestart()
		{
			// Sets up a state to save: items, worn YBody, 80 XP, the P key, 5 hours added and a
			// position near the wood.
			GameController gc = Play.Game("click GameController AddItems", "click GameController Wear YBody", "click GameController PlayerXPAdd 80",
				"key P", "click DayNightSurvival AddTime 5", "move FPSController 4.6 1.5 0.2", "click GameController SaveAllItems");
			// An item that is not held is still written with count 0, rather than missing, which
			// would read as -1.
			Assert.Equal(0, PlayerPrefs.GetInt("item" + (int)ItemType.Meat, -1));
			Assert.Equal("YBody", PlayerPrefs.GetString("body"));

			Play.Do("click GameController LoadMenu", "click MenuManager LoadSurvival");
			gc = GameController.Instance;
			// After the restart, the items, worn body, health maximum, scores, XP, time and
			// inventory size all come back, with fists numbering 2.
			Assert.Equal(2, Play.Held(ItemType.Fists));
			Assert.Equal(1, Play.Held(ItemType.YBody));
			Assert.Equal(1, Play.Held(ItemType.Wood));
			Assert.Equal(ItemType.YBody, gc.Body.Type);
			Assert.Equal(110, gc.playerData.healthMax);
			Assert.Equal(1000000, gc.scores);
			Assert.Equal(80, gc.playerXP);
			// 80 XP passes the first threshold of 75, which gives level 2 with 150 as the next
			// threshold and 75 as the previous one.
			Assert.Equal(2, gc.playerLVL);
			Assert.Equal(150, gc.playerXPtogetLVL);
			Assert.Equal(75, gc.playerXPtogetLVLprev);
			Assert.Equal(5f, gc.daynight.time, 1);
			Assert.Equal(17, gc.playerData.InventorySize);

			// The restored position is 4 1 0, not the 4.6 1.5 0.2 moved to before saving, and that
			// is in range of the wood, so looting gives a second wood.
			Play.Do("wait 1", "click GameController LootTheItem");
			Assert.Equal(new Vector3(4, 1, 0), gc.pltr.position);
			Assert.Equal(2, Play.Held(ItemType.Wood));
		}

		[Fact]
		public void TheAutosaverSavesOnTimeAndRunsItsBar()
		{
			Play.Game("click GameController LootTheItem Wood");
			ASaver saver = ASaver.Instance;
			// A 10 second interval lets the wait of 10.1 reach exactly one save.
			saver.timeToSave = 10;
			Play.Do("wait 10.1");
			Assert.True(saver.savearea.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("item" + (int)ItemType.Wood));
			// builds is written as 0 when nothing was built.
			Assert.Equal(0, PlayerPrefs.GetInt("builds", -1));
			Play.Do("wait 1");
			// One second after the save the bar is partly filled, and 7 seconds later the save
			// area is hidden.
			Assert.InRange(saver.fillArea.fillAmount, 0.01f, 0.99f);
			Play.Do("wait 7");
			Assert.False(saver.savearea.activeSelf);
		}

		[Fact]
		public void ExperienceRaisesTheLevelOnceACallAtItsThresholds()
		{
			// 74 XP is one short of 75, so the level stays 1. Adding 1000 then raises only one
			// level per call, even though the total passes 150.
			GameController gc = Play.Game("click GameController PlayerXPAdd 74");
			Assert.Equal(1, gc.playerLVL);
			Play.Do("click GameController PlayerXPAdd 1000");
			Assert.Equal(2, gc.playerLVL);
			Assert.Equal(150, gc.playerXPtogetLVL);
			// One more XP, with the total already past 150, gives level 3 and a next threshold of
			// 375.
			Play.Do("click GameController PlayerXPAdd 1");
			Assert.Equal(3, gc.playerLVL);
			Assert.Equal(375, gc.playerXPtogetLVL);
		}

		[Fact]
		public void DeathPricesANewLifeThatEnoughScoresBuy()
		{
			GameController gc = Play.Game();
			// Dying with 650 scores prices a new life at 1100, shows the lose screen and pauses.
			gc.scores = 650;
			Play.Do("click FPSController Death");
			Assert.Equal(1100, gc.scoresToNewLife);
			Assert.Equal("1100", gc.textToNewLife.text);
			Assert.True(gc.ScreenLose.activeSelf);
			Assert.Equal(0f, Time.timeScale);

			gc.playerData.healthCurrent = 0;
			// At 650 scores, NewLife changes nothing, even with health at 0. At 1200 it costs
			// 1100, leaving 100, and it restores health, hides the screen and resumes play.
			Play.Do("click GameController NewLife");
			Assert.True(gc.ScreenLose.activeSelf);

			gc.scores = 1200;
			Play.Do("click GameController NewLife");
			Assert.Equal(100, gc.scores);
			Assert.Equal(100, gc.playerData.healthCurrent);
			Assert.False(gc.ScreenLose.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(gc.playerController.isActive);
		}

		[Fact]
		public void ReplayClearsTheProgressUnlessWonAndReloadsInRealTime()
		{
			// Replay from pause reloads after a real-time delay, since time scale is 0. The old
			// controller is still present at 0.6 seconds and has been replaced by 0.8.
			GameController gc = Play.Game("click GameController PlayerXPAdd 80", "click GameController SaveAllItems", "click GameController SetPause true",
				"click GameController Replay", "wait 0.6");
			Assert.Same(gc, GameController.Instance);
			Play.Do("wait 0.2");
			Assert.NotSame(gc, GameController.Instance);
			// Replaying a game that was not won clears progress, so the level is back to 1, the
			// tutorial flag is reset and the intro shows.
			Assert.Equal(1, GameController.Instance.playerLVL);
			Assert.Equal("true", PlayerPrefs.GetString("tutor"));
			Assert.True(GameController.Instance.intro.activeSelf);
			Assert.Equal(0f, Time.timeScale);

			// A win saves LevelEnded as 1, and replaying then keeps level 2.
			Play.Start("click MenuManager LoadLevel 1", "click GameController SwitchIntro false", "click GameController PlayerXPAdd 80",
				"click FPSController Win");
			Assert.True(GameController.Instance.ScreenWin.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("LevelEnded"));
			Play.Do("click GameController Replay", "wait 1");
			Assert.Equal(2, GameController.Instance.playerLVL);
		}

		[Fact]
		public void LoadMenuKeepsTheMoney()
		{
			GameController gc = Play.Game("move FPSController 3 1 3", "wait 0.1", "click GameController LoadMenu");
			// The coin at 3 1 3 brings money to 310, which is saved when the game returns to the
			// menu.
			Assert.Equal(310, PlayerPrefs.GetInt("money"));
			Assert.NotNull(GameObject.Find("MenuManager"));
		}

		[Fact]
		public void TheIntroAndTheTutorialPauseOnceAndPauseHidesTheJoystick()
		{
			Play.Start("click MenuManager LoadSurvival");
			GameController gc = GameController.Instance;
			Assert.True(gc.intro.activeSelf);
			Assert.False(gc.ScreenGameGUI.activeSelf);
			// While the intro shows, the joystick's first child image is fully transparent.
			Assert.Equal(0f, gc.joy.transform.GetChild(0).GetComponent<Image>().color.a);

			Play.Do("click GameController SwitchIntro false");
			Assert.False(gc.intro.activeSelf);
			Assert.True(gc.ScreenGameGUI.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(gc.joystickImage.enabled);

			Play.Do("click GameController OpenTutor");
			Assert.True(gc.tutor.activeSelf);
			Assert.Equal(0f, Time.timeScale);
			// The first OpenTutor opens the tutorial and pauses. The second closes it, resumes
			// time and enables the joystick canvas.
			Play.Do("click GameController OpenTutor");
			Assert.Equal(1f, Time.timeScale);
			Assert.True(gc.joy.GetComponent<Canvas>().enabled);
			Assert.False(gc.save.enabled);

			// Pausing sets the Pause state and hides the joystick image.
			Play.Do("click GameController SetPause true");
			Assert.Equal(GameState.Pause, gc.playerData.gameState);
			Assert.False(gc.joystickImage.enabled);
		}
	}
}
