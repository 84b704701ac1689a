/*
 * Holds the player's current and maximum survival stats, and UpdateStats drains them on each fixed
 * step. Eating and clothes change the stats through ChangeStats, ChangeMaxStats and the
 * single-stat helpers. The adding helpers clamp each value to the range 0 to its maximum. When
 * health reaches zero, UpdateStats asks an active PlayerController to die.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's survival stats and inventory size, ticked by GameController.FixedUpdate.
/// </summary>
public class PlayerData : MonoBehaviour
{
	public float healthCurrent = 100f;
	public float healthMax = 100f;
	public float energyCurrent = 100f;
	public float energyMax = 100f;
	public float foodCurrent = 100f;
	public float foodMax = 100f;
	public float waterCurrent = 100f;
	public float waterMax = 100f;
	public float warmCurrent = 100f;
	public float warmMax = 100f;
	public float oxygenCurrent = 100f;
	public float oxygenMax = 100f;
	/// <summary>
	/// Divides warmLoss in UpdateStats, so a value of 2 halves how fast warmth drains.
	/// </summary>
	public float warmCoaf = 1f;

	// Loss per second.
	public float foodLoss = 0.5f;
	public float waterLoss = 0.6f;
	public float warmLoss = 0.2f;
	public float healthLoss = 1f;

	public int InventorySize = 0;
	public int InventoryMaxSize = 20;
	public int[] counterGathered;

	public GameState gameState = GameState.Play;
	public Text WeaponStats;
	public int numberofweapon;
	public ItemType typeofitem;
	public RecList recList = RecList.Player;

	void Awake()
	{
		// One counter per ItemType value, sized from the enum at Awake.
		counterGathered = new int[System.Enum.GetValues(typeof(ItemType)).Length];
	}

	public void ChangeHealth(int amount)
	{
		healthCurrent = Mathf.Clamp(healthCurrent + amount, 0f, healthMax);
	}

	public void ChangeEnergy(float amount)
	{
		energyCurrent = Mathf.Clamp(energyCurrent + amount, 0f, energyMax);
	}

	public void ChangeStats(int health, float energy, int food, int oxygen, int water)
	{
		healthCurrent = Mathf.Clamp(healthCurrent + health, 0f, healthMax);
		energyCurrent = Mathf.Clamp(energyCurrent + energy, 0f, energyMax);
		foodCurrent = Mathf.Clamp(foodCurrent + food, 0f, foodMax);
		oxygenCurrent = Mathf.Clamp(oxygenCurrent + oxygen, 0f, oxygenMax);
		waterCurrent = Mathf.Clamp(waterCurrent + water, 0f, waterMax);
	}

	/// <summary>
	/// Clothes put on (positive) or taken off (negative); current values stay within the new maxima.
	/// </summary>
	public void ChangeMaxStats(float health, float energy, float warm, float coaf)
	{
		healthMax += health;
		energyMax += energy;
		warmMax += warm;
		warmCoaf += coaf;
		// Only an upper bound is applied here: lowering a maximum pulls the current value down to
		// it.
		healthCurrent = Mathf.Min(healthCurrent, healthMax);
		energyCurrent = Mathf.Min(energyCurrent, energyMax);
		warmCurrent = Mathf.Min(warmCurrent, warmMax);
	}

	/// <summary>
	/// One fixed step: food, water and warmth run down, health runs down while any is empty.
	/// </summary>
	public void UpdateStats()
	{
		float dt = Time.deltaTime;
		foodCurrent = Mathf.Max(foodCurrent - foodLoss * dt, 0f);
		waterCurrent = Mathf.Max(waterCurrent - waterLoss * dt, 0f);
		// With warmLoss 0.2, warmCoaf 2 and a step of 0.02 s, warmth drops by 0.2 / 2 * 0.02 =
		// 0.002.
		warmCurrent = Mathf.Max(warmCurrent - warmLoss / warmCoaf * dt, 0f);

		// Health drains only while food, water or warmth is empty; oxygen is not checked here.
		if (foodCurrent <= 0f || waterCurrent <= 0f || warmCurrent <= 0f)
			healthCurrent = Mathf.Max(healthCurrent - healthLoss * dt, 0f);

		if (healthCurrent <= 0f)
		{
			PlayerController playerController = GameController.Instance.playerController;
			// Death is called only while the player controller reports itself active.
			if (playerController.isActive)
				playerController.Death();
		}
	}
}
