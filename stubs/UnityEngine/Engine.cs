// Stand-in for the Unity player loop (not a Unity API): it keeps the scene's objects, calls the
// scripts' messages in Unity's order, runs frames, coroutines, invokes, fixed steps and
// destruction, and hands a scene change to the loader the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Each frame advances this fixed 0.02 seconds unless Frame is given another dt, whereas
		/// Unity sizes each frame by the real time it took.
		/// </summary>
		public const float FrameTime = 0.02f;

		/// <summary>The host's scene builder, called with the name of the scene to load.</summary>
		public static Action<string> SceneLoader;
		/// <summary>Scene names in build order, for Application.LoadLevel(int).</summary>
		public static string[] Scenes = { "menu", "game" };
		/// <summary>While set, new GameObjects stay out of the scene (prefabs): no messages, not found.</summary>
		public static bool offScene;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedTime;
		internal static string pendingScene;

		internal class Invoke
		{
			public MonoBehaviour owner;
			public MethodInfo method;
			public float next, rate;
		}

		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			string key = type.FullName + ":" + name + ":" + argc;
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[key] = m;
		}

		/// <summary>Calls a message on a script if it has one; an exception is logged, as Unity does, and play goes on.</summary>
		internal static object Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), message, args.Length);
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + mb.GetType().Name + "." + message + "\n" + e.InnerException.StackTrace); }
			return null;
		}

		static bool Live(GameObject g) => g.inScene && !g.destroyed && g.activeInHierarchy;

		/// <summary>Awake and OnEnable for scripts that have become live, OnDisable for those that stopped.</summary>
		internal static void Refresh(GameObject g)
		{
			if (g.destroyed) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.destroyed) continue;
				if (Live(g) && !mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
				if (Live(g) && mb.enabled && mb.awoken && !mb.enabledCalled) { mb.enabledCalled = true; Send(mb, "OnEnable"); }
				else if ((!Live(g) || !mb.enabled) && mb.enabledCalled) { mb.enabledCalled = false; Send(mb, "OnDisable"); }
			}
			foreach (Transform child in g.transform.children.ToList()) Refresh(child.gameObject);
		}

		/// <summary>The host: puts objects built off the scene into it, all before any of them wakes, as a scene load does.</summary>
		public static void AddToScene(params GameObject[] roots)
		{
			foreach (GameObject g in roots) SetInScene(g, true);
			foreach (GameObject g in roots) Refresh(g);
			foreach (GameObject g in roots) PlayOnAwake(g);
		}

		static void PlayOnAwake(GameObject g)
		{
			foreach (AudioSource a in g.GetComponentsInChildren<AudioSource>()) if (a.playOnAwake) a.Play();
		}

		/// <summary>The scene's root objects, inactive ones too, as Unity's Scene.GetRootGameObjects.</summary>
		public static GameObject[] Roots() => objects.Where(g => g.inScene && g.transform.parent == null).ToArray();

		internal static void SetInScene(GameObject g, bool inScene)
		{
			g.inScene = inScene;
			foreach (Transform child in g.transform.children) SetInScene(child.gameObject, inScene);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool was = offScene;
			offScene = true;
			GameObject copy = CopyTree(src, null, map);
			offScene = was;
			copy.name = src.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform)) Serializer.Copy(c, (Component)pair.Value, map);
			copy.transform.position = position ?? src.transform.position;
			copy.transform.rotation = rotation ?? src.transform.rotation;
			SetInScene(copy, true);
			Refresh(copy);
			PlayOnAwake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			g.tag = src.tag;
			g.layer = src.layer;
			g.SetActive(src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			if (src.transform is RectTransform r) ((RectTransform)g.transform).anchoredPosition = r.anchoredPosition;
			if (parent != null) g.transform.SetParent(parent, false);
			foreach (Component c in src.components.Where(x => !(x is Transform) && !x.destroyed))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				if (n is MonoBehaviour mb) behaviours.Add(mb);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToList())
				if (!child.destroyed) CopyTree(child.gameObject, g.transform, map);
			return g;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!ReferenceEquals(obj, null)) doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToList()) DestroyNow(c);
				g.destroyed = true;
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabledCalled) { mb.enabledCalled = false; Send(mb, "OnDisable"); }
					Send(mb, "OnDestroy");
				}
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace); break; }
				if (!moved) { c.stack.Pop(); continue; }
				if (top.Current is IEnumerator inner) { c.stack.Push(inner); continue; }
				c.waiting = top.Current;
				c.frame = Time.frameCount;
				if (c.waiting is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
			c.done = true;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !Live(c.owner.gameObject)) { c.done = true; continue; }
				bool ready = c.waiting is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && (c.waiting is WaitForSeconds ? Time.time >= c.resumeAt
					: c.waiting is Coroutine other ? other.done
					: c.frame < Time.frameCount);
				if (ready) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static List<MonoBehaviour> Running() =>
			behaviours.Where(b => !b.destroyed && b.awoken && b.started && b.enabled && Live(b.gameObject)).ToList();

		/// <summary>One frame of dt seconds of real time, in Unity's order; a scene loaded at its end gets its first frame.</summary>
		public static void Frame(float dt = FrameTime)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (!mb.destroyed && mb.awoken && !mb.started && mb.enabled && Live(mb.gameObject))
				{
					mb.started = true;
					if (Send(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine);
				}
			foreach (MonoBehaviour mb in Running()) Send(mb, "Update");
			RunCoroutines(false);
			foreach (Invoke inv in invokes.ToList())
			{
				if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
				if (Live(inv.owner.gameObject) && Time.time >= inv.next)
				{
					inv.next += inv.rate;
					try { inv.method.Invoke(inv.owner, null); }
					catch (TargetInvocationException e) { Debug.LogError(e.InnerException.Message + " in " + inv.method.Name); }
				}
			}
			foreach (MonoBehaviour mb in Running()) Send(mb, "LateUpdate");
			float frameDelta = Time.deltaTime;
			fixedTime += frameDelta;
			Time.deltaTime = Time.fixedDeltaTime;
			// Fixed steps run here, after Update, coroutines, invokes and LateUpdate, whereas
			// Unity runs a frame's FixedUpdate calls before its Update.
			while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
			{
				fixedTime -= Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Running()) Send(mb, "FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = frameDelta;
			RunCoroutines(true);
			foreach (var d in doomed.ToList())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
			behaviours.RemoveAll(b => b.destroyed);
			Input.EndFrame();
			if (pendingScene == null) return;
			LoadScene(pendingScene);
			Frame(dt);
		}

		/// <summary>Frames of FrameTime for that many seconds of real time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
		}

		/// <summary>The player's start: time from zero, then the first scene in build order.</summary>
		public static void Start()
		{
			Time.time = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			Input.EndFrame();
			LoadScene(Scenes[0]);
		}

		/// <summary>Drops every object of the scene, then has the host build the named one.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			// The old scene's objects and components are only marked destroyed, and no OnDisable
			// or OnDestroy is sent, whereas Unity sends both to the scripts of a scene it unloads.
			foreach (GameObject g in objects.ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Physics.Reset();
			fixedTime = 0f;
			SceneLoader?.Invoke(name);
		}
	}
}
