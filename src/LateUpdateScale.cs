using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forces the scrollbar handle size back to 0 every frame, after the scroll view has set it.
/// </summary>
public class LateUpdateScale : MonoBehaviour {

	Scrollbar sb;
	private void Awake()
	{
		sb = GetComponent<Scrollbar>();
	}

	void LateUpdate () {
		sb.size = 0;
	}
}
