/*
 * Tests how play moves between levels and modes in a freshly built scene: clearing every kill
 * piece opens the next level, swallowing a save piece ends the game, a bonus round counts each
 * swallowed piece into the coin display and banks the coins when the last one goes, and coins are
 * spent only when the balance covers the price. Each test calls start, drives the game by having
 * the scene swallow pieces, and checks the level that onNewLevel recorded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameFlowTests : GameTest
{
    /// <summary>
    /// Single throws unless exactly one child is active, so every call also checks that one
    /// variant, and only one, is shown.
    /// </summary>
    static int shown(Transform variants) => Enumerable.Range(0, variants.childCount).Single(i => variants.GetChild(i).gameObject.activeSelf);

    [Fact]
    public void LastKillPieceBringsTheNextLevel()
    {
        start();
        var first = level;
        // Child 4 of the platform holds the variants, and this same transform is read again after
        // the level changes to see that the shown variant moved on.
        var variants = first.platform.transform.GetChild(4);
        var variant = shown(variants);
        var coin = first.coins[0];
        // Swallowing the coin's body leaves the coin with no children, and the level stays the
        // first one, since only kill pieces count toward clearing.
        scene.swallow(coinBody(first));
        Assert.Equal(0, coin.transform.childCount);
        Assert.Same(first, level);

        clearLevel();
        Assert.NotSame(first, level);
        // The next level sits at z = 4, and both the config and the saved "level" preference go
        // from 0 to 1.
        Assert.Equal(4, level.transform.position.z);
        Assert.Equal((1, 1), (GameConfig.LevelToOpen, PlayerPrefs.GetInt("level")));
        Assert.False(first.platform.gate.activeSelf);
        Assert.True(level.platform.gate.activeSelf);
        Assert.NotEqual(variant, shown(variants));
        // After one step the new platform shows a different variant from the one now shown on the
        // first platform.
        steps(1);
        Assert.NotEqual(shown(variants), shown(level.platform.transform.GetChild(4)));
    }

    [Fact]
    public void SavePieceEndsTheGame()
    {
        start();
        var over = false;
        GameController.instance.onGameOver += () => over = true;
        var first = level;
        // A save piece fires onGameOver at once, keeps the same level and leaves LevelToOpen at 0.
        scene.swallow(level.saveBricks[0].gameObject);
        Assert.True(over);
        Assert.Same(first, level);
        Assert.Equal(0, GameConfig.LevelToOpen);
    }

    [Fact]
    public void BonusRoundCountsEachPieceAndBanksTheCoins()
    {
        // Starting from 2 shows that the round adds to the earlier total: with n pieces the
        // display reads 2 + n − 1 before the last one, and at the end the total reads 2 + n while
        // the bank and the shop show n.
        CoinMaster.LastCoins = 2;
        start(GameMode.Bonus);
        var ended = false;
        GameController.instance.onBonusEnd += () => ended = true;
        var pieces = level.GetComponentsInChildren<Rigidbody>();
        // Every kill, save and coin piece carries one Rigidbody, so the body count is the piece
        // count.
        Assert.Equal(level.totalKills + level.totalSaves + level.coins.Count, pieces.Length);
        Assert.True(scene.bonusCoins.transform.parent.gameObject.activeSelf);
        foreach (var piece in pieces.SkipLast(1))
            scene.swallow(piece.gameObject);
        Assert.False(ended);
        Assert.Equal((2 + pieces.Length - 1).ToString(), scene.bonusCoins.text);

        scene.swallow(pieces.Last().gameObject);
        Assert.True(ended);
        Assert.Equal((1, 1), (GameConfig.BonusLevelToOpen, PlayerPrefs.GetInt("bonus-level")));
        Assert.Equal(pieces.Length, CoinMaster.GetCoin());
        Assert.Equal((2 + pieces.Length).ToString(), scene.totalCoins.text);
        Assert.Equal(pieces.Length.ToString(), scene.shopCoins.text);
    }

    [Fact]
    public void CoinsAreSpentOnlyWhenThereAreEnough()
    {
        start();
        CoinMaster.AddCoin(5);
        // A price above the balance fails and leaves 5, while an exact price succeeds and takes
        // both the shop display and the saved "con_key" to 0.
        Assert.False(CoinMaster.UseCoin(6));
        Assert.Equal(5, CoinMaster.GetCoin());
        Assert.True(CoinMaster.UseCoin(5));
        Assert.Equal(("0", 0), (scene.shopCoins.text, PlayerPrefs.GetInt("con_key")));
    }
}
