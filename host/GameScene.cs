/*
 * Builds the whole game scene in one Begin/End batch. It makes two UI prefabs, the controller
 * object with its scripts and item catalogue, the player with camera and weapons, every Canvas
 * path the game's scripts look up, and finally the world through GameWorld.Build. Objects are made
 * while Engine.offScene is set and wired field by field, as the inspector would do. End then hands
 * every root to the engine together. The building prefab dictionary is filled during
 * Catalogue.Fill, then read for the campfire and passed on to the world.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using static Host.Build;

namespace Host
{
	/// <summary>
	/// The "game" scene: the controller objects, the player with the weapons, the Canvas with every
	/// path the scripts look up, and a world with something for each job.
	/// </summary>
	static class GameScene
	{
		/// <summary>
		/// Each path is made with any missing parents, so later lookups by these paths find an
		/// object; some of these parents are deactivated further down.
		/// </summary>
		static readonly string[] Texts =
		{
			"Intro/Phrase2/Text", "Intro/Phrase3/Text",
			"Pause/TextPause", "Pause/btnReplay/Text", "Pause/Text (1)",
			"ControlsHints/JoystickHint/Text", "ControlsHints/RotateHint/Text", "ControlsHints/AttackHint/Text",
			"ControlsHints/InventoryHint/Text", "ControlsHints/JumpHint/Text", "ControlsHints/LootHint/Text",
			"Game/PlayingPanel/savearea/GameObject", "Game/PlayingPanel/btnCreator/Text", "Game/PlayingPanel/TextLevelTxt",
			"Game/PlayingPanel/ImageLevelBar/TextXP", "Game/PlayingPanel/TextLevelTxt (1)",
			"Game/BoxPanel/BackpackText (3)", "Game/BoxPanel/BackpackText (4)", "Game/BoxPanel/BackpackText (5)", "Game/BoxPanel/BackpackText (6)",
			"Game/Mag/PanelB/back/btnGBNHZReward/Text", "Game/Mag/PanelB/back/TextShop",
			"Game/Inventory/newOne/BgrPlayerCraft/DetailsWindow/CraftButton/Text", "Game/Inventory/newOne/ActionsBarText",
			"Game/Inventory/newOne/BgrPlayerStats/BackpackText", "Game/Inventory/newOne/BgrPlayerStats/CharacterInfo",
			"Game/Inventory/newOne/BgrPlayerStats/EquippedText", "Game/Inventory/newOne/BgrPlayerStats/TextLevelTxt",
			"Game/Inventory/newOne/BgrPlayerStats/TextHealth", "Game/Inventory/newOne/BgrPlayerStats/TextFood",
			"Game/Inventory/newOne/BgrPlayerStats/TextEnergy", "Game/Inventory/newOne/BgrPlayerStats/TextOxygen",
			"Game/Inventory/newOne/BgrPlayerStats/TextGold", "Game/Inventory/newOne/BgrPlayerStats/ImageLevelBar/TextXP",
			"Game/Stats/BarOxygen/TextDanger", "Game/Stats/BarWarm/TextDanger",
			"Game/Mapa/ImagePoint/TextYouHere", "Game/Mapa/Text", "Game/Mapa/BossRoom/Text",
		};

		// Phrases that the game shows now and then: hidden until then.
		static readonly string[] Phrases =
		{
			"TutorialHints/Phrase (1)", "TutorialHints/Phrase (2)", "TutorialHints/Phrase (3)", "TutorialHints/Phrase (31)",
			"TutorialHints/Phrase (4)", "TutorialHints/Phrase (5)", "TutorialHints/Phrase (6)", "TutorialHints/Phrase (7)", "TutorialHints/Phrase (8)",
			"Game/PlacesPhrases/PhraseSign", "Game/PlacesPhrases/PhrasePortal", "Game/PlacesPhrases/PhraseCave",
			"Game/ItemsPhrases/PhraseClub", "Game/ItemsPhrases/PhraseAxe", "Game/ItemsPhrases/PhraseBow", "Game/ItemsPhrases/PhraseRifle",
			"Game/ItemsPhrases/PhraseFishingPole", "Game/ItemsPhrases/PhraseDrugs", "Game/ItemsPhrases/PhraseDaybook",
			"Game/ItemsPhrases/PhraseMatches", "Game/ItemsPhrases/PhraseBottle", "Game/ItemsPhrases/PhraseSunglasses",
			"Game/ItemsPhrases/PhraseWatches", "Game/ItemsPhrases/PhraseMap", "Game/ItemsPhrases/PhrasePistol",
			"Game/ItemsPhrases/PhraseNewspaper", "Game/ItemsPhrases/PhraseRadio", "Game/ItemsPhrases/PhraseAntirad",
			"Game/ItemsPhrases/PhraseStone", "Game/ItemsPhrases/PhraseWood",
			"Game/PeriodicallyPhrases/PhraseBorn", "Game/PeriodicallyPhrases/PhraseBorn (1)", "Game/PeriodicallyPhrases/PhraseBorn (2)",
			"Game/PeriodicallyPhrases/PhraseTownSign", "Game/PeriodicallyPhrases/PhraseTownSign (1)", "Game/PeriodicallyPhrases/PhraseNewspaper",
			"Game/PeriodicallyPhrases/PhraseRadio", "Game/PeriodicallyPhrases/Phrase", "Game/PeriodicallyPhrases/PhraseNewspaper (1)",
		};

		public static void Build()
		{
			// Must come before any Obj call so that top-level objects are collected as roots; End
			// at the close of this method adds them to the scene.
			Begin();
			// Filled by GameWorld.Building with each building item's prefab during Catalogue.Fill.
			var prefabs = new Dictionary<ItemType, GameObject>();
			// The inventory slot prefab shared by every item grid below; its Name label is linked
			// back to the slot's own InventoryItem.
			GameObject itemPrefab = Prefab("Item", g =>
			{
				g.AddComponent<Image>();
				g.AddComponent<Button>();
				InventoryItem item = g.AddComponent<InventoryItem>();
				Image(g.transform, "Image");
				Text(g.transform, "Text");
				Text(g.transform, "Name").gameObject.AddComponent<InventoryItemNameRes>().inv = item;
			});
			GameObject recipePrefab = Prefab("Recipe", g =>
			{
				g.AddComponent<Image>();
				g.AddComponent<Button>();
				g.AddComponent<RecipeItem>();
				Text(g.transform, "Text");
			});

			// The recipe window starts before the controller closes the inventory, so its first opening lists recipes.
			Transform canvas = Obj("Canvas", null, typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler)).transform;
			// Making this path also makes Game and Game/Inventory, which later Ui calls find and
			// reuse rather than duplicate.
			Transform craft = Ui(canvas, "Game/Inventory/newOne/BgrPlayerCraft").transform;
			RecipesWindow recipes = craft.gameObject.AddComponent<RecipesWindow>();

			// The controllers.
			GameObject gcObj = Obj("GameController");
			GameController gc = gcObj.AddComponent<GameController>();
			ItemsSetup setup = gcObj.AddComponent<ItemsSetup>();
			gcObj.AddComponent<MissionCheck>();
			ASaver saver = gcObj.AddComponent<ASaver>();
			BuildSaver builds = gcObj.AddComponent<BuildSaver>();
			// Must run before fireplacePrefab is read, because the Campfire entry exists only
			// after Building has run for it.
			Catalogue.Fill(setup, t => GameWorld.Building(t, prefabs));
			gc.sndEat = Sound("sndEat", gcObj.transform);
			gc.sndFry = Sound("sndFry", gcObj.transform);
			gc.botMax = 5;
			gc.multiple = 10;
			gc.buildsaver = builds;
			gc.fireplacePrefab = prefabs[ItemType.Campfire];
			Obj("Creator").AddComponent<Creator>();
			gc.daynight = Obj("DayNightSurvival").AddComponent<DayNightSurvival>();
			Obj("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
			Obj("GBNHZshow").AddComponent<GBNHZshow>();
			Obj("GlobalFire");
			foreach (string name in new[] { "sndCoin", "sndDie", "sndHealthPack" })
				Sound(name);

			// The player.
			GameObject player = Obj("FPSController", new Vector3(0, 1, 0));
			player.tag = "Player";
			// Kinematic, so physics forces don't move the body; the CharacterController does.
			player.AddComponent<Rigidbody>().isKinematic = true;
			player.AddComponent<CharacterController>();
			player.AddComponent<FirstPersonController>();
			player.AddComponent<AudioSource>().playOnAwake = false;
			player.AddComponent<Player>();
			PlayerController pc = player.AddComponent<PlayerController>();
			WeaponController wc = player.AddComponent<WeaponController>();
			pc.getHitSound = Sound("sndGetHit", player.transform);
			pc.fps = player.GetComponent<FirstPersonController>();
			pc.weight = 1;
			// The camera sits 0.8 above the player's origin, and the weapons hang from an Arm
			// under it, so they follow the camera.
			GameObject cam = Obj("FirstPersonCharacter", new Vector3(0, 0.8f, 0), player.transform, typeof(Camera));
			cam.tag = "MainCamera";
			wc.arm = Obj("Arm", cam.transform).transform;
			// One transform serves as both arm and rotator.
			wc.armRotator = wc.arm;
			wc.gameController = gc;
			// The melee hit box is a 1 by 2 by 1 trigger on the player, created disabled.
			wc.meleeTrigger = Box(Obj("MeleeTrigger", player.transform), new Vector3(1, 2, 1), true);
			wc.meleeTrigger.enabled = false;
			wc.weapons = GameWorld.Weapons(wc.arm);
			gc.playerController = pc;
			gc.weaponController = wc;

			// The interface.
			foreach (string path in Texts) Text(canvas, path);
			// Ui sets the active state of only the last object in its path, so the phrase is
			// hidden while its Text child stays active for when the phrase is shown.
			foreach (string path in Phrases) { Text(canvas, path + "/Text"); Ui(canvas, path, false); }
			// These parents are hidden after their Text children exist; the children keep their
			// own active state.
			Ui(canvas, "Intro", false);
			Ui(canvas, "TutorialHints", false);
			Ui(canvas, "Pause", false);
			// Made after Pause is hidden: TextSaving itself is active but stays unseen while Pause
			// is off.
			gc.save = Text(canvas, "Pause/TextSaving", "Saving...");
			gc.tutor = canvas.Find("TutorialHints").gameObject;
			gc.intro = canvas.Find("Intro").gameObject;
			foreach (string path in new[] { "TextYouHaveDied", "TextT", "TextYouHaveDied (1)", "TextLevelTxt (3)" })
				Text(canvas, "Win/" + path);
			Ui(canvas, "Win", false);
			foreach (string path in new[] { "TextYouHaveDied", "TextYouHaveDied/TextLevelTxt (2)", "btnGBNHZReward/Text", "ButtonTot/Image/TextN", "TextT" })
				Text(canvas, "Lose/" + path);
			gc.textToNewLife = Text(canvas, "Lose/TextToNewLife");
			// Ui returns the Lose object after setting it inactive.
			gc.ScreenLose = Ui(canvas, "Lose", false);
			GameObject joy = Ui(canvas, "Joystick");
			// The joystick carries its own Canvas component inside the main canvas.
			joy.AddComponent<Canvas>();
			Image(joy.transform, "Background", "joystick");
			gc.joy = joy;
			gc.joystickImage = Image(joy.transform, "Knob", "knob");

			Transform game = Ui(canvas, "Game").transform;
			Transform playing = Ui(game, "PlayingPanel").transform;
			gc.ScreenGameGUI = playing.gameObject;
			gc.plaingpanel = playing.gameObject;
			wc.playingPanel = playing.gameObject;
			gc.btnCreator = Ui(playing, "btnCreator");
			// btnCreator and Slider are hidden by zero scale rather than deactivation, so they
			// stay active; Commands.Screen leaves out texts under them.
			gc.btnCreator.transform.localScale = Vector3.zero;
			gc.Slider = Ui(playing, "Slider");
			gc.Slider.transform.localScale = Vector3.zero;
			gc.btnLoot = Ui(playing, "btnLoot", false);
			gc.btnSleep = Ui(playing, "btnSleep", false);
			gc.CookButton = Ui(playing, "btnCook", false);
			gc.lootJournal = Text(playing, "LootJournal").gameObject.AddComponent<LootJournal>();
			Image(game, "btnBoat", "boat").gameObject.AddComponent<BoatBtn>();
			Text weaponStats = Text(playing, "WeaponStats");
			saver.savearea = Ui(playing, "savearea", false);
			// This Text already exists from the Texts list; Find reaches it even though savearea
			// has just been made inactive.
			saver.savetext = playing.Find("savearea/GameObject").GetComponent<Text>();
			saver.fillArea = Image(playing, "savearea/Bar", "bar");
			// Filled type makes fillAmount show progress, and Commands.Screen lists filled images
			// with their fill.
			saver.fillArea.type = UnityEngine.UI.Image.Type.Filled;
			saver.Save = true;
			saver.timeToSave = 120;
			saver.needload = 3;
			// The save bar's Image object also carries the StatBar that the controller holds.
			gc.savebar = saver.fillArea.gameObject.AddComponent<StatBar>();
			InventoryHotPanel hot = Ui(playing, "HotPanel").AddComponent<InventoryHotPanel>();
			hot.itemPrefab = itemPrefab;
			hot.gridLayoutGroup = Ui(hot.transform, "Grid").AddComponent<GridLayoutGroup>();

			gc.textSleeping = Text(game, "TextSleeping").gameObject;
			gc.textSleeping.SetActive(false);
			gc.faderBlack1 = Image(game, "FaderBlack1", "black");
			gc.faderBlack2 = Image(game, "FaderBlack2", "black");
			gc.faderBlack1.enabled = gc.faderBlack2.enabled = false;
			// Part1 to Part3, in that order, made before Mapa itself is hidden.
			gc.PMapa = Enumerable.Range(1, 3).Select(i => Ui(game, "Mapa/Part" + i)).ToArray();
			Ui(game, "Mapa", false);

			Transform box = Ui(game, "BoxPanel").transform;
			wc.BoxPanel = gc.boxpanel = box.gameObject;
			// The box panel holds two grids, the backpack and the chest, and both fill from the
			// shared item prefab.
			InventoryBackpackBox boxBackpack = Ui(box, "Scroll View (1)").AddComponent<InventoryBackpackBox>();
			boxBackpack.itemPrefab = itemPrefab;
			boxBackpack.gridLayoutGroup = Ui(boxBackpack.transform, "Grid").AddComponent<GridLayoutGroup>();
			Box_pack chest = Ui(box, "Scroll View (2)").AddComponent<Box_pack>();
			chest.itemPrefab = itemPrefab;
			chest.gridLayoutGroup = Ui(chest.transform, "Grid").AddComponent<GridLayoutGroup>();

			Transform inventory = Ui(game, "Inventory").transform;
			wc.inventoryPanel = gc.inventorypanel = inventory.gameObject;
			Transform statsPanel = Ui(inventory, "newOne/BgrPlayerStats").transform;
			InventoryBackpack backpack = Ui(statsPanel, "Backpack").AddComponent<InventoryBackpack>();
			backpack.itemPrefab = itemPrefab;
			backpack.gridLayoutGroup = Ui(backpack.transform, "Grid").AddComponent<GridLayoutGroup>();
			InventoryEquipped equipped = Ui(statsPanel, "Equipped").AddComponent<InventoryEquipped>();
			equipped.gridLayoutGroup = Ui(equipped.transform, "Grid").AddComponent<GridLayoutGroup>();
			// One slot per equippable Slot; the next line relies on this array order to hand each
			// slot to its GameController field.
			ArmoryItemSprite[] slots = new[] { Slot.head, Slot.body, Slot.lags, Slot.hand, Slot.steps }.Select(s =>
			{
				ArmoryItemSprite a = Image(statsPanel, "Slots/" + s, "slot").gameObject.AddComponent<ArmoryItemSprite>();
				a.slot = s;
				return a;
			}).ToArray();
			gc.Head = slots[0]; gc.Body = slots[1]; gc.Lags = slots[2]; gc.Hands = slots[3]; gc.Steps = slots[4];

			recipes.recipeItemPrefab = recipePrefab;
			recipes.recipesGridTrf = Ui(craft, "Recipes/Grid").transform;
			// One tab per RecList member, named after that member; each tab's AreaCraftButton is
			// given all the tabs, itself included.
			Image[] tabs = System.Enum.GetNames(typeof(RecList)).Select(n => Image(craft, "Tabs/" + n, "tab")).ToArray();
			foreach (Image tab in tabs)
			{
				AreaCraftButton a = tab.gameObject.AddComponent<AreaCraftButton>();
				a.spOn = Sprite("tabOn");
				a.spOff = Sprite("tabOff");
				a.buttons = tabs;
			}
			Transform details = Ui(craft, "DetailsWindow").transform;
			RecipeDetails recipeDetails = details.gameObject.AddComponent<RecipeDetails>();
			recipeDetails.icon = Image(details, "Icon");
			recipeDetails.Recname = Text(details, "Name");
			recipeDetails.CraftButton = Image(details, "CraftButton", "button");
			// Four ingredient rows, Ingredient1 to Ingredient4; each name label is flagged
			// isInventory and linked to its row rather than to an InventoryItem.
			for (int i = 1; i <= 4; i++)
			{
				IngredientItem row = Ui(details, "Ingredient" + i).AddComponent<IngredientItem>();
				row.icon = Image(row.transform, "Icon");
				row.countText = Text(row.transform, "Count");
				InventoryItemNameRes label = Text(row.transform, "Name").gameObject.AddComponent<InventoryItemNameRes>();
				label.isInventory = true;
				label.ing = row;
			}

			Transform shop = Ui(game, "Mag").transform;
			Shop shopping = shop.gameObject.AddComponent<Shop>();
			// The shop's seven rows are the first seven weapons in GameWorld.Weapons order, fists
			// through fishing rod, which leaves out the club; price, mags and the button arrays
			// share that indexing.
			shopping.weaponName = wc.weapons.Take(7).Select(w => w.weaponName).ToArray();
			shopping.btnImg = Enumerable.Range(1, 7).Select(i => Image(shop, "PanelB/back/w" + i, "button")).ToArray();
			shopping.btnTxt = Enumerable.Range(1, 7).Select(i => Text(shop, "PanelB/back/w" + i + "/Name")).ToArray();
			shopping.btnTxt2 = Enumerable.Range(1, 7).Select(i => Text(shop, "PanelB/back/w" + i + "/Mags")).ToArray();
			shopping.mags = new int[7];
			shopping.price = new[] { 100, 100, 100, 200, 300, 200, 100 };
			// Ammo labels for the same seven rows go to the PlayerController, not to the Shop.
			pc.wtxt = Enumerable.Range(1, 7).Select(i => Text(shop, "PanelB/back/w" + i + "/Ammo")).ToArray();
			// Hidden only after all its children exist.
			shop.gameObject.SetActive(false);

			ShowHide showHide = game.gameObject.AddComponent<ShowHide>();
			// ShowHide gets the three full-screen panels: inventory, box and shop.
			showHide.menu = new[] { inventory.gameObject, box.gameObject, shop.gameObject };
			showHide.btn1 = Ui(game, "btnClose", false);
			showHide.btn2 = Ui(game, "btnBack", false);
			Comp<Scrollbar>(Ui(craft, "Recipes/Scrollbar")).gameObject.AddComponent<LateUpdateScale>();
			gc.btnLoot.transform.localPosition = new Vector3(300, -200, 0);
			gc.btnSleep.transform.localPosition = new Vector3(300, -100, 0);
			canvas.gameObject.AddComponent<Resizer>().btn = new[] { gc.btnLoot, gc.btnSleep };
			gcObj.GetComponent<PlayerData>().WeaponStats = weaponStats;

			// The world is built last inside the same batch, so its roots join the ones above when
			// End runs.
			GameWorld.Build(player, cam.transform, prefabs);
			End();
		}
	}
}
