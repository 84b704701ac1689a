using UnityEngine;

/// <summary>
/// A campfire: while the player is at it, the player can cook (GameController.Cook).
/// </summary>
public class Fireplace : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.CompareTag("Player")) {
			GameController.Instance.canCook = true;
			GameController.Instance.CookButton.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player")) {
			GameController.Instance.canCook = false;
			GameController.Instance.CookButton.SetActive(false);
		}
	}
}
