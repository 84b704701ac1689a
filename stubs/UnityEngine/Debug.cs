// Stand-in for Unity's Debug: log lines go to standard output, a line repeated at once shown
// once (as the editor's console collapses them).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static string last;

		static void Write(string line)
		{
			if (line == last) return;
			last = line;
			Console.WriteLine(line);
		}

		public static void Log(object message) => Write(Convert.ToString(message));
		public static void LogWarning(object message) => Write("Warning: " + message);
		public static void LogError(object message) => Write("Error: " + message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}
}
