using UnityEngine;

/// <summary>
/// The level orders and the saved progress. Levels are separated by '|', the pieces of a level
/// by ';' as Level.GenerateLevelWithCSV reads them.
/// </summary>
public static class PlayerPrefsManager
{
	const string LevelOrderKey = "level-order";
	const string BonusLevelOrderKey = "bonus-level-order";
	const string LevelKey = "level";
	const string BonusLevelKey = "bonus-level";

	// The game's own levels; the first segment is held in GameData's FIRST and not played.
	const string Levels = "v1|" +
		"B,0@0@0.6,0.2@0.2@0.2,0,0;S,0.5@0@0,0.2@0.2@0.2,0,0;P,-0.5@0@0.2,0.2@0.3@0.2,45,0;C,0@0@-0.5,0.25@0.25@0.25,0,1;X,0.4@0.2@-0.9,1@1@1,0,2;|" +
		"C,0@0@0,0.2@0.4@0.2,0,0;B,0.5@0@0.5,0.2@0.2@0.2,30,1;B,-0.5@0@0.5,0.2@0.2@0.2,30,0;S,0@0@-0.6,0.25@0.25@0.25,0,1;|" +
		"P,0@0@0.6,0.3@0.2@0.3,45,0;B,-0.4@0@0,0.2@0.2@0.2,0,0;B,0.4@0@0,0.2@0.2@0.2,0,0;S,0@0@-0.6,0.2@0.2@0.2,0,1;X,0@0.2@-1,1@1@1,0,2;";
	const string BonusLevels =
		"B,-0.3@0@0,0.2@0.2@0.2,0,0;S,0.3@0@0,0.2@0.2@0.2,0,1;X,0@0.2@0.5,1@1@1,0,2;|" +
		"C,0@0@0.4,0.2@0.3@0.2,0,0;P,0@0@-0.4,0.3@0.2@0.3,0,1;X,0.4@0.2@0,1@1@1,0,2;X,-0.4@0.2@0,1@1@1,0,2;";

	public static string GetLevelOrder ()
	{
		return PlayerPrefs.GetString (LevelOrderKey, Levels);
	}

	public static string GetBonusLevelOrder ()
	{
		return PlayerPrefs.GetString (BonusLevelOrderKey, BonusLevels);
	}

	public static int GetLevel ()
	{
		return PlayerPrefs.GetInt (LevelKey, 0);
	}

	public static void SetLevel (int level)
	{
		PlayerPrefs.SetInt (LevelKey, level);
	}

	public static int GetBonusLevel ()
	{
		return PlayerPrefs.GetInt (BonusLevelKey, 0);
	}

	public static void SetBonusLevel (int level)
	{
		PlayerPrefs.SetInt (BonusLevelKey, level);
	}
}
