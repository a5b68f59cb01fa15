/*
 * RandomParameters holds min/max ranges for position, Euler rotation and uniform scale. Randomizer
 * applies one draw from each range to its local transform once, on Start.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomParameters
{
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;
    public float zMin;
    public float zMax;

    public float rxMin;
    public float rxMax;
    public float ryMin;
    public float ryMax;
    public float rzMin;
    public float rzMax;

    public float sMin;
    public float sMax;
}

public class Randomizer : MonoBehaviour
{
    public RandomParameters data;
    // Use this for initialization
    void Start()
    {
        // Each axis is drawn on its own. Float Random.Range includes both ends, so an equal min
        // and max pins that axis.
        transform.localPosition = Vector3.right * UnityEngine.Random.Range(data.xMin, data.xMax) +
            Vector3.up * UnityEngine.Random.Range(data.yMin, data.yMax) +
            Vector3.forward * UnityEngine.Random.Range(data.zMin, data.zMax);
        transform.localRotation = Quaternion.Euler(new Vector3(UnityEngine.Random.Range(data.rxMin, data.rxMax), UnityEngine.Random.Range(data.ryMin, data.ryMax), UnityEngine.Random.Range(data.rzMin, data.rzMax)));
        transform.localScale = UnityEngine.Random.Range(data.sMin, data.sMax) * Vector3.one;
    }
}
