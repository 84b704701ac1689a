using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One stack in an inventory panel: a button with the item's icon and its count.
/// </summary>
public class InventoryItem : MonoBehaviour
{
	public ItemType type;
	public int count;
	public bool showCount;
	public ItemStats itemStats;
	public ItemUsingType usingType;
	public InventoryPanel parentInventory;

	void Update()
	{
		GetComponentInChildren<Text>().text = showCount ? count.ToString() : string.Empty;
	}
}
