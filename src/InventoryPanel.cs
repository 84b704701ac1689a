using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Base of the inventory grids: keeps the stacks by type and lays them out in the grid.
/// </summary>
public abstract class InventoryPanel : MonoBehaviour, IDropHandler
{
	public Dictionary<ItemType, InventoryItem> itemsDictionary = new Dictionary<ItemType, InventoryItem>();
	public List<InventoryItem> items = new List<InventoryItem>();
	public GridLayoutGroup gridLayoutGroup;

	public void AddItemButton(InventoryItem item)
	{
		item.transform.SetParent(gridLayoutGroup.transform, false);
		items.Add(item);
		itemsDictionary[item.type] = item;
		item.parentInventory = this;
	}

	/// <summary>
	/// A new stack made from the item prefab and shown in the grid.
	/// </summary>
	protected InventoryItem NewItem(GameObject prefab, ItemType type, int count)
	{
		InventoryItem item = Instantiate(prefab).GetComponent<InventoryItem>();
		ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];
		item.type = type;
		item.count = count;
		item.showCount = stats.showCount;
		item.usingType = stats.usingType;
		item.name = stats.itemName + item.name;
		Image img = item.GetComponentsInChildren<Image>().First(img2 => img2.gameObject != item.gameObject);
		img.sprite = stats.inventoryItemSprite;
		item.itemStats = stats;
		AddItemButton(item);
		return item;
	}

	/// <summary>
	/// count is the new total of the stack: a new entry, a new count, or removal at 0.
	/// </summary>
	protected void SetCount(GameObject prefab, ItemType type, int count)
	{
		if (itemsDictionary.ContainsKey(type)) {
			if (count <= 0) {
				RemoveStack(type);
			}
			else {
				itemsDictionary[type].count = count;
			}
		}
		else if (count > 0) {
			NewItem(prefab, type, count);
		}
	}

	public virtual void OnDrop(PointerEventData eventData)
	{
	}

	public virtual void AddItem(InventoryItem item)
	{
		AddItemButton(item);
	}

	public virtual void RemoveItem(InventoryItem item)
	{
		if (item.parentInventory == this) {
			RemoveItem(item.type);
		}
	}

	/// <summary>
	/// Removes the whole stack of that type.
	/// </summary>
	public virtual void RemoveItem(ItemType type)
	{
		RemoveStack(type);
	}

	/// <summary>
	/// Removes the whole stack; false when there was none.
	/// </summary>
	protected bool RemoveStack(ItemType type)
	{
		if (!itemsDictionary.ContainsKey(type))
			return false;
		InventoryItem item = itemsDictionary[type];
		itemsDictionary.Remove(type);
		items.Remove(item);
		Destroy(item.gameObject);
		return true;
	}

	/// <summary>
	/// Takes one from the stack; true when that was the last one and the entry is gone.
	/// </summary>
	protected bool TakeOne(ItemType type)
	{
		if (itemsDictionary.ContainsKey(type) && itemsDictionary[type].count > 1) {
			itemsDictionary[type].count--;
			return false;
		}
		return RemoveStack(type);
	}
}
