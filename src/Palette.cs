/*
 * Builds a set of colors from a comma-separated string. When fewer than five entries are given, it
 * uses a built-in list instead.
 */
using System;
using UnityEngine;

public class Palette
{
	public Color saveColor;
	public Color killColor;
	public Color darkColor;
	public Color lightColor;
	public Color doorColor;
	public Color waterColor;
	public Color holeColor;

	public Palette (string s)
	{
		var array = s.Split (new []{ ',' });

		if (array.Length < 5) {
			array = "#ffffff,#ff1c7d,#ffc301,#fff310,#7cc8ff".Split (new []{ ',' });
		}

		killColor = ColorManager.Color (array [1]);
		saveColor = ColorManager.Color (array [0]);
		darkColor = ColorManager.Color (array [2]);
		lightColor = ColorManager.Color (array [3]);
		// The door color reuses the kill color. The hole color reuses the dark color except in
		// bonus mode.
		doorColor = killColor;
		waterColor = ColorManager.Color (array [4]);

		holeColor = darkColor;
		if (GameConfig.Mode == GameMode.Bonus) {
			holeColor = ColorManager.Color ("353535");
		}
	}
}
