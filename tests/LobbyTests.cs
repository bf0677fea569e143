using System.IO;
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest
{
    [Fact]
    public void StartPlaysTheIntroLoadsSceneOneAndOpensTheMainMenuWithAFreshProfile()
    {
        Scenes.Build("0");
        Frames(30);
        // After 30 frames the intro is still running, so the movie object exists and Main does not
        // yet.
        Assert.NotNull(GameObject.Find("PlayMovie"));
        Assert.Null(GameObject.Find("Main"));
        Assert.Contains("Gs_logo_iPad.mp4", Log);

        // Main appears only once the intro is over, and by then the movie object is gone.
        Until(() => GameObject.Find("Main") != null);
        Assert.Null(GameObject.Find("PlayMovie"));
        Until(() => Main.MenuStatus == "MenuLobby");
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);
        // The tag is matched as spelled. This is the exact text a new profile file starts with.
        Assert.StartsWith("<Prifile>", File.ReadAllText(ProfileFile));
        Assert.Equal(1, Main.StatusMap[0]);
        Assert.Equal(0, Main.StatusMap[1]);
    }

    [Fact]
    public void MainMenuOpensEachScreenAndComesBack()
    {
        StartGame();
        Tap(320, 126);
        Assert.Equal("MenuSelectLevel", Main.MenuLobbyStatus);
        Tap(131, 126);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);

        Tap(131, 1035);
        Assert.Equal("MenuCredits", Main.MenuLobbyStatus);
        Tap(400, 400);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);

        Tap(131, 126);
        Assert.Equal("MenuOptions", Main.MenuLobbyStatus);
        Tap(131, 126);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);

        Tap(509, 126);
        Assert.Equal("MenuTrophy", Main.MenuLobbyStatus);
        Tap(131, 126);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);
    }

    [Fact]
    public void LevelListStartsAnUnlockedLevelAndIgnoresALockedOne()
    {
        StartGame();
        Tap(320, 126);
        Frames(120);
        // On a fresh profile this entry is locked, so after five frames the menu is still on the
        // list.
        Tap(99, 625);
        Frames(5);
        Assert.Equal("MenuLobby", Main.MenuStatus);
        Assert.Equal("MenuSelectLevel", Main.MenuLobbyStatus);

        // Level 0 is the one a fresh profile has open, and it starts at StepLesson0.
        Tap(99, 770);
        Assert.Equal("Game", Main.MenuStatus);
        Assert.Equal("StepLesson0", Main.GameStatus);
        Assert.Equal(0, Main.CurentLivel);
    }

    [Fact]
    public void PlayOpensTheLevelListWhenEveryLevelIsUnlocked()
    {
        WriteProfile(unlocked: 120);
        StartGame();
        Tap(320, 126);
        Frames(2);
        Assert.Equal("MenuSelectLevel", Main.MenuLobbyStatus);
        // With 120 unlocked, the current level is the last one, at index 119.
        Assert.Equal(119, Main.CurentLivel);
    }

    [Fact]
    public void EscapePressesBack()
    {
        StartGame();
        Tap(320, 126);
        // Escape backs out of both the list and the options screen.
        Key(KeyCode.Escape);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);
        Tap(131, 126);
        Key(KeyCode.Escape);
        Assert.Equal("MenuPlay", Main.MenuLobbyStatus);
    }
}
