using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts the game as the host does, with PlayerPrefs in memory and a fixed seed, and plays commands.</summary>
	static class Play
	{
		public static void Start(params string[] commands)
		{
			PlayerPrefs.File = null;
			Random.InitState(7);
			Program.Start();
			Do(commands);
		}

		/// <summary>Survival started from the menu, the intro and the tutorial closed: the game running.</summary>
		public static GameController Game(params string[] commands)
		{
			Start("click MenuManager LoadSurvival", "click GameController SwitchIntro false", "click GameController OpenTutor",
				"click GameController OpenTutor", "click Canvas/TutorialHints SetActive false");
			Do(commands);
			return GameController.Instance;
		}

		public static int Held(ItemType type) =>
			InventoryBackpack.Instance.itemsDictionary.TryGetValue(type, out InventoryItem item) ? item.count : 0;

		/// <summary>What the game printed while it did that.</summary>
		public static string Printed(System.Action act)
		{
			System.IO.TextWriter was = System.Console.Out;
			var output = new System.IO.StringWriter();
			System.Console.SetOut(output);
			try { act(); }
			finally { System.Console.SetOut(was); }
			return output.ToString();
		}

		public static void Do(params string[] commands)
		{
			foreach (string c in commands) Commands.Run(c);
		}

		public static T Find<T>(string path) where T : Component => GameObject.Find(path).GetComponent<T>();
	}
}
