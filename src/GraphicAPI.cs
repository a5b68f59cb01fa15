using UnityEngine;
using UnityEngine.UI;

public class GraphicAPI : MonoBehaviour
{
	public Text text;

	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so the label always shows the backend currently in use.
		text.text = SystemInfo.graphicsDeviceType.ToString ();
	}
}
