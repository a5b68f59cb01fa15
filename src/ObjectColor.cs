/// <summary>
/// In the order of Palette's colours; ColorPalette keeps one material for each.
/// </summary>
public enum ObjectColor
{
	SaveColor,
	KillColor,
	DarkColor,
	LightColor,
	DoorColor,
	WaterColor,
	HoleColor
}
