using UnityEngine;

/// <summary>
/// The time of day in hours (0..24); each full day adds one to GameController.Day.
/// </summary>
public class DayNightSurvival : MonoBehaviour
{
	public float time;
	// Game hours per real second.
	public float speed = 0.1f;

	void Update()
	{
		AddTime(Time.deltaTime * speed);
	}

	public void AddTime(float hours)
	{
		time += hours;
		while (time >= 24f) {
			time -= 24f;
			GameController.Instance.Day++;
		}
	}
}
