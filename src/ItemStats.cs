using UnityEngine;

/// <summary>
/// One entry of the item catalogue (ItemsSetup).
/// </summary>
public class ItemStats : ScriptableObject
{
	public ItemType type;
	public string itemName;
	public GameObject prefab;
	public Sprite inventoryItemSprite;
	public ItemUsingType usingType;
	public bool showCount;
	public ItemType bullettype;
}
