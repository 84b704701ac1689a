/*
 * Describes a lootable world object and what it yields. On Start, objects kept after looting that
 * are not own get zero to three random whatToLoot entries, while destroyable ones take type from
 * whatToLoot[0]. With several loots and refreshing on, SlowUpdate runs every slowRepeatRate
 * seconds. It destroys or disables the object once lootsCount is spent and restores canLoot after
 * refreshingPeriod.
 */
using System;
using UnityEngine;

public class LootItem : MonoBehaviour {
	public SpawnItems parentSI;
	public bool isEventTrigger = false;
	public ItemType type = ItemType.HealthPack;
	public CraftingIngredient[] whatToLoot = new CraftingIngredient[1];

	public bool isFinite = true;
	public int RandomK = 60;
	public int lootsCount = 1;
	public bool canLoot = true;
	public bool doDestroyObject = true;
	public bool hasRefreshingPeriod = true;
	public float refreshingPeriod = 5.0f;
	float refreshingTimer;
	public bool own = false;
	public int MaxSize = 5;

	public int CurrenSize = 0;
	void Start () {
		Debug.Log("trace--LootItem--Start");
		if(!doDestroyObject) {
			if(!own)
			{
				int i = UnityEngine.Random.Range(0, 4);
				whatToLoot = new CraftingIngredient[i];
				for(int j = 0; j < whatToLoot.Length; j++) {
					whatToLoot[j] = new CraftingIngredient();
					foreach (ItemType t in ItemsSetup.Instance.itemsDictionary.Keys) {
						// Range(0, 100) yields 0 to 99, so with RandomK 60 a type passes 61 times
						// in 100. The first passing Poot or Eat type other than Fists is taken,
						// with count 1 or 2.
						if(UnityEngine.Random.Range(0, 100) <= RandomK)
						{ 
						ItemStats stats = ItemsSetup.Instance.itemsDictionary[t];
						if(stats.usingType == ItemUsingType.Poot || stats.usingType == ItemUsingType.Eat)
						{
							if(stats.type!=ItemType.Fists)
							{
							whatToLoot[j].type = t;
							whatToLoot[j].count = UnityEngine.Random.Range(1, 3);
							break;
							}
						}
						}
					}
				
				}
			}
		}
		else {
			type = whatToLoot[0].type;
		}
		
		refreshingTimer = refreshingPeriod;
		
		if(lootsCount > 1 && hasRefreshingPeriod) {
			InvokeRepeating("SlowUpdate", slowRepeatRate, slowRepeatRate);
		}
		
		gameObject.tag = "Loot";
	}
	
	void SlowUpdate() {
		if(lootsCount <= 0) {
			if(doDestroyObject) {
				Destroy(gameObject);
			}
			else {
				enabled = false;
			}
		}
		
		if(!canLoot) {
			refreshingTimer -= slowRepeatRate;
			
			if(refreshingTimer <= 0.0f) {
				canLoot = true;
				refreshingTimer = refreshingPeriod;
			}
		}
	}
	
	public float slowRepeatRate = 1f;

	public bool IsWater;
	public bool IsMoneyTresure;
	public bool IsMimic;
	public int money;


}
