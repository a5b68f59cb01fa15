/*
 * Exposes the most recently awakened AdminItem through the static Instance field.
 */
using UnityEngine;

public class AdminItem : MonoBehaviour
{
	public static AdminItem Instance;

	void Awake ()
	{
		Instance = this;
	}
}
