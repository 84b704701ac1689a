// Stand-in for Unity's LayerMask: NameToLayer over Unity's built-in layers.
using System;

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
	}
}
