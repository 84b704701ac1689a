/*
 * Shows the selected recipe and crafts it. Set fills the icon, the result name and the ingredient
 * rows, hiding unused rows, then tints the craft button red or white according to CheckCanCraft.
 * Craft runs GameController.CraftItem. When canloot is left true, it refreshes bullets and sends a
 * "Craft Item" event through LANRIDORFlurry.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecipeDetails : MonoBehaviour {
	private static RecipeDetails _instance;

	public static RecipeDetails Instance {
		get { 
			if (_instance == null) {
				_instance = FindObjectOfType<RecipeDetails> ();
			}
			return _instance;
		}
	}
	public Image icon;
	public Text Recname;
	public Image CraftButton;

	private IngredientItem[] _ingredients = null;
	public IngredientItem[] ingredients {
		get {
			if(_ingredients == null) {
				_ingredients = GetComponentsInChildren<IngredientItem>();
			}
			return _ingredients;
		}
	}

	public CraftingRecipe recipe = null;

	public void Set(CraftingRecipe rcp) {
		recipe = rcp;
		icon.sprite = ItemsSetup.Instance.GetItemSprite(rcp.result);
		Debug.Log("trace--RecipeDetails--Set--Name:"+ItemsSetup.Instance.GetName(rcp.result));

		Recname.text = ItemsSetup.Instance.GetName(rcp.result);
			
		// A recipe must not list more ingredients than there are child rows, since UpdateCount and
		// CheckCanCraft index rows by ingredient position.
		for(int i = 0; i < ingredients.Length; i++) {
			if(i < rcp.ingredients.Length) {
				ingredients[i].gameObject.SetActive(true);

				ingredients[i].Set(rcp.ingredients[i]);
			}
			else {
				ingredients[i].gameObject.SetActive(false);
			}
		}

		if (!CheckCanCraft ()) {
			CraftButton.color = Color.red;
		} else {
			CraftButton.color = Color.white;
		}
	}
	
	public void UpdateCount() {
		for(int i = 0; i < recipe.ingredients.Length; i++) {
			ingredients[i].UpdateCount();
		}


	}

	public void Craft() {
		if (CheckCanCraft ()) {
			GameController.Instance.CraftItem (recipe);
			if (GameController.Instance.canloot) {
				GameController.Instance.weaponController.UpdateBullet ();
				GameObject.Find("LANRIDORFlurry").GetComponent<LANRIDORFlurry> ().pSetEventKeyVal ("Craft Item", recipe.result.ToString ());
			}
		}
	}
	
	/// <summary>
	/// Needs a free slot or an existing backpack stack of the result, so at 10 of 10 slots with no
	/// stack of it the result is false. Every ingredient row must also report isEnough.
	/// </summary>
	public bool CheckCanCraft() {
		bool isEnough = true;
		if (GameController.Instance.playerData.InventorySize < GameController.Instance.playerData.InventoryMaxSize) {
			isEnough = true;
		} else {
			isEnough = false;
			if (InventoryBackpack.Instance.itemsDictionary.ContainsKey (recipe.result)) {
				isEnough = true;
			}
		}

		for(int i = 0; i < recipe.ingredients.Length; i++) {
			if(!ingredients[i].isEnough) {
				isEnough = false;
				break;
			}
		}
		return isEnough;
	}
}
