/*
 * Tests building a level from saved data, the gravity ramp, and the way level data is chosen by
 * index. A saved order holds entries split by "|"; each level is a ";"-separated list of pieces,
 * with fields split by "," and vector parts joined by "@". The tests check piece names, layers,
 * kinds, transforms and colours, and how the level settles onto the ground.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelIsBuiltFromTheSavedLevelOrder()
    {
        // The German culture uses a comma as its decimal separator, so this checks that "0.5"
        // still parses as one half.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Each piece gives its shape, position, scale, one more number and its kind; the
        // assertions below show that kind 0 makes a kill piece, 1 a save piece and 2 a coin.
        PlayerPrefs.SetString("level-order", "first|Q,0.5@0@1,0.2@0.4@0.2,90,0;S,-0.5@0.2@0,0.2@0.2@0.2,0,1;X,0@0.3@-1,1@1@1,0,2;");
        start();

        var kill = level.killBricks.Single().gameObject;
        Assert.Equal("Box(Clone)", kill.name);
        // Kill pieces sit on layer 9 and save pieces on layer 10.
        Assert.Equal((9, ObjectType.Kill), (kill.layer, kill.GetComponent<Brick>().type));
        Assert.Equal(new Vector3(0.5f, 0, 1), kill.transform.localPosition);
        Assert.Equal(new Vector3(0.2f, 0.4f, 0.2f), kill.transform.localScale);
        Assert.Equal(ColorManager.Color("#e8364f"), color(kill));
        var save = level.saveBricks.Single().gameObject;
        Assert.Equal(("Sphere(Clone)", 10, ObjectType.Save), (save.name, save.layer, save.GetComponent<Brick>().type));
        Assert.Equal(ColorManager.Color("#f0f0f0"), color(save));
        var coin = coinBody(level);
        Assert.Equal((9, ObjectColor.KillColor), (coin.layer, coin.GetComponent<ColoredObject>().color));
        Assert.Equal(Vector3.one * 0.2f, level.coins[0].transform.localScale);
        Assert.All(level.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
        // The lowest piece, 0.4 high, rests on y = 0.
        Assert.Equal(0.2f, level.transform.position.y, 4);
        // calculateBottom brings the save piece's base down to the level's height.
        level.calculateBottom();
        Assert.Equal(0.1f, level.transform.position.y, 4);
        // A second call replaces the pieces, since Single then finds exactly one kill piece and
        // one save piece.
        level.GenerateLevelWithCSV("B,0@0@0,1@1@1,0,0;S,0@0@0,1@1@1,0,1;");
        Assert.Equal((ObjectType.Kill, ObjectType.Save), (level.killBricks.Single().type, level.saveBricks.Single().type));
    }

    [Fact]
    public void GravityRampsInOverFiveSeconds()
    {
        Physics.gravity = Vector3.zero;
        start();
        steps(125);
        // After 125 steps gravity is near half of -9.81, and after 255 steps it has reached full
        // strength.
        Assert.InRange(Physics.gravity.y, -5.2f, -4.6f);
        steps(130);
        Assert.Equal(-9.81f, Physics.gravity.y, 4);
    }

    [Fact]
    public void LevelDataWrapsAroundAndKeepsProgress()
    {
        PlayerPrefs.SetString("level-order", "first|a|b|c");
        PlayerPrefs.SetString("bonus-level-order", "x|y");
        PlayerPrefs.SetInt("level", 4);
        PlayerPrefs.SetInt("bonus-level", 3);
        Scene.build();

        Assert.Equal((4, 3), (GameConfig.LevelToOpen, GameConfig.BonusLevelToOpen));
        var data = GameData.instance;
        // With "first|a|b|c", index 0 gives a and index 4 gives b, so the first entry is passed
        // over and indexes wrap over the other three (4 mod 3 = 1).
        Assert.Equal(new[] { "a", "b", "b", "y" }, new[] { data.getLevelData(0), data.getLevelData(1), data.getLevelData(4), data.getBonusLevelData(3) });
        Assert.Equal(("1,2", "b1,b2"), (data.getLevelData(-1), data.getBonusLevelData(-1)));
    }
}
