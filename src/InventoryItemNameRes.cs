/*
 * Shows a fixed display string for one item type in a UI Text, fetching the Text again and
 * recomputing the string every frame. The type comes from inv when isInventory is false and from
 * ing.ingredient when it is true. Fists and any unlisted type give an empty string.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemNameRes : MonoBehaviour {
	public InventoryItem inv;
	public IngredientItem ing;
	public bool isInventory;
	/// <summary>
	/// Assigned only in Update, so a call to UpdateName from outside before the first Update finds
	/// no Text.
	/// </summary>
	Text txt;
	ItemType it;

	public void UpdateName()
	{

		if(!isInventory)
		it = inv.type;
		else
		{
			it=ing.ingredient.type;
		}
		// Each case writes its string straight to txt.text; nothing is returned.
		switch (it)
		{
			
		case ItemType.AnimalSkin:
			txt.text="动物 皮肤";
			break;
		case ItemType.Charcoal:
			txt.text="木炭";
			break;
		case ItemType.Flint:
			txt.text="打火石";
			break;
		case ItemType.Fiber:
			txt.text="纤维素";
			break;
		case ItemType.CornSeed:
			txt.text="玉米";
			break;
		case ItemType.SunflowerSeed:
			txt.text="向日葵";
			break;
		case ItemType.CarrotSeed:
			txt.text="胡萝卜";
			break;
		case ItemType.Oil:
			txt.text="油";
			break;
		case ItemType.FirstAidAdd:
			txt.text="急救箱";
			break;
		case ItemType.BFloor:
			txt.text="地板";
			break;
		case ItemType.BWall:
			txt.text="墙";
			break;
		case ItemType.BWallWW:
			txt.text="窗户";
			break;
		case ItemType.BWallWD:
			txt.text="门";
			break;
		case ItemType.BTable:
			txt.text="大桌子";
			break;
		case ItemType.BTableM:
			txt.text="普通桌子";
			break;
		case ItemType.BTableS:
			txt.text="小桌子";
			break;
		case ItemType.BStair:
			txt.text="楼梯";
			break;
		case ItemType.BBox:
			txt.text="箱子";
			break;
		case ItemType.BBed:
			txt.text="床";
			break;
		case ItemType.BRoof:
			txt.text="屋顶";
			break;
		case ItemType.BTorch:
			txt.text="火把";
			break;
		case ItemType.BTableW:
			txt.text="猎人武器桌";
			break;
		case ItemType.BTableA:
			txt.text="化学台";
			break;
		case ItemType.BTableB:
			txt.text="车间";
			break;
		case ItemType.BMetalTrap:
			txt.text="金属捕捉器";
			break;
		// Types not listed in this switch fall through to the nested switches below, which are
		// checked in turn.
		default:
			switch (it)
			{
			case ItemType.Fists:
				txt.text=string.Empty;
				break;
			case ItemType.PickAxe:
				txt.text="丁字斧";
				break;
			case ItemType.Knife:
				txt.text="刀";
				break;
			case ItemType.Club:
				txt.text="石斧";
				break;
			case ItemType.Axe:
				txt.text="斧";
				break;
			case ItemType.Sword:
				txt.text="剑";
				break;
			case ItemType.Bow:
				txt.text="弓";
				break;
			case ItemType.Arrow:
				txt.text="箭";
				break;
			case ItemType.FishingPole:
				txt.text="鱼杆";
				break;
			default:
				switch (it)
				{
				case ItemType.Fish:
					txt.text="鱼";
					break;
				case ItemType.Meat:
					txt.text="肉";
					break;
				case ItemType.FriedMeat:
					txt.text="烤肉";
					break;
				default:
					switch (it)
					{
					case ItemType.Wood:
						txt.text="木材";
						break;
					case ItemType.Stone:
						txt.text="石头";
						break;
					case ItemType.Iron:
						txt.text="烙铁";
						break;
					case ItemType.Flower:
						txt.text="花";
						break;
					case ItemType.Bottle:
						txt.text="水";
						break;
					case ItemType.Campfire:
						txt.text="篝火";
						break;
					// Case order does not matter in C#, so HealPotion listed after default is
					// still matched.
					default:
						txt.text=string.Empty;
						break;
					case ItemType.HealPotion:
						txt.text="治疗药水";
						break;
					}
					break;
				}
				break;
			}
			break;
		}

	}


	/// <summary>
	/// Requires a Text on the same GameObject; GetComponent runs on every frame here.
	/// </summary>
	private void Update()
	{
		txt = GetComponent<Text>();
		UpdateName ();
	}
}
