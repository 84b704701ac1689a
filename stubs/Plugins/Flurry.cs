// Stand-in for the Flurry analytics plug-in: a service, not rebuilt. Events are printed, nothing is sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Analytics
{
	public class MonoSingleton<T> where T : new()
	{
		static T instance;

		public static T Instance => instance == null ? instance = new T() : instance;
	}

	public class Flurry
	{
		public void LogEvent(string eventName, Dictionary<string, string> parameters) =>
			Console.WriteLine("Flurry event: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));

		public void EndLogEvent(string eventName) => Console.WriteLine("Flurry end event: " + eventName);
	}
}
