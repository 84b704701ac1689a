/// <summary>
/// Where a recipe is made: the player's own crafting or one of the benches.
/// </summary>
public enum RecList
{
	Player,
	Campfire,
	WeaponTable,
	ChemistryTable,
	WorkShop
}
