using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

public class ProfileTests : GameTest
{
    const string Map = "<Map><MapSizeX>10</MapSizeX><MapSizeY>1</MapSizeY><Block>27</Block><Block>5</Block></Map>";

    static void NewSaveLoad()
    {
        Main.mSaveLoadXml = new SaveLoadXml();
        Main.mSaveLoadXml.XmlSettings();
        Main.rgwByLevelScore = new int[Main.mSaveLoadXml.StatusMapCount];
    }

    [Fact]
    public void ProfileIsSavedOnEachNewLevelAndF10WritesAFreshOne()
    {
        WriteProfile(unlocked: 3, score: 900, bowling: 1);
        StartGame();
        StartLevel(99, 625);
        Tap(69, 121);
        Frames(60);
        Tap(45, 660);
        Assert.Contains("<BowlingCount>1</BowlingCount>", File.ReadAllText(ProfileFile));

        Tap(608, 1056);
        Frames(60);
        Tap(590, 805);
        Until(() => Main.GameStatus == "Game");
        Assert.Contains("<BowlingCount>0</BowlingCount>", File.ReadAllText(ProfileFile));
        Assert.Contains("<StatusMap>111000", File.ReadAllText(ProfileFile));

        Key(KeyCode.F10);
        string fresh = File.ReadAllText(ProfileFile);
        Assert.Contains("<StatusMap>100000", fresh);
        Assert.DoesNotContain("<Score>", fresh);
    }

    [Fact]
    public void AndroidReadsMapsFromThePackageAndKeepsTheProfileInPersistentData()
    {
        Main.AndroidBuild = true;
        Application.dataPath = Path.Combine(Data, "game.apk");
        using (ZipArchive package = ZipFile.Open(Application.dataPath, ZipArchiveMode.Create))
        using (StreamWriter entry = new StreamWriter(package.CreateEntry("assets/Map7.xml").Open()))
            entry.Write(Map);
        NewSaveLoad();

        Main.mSaveLoadXml.MapRead(7);
        Assert.Equal(10, Main.mSaveLoadXml.MapSizeX);
        Assert.Equal(new[] { 27, 5 }, Main.mSaveLoadXml.MapBlockType[..2]);

        Main.mSaveLoadXml.ProfileTryRead();
        Assert.Equal(1, Main.StatusMap[0]);
        Main.ScoreCount = 42;
        Main.mSaveLoadXml.ProfileTrySave();
        Assert.Contains("<Score>42</Score>", File.ReadAllText(Path.Combine(Application.persistentDataPath, "Profile.xml")));
    }

    [Fact]
    public void IosReadsMapsFromRawAndKeepsTheProfileInPersistentData()
    {
        Main.iDeviceBuild = true;
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "Raw"));
        File.WriteAllText(Path.Combine(Application.dataPath, "Raw", "Map7.xml"), Map);
        NewSaveLoad();

        Main.mSaveLoadXml.MapRead(7);
        Assert.Equal(new[] { 27, 5 }, Main.mSaveLoadXml.MapBlockType[..2]);

        Main.mSaveLoadXml.ProfileTryRead();
        Main.ScoreCount = 42;
        Main.mSaveLoadXml.ProfileTrySave();
        Main.ScoreCount = 0;
        Main.mSaveLoadXml.ProfileTryRead();
        Assert.Equal(42, Main.ScoreCount);
        Assert.Equal(1, Main.StatusMap[0]);
        Assert.False(File.Exists(ProfileFile));
    }
}
