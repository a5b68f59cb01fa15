/*
 * At Awake, reads the stored normal and bonus level orders and the levels to open into GameConfig.
 * It splits each order on '|' into entries and returns an entry by index, wrapping past the end.
 */
using System;
using UnityEngine;

public class GameData : MonoBehaviour
{
	public static GameData instance;
	static string DATA, BONUSDATA, FIRST;
	static string[] levels;
	static string[] bonusLevels;
	const string DataKey = "data-key";

	void Awake(){
		DATA = PlayerPrefsManager.GetLevelOrder ();
		BONUSDATA = PlayerPrefsManager.GetBonusLevelOrder ();
		GameConfig.LevelToOpen = PlayerPrefsManager.GetLevel ();
		GameConfig.BonusLevelToOpen = PlayerPrefsManager.GetBonusLevel ();
		instance = this;
		buildData ();
		buildBonusData ();
	}

	/// <summary>
	/// The first '|' segment goes to FIRST and is kept out of levels.
	/// </summary>
	void buildData(){
		var words = DATA.Split (new char[]{ '|' });
		FIRST = words [0];
		// With no '|', levels is empty and the modulo in getLevelData divides by zero.
		levels = new string[words.Length - 1];
		for (int i = 1; i < words.Length; i++) {
			levels [i - 1] = words [i];
		}
	}

	void buildBonusData(){		
		bonusLevels = BONUSDATA.Split (new char[]{ '|' });
	}

	public string getLevelData (int level)
	{
		if (level == -1) {
			return "1,2";	
		}
		// Index -1 returns a fixed pair. Any other index wraps, so with 4 levels, level 5 gives
		// levels[1].
		int lvl = level % levels.Length;

		return levels [lvl];
	}

	public string getBonusLevelData (int level)
	{
		if (level == -1) {
			return "b1,b2";	
		}
		int lvl = level % bonusLevels.Length;

		return bonusLevels [lvl];
	}

	static void SetData (string data)
	{
		PlayerPrefs.SetString (DataKey, data);
	}

	static string GetData ()
	{
		return PlayerPrefs.GetString (DataKey, "");
	}
}
