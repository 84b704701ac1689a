/*
 * A bed trigger: entering it registers the bed on GameController and shows the sleep button, and
 * leaving hides the button. Sleeeep moves the clock on to the next morning, refills energy and
 * shows the sleeping screen for sleepTime seconds.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// A bed: near it the player can sleep through to the morning.
/// </summary>
public class Sleeping : MonoBehaviour
{
	public float morning = 6f;
	public float sleepTime = 3f;

	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player")) {
			GameController.Instance.bbed = this;
			GameController.Instance.btnSleep.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player")) {
			GameController.Instance.btnSleep.SetActive(false);
		}
	}

	public void Sleeeep()
	{
		GameController gc = GameController.Instance;
		// Hours until morning, wrapped into 0 to 24: at 22 it is (6 - 22 + 24) % 24 = 8, and at
		// exactly 6 it is 0.
		float hours = (morning - gc.daynight.time + 24f) % 24f;
		gc.daynight.AddTime(hours);
		gc.playerData.energyCurrent = gc.playerData.energyMax;
		StartCoroutine(ShowSleeping());
	}

	IEnumerator ShowSleeping()
	{
		GameController gc = GameController.Instance;
		gc.textSleeping.SetActive(true);
		gc.faderBlack1.enabled = true;
		gc.faderBlack2.enabled = true;
		yield return new WaitForSeconds(sleepTime);
		gc.textSleeping.SetActive(false);
		gc.faderBlack1.enabled = false;
		gc.faderBlack2.enabled = false;
	}
}
