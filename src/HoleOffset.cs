/*
 * Scrolls the platform and road textures so they track a hole transform across the current level's
 * platform. GameController level events reset the platform origin and extent that updateOffset
 * reads. A next-level transition also shifts the platform texture for a short time. Theme changes
 * recolor both materials from the palette in Normal mode and to a fixed color string in other
 * modes.
 */
using UnityEngine;

public class HoleOffset : MonoBehaviour {

    /// <summary>
    /// Awake sets this, so the instance that woke most recently is the one reachable here.
    /// </summary>
    public static HoleOffset Instance;

    public Material platformMaterial;
    public Material roadMaterial;
    public Transform hole;

    private Level _level;
    private Vector2 _origin;
    private Vector2 _size;
    private float _levelOffset = 0;

    private bool _enableRoad = false;

    private void Awake()
    {
        Instance = this;
    }

    void Start () {
        GameController.instance.onNewGame += handleNewGame;
        GameController.instance.onNextLevel += handleNextLevel;
        ColorPalette.Instance.onThemeChanged += handleThemeChanged;

        roadMaterial.SetTextureOffset("_MainTex", Vector2.up * -0.37f);
        handleThemeChanged();
    }


    private void handleThemeChanged()
    {
        if (GameConfig.Mode == GameMode.Normal)
        {
            platformMaterial.color = ColorPalette.Instance.GetMaterial(ObjectColor.DarkColor).color;
            roadMaterial.color = ColorPalette.Instance.GetMaterial(ObjectColor.DarkColor).color;
        }
        else
        {
            platformMaterial.color = ColorManager.Color("080808");
            roadMaterial.color = ColorManager.Color("080808");
        }
    }
    public void updateOffset()
    {
        // Takes the hole's x and z relative to the platform center, divides by the negated extent,
        // then halves. With the center at x 0, a hole at the right edge gives -0.5 and a hole at
        // the center gives 0.
        Vector2 pos = (Vector2)hole.position - _origin;
        pos.y = hole.position.z - _origin.y;

        pos.x /= -_size.x ;
        pos.y /= -_size.y;

        pos *= 0.5f;

        Vector2 roadPos = pos;


        pos.x = CheapMath.Remap(pos.x, -0.3934646f, 0.3934646f, 0.064f, 0.437f);
        pos.y = CheapMath.Remap(pos.y, -0.4437618f, 0.4424064f, 0.041f, 0.4595f);

        platformMaterial.SetTextureOffset("_MainTex", pos + Vector2.up * _levelOffset );

        roadPos.x = 0.232f;

        roadPos.y = CheapMath.Remap(roadPos.y, 0.5930386f, 1.676447f, 0.001f, 0.487f) ;

        roadMaterial.SetTextureOffset("_MainTex", roadPos );

    }

    private void handleNewGame(Level level)
    {
        _level = level;
        _origin = _level.platform.center.position;
        _origin.y = _level.platform.center.position.z;
        _size = Vector2.one;
        _size.x = _level.platform.right.position.x;
        _size.y = -(_level.platform.bot.position.z) + _origin.y;
    }

    /// <summary>
    /// On level advance the platform texture shifts by -0.054875 in y at once and returns after
    /// 2.535 seconds, while the road flag stays on for the first 1.95 seconds.
    /// </summary>
    private void handleNextLevel(Level level)
    {
        handleNewGame(level);
        setOffset();
        Moves.instance.executeWithDelay(deleteOffset, 2.535f);
        enableRoad();
        Moves.instance.executeWithDelay(disableRoad, 1.95f);
    }

    private void enableRoad()
    {
        _enableRoad = true;
    }

    private void disableRoad()
    {
        _enableRoad = false;
    }

    private void setOffset()
    {
        Debug.Log("set offset");
        _levelOffset = -0.054875f;
    }

    private void deleteOffset()
    {
        Debug.Log("delete offset");

        _levelOffset = 0f;
    }

}
