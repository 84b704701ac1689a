/*
 * Runs the weapon shop for seven weapons, keeping its own copy of the player's money and each
 * weapon's spare-magazine count in mags. Open pulls both from the FPSController's PlayerController
 * and WeaponController and refreshes the buttons. Buy spends money, adds a magazine, refills the
 * current one and pushes the new values back to both components. SaveShopPrefs stores mags under
 * keys w1 to w7 and GetShopPrefs reads them back; saving also recharges empty weapons and
 * refreshes the player's ammo labels.
 */
using UnityEngine;
using UnityEngine.UI; 

public class Shop : MonoBehaviour
{
	public string[] weaponName;
	public Image[] btnImg;
	public Text[] btnTxt;
	public Text[] btnTxt2;
	public int[] mags;
	public int[] price;
	public int money;

	public void Open()
	{
		WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();

		// Money is copied here, so Buy must write the new balance back to PlayerController itself.
		money = GameObject.Find ("FPSController").GetComponent<PlayerController> ().money;


		mags[0] = wc.weapons[0].bulletsMag;
		mags[1] = wc.weapons[1].bulletsMag;
		mags[2] = wc.weapons[2].bulletsMag;
		mags[3] = wc.weapons[3].bulletsMag;
		mags[4] = wc.weapons[4].bulletsMag;
		mags[5] = wc.weapons[5].bulletsMag;
		mags[6] = wc.weapons[6].bulletsMag;

		UpdateBtn(0);
		UpdateBtn(1);
		UpdateBtn(2);
		UpdateBtn(3);
		UpdateBtn(4);
		UpdateBtn(5);
		UpdateBtn(6);
	}
	
	public void GetShopPrefs()
	{
		mags[0] = PlayerPrefs.GetInt("w1");
		mags[1] = PlayerPrefs.GetInt("w2");
		mags[2] = PlayerPrefs.GetInt("w3");
		mags[3] = PlayerPrefs.GetInt("w4");
		mags[4] = PlayerPrefs.GetInt("w5");
		mags[5] = PlayerPrefs.GetInt("w6");
		mags[6] = PlayerPrefs.GetInt("w7");
	}
	
	public void SaveShopPrefs()
	{
		PlayerPrefs.SetInt("w1",mags[0]);
		PlayerPrefs.SetInt("w2",mags[1]);
		PlayerPrefs.SetInt("w3",mags[2]);
		PlayerPrefs.SetInt("w4",mags[3]);
		PlayerPrefs.SetInt("w5",mags[4]);
		PlayerPrefs.SetInt("w6",mags[5]);
		PlayerPrefs.SetInt("w7",mags[6]);

		WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();

		for(int i = 0;i < 7;i++)
		{
			// Only weapons whose magazine is empty are recharged on save.
			if(wc.weapons[i].bulletsInMag == 0 && wc.weapons[i])
			{
				wc.weapons[i].WeaponRechargeNow();
			}
		}

		GameObject.Find("FPSController").GetComponent<PlayerController>().StartCoroutine("UpdateWGUIALL");
		GameObject.Find("FPSController").GetComponent<PlayerController>().UpdateScore();
	}
	
	public void Buy(int id)
	{
		// With 300 money and a price of 120, a purchase leaves 180 and repaints every button,
		// turning unaffordable ones red.
		if(money>=price[id])
		{
			WeaponController wc = GameObject.Find("FPSController").GetComponent<WeaponController>();

			if(wc.weapons[id].bulletsInMag<wc.weapons[id].bulletsMagSize)
			{
				wc.weapons[id].bulletsInMag = wc.weapons[id].bulletsMagSize;
			}

			mags[id]++;
			money-=price[id];

			GameObject.Find ("FPSController").GetComponent<PlayerController> ().money = money;

			for(int i = 0;i < price.Length;i++)
				UpdateBtn(i);

			wc.weapons[id].bulletsMag = mags[id];
			wc.weapons[id].canFire = true;
		}
	}
	
	void UpdateBtn(int id)
	{
		Debug.Log ("devlog--Shop--UpdateBtn武器名字:"+weaponName[id]+"消息"+mags[id]);
		btnTxt[id].text = weaponName[id];
		btnTxt2[id].text = mags[id].ToString();
		// Affordable items get white labels, others a dull red.
		if(money>=price[id])
		{
			btnTxt[id].color = new Color(1,1,1);
		
		}else
		{
			btnTxt[id].color = new Color(0.75f,0.25f,0.25f);
		}
	}
}
