/// <summary>
/// How an item is used: Poot for loot and chest items, Eat for food, Use for the rest
/// (weapons, clothes, buildings).
/// </summary>
public enum ItemUsingType
{
	Poot,
	Eat,
	Use
}
