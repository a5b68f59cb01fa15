/*
 * Tests the hole's trigger handling and the texture offset that follows the hole. enter and pull
 * send the hole trigger messages the way the engine would; pull first places the hole dx along x
 * from the piece and returns the velocity that the hole set. The expected pull grows with lift,
 * and offset moves the hole relative to the platform centre and then reads the platform material's
 * offset after updateOffset.
 */
using UnityEngine;
using Xunit;

public class HoleTests : GameTest
{
    void enter(GameObject piece) => scene.hole.gameObject.SendMessage("OnTriggerEnter", piece.GetComponent<Collider>());

    // The hole dx off along x from under the piece.
    Vector3 pull(GameObject piece, float dx)
    {
        var p = piece.transform.position;
        scene.hole.transform.position = new Vector3(p.x - dx, 0, p.z);
        scene.hole.gameObject.SendMessage("OnTriggerStay", piece.GetComponent<Collider>());
        return body(piece).velocity;
    }

    /// <summary>
    /// Lift rises by one for each 0.3 of height, so a piece at y = 0.3 gives lift 2 and doubles the
    /// expected pull.
    /// </summary>
    static float lift(GameObject piece) => 1 + piece.transform.position.y / 0.3f;

    [Fact]
    public void HolePullsByModeAndLayer()
    {
        start();
        var kill = level.killBricks[0].gameObject;
        var save = level.saveBricks[0].gameObject;
        enter(kill);
        enter(save);
        // In normal mode, entering makes a kill piece dynamic while a save piece stays kinematic.
        Assert.False(body(kill).isKinematic);
        Assert.True(body(save).isKinematic);
        var centre = pull(kill, 0);
        // Straight over the hole the pull points purely down, at 2.
        Assert.Equal((0, -2, 0), (centre.x, centre.y, centre.z));
        // One unit off centre, a kill piece is drawn back by 0.4 per unit of lift and a save piece
        // by 0.16; in bonus mode a save piece gets 1.36, and a coin that enters loses its Rotate
        // component.
        Assert.Equal(-0.4f * lift(kill), pull(kill, 1).x, 4);
        Assert.Equal(-0.16f * lift(save), pull(save, 1).x, 4);

        start(GameMode.Bonus);
        save = level.saveBricks[0].gameObject;
        var coin = coinBody(level);
        enter(save);
        enter(coin);
        Assert.False(body(save).isKinematic);
        Assert.Null(coin.GetComponent<Rotate>());
        Assert.Equal(-1.36f * lift(save), pull(save, 1).x, 4);
    }

    Vector2 offset(float x, float z)
    {
        var centre = level.platform.center.position;
        scene.hole.transform.position = new Vector3(centre.x + x, 0, centre.z + z);
        HoleOffset.Instance.updateOffset();
        return scene.platformMaterial.GetTextureOffset("_MainTex");
    }

    [Fact]
    public void TextureFollowsTheHoleAndShiftsOnTheNextLevel()
    {
        start();
        var centre = offset(0, 0);
        Assert.Equal(0.2505f, centre.x, 4);
        Assert.Equal(0.2506f, centre.y, 4);
        Assert.Equal(-0.2650f, scene.roadMaterial.GetTextureOffset("_MainTex").y, 4);
        Assert.Equal(0.0135f, offset(1, 0).x, 4);
        Assert.Equal(scene.platformMaterial.color, ColorManager.Color("#2b2d42"));

        clearLevel();
        // Clearing the level shifts the texture's y by 0.054875 at first, and after 130 steps it
        // is back at the centred value.
        Assert.Equal(0.2506f - 0.054875f, offset(0, 0).y, 4);
        steps(130);
        Assert.Equal(0.2506f, offset(0, 0).y, 4);
    }
}
