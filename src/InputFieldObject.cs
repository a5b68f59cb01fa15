/*
 * When subscribed, raises the static OnValueUpdated with this field's key and current text.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputFieldObject : MonoBehaviour
{
	public static SendCouple OnValueUpdated;
	public string key;
	public InputField field;

		
	public void onUpdate(){
		OnValueUpdated ?.Invoke (key, field.text);
	}
}
