/*
 * Keeps the theme number in a static field, so it lasts through a scene reload, and announces it
 * again through onThemeChanged at each new game.
 */
using System;
using UnityEngine;

public class ThemeController : MonoBehaviour
{
	public static ThemeController Instance;
	public static int theme;
	public Action<int> onThemeChanged;

	void Awake(){
		Instance = this;
	}

	void Start () {
		GameController.instance.onNewGame += handleNewGame;
	}

	public void setTheme (int theme)
	{
		ThemeController.theme = theme;
		onThemeChanged?.Invoke (theme);
	}

	void handleNewGame (Level level)
	{
		setTheme (theme);
	}
}
