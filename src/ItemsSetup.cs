/*
 * Serves item stats and crafting recipes, set in the inspector, as a scene singleton with lookups
 * by ItemType. On first access, itemsDictionary merges weapons, foods, others and clothes into one
 * map. While doing so it rewrites each stats object's itemName in place through ChinesizationName
 * and logs it. GetName and GetItemSprite read that map directly. GetType, GetSlot and GetPrefab
 * match a string against enum member names and fall back to Fists or Slot.body.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ItemsSetup : MonoBehaviour
{
		
		private static ItemsSetup _instance;
		public ItemStats[] weapons;
		public FoodStats[] foods;
		public ClothesStats[] clothes;
		public ItemStats[] others;
		
		/// <summary>
		/// Built on first read of itemsDictionary and null until then.
		/// </summary>
		private Dictionary<ItemType,ItemStats> _itemsDictionary;
		public CraftingRecipe[] recipes;
		
		public static ItemsSetup Instance {
				get { 
						if (_instance == null) {
								_instance = FindObjectOfType<ItemsSetup> ();
						}
						return _instance;
				}
		}

		/// <summary>
		/// Add throws ArgumentException when two arrays share a type. The field is already assigned
		/// by then, so later reads return the partly filled map without rebuilding. A null array
		/// throws in its foreach.
		/// </summary>
		public Dictionary<ItemType,ItemStats> itemsDictionary {
				get {
						if (_itemsDictionary == null) {
								_itemsDictionary = new Dictionary<ItemType, ItemStats> ();
								foreach (ItemStats its in weapons) {
									// itemName is overwritten on the stats object itself, so every
									// holder of that object sees the replaced name.
									its.itemName=ChinesizationName(its.itemName);
										_itemsDictionary.Add (its.type, its);
									Debug.Log("trace--ItmeStats--Name:"+its.itemName);
								}

								
				foreach (FoodStats food in foods) {
					food.itemName=ChinesizationName(food.itemName);
					Debug.Log("trace--foodStats--Name:"+food.itemName);
					_itemsDictionary.Add (food.type, food);
							}

								foreach (ItemStats its in others) {
									its.itemName=ChinesizationName(its.itemName);
									Debug.Log("trace--itemStats2--Name:"+its.itemName);
									_itemsDictionary.Add(its.type, its);
								}

								foreach (ClothesStats ce in clothes) {
									ce.itemName=ChinesizationName(ce.itemName);
									Debug.Log("trace--clothesStats--Name:"+ce.itemName);
									_itemsDictionary.Add (ce.type, ce);
								}
				
						}
						return _itemsDictionary;
				}
		}
		
		/// <summary>
		/// Throws KeyNotFoundException for a type absent from all four arrays.
		/// </summary>
		public string GetName(ItemType type) {
				return itemsDictionary [type].itemName;
		}
		
		/// <summary>
		/// Linear, case-sensitive match against enum names: "Axe" gives ItemType.Axe, while "axe"
		/// or an unknown string gives Fists.
		/// </summary>
		public ItemType GetType(string type) {
				ItemType it = ItemType.Fists;

				ItemType[] itype = (ItemType[])System.Enum.GetValues (typeof(ItemType));
				foreach (var t in itype) {
						if (t.ToString () == type) {
								it = t;
								break;
						}
				}

				return it;
		}
		
		/// <summary>
		/// Same matching as GetType, defaulting to Slot.body.
		/// </summary>
		public Slot GetSlot(string type) {
				Slot it = Slot.body;

				Slot[] itype = (Slot[])System.Enum.GetValues (typeof(Slot));
				foreach (var t in itype) {
						if (t.ToString () == type) {
								it = t;
								break;
						}
				}

				return it;
		}
		
		/// <summary>
		/// An unmatched string resolves to the Fists entry's prefab, which still needs Fists to be
		/// in the map.
		/// </summary>
		public GameObject GetPrefab(string type) {
				ItemType it = ItemType.Fists;

				ItemType[] itype = (ItemType[])System.Enum.GetValues (typeof(ItemType));
				foreach (var t in itype) {
						if (t.ToString () == type) {
								it = t;
								break;
						}
				}
				return itemsDictionary [it].prefab;
		}
		
		public Sprite GetItemSprite(ItemType type) {
				return itemsDictionary [type].inventoryItemSprite;
		}

	
	/// <summary>
	/// Uses exact, case-sensitive comparison, and names with no match come back unchanged. Replaced
	/// names match nothing, so a second pass leaves them as they are. A null name throws.
	/// </summary>
	private string ChinesizationName(string name){
		if(name.Equals("Fists")){
			name="拳头";
		}else if(name.Equals("Pick")){
			name="丁字斧";
		}else if(name.Equals("Knife")){
			name="刀";
		}else if(name.Equals("Axe")){
			name="斧头";
		}else if(name.Equals("Sword")){
			name="剑";
		}else if(name.Equals("Bow")){
			name="弓";
		}else if(name.Equals("Arrow")){
			name="箭";
		}else if(name.Equals("Fishing Pole")){
			name="鱼竿";
		}else if(name.Equals("First Aid")){
			name="急救箱";
		}else if(name.Equals("Fish")){
			name="鱼";
		}else if(name.Equals("Meat")){
			name="肉";
		}else if(name.Equals("Fried Steak")){
			name="煎牛排";
		}else if(name.Equals("Heal Potion")){
			name="治疗药水";
		}else if(name.Equals("Berries")){
			name="浆果";
		}else if(name.Equals("Wood")){
			name="木材";
		}else if(name.Equals("Stone")){
			name="石头";
		}else if(name.Equals("Iron")){
			name="络铁";
		}else if(name.Equals("Flower")){
			name="花";
		}else if(name.Equals("Bottle of Water")){
			name="一瓶水";
		}else if(name.Equals("Stick")){
			name="棍子";
		}else if(name.Equals("Campfire")){
			name="篝火";
		}else if(name.Equals("Flint")){
			name="打火石";
		}else if(name.Equals("Charcoal")){
			name="木炭";
		}else if(name.Equals("Sunflower Seed")){
			name="葵花子";
		}else if(name.Equals("Corn Seed")){
			name="玉米种子";
		}else if(name.Equals("Carrot Seed")){
			name="胡萝卜种子";
		}
		else if(name.Equals("Oil")){
			name="油";
		}else if(name.Equals("Animal Skin")){
			name="动物皮肤";
		}else if(name.Equals("Fiber")){
			name="纤维素";
		}else if(name.Equals("Nail")){
			name="钉子";
		}else if(name.Equals("Floor")){
			name="地板";
		}else if(name.Equals("Wall")){
			name="墙";
		}else if(name.Equals("Wall with Window")){
			name="带窗户的墙";
		}else if(name.Equals("Wall with Door")){
			name="带门的墙";
		}else if(name.Equals("Table")){
			name="桌子";
		}else if(name.Equals("Medium Table")){
			name="普通桌子";
		}else if(name.Equals("Small Table")){
			name="小桌子";
		}else if(name.Equals("Stair")){
			name="楼梯";
		}else if(name.Equals("Box")){
			name="盒子";
		}else if(name.Equals("Bed")){
			name="床";
		}else if(name.Equals("Torch")){
			name="火把";
		}else if(name.Equals("Roof")){
			name="屋顶";
		}else if(name.Equals("WeaponTable")){
			name="猎人武器桌";
		}else if(name.Equals("ChemistryTable")){
			name="化学台";
		}else if(name.Equals("WorkShop")){
			name="车间";
		}else if(name.Equals("MetalTrap")){
			name="金属捕捉器";
		}
		else if(name.Equals("Leather")){
			name="皮革";
		}else if(name.Equals("Rope")){
			name="绳";
		}else if(name.Equals("Boat")){
			name="船";
		}else if(name.Equals("Headwear")){
			name="头饰";
		}else if(name.Equals("Coat")){
			name="外套";
		}else if(name.Equals("Gloves")){
			name="手套";
		}else if(name.Equals("Trousers")){
			name="裤子";
		}else if(name.Equals("Boots")){
			name="靴子";
		}
		
		return name;
	}
}
