using UnityEngine;
using Xunit;

public class SlipTests : GameTest
{
    [Fact]
    public void LightShowsTheAimingLinesForSixShotsOnly()
    {
        WriteProfile(unlocked: 2, light: 1);
        StartGame();
        StartLevel(99, 625);
        Tap(69, 121);
        Frames(60);
        Tap(45, 506);
        Assert.Equal(0, Main.LightCount);
        Frames(1);
        Assert.True(Game.GameGun.gLine.LineGO.active);

        for (int shot = 1; shot <= 6; shot++)
        {
            Tap(320, 145);
            Until(() => !Game.GameShot);
            Until(() => Game.GameShot);
            Frames(1);
            Assert.Equal(shot < 6, Game.GameGun.gLine.LineGO.active);
        }
    }

    [Fact]
    public void GameOverShowsLevelTenWithBothDigits()
    {
        WriteProfile(unlocked: 10);
        StartGame();
        StartLevel(535, 770);
        Assert.Equal(9, Main.CurentLivel);
        Key(KeyCode.F4);
        Until(() => Main.MenuLobbyStatus == "MenuGameOver");
        Frames(1);
        Assert.Equal("10", Shown(Game.LevelNum));
    }

    [Fact]
    public void TheScoreCounterShowsTheLowEightDigitsOfALongerScore()
    {
        WriteProfile(unlocked: 2, score: 123456789);
        StartGame();
        StartLevel(99, 625);
        Assert.Equal("23456789", Shown(Game.GameScoreCount));
    }
}
