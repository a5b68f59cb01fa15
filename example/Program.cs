// The host's part: runs the engine loop on the example's scene and plays one game as a player
// would, printing what the game does.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    static Scene scene;
    static Level level;

    static void Main()
    {
        // A static event, so this printer stays subscribed through the Unload and the second load
        // below.
        InputFieldObject.OnValueUpdated += (key, text) => Console.WriteLine($"input {key} = {text}");
        load();
        Console.WriteLine($"graphics device: {scene.graphics.text}; coins in the shop: {scene.shopCoins.text}");
        // The maker's children are reached by index through childCount and GetChild; the scene
        // gives it two.
        foreach (Transform child in Enumerable.Range(0, scene.maker.childCount).Select(scene.maker.GetChild))
            Console.WriteLine($"level maker: {child.name} on layer {child.gameObject.layer}, {child.GetComponent<ColoredObject>().color}");
        // The text is set before onUpdate runs, so that call finds "2" in the field.
        scene.input.field.text = "2";
        scene.input.onUpdate();

        // The first level is kept here, since emptying its kill bricks moves the game to the next
        // level, and level may then be replaced.
        var first = level;
        // A copy is walked, because each fall goes through Level.brickFallen and the game then
        // reads killBricks again.
        foreach (var brick in first.killBricks.ToList())
            swallow(brick.gameObject);
        Console.WriteLine($"gate of the first level open: {!first.platform.gate.activeSelf}");
        // At the default 0.02 s a frame, 300 frames are 6 s of game time.
        steps(300);
        scene.hole.transform.position = level.platform.center.position;
        // HoleOffset is updated by hand after the hole moves, as Scene.swallow also does.
        HoleOffset.Instance.updateOffset();
        Console.WriteLine($"5 s on: gravity {Physics.gravity}, platform offset {offset()}");
        swallow(level.saveBricks[0].gameObject);

        GameConfig.Mode = GameMode.Bonus;
        // Destroys every object and coroutine; GameConfig's static mode and level numbers carry
        // over to the next load.
        EngineLoop.Unload();
        load();
        // GetComponentsInChildren returns an array, so pieces that the bonus round destroys as
        // they fall don't disturb this loop.
        foreach (var body in level.GetComponentsInChildren<Rigidbody>())
            swallow(body.gameObject);
    }

    static void load()
    {
        scene = Scene.build();
        // Cleared so the wait below ends on the new scene's level rather than the one from the
        // previous load.
        level = null;
        // Hooked again on each load, because Unload destroys the instances that the earlier
        // handlers were attached to.
        AnimationController.Instance.onNewLevel += l => {
            level = l;
            Console.WriteLine($"{GameConfig.Mode} level {(GameConfig.Mode == GameMode.Normal ? GameConfig.LevelToOpen : GameConfig.BonusLevelToOpen)} at z {l.transform.position.z}: "
                + $"{l.totalKills} kill, {l.totalSaves} save, {l.coins.Count} coin pieces, resting at y {l.transform.position.y:F2}");
        };
        ThemeController.Instance.onThemeChanged += theme => Console.WriteLine($"theme {theme}");
        // GameController defers newGame by a frame through Moves, so at least one step passes
        // before a level is announced.
        while (level == null)
            EngineLoop.Step();
        // After the game's own handlers, so the figures are the ones they left.
        GameController.instance.onGameOver += () => Console.WriteLine("game over");
        GameController.instance.onBonusEnd += () => Console.WriteLine(
            $"bonus end: {scene.totalCoins.text} bonus coins in all, {scene.shopCoins.text} in the shop");
        // One more frame, so the behaviours cloned with the level get their Start.
        steps(1);
    }

    static void steps(int count)
    {
        for (int i = 0; i < count; i++)
            EngineLoop.Step();
    }

    static string offset() => $"{scene.platformMaterial.GetTextureOffset("_MainTex")}, road {scene.roadMaterial.GetTextureOffset("_MainTex")}";

    static void swallow(GameObject piece)
    {
        // Read first, since a bonus round destroys the piece once it falls.
        var body = piece.GetComponent<Rigidbody>();
        scene.swallow(piece);
        Console.WriteLine($"swallowed {piece.name} on layer {piece.layer}: kinematic {body.isKinematic}, velocity {body.velocity}, "
            + $"platform offset {offset()}, bonus coins {scene.bonusCoins.text}");
        // A frame after each swallow, so Update and the waiting coroutines run on the new state.
        EngineLoop.Step();
    }
}
