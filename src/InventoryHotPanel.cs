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
		SetCount(itemPrefab, type, count);
	}
}
