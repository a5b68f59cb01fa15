/// <summary>
/// A delegate type that carries a key and its string value.
/// </summary>
public delegate void SendCouple (string key, string value);
