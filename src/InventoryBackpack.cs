using UnityEngine;

/// <summary>
/// The player's backpack. Callers count the slots a new stack takes; the last unit taken out
/// frees its slot.
/// </summary>
public class InventoryBackpack : InventoryPanel
{
	private static InventoryBackpack _instance;
	public GameObject itemPrefab;

	public static InventoryBackpack Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryBackpack> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Takes one from the stack; the last one removes the entry and frees its slot.
	/// </summary>
	public override void RemoveItem(ItemType type)
	{
		if (TakeOne(type))
			GameController.Instance.playerData.InventorySize--;
	}

	/// <summary>
	/// count is the new total of the stack: a new entry, a new count, or removal at 0.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count)
	{
		SetCount(itemPrefab, type, count);
	}
}
