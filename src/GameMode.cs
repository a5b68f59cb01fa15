/// <summary>
/// Picks which round GameController builds: a Normal level or a Bonus level.
/// </summary>
public enum GameMode
{
	Normal,
	Bonus
}
