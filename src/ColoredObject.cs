/*
 * Gives the renderer the palette material for its color slot on Start, and applies it again each
 * time the palette raises a theme change.
 */
using UnityEngine;

public class ColoredObject : MonoBehaviour {
    public ObjectColor color;

    void Start () {
        ColorPalette.Instance.onThemeChanged += handleThemeChanged;
        setMaterial();
    }

    private void handleThemeChanged()
    {
        setMaterial();
    }
	
	public void setMaterial()
    {
        Material mat = ColorPalette.Instance.GetMaterial(color);
        GetComponent<Renderer>().material = mat;
    }
}
