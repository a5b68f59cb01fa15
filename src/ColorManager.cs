/*
 * Turns a six-digit hex colour, with or without a leading '#', into an opaque Color by dividing
 * each two-digit pair by 255.
 */
using System;
using UnityEngine;

public static class ColorManager
{
	/// <summary>
	/// Reads "#rrggbb" or "rrggbb".
	/// </summary>
	public static Color Color (string hex)
	{
		hex = hex.TrimStart ('#');
		return new Color (channel (hex, 0), channel (hex, 2), channel (hex, 4), 1);
	}

	static float channel (string hex, int start)
	{
		return Convert.ToInt32 (hex.Substring (start, 2), 16) / 255f;
	}
}
