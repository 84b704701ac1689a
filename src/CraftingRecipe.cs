/// <summary>
/// A crafting recipe: its result, its ingredients and where it is made.
/// </summary>
[System.Serializable]
public class CraftingRecipe
{
	public ItemType result;
	public CraftingIngredient[] ingredients;
	public RecList recList;
}
