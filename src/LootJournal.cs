using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The message lines on screen (pickups, refusals), newest last.
/// </summary>
public class LootJournal : MonoBehaviour
{
	public int maxLines = 4;
	private List<string> lines = new List<string>();

	public void AddText(string text)
	{
		lines.Add(text);
		if (lines.Count > maxLines)
			lines.RemoveAt(0);
		GetComponent<Text>().text = string.Join("\n", lines.ToArray());
	}

	/// <summary>
	/// A pickup line; shown the same way.
	/// </summary>
	public void AddText(string text, bool isLoot)
	{
		AddText(text);
	}
}
