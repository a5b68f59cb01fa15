/*
 * A level's platform, with its marker transforms and a gate that openGate hides by deactivating
 * it.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
	public Transform center, right, bot;
	public GameObject gate;

	public void openGate ()
	{
		gate.SetActive (false);
	}
}
