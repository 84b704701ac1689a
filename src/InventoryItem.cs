using System.Linq;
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

	/// <summary>
	/// The item's button: a chest's stack gives one unit to the backpack; a held stack is eaten,
	/// worn, equipped or taken into the creator by its kind, and plain loot does nothing. The
	/// backpack shown beside a chest only shows.
	/// </summary>
	public void ItemClick()
	{
		GameController gc = GameController.Instance;
		ItemStats stats = ItemsSetup.Instance.itemsDictionary[type];
		if (parentInventory is Box_pack)
			Box_pack.Instance.PootItem(type);
		else if (parentInventory is InventoryBackpackBox)
			return;
		else if (stats is FoodStats)
			gc.Eat(type);
		else if (stats is ClothesStats)
			gc.Wear(type);
		else if (gc.weaponController.weapons.Any(w => w.itemType == type))
			gc.Equip(type);
		else if (stats.prefab != null)
			gc.UseItem((int)type);
	}
}
