using System;
using UnityEngine;

public class ColorPalette : MonoBehaviour
{
	public static ColorPalette Instance;

	/// <summary>
	/// One material for each ObjectColor, in its order.
	/// </summary>
	public Material[] objectMaterials;
	/// <summary>
	/// The palette's colours, comma-separated, as Palette reads them.
	/// </summary>
	public string colors;
	public Action onThemeChanged;

	void Awake(){
		Instance = this;
	}

	void Start () {
		GameController.instance.onNewGame += handleNewGame;
	}

	public Material GetMaterial (ObjectColor color)
	{
		return objectMaterials [(int)color];
	}

	void handleNewGame (Level level)
	{
		// Built on each new game, as Palette reads the mode.
		var palette = new Palette (colors);
		var list = new []{ palette.saveColor, palette.killColor, palette.darkColor, palette.lightColor, palette.doorColor, palette.waterColor, palette.holeColor };
		for (int i = 0; i < list.Length; i++) {
			objectMaterials [i].color = list [i];
		}
		onThemeChanged?.Invoke ();
	}
}
