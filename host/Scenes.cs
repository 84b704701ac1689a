using System;
using UnityEngine;

namespace Host
{
	/// <summary>The scenes in build order, which Application.LoadLevel asks for by name or index.</summary>
	public static class Scenes
	{
		public static void Load(string name)
		{
			Console.WriteLine("Scene: " + name);
			if (name == "menu") MenuScene.Build();
			else if (name == "game") GameScene.Build();
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}
	}
}
