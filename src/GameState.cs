/// <summary>
/// Whether the game is running or paused; PlayerData starts in Play.
/// </summary>
public enum GameState
{
	Play,
	Pause
}
