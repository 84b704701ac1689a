/*
 * Records each placed build and its item type in two parallel lists. SaveAllBuilds writes them all
 * to PlayerPrefs, and Start recreates the saved builds from ItemsSetup prefabs and registers them
 * again. Numbers are read and written with the invariant culture, so the saved text does not
 * depend on the device's locale.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps the placed builds and saves them to PlayerPrefs ("builds" and "build" + i as
/// "Type;x;y;z;rx;ry;rz"); saved builds come back at scene start.
/// </summary>
public class BuildSaver : MonoBehaviour
{
	private static BuildSaver _instance;
	/// <summary>
	/// builds[i] and types[i] belong together, and Add is the only place either list grows.
	/// </summary>
	private List<GameObject> builds = new List<GameObject>();
	private List<ItemType> types = new List<ItemType>();

	public static BuildSaver Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<BuildSaver> ();
			}
			return _instance;
		}
	}

	void Start()
	{
		int count = PlayerPrefs.GetInt("builds", 0);
		for (int i = 0; i < count; i++) {
			// parts[0] is the type name, parts 1 to 3 the position and parts 4 to 6 the Euler
			// angles; a position part of 1.5;0;2 puts the build at (1.5, 0, 2).
			string[] parts = PlayerPrefs.GetString("build" + i).Split(';');
			Vector3 position = new Vector3(ParseFloat(parts[1]), ParseFloat(parts[2]), ParseFloat(parts[3]));
			Vector3 rotation = new Vector3(ParseFloat(parts[4]), ParseFloat(parts[5]), ParseFloat(parts[6]));
			GameObject go = Instantiate(ItemsSetup.Instance.GetPrefab(parts[0]), position, Quaternion.Euler(rotation));
			Add(go, ItemsSetup.Instance.GetType(parts[0]));
		}
	}

	public void Add(GameObject go, ItemType type)
	{
		builds.Add(go);
		types.Add(type);
	}

	public void SaveAllBuilds()
	{
		// Start reads only up to this count, so entries left from an earlier, larger save are
		// never loaded.
		PlayerPrefs.SetInt("builds", builds.Count);
		for (int i = 0; i < builds.Count; i++) {
			Vector3 p = builds[i].transform.position;
			Vector3 r = builds[i].transform.rotation.eulerAngles;
			PlayerPrefs.SetString("build" + i, string.Join(";", new string[] {
				types[i].ToString(),
				FloatToString(p.x), FloatToString(p.y), FloatToString(p.z),
				FloatToString(r.x), FloatToString(r.y), FloatToString(r.z)
			}));
		}
	}

	private static float ParseFloat(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	private static string FloatToString(float f)
	{
		return f.ToString(CultureInfo.InvariantCulture);
	}
}
