/*
 * Base for the game tests: the constructor clears the engine loop, PlayerPrefs and the shared
 * static state, and start rebuilds the scene in the chosen mode, records each new level and runs
 * four steps so that the first level exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts use statics and singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene afresh, as the game would, with PlayerPrefs emptied.
public abstract class GameTest
{
    protected Scene scene;
    protected Level level;

    protected GameTest()
    {
        EngineLoop.Unload();
        PlayerPrefs.DeleteAll();
        CoinMaster.LastCoins = 0;
        ThemeController.theme = 0;
        GameConfig.Mode = GameMode.Normal;
    }

    protected void start(GameMode mode = GameMode.Normal)
    {
        EngineLoop.Unload();
        GameConfig.Mode = mode;
        scene = Scene.build();
        AnimationController.Instance.onNewLevel += l => level = l;
        steps(4);
    }

    protected static void steps(int count)
    {
        for (int i = 0; i < count; i++)
            EngineLoop.Step();
    }

    protected static Rigidbody body(GameObject piece) => piece.GetComponent<Rigidbody>();

    protected static GameObject coinBody(Level level) => level.coins[0].transform.GetChild(0).gameObject;

    protected static Color color(GameObject piece) => piece.GetComponent<Renderer>().material.color;

    protected void clearLevel()
    {
        // The loop runs over a copy, so it is unaffected if swallowing changes killBricks.
        foreach (var brick in level.killBricks.ToList())
            scene.swallow(brick.gameObject);
    }
}
