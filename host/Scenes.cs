using System;

namespace Host
{
	/// <summary>The scenes in build order, which Application.LoadLevel asks for by name or index.</summary>
	public static class Scenes
	{
		public static void Load(string name)
		{
			Console.WriteLine("Scene: " + name);
			if (name == "menu") MenuScene.Build();
			else GameScene.Build();
		}
	}
}
