/*
 * Once the call passed to Moves.executeWithDelay runs, puts the coin's first child on layer 9 and
 * recolors it with the kill color.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Moves.instance.executeWithDelay (setLayer);
	}

	void setLayer(){
		transform.GetChild (0).gameObject.layer = 9;
		var color = transform.GetChild (0).GetComponent<ColoredObject> ();
		color.color = ObjectColor.KillColor;
		color.setMaterial ();
	}
	
}
