/// <summary>
/// A delegate type for events that pass a Level, such as onNewGame.
/// </summary>
public delegate void SendLevel (Level level);
