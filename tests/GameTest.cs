using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using com.soomla.unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the player program does, on a temporary copy of Assets: the scripts' static
/// state, the store's subscribers and the engine's scene start clean for each test, and a test
/// fails if anything the game ran printed an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 60;
    protected readonly string Data;
    static readonly Dictionary<FieldInfo, object> StaticsAtStart = typeof(Main).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    Vector3 mouse;

    protected GameTest()
    {
        foreach (var field in StaticsAtStart) field.Key.SetValue(null, field.Value);
        StoreEvents.Unsubscribe();
        StoreController.AppStorePays = false;
        EngineHost.Reset();
        Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        foreach (string file in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Assets"), "*", SearchOption.AllDirectories))
        {
            string copy = Path.Combine(Data, "Assets", Path.GetRelativePath(Path.Combine(AppContext.BaseDirectory, "Assets"), file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        Directory.CreateDirectory(Path.Combine(Data, "persistent"));
        Application.platform = RuntimePlatform.WindowsEditor;
        Application.dataPath = Path.Combine(Data, "Assets");
        Application.persistentDataPath = Path.Combine(Data, "persistent");
        Screen.width = 640;
        Screen.height = 1136;
        EngineHost.SceneBuilder = Scenes.Build;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(Data, true);
        Assert.DoesNotContain("Exception:", Log);
    }

    protected string Log { get { return log.ToString(); } }
    protected string ProfileFile { get { return Path.Combine(Data, "Assets", "StreamingAssets", "Profile.xml"); } }
    protected static Game Game { get { return Main.gGame; } }
    protected static Lobby Lobby { get { return Main.mLobby; } }

    /// <summary>Writes the profile the game reads at its start: unlocked levels, rewards, gold and power-ups.</summary>
    protected void WriteProfile(int unlocked = 1, int score = 0, int bowling = 0, int light = 0, int sandTime = 0, string rewards = "")
    {
        File.WriteAllText(ProfileFile, "<Prifile>"
            + "<StatusMap>" + new string('1', unlocked).PadRight(120, '0') + "</StatusMap>"
            + "<StatusRewards>" + rewards.PadRight(41, '0') + "</StatusRewards>"
            + "<Score>" + score + "</Score><BowlingCount>" + bowling + "</BowlingCount>"
            + "<LightCount>" + light + "</LightCount><SandTimeCount>" + sandTime + "</SandTimeCount>"
            + "<MusicVolume>1</MusicVolume><SoundVolume>1</SoundVolume></Prifile>");
    }

    /// <summary>Writes the map of a level: rows of block codes, row 0 first.</summary>
    protected void WriteMap(int level, params string[] rows)
    {
        string blocks = string.Concat(rows.SelectMany(r => r.Split(' ')).Select(b => "<Block>" + b + "</Block>"));
        File.WriteAllText(Path.Combine(Data, "Assets", "StreamingAssets", "Map" + level + ".xml"),
            "<Map><MapSizeX>10</MapSizeX><MapSizeY>" + rows.Length + "</MapSizeY>" + blocks + "</Map>");
    }

    /// <summary>Scene "0", the intro, then scene "1" up to the lobby's main menu.</summary>
    protected void StartGame()
    {
        Scenes.Build("0");
        Until(() => Main.MenuLobbyStatus == "MenuPlay");
        Frames(2);
    }

    /// <summary>From the main menu: Play, let the strip settle, tap the level icon at that pixel.</summary>
    protected void StartLevel(float x = 99, float y = 770)
    {
        Tap(320, 126);
        Frames(120);
        Tap(x, y);
        Until(() => Main.MenuStatus == "Game");
        Frames(1);
    }

    protected void Frames(int count)
    {
        for (int i = 0; i < count; i++) EngineHost.RunFrame(Frame, mouse, false);
    }

    /// <summary>Runs frames until the condition holds, failing after a minute of game time.</summary>
    protected void Until(Func<bool> condition)
    {
        for (int i = 0; i < 3600 && !condition(); i++) EngineHost.RunFrame(Frame, mouse, false);
        Assert.True(condition());
    }

    /// <summary>Pressed for a frame, released the next, then two frames with no input, as a finger leaves.</summary>
    protected void Tap(float x, float y)
    {
        Down(x, y);
        Up();
        Frames(2);
    }

    protected void Down(float x, float y)
    {
        mouse = new Vector3(x, y, 0);
        EngineHost.RunFrame(Frame, mouse, true);
    }

    protected void Move(float x, float y) { Down(x, y); }

    protected void Up() { EngineHost.RunFrame(Frame, mouse, false); }

    protected void Key(KeyCode key) { EngineHost.RunFrame(Frame, mouse, false, key); }

    /// <summary>The characters a label's tiles show, in reading order on the screen.</summary>
    protected static string Shown(Text text)
    {
        var tiles = text.TextChar.Select(c => c.CharGO.name.Substring(c.CharGO.name.IndexOf('-') + 1));
        return string.Concat(text.Direct < 0 ? tiles.Reverse() : tiles);
    }
}
