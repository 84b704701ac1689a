/*
 * One button in the recipe list; clicking it shows its recipe in RecipeDetails. Button and Text
 * are found on first use. UpdateText waits for the end of the frame before writing the label,
 * which needs an active object to start the coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RecipeItem : MonoBehaviour {
	public CraftingRecipe craftingRecipe;

	[SerializeField] 
	private Button _button = null;
	public Button button {
		get { 
			if(_button == null) {
				_button = GetComponent<Button>();
			}
			return _button;
		}
	}

	private Text _text = null;
	public Text text {
		get { 
			if(_text == null) {
				_text = GetComponentInChildren<Text>();
			}
			return _text;
		}
	}

	public void ItemClick() {
		RecipeDetails.Instance.Set(craftingRecipe);
	}

	public void UpdateText(string str)
	{
		StartCoroutine(UpdateTextAfterAFrame(str));

	}

	IEnumerator UpdateTextAfterAFrame(string str)
	{
		yield return new WaitForEndOfFrame();
		text.text = str;
		Debug.Log("trace--RecipeItem--UpdateTextAfterAFrame:"+str);
	}
}
