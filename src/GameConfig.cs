/*
 * Static settings shared across scenes: level index, levels to open, CSV text and game mode.
 */
using UnityEngine;

public static class GameConfig
{
	public static int LevelIndex = 0;
	public static int LevelToOpen;
	public static int BonusLevelToOpen;
	public static string CSV = string.Empty;
	public static GameMode Mode = GameMode.Normal;
}
