/*
 * Tests the scene's supporting scripts: the palette and piece colours, themes, the level maker,
 * trigger and input events, decorations and the device label. Each test starts a scene, changes
 * one piece of shared state, such as the palette string, the theme or an input field's text, and
 * then reads the result off scene objects. Where values are random, only their ranges are checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
    [Fact]
    public void PaletteColoursTheMaterialsAndThePieces()
    {
        // An empty palette string falls back to fixed default colours for the save pieces, the
        // kill pieces and the hole.
        var palette = new Palette("");
        Assert.Equal(new[] { "#ffffff", "#ff1c7d", "#ffc301" }.Select(ColorManager.Color), new[] { palette.saveColor, palette.killColor, palette.holeColor });

        start();
        var kill = level.killBricks[0].gameObject;
        // newGame recolours pieces that already exist, and the kill piece takes the second palette
        // entry; ColorManager.Color is called here both with and without "#".
        ColorPalette.Instance.colors = "#000000,#111111,#222222,#333333,#444444";
        GameController.instance.newGame();
        Assert.Equal(ColorManager.Color("111111"), color(kill));

        start(GameMode.Bonus);
        Assert.Equal(ColorManager.Color("353535"), ColorPalette.Instance.GetMaterial(ObjectColor.HoleColor).color);
        Assert.Equal(ColorManager.Color("080808"), scene.platformMaterial.color);
    }

    [Fact]
    public void ThemedObjectShowsTheChildOfTheTheme()
    {
        ThemeController.theme = 1;
        start();
        // Theme 1 shows child 1 of the themed object and hides child 0, and setTheme(0) flips
        // them.
        Assert.Equal((false, true), (scene.themed.GetChild(0).gameObject.activeSelf, scene.themed.GetChild(1).gameObject.activeSelf));
        ThemeController.Instance.setTheme(0);
        Assert.Equal((true, false), (scene.themed.GetChild(0).gameObject.activeSelf, scene.themed.GetChild(1).gameObject.activeSelf));
    }

    [Fact]
    public void LevelMakerTurnsChildrenIntoBricks()
    {
        start();
        var box = scene.maker.GetChild(0).gameObject;
        var save = scene.maker.GetChild(1).gameObject;
        Assert.NotNull(box.GetComponent<Brick>());
        Assert.NotNull(box.GetComponent<BoxCollider>());
        // The maker gives a box child a Brick, a BoxCollider and a body of mass 0.001 on layer 9,
        // while the save child gets no body, only layer 10 and the save colour.
        Assert.Equal((9, 0.001f), (box.layer, body(box).mass));
        Assert.Null(body(save));
        Assert.Equal((10, ObjectColor.SaveColor), (save.layer, save.GetComponent<ColoredObject>().color));
    }

    [Fact]
    public void DetectorAndInputFieldRaiseTheirEvents()
    {
        start();
        GameObject stayed = null, left = null;
        scene.detector.onObjectTriggerStay += g => stayed = g;
        scene.detector.onObjectTriggerExit += g => left = g;
        var piece = level.killBricks[0].gameObject;
        scene.detector.gameObject.SendMessage("OnTriggerStay", piece.GetComponent<Collider>());
        scene.detector.gameObject.SendMessage("OnTriggerExit", piece.GetComponent<Collider>());
        Assert.Equal((piece, piece), (stayed, left));

        var update = ("", "");
        // OnValueUpdated is static, so it is assigned rather than subscribed; the field reports
        // its key, "level", along with the text typed.
        InputFieldObject.OnValueUpdated = (key, text) => update = (key, text);
        scene.input.field.text = "7";
        scene.input.onUpdate();
        Assert.Equal(("level", "7"), update);
    }

    [Fact]
    public void DecorationsMoveAndTheLabelShowsTheDevice()
    {
        start();
        // The label shows the graphics device's name, which the stub fixes as Null.
        Assert.Equal("Null", scene.graphics.text);
        var spawned = scene.spawner.GetChild(0);
        Assert.Equal((1, "Tree(Clone)"), (scene.spawner.childCount, spawned.name));
        // A spawned tree is scaled between 3.5 and 7, and the randomizer between 1 and 2, with its
        // x kept within ±2.
        Assert.InRange(spawned.localScale.x, 3.5f, 7f);
        Assert.InRange(scene.randomizer.localScale.x, 1f, 2f);
        Assert.InRange(scene.randomizer.localPosition.x, -2f, 2f);
        var turned = scene.meteor.rotation;
        // After 260 steps the meteor has turned and the sparkle has started playing.
        steps(260);
        Assert.NotEqual(turned, scene.meteor.rotation);
        Assert.True(scene.sparkle.isPlaying);
    }
}
