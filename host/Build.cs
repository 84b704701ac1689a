using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// What the Unity editor does for a scene file: objects made off the scene with their components and
	/// inspector values, then put into it together. Prefabs stay off the scene until Instantiate copies them.
	/// </summary>
	static class Build
	{
		static readonly List<GameObject> roots = new List<GameObject>();
		static bool prefab;

		public static void Begin()
		{
			roots.Clear();
			Engine.offScene = true;
		}

		public static void End()
		{
			Engine.offScene = false;
			Engine.AddToScene(roots.ToArray());
		}

		public static GameObject Obj(string name, Transform parent = null, params Type[] types)
		{
			var g = new GameObject(name, types);
			if (parent != null) g.transform.SetParent(parent, false);
			else if (!prefab) roots.Add(g);
			return g;
		}

		public static GameObject Obj(string name, Vector3 position, Transform parent = null, params Type[] types)
		{
			GameObject g = Obj(name, parent, types);
			g.transform.localPosition = position;
			return g;
		}

		/// <summary>A prefab: kept off the scene for good.</summary>
		public static GameObject Prefab(string name, Action<GameObject> fill)
		{
			prefab = true;
			GameObject g = Obj(name);
			fill(g);
			prefab = false;
			return g;
		}

		/// <summary>The UI object at this path under root, made with any missing parents.</summary>
		public static GameObject Ui(Transform root, string path, bool active = true)
		{
			Transform t = root;
			foreach (string part in path.Split('/'))
				t = t.Find(part) ?? Obj(part, t, typeof(RectTransform)).transform;
			t.gameObject.SetActive(active);
			return t.gameObject;
		}

		public static T Comp<T>(GameObject g) where T : Component => g.GetComponent<T>() ?? g.AddComponent<T>();

		public static Text Text(Transform root, string path, string text = "")
		{
			Text t = Comp<Text>(Ui(root, path));
			t.text = text;
			return t;
		}

		public static Image Image(Transform root, string path, string sprite = null, bool active = true)
		{
			Image i = Comp<Image>(Ui(root, path, active));
			i.sprite = sprite == null ? null : Sprite(sprite);
			return i;
		}

		public static Sprite Sprite(string name) => new Sprite { name = name };

		public static AudioSource Sound(string name, Transform parent = null)
		{
			AudioSource a = Obj(name, parent).AddComponent<AudioSource>();
			a.clip = new AudioClip { name = name };
			a.playOnAwake = false;
			return a;
		}

		public static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
		{
			BoxCollider b = g.AddComponent<BoxCollider>();
			b.size = size;
			b.isTrigger = trigger;
			return b;
		}
	}
}
