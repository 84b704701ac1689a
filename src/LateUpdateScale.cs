using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Forces the scrollbar handle size back to 0 every frame.
/// </summary>
public class LateUpdateScale : MonoBehaviour {

	Scrollbar sb;
	private void Awake()
	{
		sb = GetComponent<Scrollbar>();
	}

	void Update () {
		sb.size = 0;
	}
}
