using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: does what the Unity player does on a phone. It loads the first scene, runs a first
	/// frame, then plays the commands read from standard input, one a line.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Console.OutputEncoding = Encoding.UTF8;
			PlayerPrefs.File = Path.Combine(Directory.GetCurrentDirectory(), "player.prefs");
			Start();
			string line;
			while ((line = Console.ReadLine()) != null)
				Commands.Run(line);
		}

		/// <summary>The engine's start: the scene loader set, the menu loaded and one frame run.</summary>
		public static void Start()
		{
			Engine.SceneLoader = Scenes.Load;
			Engine.Start();
			Engine.Frame();
		}
	}
}
