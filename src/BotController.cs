using UnityEngine;

/// <summary>
/// An animal: takes hits and, when killed, leaves meat to loot.
/// </summary>
public class BotController : MonoBehaviour
{
	public int health = 100;
	public GameObject meatPrefab;

	public void GetHit(int damage)
	{
		if (health <= 0)
			return;

		health -= damage;
		if (health <= 0) {
			Instantiate(meatPrefab, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
