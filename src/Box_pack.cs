using UnityEngine;

/// <summary>
/// The open chest's grid. Its buttons move one unit at a time into the backpack.
/// </summary>
public class Box_pack : InventoryPanel
{
	private static Box_pack _instance;
	public LootItem loot;
	public int MaxSize;
	public int CurrentSize;
	public GameObject itemPrefab;

	public static Box_pack Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<Box_pack> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Fills the grid with the chest's stacks; the same type listed twice makes one stack.
	/// </summary>
	public void UpdateItemCount(ItemType[] type, int[] count)
	{
		for (int i = 0; i < type.Length; i++) {
			if (count[i] <= 0)
				continue;

			if (itemsDictionary.ContainsKey(type[i])) {
				itemsDictionary[type[i]].count += count[i];
			}
			else {
				NewItem(itemPrefab, type[i], count[i]).usingType = ItemUsingType.Poot;
			}
		}
		CurrentSize = itemsDictionary.Count;
	}

	/// <summary>
	/// Takes one from the stack and destroys the entry when its last unit is removed.
	/// </summary>
	public override void RemoveItem(ItemType type)
	{
		TakeOne(type);
		CurrentSize = itemsDictionary.Count;
	}

	/// <summary>
	/// Removes the whole stack whatever its count.
	/// </summary>
	public void RemoveItem(ItemType type, bool wholeStack)
	{
		RemoveStack(type);
		CurrentSize = itemsDictionary.Count;
	}

	/// <summary>
	/// A chest item's button: one unit into the backpack, off the chest only when it fitted.
	/// </summary>
	public void PootItem(ItemType type)
	{
		if (!itemsDictionary.ContainsKey(type))
			return;
		InventoryBackpackBox.Instance.UpdateItemCount(type, 1);
		if (GameController.Instance.canloot) {
			RemoveItem(type);
			InventoryHotPanel.Instance.UpdateItemCount(type, InventoryBackpack.Instance.itemsDictionary[type].count);
			RecipeDetails.Instance.UpdateCount();
			RecipesWindow.Instance.UpdateAvailability();
		}
	}
}
