// Stand-in for Unity's Application: scene loading through the host, and OpenURL, which prints the
// address and opens nothing.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static string companyName { get; set; } = "DefaultCompany";
		public static string bundleIdentifier { get; set; } = "com.Company.ProductName";

		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void LoadLevel(int index) => LoadLevel(Engine.Scenes[index]);
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}
}
