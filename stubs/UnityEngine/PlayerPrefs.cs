// Stand-in for Unity's PlayerPrefs: typed values by key, in memory, and kept in a file when the
// host names one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// When a file is named, each set or delete rewrites the whole file at once, whereas Unity
	/// writes to disk on Save or when the application quits.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		/// <summary>The host: keep the values in this file (null: memory only). Loads what it holds.</summary>
		public static string File
		{
			get => file;
			set
			{
				file = value;
				values.Clear();
				if (file == null || !System.IO.File.Exists(file)) return;
				foreach (string[] p in System.IO.File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
					values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
						: p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
			}
		}

		static void Set(string key, object v) { values[key] = v; Save(); }
		static T Get<T>(string key, T defaultValue) => values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0f) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }

		public static void Save()
		{
			if (file == null) return;
			System.IO.File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + p.Key + "\t"
				+ (p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}
}
