/// <summary>
/// An ingredient of a recipe: the item type and how many are needed.
/// </summary>
[System.Serializable]
public class CraftingIngredient
{
	public ItemType type;
	public int count;
}
