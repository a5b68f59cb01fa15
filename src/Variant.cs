using System;
using UnityEngine;

public class Variant : MonoBehaviour {
    /// <summary>
    /// Offset and index are shared by every Variant; the first to wake picks a start of 2, 3 or 4,
    /// and each new one and each enableNext step index by one so neighbours differ.
    /// </summary>
    static int Offset = -1;

    static int index;
    int count;

    private void Awake()
    {
        if (Offset==-1)
        {
            Offset = UnityEngine.Random.Range(2, 5);
            index = Offset;
        }
        index++;
    }


    // Use this for initialization
    void Start () {
        GameController.instance.onNextLevel += handleLevelWin;
        count = transform.childCount;
        enableNext();
    }

    private void enableNext()
    {
        // A shared index is stepped and wrapped here; with no children count is zero and the modulo throws.
        index = (index + 1) % count;
        for (int i = 0; i < count; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == index);
        }
        
    }

    private void handleLevelWin(Level l)
    {
        enableNext();
    }
}
