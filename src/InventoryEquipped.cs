using UnityEngine;

/// <summary>
/// Shows the equipped item.
/// </summary>
public class InventoryEquipped : InventoryPanel
{
	private static InventoryEquipped _instance;

	public static InventoryEquipped Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryEquipped> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// The new item takes the place of the one shown before.
	/// </summary>
	public override void AddItem(InventoryItem item)
	{
		foreach (InventoryItem old in items) {
			Destroy(old.gameObject);
		}
		items.Clear();
		itemsDictionary.Clear();

		item.transform.SetParent(gridLayoutGroup.transform, false);
		items.Add(item);
		itemsDictionary[item.type] = item;
	}
}
