/*
 * Reads one text command at a time and acts on the built scene as a player or a tester would: it
 * invokes public methods by reflection, advances the engine, sets input, and prints what the
 * Canvas or an object's inspector shows. Run splits the line, dispatches on the first word and
 * turns bad arguments into a printed message rather than an exception. Object looks up a path
 * among active objects first and then under the scene roots, so it can reach inactive objects.
 * Show formats returned values and fields for these printouts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

namespace Host
{
	/// <summary>
	/// The player's hands and eyes: each typed command is a button press, a wait, a walk, a key, the
	/// joystick, a finger, or a look at the screen or the inspector. Paths with spaces go in quotes.
	/// </summary>
	public static class Commands
	{
		public static void Run(string line)
		{
			// Quoted groups keep their spaces and lose the quotes, so `click "A B/C" Use` becomes
			// the three words click, A B/C and Use.
			string[] a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
			// Blank lines and lines whose first word starts with '#' are skipped without being
			// echoed.
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			Console.WriteLine("> " + line);
			try
			{
				switch (a[0])
				{
					// Commands that act through scripts run one Frame afterwards so the result is
					// visible; axis only sets a value for later frames.
					case "click": Click(Object(a[1]), a[2], a.Length > 3 ? a[3] : null); Engine.Frame(); break;
					case "wait": Engine.Run(Num(a[1])); break;
					case "move": Object(a[1]).transform.position = new Vector3(Num(a[2]), Num(a[3]), Num(a[4])); Engine.Frame(); break;
					case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1])); Engine.Frame(); break;
					case "axis": CrossPlatformInputManager.SetAxisValue(a[1], Num(a[2])); break;
					case "touch": Input.AddTouch(new Touch { position = new Vector2(Num(a[1]), Num(a[2])), phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), a[3]) }); Engine.Frame(); break;
					case "screen": Screen(); break;
					case "inspect": Inspect(Object(a[1])); break;
					default: Console.WriteLine("Unknown command: " + a[0]); break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is MissingMethodException)
			{
				// Only argument faults are caught here: a missing word, a number that won't parse,
				// an unknown enum or object, or no matching method. Any other exception reaches
				// the caller.
				Console.WriteLine("Can't do that: " + e.Message);
			}
		}

		static float Num(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		/// <summary>The active object at this path; a button may also call on an inactive one, found from its root.</summary>
		static GameObject Object(string path)
		{
			GameObject g = GameObject.Find(path);
			if (g != null) return g;
			// Splits at the first '/' only: "Canvas/Game/Mag" finds the root named Canvas, then
			// Find("Game/Mag"), which also walks inactive children.
			string[] parts = path.Split(new[] { '/' }, 2);
			GameObject root = Engine.Roots().FirstOrDefault(r => r.name == parts[0]);
			Transform t = root == null ? null : parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
			if (t == null) throw new ArgumentException("no object " + path);
			return t.gameObject;
		}

		static void Click(GameObject g, string method, string arg)
		{
			// Components come first and the GameObject last. Overloads with the right parameter
			// count are tried with non-string parameters first, so "3" reaches a method taking an
			// int before one taking a string.
			foreach (object target in g.GetComponents<Component>().Cast<object>().Append(g))
				foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
					.Where(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
					.OrderBy(x => arg != null && x.GetParameters()[0].ParameterType == typeof(string)))
				{
					object[] args;
					// If the argument doesn't convert to this overload's parameter type, the next
					// candidate is tried instead.
					try { args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) }; }
					catch (Exception e) when (e is InvalidCastException || e is ArgumentException || e is FormatException) { continue; }
					try
					{
						object result = m.Invoke(target, args);
						if (m.ReturnType != typeof(void)) Console.WriteLine(method + " returned " + Show(result));
					}
					catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace); }
					// Only the first overload that converts is invoked; an exception inside it is
					// logged, and no other overload is tried.
					return;
				}
			throw new MissingMethodException(g.name + " has no " + method + (arg == null ? "" : " taking " + arg));
		}

		static object Convert(string arg, Type type) =>
			type.IsEnum ? (char.IsLetter(arg[0]) ? Enum.Parse(type, arg) : throw new ArgumentException(arg + " is no " + type.Name))
			: type == typeof(string) ? arg
			: type == typeof(GameObject) ? Object(arg)
			: typeof(Component).IsAssignableFrom(type) ? Object(arg).GetComponent(type) ?? throw new ArgumentException(arg + " has no " + type.Name)
			: System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);

		static void Screen()
		{
			GameObject canvas = GameObject.Find("Canvas");
			if (canvas == null) return;
			// A Text whose x scale is zero counts as hidden, which covers the buttons the scene
			// hides by scaling them to zero; only Filled images are listed, each with its fill
			// amount.
			foreach (Text t in canvas.GetComponentsInChildren<Text>().Where(t => t.enabled && t.transform.lossyScale.x != 0))
				Console.WriteLine(Path(t.transform) + ": " + t.text.Replace("\n", " / "));
			foreach (Image i in canvas.GetComponentsInChildren<Image>().Where(i => i.enabled && i.type == Image.Type.Filled))
				Console.WriteLine(Path(i.transform) + ": fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
		}

		static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

		static void Inspect(GameObject g)
		{
			Console.WriteLine(Path(g.transform) + (g.activeSelf ? "" : " (inactive)") + " tag " + g.tag + " at " + g.transform.position + (g.transform is RectTransform r ? " anchored " + r.anchoredPosition : "") + " scale " + g.transform.localScale);
			foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
			{
				Console.WriteLine("  " + c.GetType().Name);
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					Console.WriteLine("    " + f.Name + " = " + Show(f.GetValue(c)));
			}
		}

		/// <summary>
		/// Strings are tested before IEnumerable, or they would print as lists of characters; Unity
		/// objects print "null" once destroyed, and serializable non-enum types from outside the
		/// core library print their public fields.
		/// </summary>
		static string Show(object v) =>
			v is string s ? "\"" + s + "\""
			: v is UnityEngine.Object o ? (o ? o.name : "null")
			: v is System.Collections.IEnumerable e ? "[" + string.Join(", ", e.Cast<object>().Select(Show)) + "]"
			: v != null && v.GetType().IsSerializable && !v.GetType().IsEnum && v.GetType().Assembly != typeof(object).Assembly
				? "{" + string.Join(", ", v.GetType().GetFields().Select(f => f.Name + "=" + Show(f.GetValue(v)))) + "}"
			: v == null ? "null" : v.ToString();
	}
}
