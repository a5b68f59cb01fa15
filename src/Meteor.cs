/*
 * Spins the object about a random axis at a random rate between 0.2 and 0.5, picked anew each time
 * it is enabled.
 */
using System;
using UnityEngine;

public class Meteor : MonoBehaviour
{
    Vector3 axis;
    float speed;
    private void OnEnable()
    {
        axis = new Vector3(UnityEngine.Random.Range(-1f,1f),UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
        speed = UnityEngine.Random.Range(2f, 5f) * 0.1f;
    }
    private void Update()
    {
        transform.RotateAround(axis, speed*Time.deltaTime);
    }

}
