using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the game's analytics events to Flurry.
/// </summary>
public class LANRIDORFlurry : MonoBehaviour
{
	public void pSetEventNameKeyVal(string eventName, string key, string value)
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>();
		parameters.Add(key, value);
		Analytics.MonoSingleton<Analytics.Flurry>.Instance.LogEvent(eventName, parameters);
	}

	/// <summary>
	/// The key is also the event's name.
	/// </summary>
	public void pSetEventKeyVal(string key, string value)
	{
		pSetEventNameKeyVal(key, key, value);
	}
}
