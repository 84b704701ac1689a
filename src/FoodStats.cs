/// <summary>
/// Food: what eating it adds to the player's stats.
/// </summary>
public class FoodStats : ItemStats
{
	public int healingAmount;
	public float energyAmount;
	public int fulnessAmount;
	public int oxygenAmount;
	public int waterAmount;
}
