/*
 * Keeps a loot box's stacks in step with gathered counts and with the backpack. The stacks live in
 * the itemsDictionary inherited from InventoryPanel. Drops and direct adds do nothing here; stacks
 * change through the UpdateItemCount overloads and RemoveItem. The delta overload records in
 * GameController.canloot whether the change fit in the player's inventory and, if it did, passes
 * the stack's count on to InventoryBackpack. UpdateItemsCount drives it from
 * playerData.counterGathered, while GatherAllitem copies backpack counts through the absolute
 * overload.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class InventoryBackpackBox : InventoryPanel {
	private static InventoryBackpackBox _instance;
	/// <summary>
	/// Needs an InventoryItem and a child Image below its root to receive the item sprite.
	/// </summary>
	public GameObject itemPrefab;
	
	public static InventoryBackpackBox Instance {
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType<InventoryBackpackBox> ();
			}
			return _instance;
		}
	}
	
	public override void OnDrop(PointerEventData eventData) {
		// Do nothing in box;
	}
	
	public override void AddItem(InventoryItem incomingItem) {
		// Do nothing for box;
	}
	
	public override void RemoveItem(InventoryItem item) {
		if (item.parentInventory == this) {
			RemoveItem(item.type);
		}
	}

	/// <summary>
	/// Takes one unit: a stack of 3 becomes 2, while a stack of 1 is removed from the dictionary
	/// and its object destroyed; unknown types are ignored.
	/// </summary>
	public override void RemoveItem(ItemType type) {
		if (itemsDictionary.ContainsKey(type)) {
			InventoryItem item = itemsDictionary[type];
			if(item.count > 1) {
				item.count--;
			}
			else {
				itemsDictionary.Remove(type);
				Destroy(item.gameObject);
			}
		}
	}

	public void RemoveItem(ItemType type,bool wholeStack) {
		if (itemsDictionary.ContainsKey(type)) {
			InventoryItem item = itemsDictionary[type];
			itemsDictionary.Remove(type);
			Destroy(item.gameObject);
			
		}
	}
	
	public InventoryItem InstantiateItem(ItemType type) {
		InventoryItem item = Instantiate(itemPrefab).GetComponent<InventoryItem>();
		item.type = type;
		ItemStats stats =  ItemsSetup.Instance.itemsDictionary[type];
		Image img = item.GetComponentsInChildren<Image>().First(img2 => img2.gameObject != item.gameObject);
		img.sprite = stats.inventoryItemSprite;
		return item;
	}
	
	/// <summary>
	/// Adds a signed count to the stack for a type. An existing stack changes in place. A new type
	/// gets a stack, using one inventory slot, only while slots remain; otherwise canloot is
	/// cleared and nothing is forwarded.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count) {
		InventoryItem item;
		if(itemsDictionary.ContainsKey(type)) {
			item = itemsDictionary[type];
			if(count <= 0) {
				itemsDictionary.Remove(type);
				Destroy(item.gameObject);
			}
			item.count += count;
			GameController.Instance.canloot = true;
		}
		else {
			if(GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize) {
				GameController.Instance.playerData.InventorySize++;
				item = Instantiate(itemPrefab).GetComponent<InventoryItem>();
				item.type = type;
				ItemStats stats =  ItemsSetup.Instance.itemsDictionary[type];
				item.count = count;
				item.showCount = stats.showCount;
				item.name = stats.itemName + item.name;
				Image img = item.GetComponentsInChildren<Image>().First(img2 => img2.gameObject != item.gameObject);
				img.sprite = stats.inventoryItemSprite;
				// itemStats is the shared ItemStats object from ItemsSetup, so the usingType set
				// below applies to every item of this type.
				item.itemStats = stats;
				AddItemButton(item);
				GameController.Instance.canloot = true;
			}
			else {
				GameController.Instance.canloot = false;

				item = new InventoryItem();

			}
		}



		// Example: a box Wood stack of 3 given count 2 becomes 5, and
		// InventoryBackpack.UpdateItemCount receives (Wood, 5).
		if(GameController.Instance.canloot)
		{

			InventoryBackpack.Instance.UpdateItemCount(type,item.count);

			item.usingType = ItemUsingType.Poot;
			item.itemStats.usingType = ItemUsingType.Poot;
		}
	}

	/// <summary>
	/// Sets the count instead of adding to it and creates missing stacks without any slot check. It
	/// neither touches canloot nor forwards to the backpack.
	/// </summary>
	public void UpdateItemCount(ItemType type, int count, bool absolute) {
		InventoryItem item;
		if(itemsDictionary.ContainsKey(type)) {
			item = itemsDictionary[type];
			if(count <= 0) {
				itemsDictionary.Remove(type);
				Destroy(item.gameObject);
			}
			item.count = count;
		}
		else {
				item = Instantiate(itemPrefab).GetComponent<InventoryItem>();
				item.type = type;
				ItemStats stats =  ItemsSetup.Instance.itemsDictionary[type];
				item.count = count;
				item.showCount = stats.showCount;
				item.name = stats.itemName + item.name;
				Image img = item.GetComponentsInChildren<Image>().First(img2 => img2.gameObject != item.gameObject);
				img.sprite = stats.inventoryItemSprite;
				item.itemStats = stats;
				AddItemButton(item);
			
		}
		item.usingType = ItemUsingType.Poot;
		item.itemStats.usingType = ItemUsingType.Poot;
	}



	/// <summary>
	/// Copies every backpack stack except Fists into the box. It uses the absolute overload, which
	/// does not call back into InventoryBackpack while that panel's keys are being enumerated.
	/// </summary>
	public void GatherAllitem()
	{
		foreach (ItemType it in InventoryBackpack.Instance.itemsDictionary.Keys)
		{
			if(it!=ItemType.Fists)
			{
				if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(it))
				UpdateItemCount (it,InventoryBackpack.Instance.itemsDictionary[it].count, true);
			}
		}
	}

	public void UpdateItemsCount() {
		int nbItem = GameController.Instance.playerData.counterGathered.Length;

		// on recup les ItemType pour les iterer qui sont gatherer en plus de ce qu'il y a dans l'inventaire
		List<ItemType> gatheredTypes=new List<ItemType>();
		// Every ItemType value is scanned.
		for(int i = 0; i < nbItem; i++)
			if(GameController.Instance.playerData.counterGathered[i] > 0){
				gatheredTypes.Add((ItemType)i);
			}

		List<ItemType> itemsGathered = itemsDictionary.Values.Select (ii => ii.type).ToList();
		//Ajouter les clés au loot uniquement si calle n'était pas presente au début
		//cas des fleurs qui ont pas encore été gatherer          
	List<ItemType> itemsNotGathered=gatheredTypes.Except(itemsGathered).ToList();
		// Only entries whose count differs from the gathered counter are resent, with the
		// difference, since UpdateItemCount adds to the stack.
		List<ItemType> itemsToChange=itemsDictionary.Values.Where(ii=> GameController.Instance.playerData.counterGathered[(int)ii.type]!=ii.count)
      .Select (ii => ii.type).ToList();
		itemsToChange.AddRange (itemsNotGathered);// add itemsNotGathered to format ready to update loot
		// Each type is sent gathered minus held. Wood gathered 5 with 3 held sends +2. A type
		// gathered 4 but absent from the box sends +4. A held type gathered 0 sends a count at or
		// below zero, which removes the stack.
		foreach (ItemType it in itemsToChange) {
			int count = GameController.Instance.playerData.counterGathered [(int)it];
				UpdateItemCount (it, count - (itemsDictionary.ContainsKey(it) ? itemsDictionary[it].count : 0));
		}
	}
}
