using UnityEngine;

/// <summary>
/// Whether the mission is won; a won game keeps score, XP and level over a new game.
/// </summary>
public class MissionCheck : MonoBehaviour
{
	private static MissionCheck _instance;
	public bool Win;

	public static MissionCheck Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<MissionCheck> ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Writes score, XP and level back after Replay has cleared PlayerPrefs.
	/// </summary>
	public void WinSave()
	{
		PlayerPrefs.SetInt("scores", GameController.Instance.scores);
		PlayerPrefs.SetInt("playerXP", GameController.Instance.playerXP);
		PlayerPrefs.SetInt("playerLVL", GameController.Instance.playerLVL);
	}
}
