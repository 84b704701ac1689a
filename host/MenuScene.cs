/*
 * Builds the menu scene in code. A canvas holds the main menu with its four buttons, a level menu
 * with one numbered button per level, and a hidden loading text. These are handed to a new
 * MenuManager, and a LevelLoader object is added. Every object is made between Host.Build.Begin
 * and Host.Build.End.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>The "menu" scene: the main menu, the level list with its stars, the link buttons.</summary>
	static class MenuScene
	{
		public const int Levels = 5;

		public static void Build()
		{
			Host.Build.Begin();
			Transform canvas = Host.Build.Obj("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler)).transform;
			GameObject main = Host.Build.Ui(canvas, "MainMenu");
			Host.Build.Ui(main.transform, "BtnPlay");
			Host.Build.Ui(main.transform, "BtnSurvival");
			Host.Build.Comp<BtnUrl>(Host.Build.Ui(main.transform, "BtnUrl"));
			Host.Build.Comp<ButtonYouTube>(Host.Build.Ui(main.transform, "ButtonYouTube"));
			GameObject levels = Host.Build.Ui(canvas, "LevelMenu");
			// Range(1, Levels) numbers the buttons from 1, so with Levels at 5 they are Level1 to
			// Level5, each with an inner Image and a Number text.
			GameObject[] buttons = Enumerable.Range(1, Levels).Select(n =>
			{
				Image button = Host.Build.Image(levels.transform, "Level" + n, "level");
				Host.Build.Image(button.transform, "Image");
				Host.Build.Text(button.transform, "Number", n.ToString());
				return button.gameObject;
			}).ToArray();
			Text loading = Host.Build.Text(canvas, "TextLoading", "加载中...");
			loading.enabled = false;

			MenuManager menu = Host.Build.Obj("MenuManager").AddComponent<MenuManager>();
			menu.MainMenu = (RectTransform)main.transform;
			menu.LevelMenu = (RectTransform)levels.transform;
			menu.blocked = Host.Build.Sprite("blocked");
			// Five sprites: indexes 0 to 3 load stars0 to stars3, and index 4 loads locked.
			menu.star = Enumerable.Range(0, 5).Select(i => Host.Build.Sprite(i < 4 ? "stars" + i : "locked")).ToArray();
			menu.lvlButton = buttons;
			menu.textLoading = loading.gameObject;
			menu.playerInfo.LevelMax = Levels;
			Host.Build.Obj("LevelLoader").AddComponent<LevelLoader>();
			Host.Build.End();
		}
	}
}
