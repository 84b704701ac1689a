using UnityEngine;

/// <summary>
/// The quick bar: shows the same stack totals as the backpack.
/// </summary>
public class InventoryHotPanel : InventoryPanel
{
	private static InventoryHotPanel _instance;
	public GameObject itemPrefab;

	public static InventoryHotPanel Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryHotPanel> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// count is the new total of the stack: a new entry, a new count, or removal at 0.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count)
	{
		if (itemsDictionary.ContainsKey(type)) {
			if (count <= 0) {
				RemoveItem(type);
			}
			else {
				itemsDictionary[type].count = count;
			}
		}
		else if (count > 0) {
			NewItem(itemPrefab, type, count);
		}
	}
}
