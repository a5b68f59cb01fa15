/*
 * Replaces its first child with one randomly chosen prefab and places it using the random ranges,
 * scaled up by 3.5.
 */
using System;
using UnityEngine;

public class ThemeSpawner : MonoBehaviour
{
    public GameObject[] objs;
    public RandomParameters data;
    // Use this for initialization
    void Start()
    {
        if(transform.childCount != 0)
            Destroy(transform.GetChild(0).gameObject);

        // The integer Random.Range excludes its max, so indexes 0 to Length-1 are drawn.
        int randomIndex = UnityEngine.Random.Range(0, objs.Length);
        GameObject o = Instantiate(objs[randomIndex], transform);
        o.transform.localScale = Vector3.one * 3.5f;
        o.transform.localPosition = Vector3.right * UnityEngine.Random.Range(data.xMin, data.xMax) +
            Vector3.up * UnityEngine.Random.Range(data.yMin, data.yMax) +
            Vector3.forward * UnityEngine.Random.Range(data.zMin, data.zMax);
        o.transform.localRotation = Quaternion.Euler(new Vector3(UnityEngine.Random.Range(data.rxMin, data.rxMax), UnityEngine.Random.Range(data.ryMin, data.ryMax), UnityEngine.Random.Range(data.rzMin, data.rzMax)));
        // This sets the final scale. Example: sMin 0.5 and sMax 1 give 1.75 to 3.5.
        o.transform.localScale = UnityEngine.Random.Range(data.sMin, data.sMax) * 3.5f * Vector3.one;
    }

}
