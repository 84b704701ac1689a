using UnityEngine;

/// <summary>
/// Holds a new build in front of the player until btnCreator places it.
/// </summary>
public class Creator : MonoBehaviour
{
	public GameObject obj;
	public ItemType objtype;
	public float distance = 3f;

	private RaycastHit hitInfo;

	public void UpdateObj2(GameObject go)
	{
		obj = go;
	}

	void Update()
	{
		if (obj != null)
			Hold();
	}

	/// <summary>
	/// Places the build where it is held, uses up its item and hides the build button and slider.
	/// </summary>
	public void Create()
	{
		Hold();
		GameController.Instance.ConsumeItem(objtype);
		BuildSaver.Instance.Add(obj, objtype);
		obj = null;
		GameController.Instance.btnCreator.transform.localScale = Vector3.zero;
		GameController.Instance.Slider.transform.localScale = Vector3.zero;
	}

	// In front of the player, on the ground under the player.
	private void Hold()
	{
		Transform pltr = GameController.Instance.pltr;
		Vector3 position = pltr.position + pltr.forward * distance;
		if (Physics.Raycast(pltr.position, -Vector3.up, out hitInfo))
			position.y = hitInfo.point.y;
		obj.transform.position = position;
	}
}
