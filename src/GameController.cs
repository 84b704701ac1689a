/* Game costroller - control all game elements
 * 
 * 
 */

using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Acts as the central controller for a survival game. It tracks score, XP and level, remembers
/// loot colliders near the player, moves items between the backpack, hot panel and container
/// singletons, and saves and restores progress through PlayerPrefs. Awake caches scene objects.
/// Start then gives the starting fists, may show the intro, sets localized UI text, restores saved
/// items, position and clothes with LoadAllItems, and hides map parts already found.
/// LootTheItem(ItemType) adds items one unit at a time and sets canloot, which Cook, CraftItem and
/// LootTheItem() read right after it to decide whether to spend ingredients or drop the loot entry.
/// Update runs the aggression countdown and the delayed scene reload that Replay queues.
/// </summary>
[RequireComponent(typeof(PlayerData))]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance; set the first time Instance is read.
	/// </summary>
	private static GameController _instance;

	[Header("Звуки")]
	public AudioSource sndEat;
	public AudioSource sndFry;

	[Header("Список ботов")]
	public List<Collider> botsInRange;

	[Header("Список объектов")]
	public List<Collider> lootsInRange;

	[Header("Параметры игрока")]
	public int scores;
	public int playerXP;
	public int playerLVL;
	/// <summary>
	/// Total-XP threshold for the next level and for the current one, both from (int)(L * sqrt(L))
	/// * 75. At level 1 these are 75 and 0.
	/// </summary>
	public int playerXPtogetLVL;
	public int playerXPtogetLVLprev;
	/// <summary>
	/// Cost in scores of one revive in NewLife.
	/// </summary>
	public int scoresToNewLife;
	public PlayerController playerController;
	public WeaponController weaponController;
	public PlayerData playerData;
	[HideInInspector]
	public Transform pltr;
	private Dictionary<Slot, bool> _Slots;

	[Header("Параметры ботов")]
	public int botMax;
	/// <summary>
	/// CanMakeBot allows a new bot only while botNum is below botMax.
	/// </summary>
	public int botNum;
	/// <summary>
	/// Counts calls to AddBotCounter; wraps to 0 after passing 6.
	/// </summary>
	public int botCounter;

	[Header("GUI")]
	public GameObject ScreenWin;
	public GameObject ScreenLose;
	public GameObject ScreenGameGUI;
	public GameObject tutor;
	public GameObject intro;
	public GameObject joy;
	public Image joystickImage;
	public GameObject btnCreator;
	public GameObject Slider;
	public GameObject btnLoot;
	/// <summary>
	/// Mirrors whether the "tutor" PlayerPrefs key exists; OpenTutor refreshes it.
	/// </summary>
	private bool tutorOpened;
	public GameObject CookButton;
	/// <summary>
	/// Cook does nothing unless this is set.
	/// </summary>
	public bool canCook;
	public Text textToNewLife;
	/// <summary>
	/// Map parts, in order; LoadPartsOfMap hides element i when the key "Mapa" + (i + 1) exists.
	/// </summary>
	public GameObject[] PMapa;
	public GameObject inventorypanel;
	public GameObject boxpanel;
	public GameObject plaingpanel;

	[Header("Объекты для крафта")]
	public GameObject fireplacePrefab;
	public GameObject bTable;
	public GameObject bTableM;
	public GameObject bTableS;
	public GameObject bFloor;
	public GameObject bWall;
	public GameObject bWallWW;
	public GameObject bWallWD;
	public GameObject bStair;
	public GameObject bSunflower;
	public GameObject bCarrot;
	public GameObject bCorn;
	public GameObject bBed;
	public GameObject bBox;
	public GameObject bRoof;
	public GameObject bTorch;
	public GameObject bTableW;
	public GameObject bTableA;
	public GameObject bTableB;
	public GameObject bMetalTrap;
	public Creator creator;
	public BuildSaver buildsaver;
	private Transform creatorTr;
	public HealthBarResources healthBarForResources;

	[Header("Сообщения")]
	public LootJournal lootJournal;
	public StatBar savebar;
	public Text save;
	/// <summary>
	/// Result of the most recent LootTheItem(ItemType): true if the item went in, false if the
	/// backpack had no slot for a new type.
	/// </summary>
	public bool canloot;

	[Header("Сон")]
	public DayNightSurvival daynight;
	public GameObject textSleeping;
	public Image faderBlack1;
	public Image faderBlack2;
	public GameObject btnSleep;
	public Sleeping bbed;

	[Header("Полиция")]
	public int status;
	public int agression;
	public float multiple;
	public float aggroCount;
	public bool hide;
	public GameObject explosion;

	[Header("Одежда")]
	public ArmoryItemSprite Head;
	public ArmoryItemSprite Body;
	public ArmoryItemSprite Lags;
	public ArmoryItemSprite Hands;
	public ArmoryItemSprite Steps;

	[Header("Звуки")]
	public AudioSource SoundChopWood;
	public AudioSource SoundChopStone;

	/// <summary>
	/// Gates CanMakeBot together with the bot count.
	/// </summary>
	private bool doMakeBots;
	private GameObject go;
	private float ktk;
	private float ktk2;
	/// <summary>
	/// Filled by the downward raycast in CreateItem and read by CreateObject for the spawn point.
	/// </summary>
	private RaycastHit hitInfo;
	/// <summary>
	/// Canvas transform that Start resolves; the localization methods look up UI text below it.
	/// </summary>
	private Transform canvasTrans;

	public int Day = 1;
	/// <summary>
	/// Worn clothing by slot, at most one per slot. Saved as item type names under the slot's name.
	/// </summary>
	public Dictionary<Slot, ItemType> Slots = new Dictionary<Slot, ItemType>();
	public float fbGridSize = 2.72f;
	/// <summary>
	/// Rewritten on each successful loot, before it is formatted into the journal line.
	/// </summary>
	public string lootPhraseFormat = "You picked up a {0}";
	/// <summary>
	/// Seconds of scaled time left before hiding clears the police status. AgreessionControl resets
	/// it to 10 once status reaches 0.
	/// </summary>
	public float time2hide = 15f;

	/// <summary>
	/// Lazy singleton. If no instance is in the scene it builds a bare GameObject; RequireComponent
	/// then adds PlayerData, but none of the inspector references are set.
	/// </summary>
	public static GameController Instance {
		get {

			// If _instance hasn't been set yet, we grab it from the scene!
			// This will only happen the first time this reference is used.
			if (_instance == null)
				_instance = GameObject.FindObjectOfType<GameController> ();
			if (_instance == null) { // If it is still null, create a new instance
				GameObject GC = new GameObject ("GameController");
				_instance = GC.AddComponent<GameController> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Calls GBNHZshow.Show on every seventh call: the counter goes 1..7, and on 7 it exceeds 6 and
	/// resets to 0.
	/// </summary>
	public void AddBotCounter() {
		botCounter++;
		if (botCounter > 6) {
			botCounter = 0;
			GameObject.Find("GBNHZshow").GetComponent<GBNHZshow>().Show();
		}
	}

	/// <summary>
	/// Passes the sleep button press to the assigned Sleeping component.
	/// </summary>
	public void BtnSleep()
	{
		bbed.Sleeeep();
	}

	/// <summary>
	/// XP is cumulative and never reset, and the thresholds are totals. One call raises at most one
	/// level, even if x passes several thresholds.
	/// </summary>
	public void PlayerXPAdd(int x)
	{
		playerXP += x;
		if (playerXP >= playerXPtogetLVL)
		{
			playerLVL++;
			// The product is truncated before multiplying by 75. At level 2: 2 * 1.414 = 2.83, so
			// 2 * 75 = 150. At level 3: 3 * 1.732 = 5.19, so 5 * 75 = 375.
			playerXPtogetLVL = ((int)(playerLVL * Mathf.Sqrt(playerLVL))) * 75;
			playerXPtogetLVLprev = ((int)((playerLVL - 1) * Mathf.Sqrt(playerLVL - 1))) * 75;

			// Reports the new level, as "level" plus the number, to the LANRIDORFlurry object in
			// the scene.
			var level = "level" + playerLVL.ToString();
			var flurry = GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry>();
			flurry.pSetEventNameKeyVal("GetXP", "GetXP", level);
		}
	}

	/// <summary>
	/// Grants one unit of each listed type (YBody twice) through the normal loot path, so a full
	/// backpack refuses types it does not already hold.
	/// </summary>
	public void AddItems()
	{

		LootTheItem(ItemType.Wood);
		LootTheItem(ItemType.Stone);
		LootTheItem(ItemType.Iron);
		LootTheItem(ItemType.Flower);
		LootTheItem(ItemType.Bottle);
		LootTheItem(ItemType.Campfire);
		LootTheItem(ItemType.AnimalSkin);
		LootTheItem(ItemType.Charcoal);
		LootTheItem(ItemType.Flint);
		LootTheItem(ItemType.Fiber);
		LootTheItem(ItemType.Stick);
		LootTheItem(ItemType.Rope);
		LootTheItem(ItemType.Nail);
		LootTheItem(ItemType.FirstAidAdd);
		LootTheItem(ItemType.YBody);
		LootTheItem(ItemType.YBody);
		LootTheItem(ItemType.YHands);
		Debug.Log ("<color=green>AddItems Ok...</color>");
	}

	/// <summary>
	/// Restores saved progress. The defaults are Day 1, level 1 (thresholds 75 and 0), zero XP and
	/// scores, and zero day time.
	/// </summary>
	public void LoadAllItems() {
		playerXP = PlayerPrefs.GetInt("playerXP", 0);
		Day = (!PlayerPrefs.HasKey("Day")) ? 1:PlayerPrefs.GetInt("Day");
		playerLVL = PlayerPrefs.GetInt("playerLVL", 1);
		playerXPtogetLVL = ((int)(playerLVL * Mathf.Sqrt(playerLVL))) * 75;
		playerXPtogetLVLprev = ((int)((playerLVL - 1) * Mathf.Sqrt(playerLVL - 1))) * 75;
		scores = PlayerPrefs.GetInt("scores", 0);
		float time = (!PlayerPrefs.HasKey("daytime")) ? 0:PlayerPrefs.GetFloat("daytime");
		GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().AddTime(time);


		// Replays each saved count through LootTheItem one unit at a time, so the InventoryMaxSize
		// limit on new types still applies.
		foreach(ItemType item in System.Enum.GetValues(typeof(ItemType)))
		{
			LoadItem(item);
		}

		// Position is restored only when all six keys exist. The saved values are whole numbers,
		// and y gets +1 here plus +1 below: a saved height of 3 places the player at 5.
		if (PlayerPrefs.HasKey ("PPX") && PlayerPrefs.HasKey ("PPY") && PlayerPrefs.HasKey ("PPZ") && PlayerPrefs.HasKey ("PRX") && PlayerPrefs.HasKey ("PRY") && PlayerPrefs.HasKey ("PRZ")) {
			Vector3 vp = new Vector3 (PlayerPrefs.GetInt ("PPX"), PlayerPrefs.GetInt ("PPY") + 1, PlayerPrefs.GetInt ("PPZ"));
			Vector3 vr = new Vector3 (PlayerPrefs.GetInt ("PRX"), PlayerPrefs.GetInt ("PRY"), PlayerPrefs.GetInt ("PRZ"));

			GameObject.Find ("FPSController").transform.position = vp + new Vector3 (0f, 1f, 0f);
			GameObject.Find ("FPSController").transform.rotation = Quaternion.Euler(vr);
		}

		// Slots holds only slots that have a saved key; the value is the item type looked up by
		// the stored name.
		foreach (Slot sl in System.Enum.GetValues(typeof(Slot))) {
			if (PlayerPrefs.HasKey (sl.ToString ())) {
				Slots.Add (sl, ItemsSetup.Instance.GetType (PlayerPrefs.GetString (sl.ToString ())));
			}
		}

		// Re-applies sprites and max-stat bonuses for worn clothes without spending any items.
		foreach (ItemType x in Slots.Values) {
			LoadWear (x);
		}

		// InventorySize counts distinct item types, so it is re-synced from the backpack after
		// loading.
		playerData.InventorySize = InventoryBackpack.Instance.itemsDictionary.Count;
		Debug.Log ("<color=green>LoadAllItems Ok...</color>");
	}

	/// <summary>
	/// Writes progress to PlayerPrefs. Position and Euler angles are cast to int, which truncates
	/// toward zero: x = -2.6 is stored as -2, and a rotation of 359.9 as 359.
	/// </summary>
	public void SaveAllItems() {
		Vector3 p = GameObject.Find ("FPSController").transform.position;
		Vector3 r = GameObject.Find ("FPSController").transform.rotation.eulerAngles;
		PlayerPrefs.SetInt ("PPX", (int)p.x);
		PlayerPrefs.SetInt ("PPY", (int)p.y);
		PlayerPrefs.SetInt ("PPZ", (int)p.z);
		PlayerPrefs.SetInt ("PRX", (int)r.x);
		PlayerPrefs.SetInt ("PRY", (int)r.y);
		PlayerPrefs.SetInt ("PRZ", (int)r.z);

		PlayerPrefs.SetInt("Day", Day);
		PlayerPrefs.SetInt("scores", scores);
		PlayerPrefs.SetInt("playerXP", playerXP);
		PlayerPrefs.SetInt("playerLVL", playerLVL);
		PlayerPrefs.SetFloat("daytime", GameObject.Find("DayNightSurvival").GetComponent<DayNightSurvival>().time);

		// A count is written for every ItemType, 0 for types not held, so a later load never keeps
		// a stale count.
		foreach(ItemType item in System.Enum.GetValues(typeof(ItemType)))
		{
			SaveItem(item);
		}

		// An empty slot's key is deleted, so clothes taken off don't come back on load.
		foreach(Slot sl in System.Enum.GetValues(typeof(Slot)))
		{
			if (Slots.ContainsKey(sl))
				PlayerPrefs.SetString(sl.ToString(), Slots[sl].ToString());
			else
				PlayerPrefs.DeleteKey(sl.ToString());
		}

		Debug.Log ("<color=green>SaveAllItems Ok...</color>");
	}


	/// <summary>
	/// Coroutine that hides the save text and bar. WaitForSeconds uses scaled time, so while the
	/// game is paused (timeScale 0) it does not finish.
	/// </summary>
	public IEnumerator offsave() {
		yield return new WaitForSeconds (4f);
		save.enabled = false;
		savebar.gameObject.SetActive (false);
	}


	/// <summary>
	/// Key is "item" plus the enum's integer value; absent types and empty stacks store 0.
	/// </summary>
	private void SaveItem(ItemType it)
	{
		int lootcount;
		if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(it))		// получаем количество предметов
			lootcount = InventoryBackpack.Instance.itemsDictionary[it].count;
		else lootcount = 0;
		if (lootcount > 0) PlayerPrefs.SetInt("item" + ((int) it).ToString(), InventoryBackpack.Instance.itemsDictionary[it].count);
		else PlayerPrefs.SetInt("item" + ((int) it).ToString(), 0);
	}

	/// <summary>
	/// A stored 50 means 50 separate LootTheItem calls, each refreshing the panels and adding a
	/// journal line.
	/// </summary>
	private void LoadItem(ItemType it)
	{
		int lootcount;
		if (PlayerPrefs.HasKey("item" + ((int) it).ToString()))			// получаем количество предметов
			lootcount = PlayerPrefs.GetInt("item" + ((int) it).ToString());
		else lootcount = 0;
		for (int i=0; i<lootcount; i++)
			LootTheItem(it);
	}

	// Функция возрождения игрока
	public void NewLife()
	{
		// With too few scores nothing happens and the lose screen stays open. Otherwise it pays
		// the cost, refills health to max, and resumes time and control.
		Debug.Log ("QWE");
		if (scores >= scoresToNewLife)
		{
			scores -= scoresToNewLife;
			playerController.playerData.healthCurrent = playerController.playerData.healthMax;
			ShowJOY ();
			Time.timeScale = 1.0f;
			playerController.isActive = true;
			ScreenLose.SetActive(false);
			Debug.Log ("RELOAD");

			var flurry = GameObject.Find ("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ();
			flurry.pSetEventNameKeyVal ("UseTotemOfRes", "UseTotemOfRes", "resume");

		}
	}

	/// <summary>
	/// Adds energy directly; no clamping is done here.
	/// </summary>
	public void AddEnergy(int x)
	{
		playerData.energyCurrent += x;
	}

	// Готовка
	public void Cook()
	{
		// Needs a Meat entry in the backpack and canCook. ConsumeItem runs only when the fried
		// meat was accepted.
		if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.Meat) && canCook)
		{
			// The result is added before the meat is removed. When the backpack is full, the fried
			// meat is refused and the meat is kept.
			LootTheItem(ItemType.FriedMeat);
			if (canloot)
				ConsumeItem(ItemType.Meat);
			
			weaponController.CloseInventory();
			sndFry.Play ();
		}
	}

	// Скрафтить предмет
	public void CraftItem(CraftingRecipe craftingRecipe)
	{

		// Ingredients are not checked here. When the result is accepted, each ingredient is
		// removed once per unit of its count: 2 Wood and 1 Stone make three ConsumeItem calls.
		LootTheItem(craftingRecipe.result);

		if (canloot) {
			for (int i = 0; i < craftingRecipe.ingredients.Length; i++) {
				for (int c = 0; c < craftingRecipe.ingredients [i].count; c++) {
					ConsumeItem (craftingRecipe.ingredients [i].type);
				}
			}
		}
	}

	// Использовать предмет
	public void UseItem(int type)
	{
		// Converts the UI's integer into an ItemType for CreateItem.
		CreateItem((ItemType) type);
	}

	/// <summary>
	/// With a prefab, it instantiates a copy in front of the raycast hit point and registers it
	/// with the creator as a build. With no prefab, it consumes the item instead. A build does not
	/// spend the item here.
	/// </summary>
	private GameObject CreateObject(ItemType it, GameObject go, Quaternion q, Vector3 voffset, bool isBuild = false, int type = -1)
	{
		
		if (go != null) {
			isBuild = true;
			go = Instantiate (go, hitInfo.point + playerController.transform.forward, go.transform.rotation);
			creator.UpdateObj2 (go);
		} else
			isBuild = false;
		
		go.transform.rotation = q;

		if (isBuild)
		{
			// The new build object is moved to y = -1000, out of view.
			go.transform.position =  new Vector3(0f, -1000f, 0f);

			// Any type of 0 or more hands the object and item type to the creator and restores the
			// creator button and slider to full scale.
			if (type >= 0)
			{
				creator.obj = go;
				btnCreator.transform.localScale = new Vector3(1f, 1f, 1f);
				Slider.transform.localScale = new Vector3(1f, 1f, 1f);
				creator.objtype = it;
			}
		}
		else
			ConsumeItem(it);


		weaponController.CloseInventory();
		return go;

	}

	/// <summary>
	/// Runs every frame from Update. status rises by one step per frame while agression &gt;
	/// multiple * status, up to 5. With multiple 10 and agression 25, status goes 0 to 1, 1 to 2, 2
	/// to 3, then stops because 25 &gt; 30 fails.
	/// </summary>
	public void AgreessionControl()
	{
		if (agression > multiple * status && status < 5)
		{
			status++;
		}

		// Hiding starts once status is above 0 and aggroCount falls below 1.
		if (status > 0) {
			if (aggroCount < 1f) {
				hide = true;
			}
		}
		else
		{
			hide = false;
			time2hide = 10f;
		}

		// The countdown uses scaled time, so it stops while paused. When it reaches 0, status is
		// cleared; the next frame then turns hide off and resets time2hide to 10.
		if (hide == true && aggroCount < 1f)
		{
			if (time2hide > 0)
			{
				time2hide -= Time.deltaTime;
			} else {
				agression = 0;
				status = 0;
			}
		}
	}

	public void CreateItem(ItemType type)
	{
		// Indexing the dictionary throws if the type has no ItemsSetup entry.
		ItemStats itemStats = ItemsSetup.Instance.itemsDictionary[type];

		// Placement happens only when the ray straight down from the player hits a collider; its
		// hit point is kept in hitInfo.
		if (Physics.Raycast(playerController.transform.position, -Vector3.up, out hitInfo))
		{
			CreateObject (itemStats.type, itemStats.prefab, itemStats.prefab.transform.rotation, new Vector3(0f, 0f, 0f), true, 1);
		}

	}

	// Запоминает лут, который появляется возле игрока
	public void ProcessLoot(Collider other, bool isEnter)
	{
		btnLoot.SetActive(isEnter);

		if (isEnter == true)
		{
			if (lootsInRange.Contains(other) == false)
				lootsInRange.Add(other);
		}
		else
		{
			if (lootsInRange.Contains(other) == true)
				lootsInRange.Remove(other);
		}
	}

	// Поднятие и использования лута
	public void LootTheItem()
	{
		int count = lootsInRange.Count(l => l != null);

		if (count > 0)
		{
			var loot = lootsInRange.FirstOrDefault(l => l != null);

			var lootItem = loot.GetComponent<LootItem>();
			if (lootItem != null) 
			{

				if (lootItem.IsMoneyTresure == false)
				{

					if (lootItem.doDestroyObject == true)
					{

						weaponController.playingPanel.SetActive(true);

						if (lootItem.type == ItemType.Fish)
						{
							// Fish are caught only 20% of the time: Random.Range(0, 100) returns 0
							// to 99, and 20 of those values are below 20.
							if (Random.Range(0, 100) < 20)
							{
								LootTheItem ( lootItem );
							}
						} else LootTheItem ( lootItem );

						SetPause (false);
						// Water sources keep their object so they can be used again.
						if (lootItem.IsWater == false)												// не удаляем предмет, если это море
						Destroy(lootItem.gameObject);
						btnLoot.SetActive(false);

					} else
					{

						// Pauses the game and shows the box panel in place of the playing panel
						// before the container's contents are loaded.
						SetPause (true);
						weaponController.BoxPanel.SetActive (true);
						weaponController.playingPanel.SetActive (false);
						Loot2backpack (lootItem);
						btnLoot.SetActive (false);


					}
				} else
				{
					scores += lootItem.money;
					Destroy(lootItem.gameObject);
				}
			}

			// canloot still holds the result of the most recent LootTheItem(ItemType). For money
			// and containers that result comes from an earlier pickup.
			if (canloot) {

				// Entries without a LootItem, and finite ones, leave the range list. Destroyable
				// finite loot other than bottles and fish also loses its object here.
				if ((lootItem == null) || (lootItem.isFinite == true)) {
					if (lootsInRange.Contains (loot))
						lootsInRange.Remove (loot);
					if ((lootItem != null) && (lootItem.doDestroyObject == true) && (lootItem.type != ItemType.Bottle) && (lootItem.type != ItemType.Fish))
						Destroy (loot.gameObject);
				}

				if (lootsInRange.Count <= 0) btnLoot.SetActive(false);
			}
		}
		else 
		{
			btnLoot.SetActive(false);
			lootsInRange.Clear();
		}
	}

	public void LootTheItem(LootItem item)
	{
		LootTheItem(item.type);
	}

	/// <summary>
	/// Copies the container's sizes into Box_pack, regathers its items, then splits the container's
	/// whatToLoot pairs into parallel type and count arrays.
	/// </summary>
	public void Loot2backpack(LootItem item)
	{
		Box_pack.Instance.loot = item;
		Box_pack.Instance.MaxSize = item.MaxSize;
		Box_pack.Instance.CurrentSize = item.CurrenSize;
		InventoryBackpackBox.Instance.GatherAllitem ();

		ItemType[] itt = new ItemType[item.whatToLoot.Length];
		int[] itc = new int[item.whatToLoot.Length];
		for (int i = 0; i < item.whatToLoot.Length; i++) {
			itt[i] = item.whatToLoot [i].type;
			itc[i] = item.whatToLoot [i].count;
		}


		Loot2backpack (itt, itc);
	}

	/// <summary>
	/// The two arrays are parallel: count[i] belongs to type[i].
	/// </summary>
	public void Loot2backpack(ItemType[] type, int[] count)
	{
		Box_pack.Instance.gridLayoutGroup.enabled = true;
		Box_pack.Instance.UpdateItemCount (type, count);
	}

	/// <summary>
	/// Writes what is left in Box_pack back into the open container's whatToLoot, then empties
	/// Box_pack and InventoryBackpackBox of every known type. The snapshot must come first, or the
	/// container would be saved empty.
	/// </summary>
	public void poot2backpack()
	{
		List<ItemType> type = new List<ItemType>();
		List<int> count = new List<int> ();
		foreach(ItemType it in System.Enum.GetValues(typeof(ItemType)))
		{
			if (Box_pack.Instance.itemsDictionary.ContainsKey(it))		// получаем количество предметов
			{
				type.Add (it);
				count.Add (Box_pack.Instance.itemsDictionary [it].count);
			}
		}
		poot2backpack (type, count);

		foreach (ItemType type4delete in ItemsSetup.Instance.itemsDictionary.Keys) {
			Box_pack.Instance.RemoveItem (type4delete, true);
		}

		foreach (ItemType type4delete in ItemsSetup.Instance.itemsDictionary.Keys) {
			InventoryBackpackBox.Instance.RemoveItem (type4delete, true);
		}

	}

	/// <summary>
	/// The lists must be parallel; a shorter count list throws ArgumentOutOfRangeException.
	/// </summary>
	public void poot2backpack(List<ItemType> type, List<int> count)
	{
		Box_pack.Instance.loot.whatToLoot = new CraftingIngredient[type.Count];
		for (int i = 0; i < type.Count; i++) {
			Box_pack.Instance.loot.whatToLoot [i] = new CraftingIngredient ();
			Box_pack.Instance.loot.whatToLoot [i].type = type [i];
			Box_pack.Instance.loot.whatToLoot [i].count = count [i];
		}
	}

	/// <summary>
	/// Adds count units one at a time; a count of 0 or less does nothing.
	/// </summary>
	public void LootTheItem(ItemType itemType, int count)
	{
		for (int i = 0; i < count; i++) {
			LootTheItem (itemType);
		}
	}

	// Положить предмет в инвентарь
	public void LootTheItem(ItemType type)
	{
		InventoryBackpack.Instance.gridLayoutGroup.enabled = true;
		int COUNT;
		if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type))
		{
			COUNT = InventoryBackpack.Instance.itemsDictionary[type].count + 1;
			canloot = true;
		}						// если уже есть такой предмет
		else if (playerData.InventorySize < playerData.InventoryMaxSize)
		{	// иначе попалась новая вещь (и есть место в рюкзаке)
			Instance.playerData.InventorySize += 1;
			Instance.canloot = true;
			COUNT = 1;
		} else {
			// Refused: canloot becomes false and no panel is updated.
			lootJournal.AddText("不能掠夺", true);
			Instance.canloot = false;
			COUNT = 0;
		}

		if (canloot) {
			InventoryBackpack.Instance.UpdateItemCount (type, COUNT);
			InventoryHotPanel.Instance.UpdateItemCount (type, COUNT);
			RecipeDetails.Instance.UpdateCount ();
			RecipesWindow.Instance.UpdateAvailability ();
			// The journal phrase format depends on the item's display name.
			if (ItemsSetup.Instance.itemsDictionary [type].itemName.Equals ("拳头")) {
				lootPhraseFormat = "你拿起了 {0}";
			} else {
				lootPhraseFormat = "你捡起了 {0}";
			}
			lootJournal.AddText(string.Format(lootPhraseFormat, ItemsSetup.Instance.itemsDictionary[type].itemName), true);
		}
	}

	public void UpdateItems()
	{


	}
		

	// Потратить предмет
	public bool ConsumeItem(ItemType type)
	{
		// Removes one unit only when the type is present with a count above 0; otherwise it
		// returns false and changes nothing.
		if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(type) && InventoryBackpack.Instance.itemsDictionary[type].count > 0)
		{
			int currentCount = InventoryBackpack.Instance.itemsDictionary[type].count;
			currentCount --;
			InventoryBackpack.Instance.RemoveItem(type);
			// The hot panel gets the count computed here (old count minus one).
			InventoryHotPanel.Instance.UpdateItemCount(type, currentCount);
			RecipeDetails.Instance.UpdateCount ();
			RecipesWindow.Instance.UpdateAvailability ();
			return true;
		}

		return false;
	}

	// Потратить предмет
	public bool ConsumeItem(LootItem item)
	{
		// Decrements the gathered counter for the item's type (indexed by its enum value) without
		// touching the backpack.
		if (playerData.counterGathered[((int)item.type)] > 0)
		{
			playerData.counterGathered[((int)item.type)]--;
			return true;
		}

		return false;
	}

	// Одеть предмет
	public void Equip(ItemType type)
	{
		// Clones the backpack's item for the equipped panel; the type must already be in the
		// backpack or the lookup throws.
		InventoryItem item = Instantiate(InventoryBackpack.Instance.itemsDictionary[type]);
		item.parentInventory = InventoryBackpack.Instance;

		InventoryEquipped.Instance.AddItem(item);
		weaponController.ChangeWeaponTo(type);
	}

	// Съесть предмет
	public void Eat(ItemType type){

        // Only FoodStats items are eaten, and their stat changes apply only when a unit was
        // actually consumed.
        ItemStats itemStats = ItemsSetup.Instance.itemsDictionary [type];
		if (itemStats is FoodStats) {
			FoodStats foodStats = (FoodStats)itemStats;
			if (ConsumeItem (type) == true) {
				playerData.ChangeStats (foodStats.healingAmount, foodStats.energyAmount, foodStats.fulnessAmount, foodStats.oxygenAmount, foodStats.waterAmount);
				sndEat.Play ();
			}
		}
	}

	// Обновить информацию об одетом предмете
	public void UpdateWear(ClothesStats clothes) {
		// Copies the sprite and type into the matching slot view; slots not listed are ignored.
		switch (clothes.slot) {
		case Slot.head:
			Head.SlotImage.sprite = clothes.inventoryItemSprite;
			Head.Type = clothes.type;
			break;
		case Slot.body:
			Body.SlotImage.sprite = clothes.inventoryItemSprite;
			Body.Type = clothes.type;
			break;
		case Slot.lags:
			Lags.SlotImage.sprite = clothes.inventoryItemSprite;
			Lags.Type = clothes.type;
			break;
		case Slot.hand:
			Hands.SlotImage.sprite = clothes.inventoryItemSprite;
			Hands.Type = clothes.type;
			break;
		case Slot.steps:
			Steps.SlotImage.sprite = clothes.inventoryItemSprite;
			Steps.Type = clothes.type;
			break;
		}
	}

	// Одеть одежду
	public void Wear(ItemType type) {
		ItemStats itemStats = ItemsSetup.Instance.itemsDictionary[type];
		if (itemStats is ClothesStats) {
            ClothesStats clothesStats = (ClothesStats)itemStats;
			if (Slots.ContainsKey (clothesStats.slot) == false) {
				if (ConsumeItem (type) == true) {
					Slots.Add (clothesStats.slot, type);
					UpdateWear (clothesStats);

					playerData.ChangeMaxStats (clothesStats.AddHealth, clothesStats.AddEnergy, clothesStats.AddWarm, clothesStats.WarmCoaf);
				}
			}
		}
	}

	// Одеть одежду
	public void LoadWear(ItemType type) {
		ItemStats itemStats = ItemsSetup.Instance.itemsDictionary[type];
		if (itemStats is ClothesStats) {
            ClothesStats clothesStats = (ClothesStats)itemStats;
			if (Slots.ContainsKey (clothesStats.slot) == true) {
				UpdateWear (clothesStats);

				playerData.ChangeMaxStats (clothesStats.AddHealth, clothesStats.AddEnergy, clothesStats.AddWarm, clothesStats.WarmCoaf);
			}
		}
	}

	/// <summary>
	/// While the intro is on, the game is paused, the game GUI is hidden, and the joystick's first
	/// child is made fully transparent.
	/// </summary>
	public void SwitchIntro(bool on)
	{
		SetPause (on);

		ScreenGameGUI.SetActive(!on);
		intro.SetActive(on);

		Color ColorOfJoy = Color.white;

		if (on) {
			ColorOfJoy.a = 0.0f;
		}

		joy.transform.GetChild (0).GetComponent<Image> ().color = ColorOfJoy;
	}

	/// <summary>
	/// Shows the tutorial only once per save, because the persisted "tutor" key skips it on later
	/// calls. Replay sets that key, so a new game skips the tutorial.
	/// </summary>
	public void OpenTutor()
	{
		tutorOpened = PlayerPrefs.HasKey ("tutor");

		if (tutorOpened) 
		{

			SetPause(false);
			return;
		}

		tutor.SetActive(true);
		SetPause (true);
		tutorOpened = true;
		PlayerPrefs.SetString ("tutor", "true");
	}

	public void HideJOY()
	{
		joy.GetComponent<Canvas> ().enabled = false;
		joystickImage.enabled = false;
	}

	public void ShowJOY()
	{
		joy.GetComponent<Canvas> ().enabled = true;
		joystickImage.enabled = true;
	}

	/// <summary>
	/// Setting "tutor_" keeps Start from opening the intro again.
	/// </summary>
	public void LoadMission()
	{
		SwitchIntro(true);
		PlayerPrefs.SetInt ("tutor_", 1);
	}

	/// <summary>
	/// Stores the player's money before leaving and restores time scale, so the menu does not open
	/// frozen.
	/// </summary>
	public void LoadMenu()
	{
		PlayerPrefs.SetInt("money", playerController.money);
		Application.LoadLevel("menu");
		Time.timeScale = 1.0f;
	}

	// Новая игра
	public void Replay()
	{
		// Wipes all saved data, including item counts, position and XP.
		PlayerPrefs.DeleteAll();
		
		PlayerPrefs.DeleteKey ("PPX");
		PlayerPrefs.DeleteKey ("PPY");
		PlayerPrefs.DeleteKey ("PPZ");
		PlayerPrefs.DeleteKey ("PRX");
		PlayerPrefs.DeleteKey ("PRY");
		PlayerPrefs.DeleteKey ("PRZ");

		PlayerPrefs.DeleteKey ("L1PX");
		PlayerPrefs.DeleteKey ("L1PY");
		PlayerPrefs.DeleteKey ("L1PZ");
		PlayerPrefs.DeleteKey ("L1RX");
		PlayerPrefs.DeleteKey ("L1RY");
		PlayerPrefs.DeleteKey ("L1RZ");

		PlayerPrefs.DeleteKey ("L2PX");
		PlayerPrefs.DeleteKey ("L2PY");
		PlayerPrefs.DeleteKey ("L2PZ");
		PlayerPrefs.DeleteKey ("L2RX");
		PlayerPrefs.DeleteKey ("L2RY");
		PlayerPrefs.DeleteKey ("L2RZ");

		PlayerPrefs.DeleteKey ("L3PX");
		PlayerPrefs.DeleteKey ("L3PY");
		PlayerPrefs.DeleteKey ("L3PZ");
		PlayerPrefs.DeleteKey ("L3RX");
		PlayerPrefs.DeleteKey ("L3RY");
		PlayerPrefs.DeleteKey ("L3RZ");

		PlayerPrefs.DeleteKey ("L4PX");
		PlayerPrefs.DeleteKey ("L4PY");
		PlayerPrefs.DeleteKey ("L4PZ");
		PlayerPrefs.DeleteKey ("L4RX");
		PlayerPrefs.DeleteKey ("L4RY");
		PlayerPrefs.DeleteKey ("L4RZ");

		PlayerPrefs.DeleteKey ("L5PX");
		PlayerPrefs.DeleteKey ("L5PY");
		PlayerPrefs.DeleteKey ("L5PZ");
		PlayerPrefs.DeleteKey ("L5RX");
		PlayerPrefs.DeleteKey ("L5RY");
		PlayerPrefs.DeleteKey ("L5RZ");

		PlayerPrefs.DeleteKey ("Day");
		// When MissionCheck reports a win, WinSave is called after the wipe.
		if (MissionCheck.Instance.Win == false)
		{
			PlayerPrefs.DeleteKey ("scores");
			PlayerPrefs.DeleteKey ("playerXP");
			PlayerPrefs.DeleteKey ("playerLVL");
			MissionCheck.Instance.Win = false;
		} else
			MissionCheck.Instance.WinSave ();
		
		foreach(ItemType item in System.Enum.GetValues(typeof(ItemType)))
		{
			ClearItem (item);
		}
		
		PlayerPrefs.SetString("tutor", "true"); // tutor before level 1
		Debug.Log ("DELETOOL");
		PlayerPrefs.SetInt("t", 1);
		// The scene is reloaded by Update after 0.7 s of unscaled time, which also works while
		// paused.
		reloadQueued = true;
	}

	/// <summary>
	/// Removes one item count key, in the "item" plus enum-value format.
	/// </summary>
	private void ClearItem(ItemType it)
	{
		PlayerPrefs.DeleteKey("item" + ((int) it).ToString());
	}

	/// <summary>
	/// Time.timeScale 0 also stops FixedUpdate stat updates, the aggression countdown and offsave.
	/// Resuming also hides the save text.
	/// </summary>
	public void SetPause(bool on)
	{
		if (on)
		{
			Time.timeScale = 0f;
			playerData.gameState = GameState.Pause;
			HideJOY();
		}
		else
		{
			Time.timeScale = 1f;
			playerData.gameState = GameState.Play;
			save.enabled = false;
			ShowJOY();
		}
	}

	public bool CanMakeBot()
	{
		return doMakeBots == true && botNum < botMax;
	}

	/// <summary>
	/// Keys are 1-based: PMapa[0] checks "Mapa1".
	/// </summary>
	private void LoadPartsOfMap()
	{
		for (int i=0; i < PMapa.Length; i++)
			if (PlayerPrefs.HasKey("Mapa" + (i+1).ToString()))
				PMapa[i].SetActive(false);
	}

	private void LoadStartingLoots()
	{
		// Fists must be in the backpack before Equip, which clones the backpack's entry.
		LootTheItem(ItemType.Fists);
		Equip(ItemType.Fists);
	}

	/// <summary>
	/// Requires playerController to be assigned in the inspector, and scene objects named
	/// "FPSController" and "Creator".
	/// </summary>
	private void Awake()
	{
		playerData = GetComponent<PlayerData>();
		playerController.playerData = playerData;

		pltr = GameObject.Find("FPSController").GetComponent<Transform>();
		creator = GameObject.Find("Creator").GetComponent<Creator>();
		creatorTr = GameObject.Find("Creator").GetComponent<Transform>();
	}

	/// <summary>
	/// Order: starting fists, then the intro if "tutor_" is unset, then canvas layout and localized
	/// text, then saved data, then map parts.
	/// </summary>
	private void Start()
	{


		Debug.Log("dev--GameController--Start:"+this.gameObject.name);


		LoadStartingLoots();
		
		if (PlayerPrefs.GetInt("tutor_", 0) == 0)
			LoadMission();


		if(GameObject.Find("Canvas"))
		{
			canvasTrans = GameObject.Find("Canvas").transform;

			//---get the canvascaler components
			if(canvasTrans.GetComponent<CanvasScaler>())
			{
				// 0.5 weights width and height equally when the canvas scales.
				canvasTrans.GetComponent<CanvasScaler>().matchWidthOrHeight=0.5f;
				Debug.Log("dev--CanvasScaler的大小是："+canvasTrans.GetComponent<CanvasScaler>().matchWidthOrHeight);
			}

			// ScreenWin is re-resolved from the canvas child "Win" before Chinesization writes
			// into it.
			ScreenWin = canvasTrans.transform.Find("Win").gameObject;
			Chinesization();
			ChinesizationTutorialHints();
			ChinesizationGame();
			ChinesizaitonGameItemsPhrases();
			ChinesizationGameShop();
			ChinesizationGameInventory();
			ChinesizationGameStats();
			ChinesizationGamePeriod();
			ChinesizationMapa();

			// Offsets are added to the current local positions, so they are applied once per scene
			// load.
			canvasTrans.transform.Find("Game/BoxPanel/Scroll View (1)").transform.localPosition+=new Vector3(70f,0,0);
			canvasTrans.transform.Find("Game/BoxPanel/BackpackText (3)").transform.localPosition+=new Vector3(100f,5f,0);
			canvasTrans.transform.Find("Game/BoxPanel/BackpackText (4)").transform.localPosition+=new Vector3(100f,5f,0);
			canvasTrans.transform.Find("Game/BoxPanel/BackpackText (5)").transform.localPosition+=new Vector3(130f,5f,0);
			canvasTrans.transform.Find("Game/BoxPanel/BackpackText (6)").transform.localPosition+=new Vector3(130f,5f,0);

			Debug.Log("位置1："+canvasTrans.transform.Find("Game/BoxPanel/Scroll View (1)").transform.localPosition.x+
						"位置2："+canvasTrans.transform.Find("Game/BoxPanel/Scroll View (2)").transform.localPosition.x+
						"位置3："+canvasTrans.transform.Find("Game/BoxPanel/BackpackText (3)").transform.localPosition.x+
						"位置4："+canvasTrans.transform.Find("Game/BoxPanel/BackpackText (4)").transform.localPosition.x+
						"位置5："+canvasTrans.transform.Find("Game/BoxPanel/BackpackText (5)").transform.localPosition.x+
						"位置6："+canvasTrans.transform.Find("Game/BoxPanel/BackpackText (6)").transform.localPosition.x);
		}	
		// Saved items load after the UI is set up, so their journal lines use the format set by
		// LootTheItem.
		LoadAllItems();
		LoadPartsOfMap();

		
	}

	private void FixedUpdate()
	{
		// Player stats advance once per physics step and freeze while timeScale is 0.
		playerData.UpdateStats();

		// TEST
		if (Input.GetKeyDown(KeyCode.P)) scores += 1000000;
	}

	private void Update()
	{
		AgreessionControl ();

		// Counts unscaled time because Replay may be called while paused.
		if (reloadQueued)
		{
			reloadTimer += Time.unscaledDeltaTime;

			if (reloadTimer > 0.7f)
			{
				// Time scale is restored so the reloaded scene does not start paused.
				Application.LoadLevel("game");
				Time.timeScale = 1f;
				reloadQueued=false;
			}
		}
		
	}

	/// <summary>
	/// Timer and flag for the delayed reload that Replay starts.
	/// </summary>
	private float reloadTimer=0;
	private bool reloadQueued = false;

	// 得到父类下子类的详细信息的方法
	private void OnShowChild(Transform parent) {
		for (int i = 0; i < parent.childCount; i++) {
			Debug.Log("父对象的名字是" + parent.name + "子对象的名字是" + parent.GetChild(i).name);	
			parent.GetChild(i).gameObject.SetActive(true);
			ForeachAllComponent(parent.GetChild(i));
			OnShowChild(parent.GetChild(i));		
		}
	}

	// 得到某个物体父对象的的详细信息
	private void OnFindParent(Transform child) {
		if (child.transform.parent != null) {
			Debug.Log("find父对象是：" + child.transform.parent.name);
			ForeachAllComponent(child.transform.parent);
			OnFindParent(child.transform.parent);
		}
	}

	//得到物体组件的详细信息
	public void ForeachAllComponent(Transform obj){
		Component[] allCommonts = obj.GetComponents<Component>();
		foreach(Component b in allCommonts){
			print(obj.name+"对象的组件是："+b.GetType());
		}
	}

	//得到物体的所有字体的详细信息
	private void OnShowText(Transform parent) {
		Text[] c=parent.transform.GetComponentsInChildren<Text>();
		foreach(Text d in c){
			Debug.Log("字体父对象的名字是：" + d.transform.parent.name+"字体的名字是："+d.transform.name+"字体是"+d.text);	
		}
	}


	//游戏中的汉化
	private void Chinesization()
	{	if(canvasTrans!=null){
			canvasTrans.Find("Intro/Phrase2/Text").GetComponent<Text>().text=" 我在哪里？";
			canvasTrans.Find("Intro/Phrase3/Text").GetComponent<Text>().text=" ...太冷了...";
		}

		ScreenLose.transform.Find ("TextYouHaveDied").GetComponent<Text> ().text = "你死了!";
		ScreenLose.transform.Find ("TextYouHaveDied/TextLevelTxt (2)").GetComponent<Text> ().text = "你存活了";
		ScreenLose.transform.Find ("btnGBNHZReward/Text").GetComponent<Text> ().text = "获得 500 金币...";
		ScreenLose.transform.Find ("ButtonTot/Image/TextN").GetComponent<Text>().text = "复活";
		ScreenLose.transform.Find ("TextT").GetComponent<Text> ().text = "重新开始游戏\n(你将失去所有的经验值)";


		ChinesizationScreenLose ();

		ScreenWin.transform.Find ("TextYouHaveDied").GetComponent<Text> ().text = "再找一次!";
		ScreenWin.transform.Find ("TextT").GetComponent<Text> ().text = "重新开始游戏\n(你将失去所有的经验值)";
		ScreenWin.transform.Find ("TextYouHaveDied (1)").GetComponent<Text> ().text = "你获胜了!";
		ScreenWin.transform.Find ("TextLevelTxt (3)").GetComponent<Text> ().text = "你存活了";

		canvasTrans.Find ("Pause/TextPause").GetComponent<Text>().text = "暂停";
		canvasTrans.Find ("Pause/btnReplay/Text").GetComponent<Text>().text = "开始新游戏";
		canvasTrans.Find ("Pause/TextSaving").GetComponent<Text>().text = "保存...";
		canvasTrans.Find ("Pause/Text (1)").GetComponent<Text>().text = "游戏每2分钟自动保存一次";



		canvasTrans.Find ("ControlsHints/JoystickHint/Text").GetComponent<Text>().text = "拖动来移动";
		canvasTrans.Find ("ControlsHints/RotateHint/Text").GetComponent<Text>().text = "拖动来旋转";
		canvasTrans.Find ("ControlsHints/AttackHint/Text").GetComponent<Text>().text = "攻击";
		canvasTrans.Find ("ControlsHints/InventoryHint/Text").GetComponent<Text>().text = "点击打开库存";
		canvasTrans.Find ("ControlsHints/JumpHint/Text").GetComponent<Text>().text = "跳跃";
		canvasTrans.Find ("ControlsHints/LootHint/Text").GetComponent<Text>().text = "掠夺";
	}

	private void ChinesizationScreenLose()
	{
	// Replaces only Text whose content is exactly "OR". GetComponentsInChildren skips inactive
	// children by default.
	Text[] c=ScreenLose.transform.GetComponentsInChildren<Text>();
		foreach(Text d in c){
			if (d.text.Equals ("OR")) {
				d.text = "或者";
			}
		}
	}

	private void ChinesizationTutorialHints()
	{
		// Localizes the tutorial hint panels, one text per phrase object.
		canvasTrans.transform.Find("TutorialHints/Phrase (1)/Text").GetComponent<Text>().text="海盗把你留在荒岛上了!\n你的目标是活着。";
		canvasTrans.transform.Find("TutorialHints/Phrase (2)/Text").GetComponent<Text>().text="控制你的角色很容易。使用左操纵杆向前、向后和左右行走。手指在屏幕上滑动可以让你的角色向左或向右移动。如果你找到了武器，你可以按攻击键使用它。";
		canvasTrans.transform.Find("TutorialHints/Phrase (3)/Text").GetComponent<Text>().text="你可以开采不同的材料，比如石头和木头。你需要使用一个选择。";
		canvasTrans.transform.Find("TutorialHints/Phrase (31)/Text").GetComponent<Text>().text="你可以从材料中制作新物品，只要打开库存。";
		canvasTrans.transform.Find("TutorialHints/Phrase (4)/Text").GetComponent<Text>().text="你的角色生活在与真实世界相似的世界里。你需要在这个世界上生存。你需要吃得健康。";
		canvasTrans.transform.Find("TutorialHints/Phrase (5)/Text").GetComponent<Text>().text="你也可以游泳，只要踏入水里。小心水对人类来说是一个危险的地方。海洋里有很多捕食者。当你潜水时，你会看到氧气指示器变低，它表示你肺中的氧气含量。游上去呼吸新鲜空气，否则你会死的。";
		canvasTrans.transform.Find("TutorialHints/Phrase (6)/Text").GetComponent<Text>().text="为了增进健康，你需要吃食物，用火煮。你可以杀死动物。要杀死动物，你需要制造武器，比如弓。";
		canvasTrans.transform.Find("TutorialHints/Phrase (7)/Text").GetComponent<Text>().text="你可以杀死动物，抓鱼或者找到植物食物，比如椰子。要杀死动物，你需要找到盔甲，比如步枪。钓鱼需要鱼竿。";
		canvasTrans.transform.Find("TutorialHints/Phrase (8)/Text").GetComponent<Text>().text="现在你已经为你的冒险做好了准备。好运！";
	}

	private void ChinesizationGame()
	{
		// Localizes playing panel labels, place phrases and box panel headers.
		canvasTrans.transform.Find("Game/PlayingPanel/savearea/GameObject").GetComponent<Text>().text="保存进度";
		canvasTrans.transform.Find("Game/PlayingPanel/btnCreator/Text").GetComponent<Text>().text="创建对象";
		canvasTrans.transform.Find("Game/PlayingPanel/TextLevelTxt").GetComponent<Text>().text="等级";
		canvasTrans.transform.Find("Game/PlayingPanel/ImageLevelBar/TextXP").GetComponent<Text>().text="经验值";
		canvasTrans.transform.Find("Game/PlayingPanel/TextLevelTxt (1)").GetComponent<Text>().text="天";
		canvasTrans.transform.Find("Game/TextSleeping").GetComponent<Text>().text="睡着了……";
		canvasTrans.transform.Find("Game/PlacesPhrases/PhraseSign/Text").GetComponent<Text>().text="它损坏了。什么都不清楚。它什么也没说。我需要知道发生了什么事。";
		canvasTrans.transform.Find("Game/PlacesPhrases/PhrasePortal/Text").GetComponent<Text>().text="也许这是出口?我需要找到防辐射服去那里。";
		canvasTrans.transform.Find("Game/PlacesPhrases/PhraseCave/Text").GetComponent<Text>().text="我需要武器来杀死那些怪物!";
		canvasTrans.transform.Find("Game/BoxPanel/BackpackText (5)").GetComponent<Text>().text="箱子";
		canvasTrans.transform.Find("Game/BoxPanel/BackpackText (4)").GetComponent<Text>().text="库存";
	}

	private void ChinesizaitonGameItemsPhrases()
	{
		// Localizes the phrases shown for picked-up items.
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseClub/Text").GetComponent<Text>().text="如果我能找到合适的石头……希望，可以用它做一把斧头!";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseAxe/Text").GetComponent<Text>().text="太好了！";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseBow/Text").GetComponent<Text>().text="哇!这是我所需要的东西！";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseRifle/Text").GetComponent<Text>().text="开始！";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseFishingPole/Text").GetComponent<Text>().text="*吹口哨*";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseDrugs/Text").GetComponent<Text>().text="我想起一件事。一定有个入口可以出岛。它被隐藏起来，很难看到。我必须找到它。";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseDaybook/Text").GetComponent<Text>().text="有手写的东西«实验出错了。当心我们所做的»";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseMatches/Text").GetComponent<Text>().text="哈哈!现在我可以生火了!";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseBottle/Text").GetComponent<Text>().text="嗯…它说“危险”";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseSunglasses/Text").GetComponent<Text>().text="现在我知道了。";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseWatches/Text").GetComponent<Text>().text="有雕刻«时间在流逝»";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseMap/Text").GetComponent<Text>().text="哇,地图!非常方便!";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhrasePistol/Text").GetComponent<Text>().text="好吧，把他们都杀了";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseNewspaper/Text").GetComponent<Text>().text="“核战开始!天启已经开始”";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseRadio/Text").GetComponent<Text>().text="它坏了!";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseAntirad/Text").GetComponent<Text>().text="好，我们来看看有没有出口";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseStone/Text").GetComponent<Text>().text="我可以用它来做篝火晚会吗?我需要找石头";
		canvasTrans.transform.Find("Game/ItemsPhrases/PhraseWood/Text").GetComponent<Text>().text="我可以用它来做篝火晚会吗?我需要找到木板";
	}

	private void ChinesizationGameShop()
	{
		// Localizes the shop title and reward button.
		canvasTrans.transform.Find("Game/Mag/PanelB/back/btnGBNHZReward/Text").GetComponent<Text>().text="获得 500 金币";
		canvasTrans.transform.Find("Game/Mag/PanelB/back/TextShop").GetComponent<Text>().text="商店";
	}

	private void ChinesizationGameInventory()
	{
		// Localizes inventory labels; the actions bar text comes from Strings.
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerCraft/DetailsWindow/CraftButton/Text").GetComponent<Text>().text="制作";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/BackpackText").GetComponent<Text>().text="库存";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/CharacterInfo").GetComponent<Text>().text="角色信息";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/EquippedText").GetComponent<Text>().text="装备";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextLevelTxt").GetComponent<Text>().text="等级";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextHealth").GetComponent<Text>().text="血量";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextFood").GetComponent<Text>().text="食物";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextEnergy").GetComponent<Text>().text="能量";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextOxygen").GetComponent<Text>().text="抗寒";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/TextGold").GetComponent<Text>().text="金币";
		canvasTrans.transform.Find("Game/Inventory/newOne/BgrPlayerStats/ImageLevelBar/TextXP").GetComponent<Text>().text="经验值";
		canvasTrans.transform.Find("Game/Inventory/newOne/ActionsBarText").GetComponent<Text>().text=Strings.InvenActionsBarText;
	}

	private void ChinesizationGameStats()
	{
		// Localizes the danger labels on the oxygen and warmth bars.
		canvasTrans.transform.Find("Game/Stats/BarOxygen/TextDanger").GetComponent<Text>().text="危险！";
		canvasTrans.transform.Find("Game/Stats/BarWarm/TextDanger").GetComponent<Text>().text="危险！";
	}

	private void ChinesizationGamePeriod()
	{
		// Localizes the periodic hint phrases.
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseBorn/Text").GetComponent<Text>().text="我要知道我在哪里";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseBorn (1)/Text").GetComponent<Text>().text="也许以城市名字命名的标志能帮助找出发生了什么";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseBorn (2)/Text").GetComponent<Text>().text="我需要找到标有这个城市名字的牌子";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseTownSign/Text").GetComponent<Text>().text="我需要找纸或杂志，或类似的东西";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseTownSign (1)/Text").GetComponent<Text>().text="我需要找纸";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseNewspaper/Text").GetComponent<Text>().text="我得离开这里";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseRadio/Text").GetComponent<Text>().text="我需要找到防辐射服才能去那里!";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/Phrase/Text").GetComponent<Text>().text="我要知道我在哪里";
		canvasTrans.transform.Find("Game/PeriodicallyPhrases/PhraseNewspaper (1)/Text").GetComponent<Text>().text="我需要找人来帮助我，也许在哪里我能找到收音机";
	}

	private void ChinesizationMapa()
	{
		// Localizes map labels.
		canvasTrans.transform.Find("Game/Mapa/ImagePoint/TextYouHere").GetComponent<Text>().text="你\n在这";
		canvasTrans.transform.Find("Game/Mapa/Text").GetComponent<Text>().text="任务:探索地图";
		canvasTrans.transform.Find("Game/Mapa/BossRoom/Text").GetComponent<Text>().text="财富";
	}

}
