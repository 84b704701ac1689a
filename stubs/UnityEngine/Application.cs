// Stand-in for Unity's Application: scene loading through the host, and OpenURL, which prints the
// address and opens nothing.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string companyName { get; set; } = "DefaultCompany";
		public static string bundleIdentifier { get; set; } = "com.Company.ProductName";

		public static void LoadLevel(string name)
		{
			if (Array.IndexOf(Engine.Scenes, name) >= 0) Engine.pendingScene = name;
			else Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
		}

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < Engine.Scenes.Length) LoadLevel(Engine.Scenes[index]);
			else Debug.LogError("Scene with build index: " + index + " couldn't be loaded because it has not been added to the build settings");
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}
}
