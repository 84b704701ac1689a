/*
 * Manages the human player's in-game state: money, hit handling, ammo labels, water tracking and
 * the win and lose outcomes. Every 20th frame Update runs the water check, which drains energy
 * while the player moves through water outside a boat; the Water flag comes from trigger enter and
 * exit on the Water layer. Death sets the score needed for a new life and then calls Lose. Both
 * Win and Lose disable the player, hide the joystick and set the time scale to zero.
 */
using UnityEngine;
using UnityEngine.UI; 
using System.Collections;  
using UnityStandardAssets;
using UnityStandardAssets.Characters.FirstPerson;


public class PlayerController : MonoBehaviour {
	
	public AudioSource getHitSound;
	public bool isActive;
	public int money;  	 
	public Text[] wtxt; 
	WeaponController wc;
	public PlayerData playerData;
	bool Water;
	public float weight;
	public FirstPersonController fps;
	public bool inboat;

	#region Methods
	void Start () 
	{
		isActive = true;
		wc = GetComponent<WeaponController>();
		
		if(!PlayerPrefs.HasKey("money"))
		{
			// Without a saved money value the player starts with 300.
			money = 300;
		}else
		{
			money = PlayerPrefs.GetInt("money");
		}
		UpdateScore();
	}  
	
	public void GetHit(int damage)
	{
		getHitSound.Play();
		playerData.ChangeHealth(-damage);
	}

	public void UpdMissionGUI()
	{
		
	} 

	public void UpdateScore()
	{
		
	}

	/// <summary>
	/// Started by name from Shop after saving purchases; the quarter-second wait comes before all
	/// seven ammo labels are refreshed.
	/// </summary>
	IEnumerator UpdateWGUIALL()
	{
		yield return new WaitForSeconds(0.25f);
		for(int i = 0;i<7;i++)
		{
			// Each label shows loaded rounds over spare rounds: 12 in the magazine with 3 spare
			// magazines of 30 shows 12/90.
			wtxt[i].text = wc.weapons[i].bulletsInMag + "/" + (wc.weapons[i].bulletsMag*wc.weapons[i].bulletsMagSize).ToString();
		}
	}
	public void UpdateWGUI()
	{
		wtxt[wc.currentWeaponId].text = wc.weapons[wc.currentWeaponId].bulletsInMag + "/" + (wc.weapons[wc.currentWeaponId].bulletsMag*wc.weapons[wc.currentWeaponId].bulletsMagSize).ToString();
	}
	
	void Update () 
	{
		if (Time.frameCount % 20 == 0)
		{
			UpdateMissionGUI();
			WaterSlowUpd();
		}
	}
	#endregion

	#region HandlerEvents
	public void UpdateMissionGUI()
	{
		
	}
	
	public void Death()
	{
		isActive = false;
		
		
		// The target rounds scores down to a multiple of 200 and adds 500: 750 scores gives 3
		// times 200 plus 500, so 1100.
		GameController.Instance.scoresToNewLife = 500+200*((int)(GameController.Instance.scores/200f));
		GameController.Instance.textToNewLife.text = GameController.Instance.scoresToNewLife + "";
		
		Debug.LogWarning("YOU DIE!");
		GameObject.Find("sndDie").GetComponent<AudioSource>().Play();
		Analytics.MonoSingleton<Analytics.Flurry>.Instance.EndLogEvent("timed-event");

		Lose ();
	}
	
	public void HideGameGUI()
	{
		GameObject.Find("Game").SetActive(false);
	}
	
	/// <summary>
	/// Win shows the win screen, marks the mission won, opens the next level in the menu (survival
	/// is level 10) and freezes time.
	/// </summary>
	public void Win()
	{
		isActive = false;
		
		Debug.LogWarning("YOU WIN!");
		GameController.Instance.ScreenWin.SetActive(true);
		MissionCheck.Instance.Win = true;
		int level = PlayerPrefs.GetInt("LevelCurrent");
		// Only levels below 10 count, and LevelEnded only grows, so replaying level 2 after
		// finishing 5 leaves it at 5.
		if (level < 10 && level > PlayerPrefs.GetInt("LevelEnded"))
			PlayerPrefs.SetInt("LevelEnded", level);
		GameController.Instance.HideJOY();
		// With timeScale at zero, time-scaled updates and physics stop until something restores
		// it.
		Time.timeScale = 0f;
	}
	
	public void Lose()
	{
		isActive = false;
		Debug.LogWarning("YOU LOSE!");
		GameController.Instance.ScreenLose.SetActive(true);
		GameController.Instance.HideJOY();
		Time.timeScale = 0f;
	}
	
	public void StopAll()
	{
	}
	
	public void StartAll()
	{
	}


	public void WaterSlowUpd()
	{
		if(!inboat&&Water)
		{
			// Energy drains only while the character controller is actually moving.
			if(fps.m_CharacterController.velocity.sqrMagnitude>0)
				GameController.Instance.playerData.ChangeEnergy(-weight);
		}	
	} 

	public void OnTriggerEnter(Collider Coll)
	{
		if(Coll.gameObject.layer == LayerMask.NameToLayer("Water"))
		{
			Water = true;
		}
	}

	public void OnTriggerExit(Collider Coll)
	{
		if(Coll.gameObject.layer == LayerMask.NameToLayer("Water"))
		{
			Water = false;
		}
	}

	#endregion
}
