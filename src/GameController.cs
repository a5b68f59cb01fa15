using System;
using UnityEngine;

/// <summary>
/// Starts the game: builds the level for GameConfig.Mode and follows the objects that fall into
/// the hole. A retry or a bonus round loads the scene again.
/// </summary>
public class GameController : MonoBehaviour
{
	public static GameController instance;

	public SendLevel onNewGame;
	public SendLevel onNextLevel;
	public Action onGameOver;
	public Action onBonusEnd;
	public SendGameObject onObjectFallen;

	public Level levelPrefab;
	/// <summary>
	/// Under the hole: whatever enters it has fallen.
	/// </summary>
	public ObjectDetector detector;
	/// <summary>
	/// Along z, from one level to the next.
	/// </summary>
	public float levelDistance;

	Level _level;
	int _fallen;

	void Awake(){
		instance = this;
	}

	void Start () {
		detector.onObjectTriggerEnter += handleObjectFallen;
		// Deferred a frame, so every other Start has subscribed first.
		Moves.instance.executeWithDelay (newGame);
	}

	public void newGame ()
	{
		_fallen = 0;
		if (GameConfig.Mode == GameMode.Normal) {
			_level = buildLevel (GameData.instance.getLevelData (GameConfig.LevelToOpen), 0);
		} else {
			_level = buildLevel (GameData.instance.getBonusLevelData (GameConfig.BonusLevelToOpen), 0);
		}
		onNewGame?.Invoke (_level);
	}

	Level buildLevel (string data, float z)
	{
		Level level = Instantiate (levelPrefab);
		level.transform.position = Vector3.forward * z;
		level.GenerateLevelWithCSV (data);
		level.enableLevel ();
		return level;
	}

	void handleObjectFallen (GameObject obj)
	{
		onObjectFallen?.Invoke (obj);

		if (GameConfig.Mode == GameMode.Bonus) {
			Destroy (obj);
			_fallen++;
			if (_fallen == _level.totalKills + _level.totalSaves + _level.coins.Count) {
				GameConfig.BonusLevelToOpen++;
				PlayerPrefsManager.SetBonusLevel (GameConfig.BonusLevelToOpen);
				onBonusEnd?.Invoke ();
			}
			return;
		}

		Brick brick = obj.GetComponent<Brick> ();
		if (obj.layer == 10) {
			onGameOver?.Invoke ();
		} else if (obj.layer == 9 && brick != null) {
			_level.brickFallen (brick);
			if (_level.killBricks.Count == 0) {
				nextLevel ();
			}
		} else {
			Destroy (obj);
		}
	}

	void nextLevel ()
	{
		GameConfig.LevelToOpen++;
		PlayerPrefsManager.SetLevel (GameConfig.LevelToOpen);
		_level = buildLevel (GameData.instance.getLevelData (GameConfig.LevelToOpen), _level.transform.position.z + levelDistance);
		onNextLevel?.Invoke (_level);
	}
}
