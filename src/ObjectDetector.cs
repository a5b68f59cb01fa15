/*
 * Relays Unity trigger enter, stay and exit events to the matching delegates, passing the other
 * collider's GameObject.
 */
using UnityEngine;

public class ObjectDetector : MonoBehaviour
{
    public SendGameObject onObjectEnter;
    public SendGameObject onObjectStay;
    public SendGameObject onObjectExit;

    public SendGameObject onObjectTriggerEnter;
    public SendGameObject onObjectTriggerStay;
    public SendGameObject onObjectTriggerExit;

    private void OnTriggerEnter(Collider other)
    {
        // Invoking a delegate with no subscribers throws, so an event that nobody listens to is
        // skipped.
        if (onObjectTriggerEnter != null)
        {
            onObjectTriggerEnter(other.gameObject);
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (onObjectTriggerStay != null)
        {
            onObjectTriggerStay(other.gameObject);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (onObjectTriggerExit != null)
        {
            onObjectTriggerExit(other.gameObject);
        }
    }
}
