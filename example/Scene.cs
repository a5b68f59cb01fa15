// The host's part: the scene as a scene file would hold it, built inactive, then activated,
// and what the player's finger and physics do to a piece.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    public GravityField hole;
    public ObjectDetector detector;
    /// <summary>
    /// Shared with HoleOffset, which writes their texture offsets; Program reads those offsets
    /// back.
    /// </summary>
    public Material platformMaterial = new Material("Platform"), roadMaterial = new Material("Road");
    public Text bonusCoins, totalCoins, shopCoins, graphics;
    public Transform maker, themed, spawner, meteor, randomizer;
    public ParticleSystem sparkle;
    public InputFieldObject input;
    /// <summary>
    /// Parent of everything that add(name) creates; its active state decides when the scene wakes.
    /// </summary>
    readonly GameObject root = new GameObject("Scene");

    /// <summary>
    /// Sets the parent before anything is placed, so a localPosition that the caller sets later is
    /// relative to that parent.
    /// </summary>
    static GameObject add(string name, Transform parent)
    {
        var g = new GameObject(name);
        g.transform.parent = parent;
        return g;
    }

    GameObject add(string name) => add(name, root.transform);

    /// <summary>
    /// A physical piece with a renderer, a colour, a rigidbody and a box collider, which Program
    /// and swallow look up by type.
    /// </summary>
    static GameObject piece(string name, Transform parent)
    {
        var g = add(name, parent);
        g.AddComponent<Renderer>();
        g.AddComponent<ColoredObject>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<BoxCollider>();
        return g;
    }

    /// <summary>
    /// Makes a holder with the given name and a child "Text" under it, then returns that child's
    /// Text component.
    /// </summary>
    Text label(string name) => add("Text", add(name).transform).AddComponent<Text>();

    public static Scene build()
    {
        var s = new Scene();
        // Inactive while it is built, so AddComponent wakes nothing; every Awake waits until the
        // end, when all references are set.
        s.root.SetActive(false);
        var prefabs = add("Prefabs", s.root.transform);
        // Stays inactive even after the root is activated, so prefabs never get Awake or Start;
        // clones made by Instantiate with no parent are active.
        prefabs.SetActive(false);

        // Four shapes, each with a Brick; the coin is added after them and becomes the fifth entry
        // of Level.shapes.
        var shapes = new[] { "Box", "Sphere", "Cylinder", "Prism" }.Select(name => piece(name, prefabs.transform)).ToList();
        shapes.ForEach(shape => shape.AddComponent<Brick>());
        var coin = add("Coin", prefabs.transform);
        // A fifth of full size; the Body child's world scale follows it through lossyScale.
        coin.transform.localScale = Vector3.one * 0.2f;
        coin.AddComponent<Coin>();
        coin.AddComponent<ParticleSystem>();
        coin.AddComponent<Sparkle>();
        piece("Body", coin.transform).AddComponent<Rotate>();
        shapes.Add(coin);

        var level = add("Level", prefabs.transform).AddComponent<Level>();
        level.shapes = shapes.ToArray();
        // The level's platform and its markers: Center at its origin, Right one unit along x, Bot
        // 1.5 units back along z.
        var platform = level.platform = add("Platform", level.transform).AddComponent<Platform>();
        platform.center = add("Center", platform.transform).transform;
        platform.right = add("Right", platform.transform).transform;
        platform.right.localPosition = Vector3.right;
        platform.bot = add("Bot", platform.transform).transform;
        platform.bot.localPosition = Vector3.forward * -1.5f;
        platform.gate = add("Gate", platform.transform);
        var decor = add("Decor", platform.transform);
        for (int i = 0; i < 3; i++)
            add("Variant" + i, decor.transform);
        decor.AddComponent<Variant>();

        var holeObject = s.add("Hole");
        s.hole = holeObject.AddComponent<GravityField>();
        // A child one unit below the hole, so it follows wherever the hole is moved.
        s.detector = add("Detector", holeObject.transform).AddComponent<ObjectDetector>();
        s.detector.transform.localPosition = Vector3.down;

        var game = s.add("Game");
        game.AddComponent<Moves>();
        game.AddComponent<GameData>();
        var palette = game.AddComponent<ColorPalette>();
        // Seven materials, indexed 0 to 6 like ObjectColor and named after it; ColorPalette looks
        // them up by (int)color.
        palette.objectMaterials = Enumerable.Range(0, 7).Select(i => new Material(((ObjectColor)i).ToString())).ToArray();
        // Comma-separated colours, passed as they stand to Palette when a game starts.
        palette.colors = "#f0f0f0,#e8364f,#2b2d42,#8d99ae,#4ea8de";
        game.AddComponent<ThemeController>();
        var controller = game.AddComponent<GameController>();
        // Set while inactive, before GameController's Start subscribes to the detector and
        // schedules newGame; levels are built 4 units apart along z.
        controller.levelPrefab = level;
        controller.detector = s.detector;
        controller.levelDistance = 4;
        var coins = game.AddComponent<CoinMaster>();
        // Each Text is stored both in CoinMaster and in the Scene, where Program prints it.
        coins.bonusCoinText = s.bonusCoins = s.label("BonusCoins");
        coins.totalBonusCoinText = s.totalCoins = s.label("TotalCoins");
        coins.shopCoinText = s.shopCoins = s.label("ShopCoins");
        var offset = s.add("HoleOffset").AddComponent<HoleOffset>();
        offset.platformMaterial = s.platformMaterial;
        offset.roadMaterial = s.roadMaterial;
        offset.hole = holeObject.transform;
        s.add("Animation").AddComponent<AnimationController>();

        s.themed = s.add("Themed").transform;
        add("Theme0", s.themed);
        add("Theme1", s.themed);
        s.themed.gameObject.AddComponent<ThemedObject>();
        s.add("GraphicAPI").AddComponent<GraphicAPI>().text = s.graphics = s.label("Graphics");
        s.maker = s.add("LevelMaker").transform;
        // LevelMaker's children, each with a renderer and a colour, are made before the component
        // itself is added.
        foreach (var name in new[] { "Box", "save fall" })
        {
            var child = add(name, s.maker);
            child.AddComponent<Renderer>();
            child.AddComponent<ColoredObject>();
        }
        s.maker.gameObject.AddComponent<LevelMaker>();
        s.input = s.add("Input").AddComponent<InputFieldObject>();
        s.input.key = "level";
        s.input.field = s.input.gameObject.AddComponent<InputField>();

        // One set of bounds for both Randomizer and ThemeSpawner: x and z from -2 to 2, ryMax 360,
        // sMin 1 to sMax 2.
        var area = new RandomParameters { xMin = -2, xMax = 2, zMin = -2, zMax = 2, ryMax = 360, sMin = 1, sMax = 2 };
        s.meteor = s.add("Meteor").transform;
        s.meteor.gameObject.AddComponent<Meteor>();
        var star = s.add("Star");
        star.AddComponent<Rotate>();
        s.sparkle = star.AddComponent<ParticleSystem>();
        star.AddComponent<Sparkle>();
        s.randomizer = s.add("Randomizer").transform;
        s.randomizer.gameObject.AddComponent<Randomizer>().data = area;
        s.spawner = s.add("ThemeSpawner").transform;
        add("Placeholder", s.spawner);
        var spawner = s.spawner.gameObject.AddComponent<ThemeSpawner>();
        // The spawner's template sits under Prefabs, so the tree itself never wakes.
        spawner.objs = new[] { add("Tree", prefabs.transform) };
        spawner.data = area;

        // Wakes the scene: each component gets Awake and then OnEnable, a parent's components
        // before its children's; Start waits for the first EngineLoop.Step.
        s.root.SetActive(true);
        return s;
    }

    // The player moves the hole under the piece; the hole's trigger pulls it and it falls into the detector.
    public void swallow(GameObject piece)
    {
        var collider = piece.GetComponent<Collider>();
        // Places the hole under the piece at ground level, y 0; only x and z follow the piece.
        hole.transform.position = new Vector3(piece.transform.position.x, 0, piece.transform.position.z);
        HoleOffset.Instance.updateOffset();
        // The hole's trigger messages go to each of its components, GravityField among them, with
        // enter sent before stay.
        hole.gameObject.SendMessage("OnTriggerEnter", collider);
        hole.gameObject.SendMessage("OnTriggerStay", collider);
        // GameController listens to the detector through onObjectTriggerEnter and treats whatever
        // enters it as fallen.
        detector.gameObject.SendMessage("OnTriggerEnter", collider);
    }
}
