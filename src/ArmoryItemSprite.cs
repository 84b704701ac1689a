/*
 * Equipment slot that unequips its item when clicked while it holds one. It restores the empty
 * sprite captured in Awake, removes the slot from GameController, returns the item through
 * LootTheItem, subtracts the clothing's health, energy and warmth bonuses from the player's
 * maxima, and clears Type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArmoryItemSprite : MonoBehaviour
{
    public Sprite TempSprite;
    public Image SlotImage;
    public ItemType Type;

    public Slot slot;

    void Start()
    {

    }
    void Awake()
    {
        SlotImage = GetComponent<Image>();
        TempSprite = SlotImage.sprite;
    }
    public void Onclick()
    {
        if (Type != ItemType.None)
        {
            var item = ItemsSetup.Instance.itemsDictionary[Type];
            ClothesStats clothes = item as ClothesStats;
            SlotImage.sprite = TempSprite;
            GameController.Instance.Slots.Remove(slot);
            GameController.Instance.LootTheItem(Type);
            GameController.Instance.playerData.ChangeMaxStats(-clothes.AddHealth, -clothes.AddEnergy, -clothes.AddWarm, -clothes.WarmCoaf);
            Type = ItemType.None;
        }
    }
}
