/*
 * Lists recipes as RecipeItem buttons under recipesGridTrf. OnEnable rebuilds the list for the
 * player's current recList, and changeReclist rebuilds it for a named one. Both then select the
 * first item in RecipeDetails and tint each button by whether the backpack holds every ingredient.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class RecipesWindow : MonoBehaviour {

	private static RecipesWindow _instance;
	
	public static RecipesWindow Instance {
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType<RecipesWindow> ();
			}
			return _instance;
		}
	}
	public GameObject recipeItemPrefab;
	public Transform recipesGridTrf;
	public List<RecipeItem> recipeItems;
	public Color activeColor = Color.white;
	public Color inactiveColor = Color.gray;

	private
	bool isStarted = false;
	private
	bool isInitialized = false;
	public Sprite ActiveSprite;
	public Sprite inActiveSprite;
	public PlayerData pdata;
	void Start()
	{


		isStarted = true;
	
	}

	public void DeleteChildrens(Transform tr)
	{
		foreach (RecipeItem ie in tr.GetComponentsInChildren<RecipeItem>()) {
			Destroy(ie.gameObject);
		}
	}
	
	void OnEnable() {
		DeleteChildrens (recipesGridTrf);

		// An OnEnable before Start finds isStarted false and builds nothing. isInitialized stays
		// false in this class, so every later enable rebuilds the list.
		if (!isInitialized && isStarted) {
			
			recipeItems = new List<RecipeItem>();
			foreach (CraftingRecipe cr in ItemsSetup.Instance.recipes) {
				if(cr.recList==GameController.Instance.playerData.recList)
				{
					RecipeItem recipeItem = Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
					recipeItem.craftingRecipe = cr;
					recipeItem.transform.SetParent(recipesGridTrf, false);
					recipeItem.text.text = ItemsSetup.Instance.itemsDictionary[cr.result].itemName;
					recipeItem.name = recipeItem.text.text + recipeItem.name;
					recipeItems.Add (recipeItem);
				}
			}
		}

		if(recipeItems!=null&&recipeItems.Count>0)
			recipeItems.First ().ItemClick();

		UpdateAvailability ();
	}
	
	public void changeReclist(string recipetype)
	{
		
		DeleteChildrens (recipesGridTrf);
		if (!isInitialized && isStarted) {
			recipeItems = new List<RecipeItem>();
			foreach (CraftingRecipe cr in ItemsSetup.Instance.recipes) {
				// Matches by enum member name, so recipetype must equal a recList name exactly.
				if(cr.recList.ToString () == recipetype)
				{
					RecipeItem recipeItem = Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
					recipeItem.craftingRecipe = cr;
					recipeItem.transform.SetParent(recipesGridTrf, false);
					recipeItem.text.text = ItemsSetup.Instance.itemsDictionary[cr.result].itemName;
					recipeItem.name = recipeItem.text.text + recipeItem.name;
					recipeItems.Add (recipeItem);
				}
			}
		}
		
		if(recipeItems!=null&&recipeItems.Count>0)
			recipeItems.First ().ItemClick();

		UpdateAvailability ();
	}

	/// <summary>
	/// A recipe is available when the backpack holds each ingredient type with at least the listed
	/// count; needing Wood 3 with 2 held gives inactiveColor. The highlighted color matches the
	/// normal one so hovering keeps the tint.
	/// </summary>
	public void UpdateAvailability() {
		foreach (RecipeItem recipeItem in recipeItems) {
			bool available = true;
			foreach(CraftingIngredient ci in recipeItem.craftingRecipe.ingredients) {
				if(!InventoryBackpack.Instance.itemsDictionary.ContainsKey(ci.type) || ci.count > InventoryBackpack.Instance.itemsDictionary[ci.type].count) {
					available = false;
					break;
				}
			}
			// ColorBlock is a struct, so it is copied, edited and assigned back for the change to
			// take effect.
			ColorBlock cb = recipeItem.button.colors;
			cb.normalColor = available ? activeColor : inactiveColor;
			cb.highlightedColor = cb.normalColor;
			recipeItem.button.colors = cb;
		}
	}

}
