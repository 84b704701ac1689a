/*
 * Holds health for either a bot or the human player, starting at 100 or 10000. Each frame, once
 * health reaches zero, it clamps health to zero and calls Death on the matching controller while
 * that controller is still active.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;


public class Player : MonoBehaviour {

	public bool isBot;
	public int health;
	
	void Start () 
	{
		if(isBot)
		{
			health = 100;
		}else
		{
			health = 10000;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isBot)
		{
			if(health<=0)
			{
				health = 0;
				// Checking isActive stops Death from running again on later frames, since Death
				// clears it.
				if(GetComponent<ShootingBotController>().isActive)
				{
					GetComponent<ShootingBotController>().Death();	
				}
			}		
		}else
		{
			if(health<=0)
			{
				health = 0;
				if(GetComponent<PlayerController>().isActive)
				{
					GetComponent<PlayerController>().Death();	
				}
			}
		}
	}

	public void SetActive(bool on)
	{
		if(isBot)
		{
			GetComponent<ShootingBotController>().isActive = on;
			GetComponent<ShootingBotController>().Resume();
		}else
		{
			GetComponent<PlayerController>().isActive = on;
		}
	}
}
