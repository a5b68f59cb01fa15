/*
 * Plays its particle system after a random 0-5 second delay. It then restarts its own coroutine
 * after 10 to 20 seconds, so later plays come 10 to 25 seconds apart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sparkle : MonoBehaviour {

    Vector3 startPos;
    // Use this for initialization
    void Start () {
        startPos = transform.position;
        StartCoroutine(shine());
    }

    private IEnumerator shine()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0, 5f));
        GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(UnityEngine.Random.Range(10f, 20f));
        StartCoroutine(shine());
    }
}
