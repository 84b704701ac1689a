/// <summary>
/// Clothes: the slot they are worn in and what they add to the player's maxima.
/// </summary>
public class ClothesStats : ItemStats
{
	public Slot slot;
	public int AddHealth;
	public float AddEnergy;
	public float AddWarm;
	public float WarmCoaf;
}
