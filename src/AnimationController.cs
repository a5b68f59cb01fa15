/*
 * Rebroadcasts the game controller's new-game and next-level events as onNewLevel. Before it
 * switches to the new level, it opens the previous level's platform gate.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
	public static AnimationController Instance;

	public SendLevel onNewLevel;
	public SendLevel onNextLevel;

	Level _level;

	void Awake(){
		Instance = this;
	}

	void Start () {
		GameController.instance.onNewGame += handleNewGame;
		GameController.instance.onNextLevel += handleNewGame;
	}

	void handleNewGame (Level level)
	{
		// On the first call there is no previous level yet, so no gate is opened.
		if (_level != null) {
			_level.platform.openGate ();
		}
		_level = level;
		if (onNewLevel != null) {
			onNewLevel (level);
		}
	}
	
}
