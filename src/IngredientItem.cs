using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One ingredient row of RecipeDetails: its icon and how many the backpack holds of those needed.
/// </summary>
public class IngredientItem : MonoBehaviour
{
	public CraftingIngredient ingredient;
	public Image icon;
	public Text countText;
	public bool isEnough;

	public void Set(CraftingIngredient ingredient)
	{
		this.ingredient = ingredient;
		icon.sprite = ItemsSetup.Instance.GetItemSprite(ingredient.type);
		UpdateCount();
	}

	public void UpdateCount()
	{
		int held = 0;
		if (InventoryBackpack.Instance.itemsDictionary.ContainsKey(ingredient.type))
			held = InventoryBackpack.Instance.itemsDictionary[ingredient.type].count;

		countText.text = held + "/" + ingredient.count;
		isEnough = held >= ingredient.count;
	}
}
