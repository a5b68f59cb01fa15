/*
 * Holds one level's bricks and coins. They are either built from a semicolon-separated record
 * string or gathered from existing child Bricks and split by layer into save and kill lists.
 * Starting the level ramps global gravity up from zero over five seconds. GenerateLevelWithCSV
 * spawns objects kinematic, then moves the level so its lowest object sits on world y 0.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;



public class Level : MonoBehaviour
{
    public GameObject objectPrefab;
    public Transform bottom;
    public GameObject[] shapes;
    public int index;
    public Platform platform;

    public int totalSaves { get; private set; }
    public int totalKills { get; private set; }
    public List<Brick> saveBricks { get; private set; }
    public List<Brick> killBricks { get; private set; }
    public List<Coin> coins { get; private set; }



    void Start()
    {
        StartCoroutine(grav());
    }

    public void enableLevel()
    {
        gameObject.SetActive(true);
        collectBricks();
    }

    private void collectBricks()
    {
        // GetComponentsInChildren skips inactive objects by default, so enableLevel activates the
        // level before collecting. Any layer other than 10 goes to the kill list.
        Brick[] bricks = transform.GetComponentsInChildren<Brick>();
        saveBricks = new List<Brick>();
        killBricks = new List<Brick>();
       
        foreach (Brick b in bricks)
        {
            if(b.gameObject.layer == 10)
                saveBricks.Add(b);
            else
                killBricks.Add(b);
            b.GetComponent<Rigidbody>().WakeUp();
        }
        totalKills = killBricks.Count;
        totalSaves = saveBricks.Count;
    }

    public void GenerateLevelWithCSV(string levelData)
    {
        saveBricks = new List<Brick>();
        killBricks = new List<Brick>();
        coins = new List<Coin>();
        string[] records = levelData.Split(';');

        float minY = 999;
        float minScale = 0;
        // Records read type,x@y@z,sx@sy@sz,rotY,kind. The loop skips the last piece after
        // splitting on ';', so each record must end with ';'. Example: "B,0@1@0,1@1@1,45,1;" makes
        // a save brick of shape 0 turned 45 degrees.
        for (int i = 0; i < records.Length - 1; i++)
        {
            string[] raw = records[i].Split(',');
            string[] pos = raw[1].Split('@');
            string[] scale = raw[2].Split('@');
            int type = GetShapeIndex(raw[0]);
            Vector3 p = new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture), float.Parse(pos[1], CultureInfo.InvariantCulture), float.Parse(pos[2], CultureInfo.InvariantCulture));
            Vector3 s = new Vector3(float.Parse(scale[0], CultureInfo.InvariantCulture), float.Parse(scale[1], CultureInfo.InvariantCulture), float.Parse(scale[2], CultureInfo.InvariantCulture));

            GameObject g = Instantiate(shapes[type], transform);
            g.transform.localPosition = p;
            // Shape 4 keeps its prefab rotation and scale, but its scale field is still parsed
            // above and must be numeric.
            if (type != 4)
            {
                g.transform.rotation = Quaternion.Euler(0, float.Parse(raw[3], CultureInfo.InvariantCulture), 0);
                g.transform.localScale = s;
            }
            float yPos = -transform.position.y + g.transform.position.y;
            if (yPos < minY)
            {
                minY = yPos;
                minScale = g.transform.lossyScale.y;
            }
            // Kind "0" is kill and "1" is save. Kind "2" is a coin: its first child takes the kill
            // layer and color, and that child's Rigidbody is the one made kinematic below. Any
            // other kind only gets layer 10.
            g.layer = raw[4] == "0"?9:10;
            if (raw[4] == "0")
            {
                Brick b =g.GetComponent<Brick>();
                b.type = ObjectType.Kill;
                b.gameObject.layer = 9;
                b.GetComponent<ColoredObject>().color = ObjectColor.KillColor;
                killBricks.Add(b);
            }
            else if (raw[4] == "1")
            {
                Brick b = g.GetComponent<Brick>();
                b.type = ObjectType.Save;
                b.gameObject.layer = 10;
                b.GetComponent<ColoredObject>().color = ObjectColor.SaveColor;
                saveBricks.Add(b);
            }
            else if(raw[4] == "2")
            {
                Coin c = g.GetComponent<Coin>();
                g = g.transform.GetChild(0).gameObject;
                g.layer = 9;
                g.GetComponent<ColoredObject>().color = ObjectColor.KillColor;
                coins.Add(c);
            }

            Rigidbody r = g.GetComponent<Rigidbody>();

            r.constraints = RigidbodyConstraints.None;
            r.isKinematic = true;
        }
        // Example: minY -2 and minScale 1 set y to 2.5, which puts that object's center at 0.5 and
        // its bottom near 0.
        Vector3 o = transform.position;
        o.y = -minY + 0.5f * minScale;
        transform.position = o;
    }

    private float _scale = 0.08f;
    private int[] _dimentions = new int[] { 5, 5, 5 };


    public void build(string data)
    {
    }




    /// <summary>
    /// Gravity rises linearly from zero to 9.81 downward over five seconds. Lerp clamps a final
    /// factor above 1, and the change affects every Rigidbody in the scene.
    /// </summary>
    private IEnumerator grav()
    {
        float animtime = 5f;
        float t = 0;
        while (t<animtime)
        {
            yield return null;

            t += Time.deltaTime;
            var a = t / animtime;
            Physics.gravity = Vector3.Lerp(Vector3.zero, Vector3.down * 9.81f,a);
        }
    }

    /// <summary>
    /// Any exception, such as from a null kill list, is swallowed. Destroy takes effect at frame
    /// end, so Remove still finds the brick.
    /// </summary>
    public void brickFallen(Brick b)
    {
        try
        {
            Destroy(b.gameObject);
            killBricks.Remove(b);
        }
        catch (Exception)
        {
        }
    }

    private int GetShapeIndex(string s)
    { 
        switch (s)
        {   
            case "B": return 0;
            case "S": return 1;
            case "C": return 2;
            case "P": return 3;
            case "X": return 4;
            default: return 0;
        }
    }

    /// <summary>
    /// Raises the level by the smallest origin-minus-brick height among save bricks plus half that
    /// brick's x scale, and names the level with that amount. With no save bricks, lowest stays
    /// null, and the caught exception leaves the level in place.
    /// </summary>
    public void calculateBottom()
    {
        collectBricks();
        Transform lowest = null;
        float distance = 999999;

        foreach (Brick b in saveBricks)
        {
            if (lowest == null)
                lowest = b.transform;
            {
                float dist = transform.position.y - b.transform.position.y;
                Debug.Log(dist);
                if (dist < distance)
                {
                    distance = dist;
                    lowest = b.transform;
                }
            }
        }

        try
        {
            Debug.Log("distance " + distance +"   " + lowest.lossyScale.x);
            transform.position = transform.position + Vector3.up * (distance+lowest.lossyScale.x * .5f);
            name = (distance + lowest.lossyScale.x * .5f).ToString();
        }
        catch(Exception e)
        {
            Console.WriteLine(e);
        }
    }

}
