// Stand-in for Unity's Resources: Load gives what the host registered under that path, else null.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>The host: an asset that Load finds under this path.</summary>
		public static void Register(string path, Object asset) => assets[path] = asset;
		public static Object Load(string path) => assets.TryGetValue(path, out Object o) && o ? o : null;
	}
}
