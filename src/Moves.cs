using System;
using System.Collections;
using UnityEngine;

public class Moves : MonoBehaviour
{
	public static Moves instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// Runs the action after the delay in game time; a delay of 0 waits for the next frame.
	/// </summary>
	public void executeWithDelay (Action action, float delay = 0)
	{
		StartCoroutine (execute (action, delay));
	}

	IEnumerator execute (Action action, float delay)
	{
		yield return new WaitForSeconds (delay);
		action ();
	}
}
