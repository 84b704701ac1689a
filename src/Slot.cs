/// <summary>
/// Clothes slots of the player.
/// </summary>
public enum Slot
{
	head,
	body,
	lags,
	hand,
	steps
}
