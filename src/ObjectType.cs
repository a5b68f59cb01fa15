/// <summary>
/// Two kinds of piece, Kill and Save, in that order.
/// </summary>
public enum ObjectType
{
	Kill,
	Save
}
