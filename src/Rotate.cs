/*
 * Spins the object about an up axis and bobs it between its start height and one unit above, timed
 * by real time since startup.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    float _time;

    Vector3 startPos;
    void Start ()
    {
        startPos = transform.localPosition;
    }
	
	void Update ()
    {
        _time += Time.deltaTime;



        transform.RotateAround(Vector3.up,Mathf.PI * Time.deltaTime);

        transform.localPosition = startPos + (Vector3.up* (1+Mathf.Sin(Mathf.PI * Time.realtimeSinceStartup))*0.5f);
    }
}
