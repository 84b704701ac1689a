/// <summary>
/// The kinds of weapon, from guns and bows to the fishing rod.
/// </summary>
public enum WeaponType
{
	Gun,
	Bow,
	Melee,
	Grenade,
	FishingRod
}
