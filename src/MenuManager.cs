/*
 * Drives the main menu and level select. Start reads saved progress from PlayerPrefs into
 * playerInfo and sets each level button's look from it. LoadLevel and LoadSurvival write
 * playerInfo back before loading the game scene, and PlayerController.Win later reads the saved
 * LevelCurrent and LevelEnded. Panels are shown and hidden by moving their anchored position
 * rather than deactivating them.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	
	public RectTransform MainMenu;
	public RectTransform LevelMenu;
	public Sprite blocked;
	public Sprite[] star;
	public GameObject[] lvlButton;
	public GameObject textLoading;
	
	[System.Serializable]
	public struct PlayerData
	{
		public int LevelCurrent; // current level
		public int LevelEnded; // number of finished missions
		public int LevelMax; // available missions
		public int Score; // gameplay score (not used in this game)
		public int GAMEMODE; // mode status (campaign or survival)
	}
	
	
	public PlayerData playerInfo; // player information
	
	void Start () {
		// init data
		AndroidJavaClass log = new AndroidJavaClass("android.util.Log");
		log.CallStatic<int>("i", "Unity","devlog--MenuManager--Start");
		HidePanel (LevelMenu);
		// A param_level of 1 asks to open straight onto the level list; it is reset to 0 so later
		// visits open on the main menu again.
		if(PlayerPrefs.HasKey("param_level")&&PlayerPrefs.GetInt("param_level") == 1)
		{
			ShowPanel (LevelMenu);
			HidePanel (MainMenu);
			PlayerPrefs.SetInt("param_level",0);
		}
		LoadPlayerData(); // load saved
		
		UpdateStars(lvlButton.Length); // update level stars
		MainMenu.gameObject.SetActive(true); // activate menu
	}
	
	void LoadPlayerData() {
		// load data from prefs (if exists)
		if(PlayerPrefs.HasKey("LevelCurrent")) {
			playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");
		}
		
		// load saved data
		if(PlayerPrefs.HasKey("LevelEnded")) {
			playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded");
			} else {
			playerInfo.LevelEnded = 0;
		}
		
		if(PlayerPrefs.HasKey("Score")) {
			playerInfo.Score = PlayerPrefs.GetInt("Score");
		}

		if(PlayerPrefs.HasKey("GAMEMODE")) {
			playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
		}
	}

	public void SetGameMode(int mode)
	{
		playerInfo.GAMEMODE = mode;
	}
	
	void SavePlayerData() {
		// save playerInfo data to perfs
		PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt("Score", playerInfo.Score);
		PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
	}
	
	public void ShowPanel(RectTransform panelRect) {
		panelRect.anchoredPosition = Vector2.zero;
	}
	
	public void HidePanel(RectTransform panelRect) {
		// Two screen widths to the right puts the panel past the right edge while leaving it
		// active.
		panelRect.anchoredPosition = new Vector2(Screen.width * 2, 0f);
	}
	
	public void LoadLevel(int levelID) {
		// load target level
		Debug.Log("devlog--MenuManager--LoadLevel:"+levelID);
		// A level can be entered only if it is at most one past the last finished level and no
		// higher than LevelMax; with LevelEnded 2 and LevelMax at least 3, levels 1 to 3 pass and
		// 4 is ignored.
		if (levelID <= playerInfo.LevelEnded+1 && levelID <= playerInfo.LevelMax)
		{
			playerInfo.LevelCurrent = levelID;
			SavePlayerData ();
			textLoading.GetComponent<Text>().enabled = true;
			Debug.Log("Level "+levelID.ToString()+" loaded");
			Application.LoadLevel("game");
		}
	}
	
	public void LoadSurvival() {
		Debug.Log("SURVIVAL MODE ACTIVATED");
		// Survival is stored as level 10, which Win leaves out of campaign progress.
		playerInfo.LevelCurrent = 10;
		SavePlayerData ();
		textLoading.GetComponent<Text>().enabled = true;
		Application.LoadLevel("game");
	}
	
	/// <summary>
	/// Button i stands for level i+1 and gets one of three looks from LevelEnded: locked, open with
	/// no stars, or finished with its saved star count.
	/// </summary>
	void UpdateStars(int n) {
		// update stars for levels
		for(int i=0;i<n;i++) {
			
			// Indices past LevelEnded or at or beyond LevelMax are locked; they get star[4] and
			// the blocked sprite, and their number is hidden.
			if(i > playerInfo.LevelEnded || playerInfo.LevelMax <= i) {
				// level blocked
				lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[4];
				lvlButton[i].transform.FindChild("Number").gameObject.SetActive(false);
				lvlButton[i].GetComponent<Image>().sprite = blocked;
				
			} else if(i == playerInfo.LevelEnded) {
				// level aviable (0 stars from 3)
				lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[0];
			} else {
				
				// level finished (1-3 stars)
				int indx = 0;
				// Star counts are saved per level under a one-based key, so button 0 reads lvl1; a
				// missing key leaves 0 stars.
				string key = "lvl"+(i+1);
				if(PlayerPrefs.HasKey(key))
				{
					indx = PlayerPrefs.GetInt(key);
				}
				
				// Only values 0 to 3 pick a sprite, so star[4] is left to locked levels and
				// out-of-range values keep the button's current image.
				if(indx >= 0 && indx < 4) {
					lvlButton[i].transform.FindChild("Image").GetComponent<Image>().sprite = star[indx];
				}
			}
		}
	}

	public void OpenGameURL(string sURL) {
		Application.OpenURL(sURL);
	}
}
