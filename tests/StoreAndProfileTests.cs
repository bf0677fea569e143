using System.Linq;
using com.soomla.unity;
using com.soomla.unity.example;
using UnityEngine;
using Xunit;

public class StoreAndProfileTests : GameTest
{
    [Fact]
    public void ShopPurchaseCreditsThePacksGoldOnlyWhenPaid()
    {
        // Joined as Main.Start joins them.
        new ExampleEventHandler();
        StoreController.Initialize(new GoldmanGoldAssets());
        Main.ScoreCount = 500;
        string productId = GoldmanGoldAssets.GOLD_15K_PACK.MarketItem.ProductId;

        StoreController.BuyMarketItem(productId);
        Assert.Equal(500, Main.ScoreCount);

        StoreController.BuyMarketItem("com.example.unknown");
        Assert.Equal(500, Main.ScoreCount);

        StoreController.AppStorePays = true;
        StoreController.BuyMarketItem(productId);
        Assert.Equal(15500, Main.ScoreCount);
        StoreController.BuyMarketItem("com.example.unknown");
        Assert.Equal(15500, Main.ScoreCount);
    }

    [Fact]
    public void ProfileIsWrittenFreshSavedAndReadBackOnTheEditorBranch()
    {
        Main.WEBuild = true;
        Main.mSaveLoadXml = new SaveLoadXml();
        Main.mSaveLoadXml.XmlSettings();
        Main.rgwByLevelScore = new int[Main.mSaveLoadXml.StatusMapCount];
        Main.StatusMap[3] = 2;
        Main.rgwByLevelScore[3] = 9;

        Main.mSaveLoadXml.ProfileNew();
        Main.mSaveLoadXml.ProfileRead();
        Assert.Equal(new[] { 1, 0, 0, 0 }, Main.StatusMap.Take(4));
        Assert.All(Main.rgwByLevelScore, s => Assert.Equal(0, s));

        Main.StatusMap[1] = 3;
        Main.StatusRewards[40] = 1;
        Main.ScoreCount = 1234;
        Main.LightCount = 2;
        Main.rgwByLevelScore[1] = 777;
        Main.rgwByLevelScore[119] = 5;
        Main.mSaveLoadXml.ProfileSave();
        Main.StatusMap[1] = Main.StatusRewards[40] = Main.ScoreCount = Main.LightCount = 0;
        Main.rgwByLevelScore = new int[120];

        Main.mSaveLoadXml.ProfileRead();
        Assert.Equal(3, Main.StatusMap[1]);
        Assert.Equal(1, Main.StatusRewards[40]);
        Assert.Equal(1234, Main.ScoreCount);
        Assert.Equal(2, Main.LightCount);
        Assert.Equal(777, Main.rgwByLevelScore[1]);
        Assert.Equal(5, Main.rgwByLevelScore[119]);
    }

    [Fact]
    public void RectanglesCollideWhenACornerOfTheSecondLiesInTheFirst()
    {
        Rect block = new Rect(0, 0, 1, 1);
        Assert.True(Tools.TwoRectanglesCollisionTest2d(block, new Rect(0.5f, 0.5f, 2, 2)));
        Assert.True(Tools.TwoRectanglesCollisionTest2d(block, new Rect(-1.5f, -1.5f, 2, 2)));
        Assert.True(Tools.TwoRectanglesCollisionTest2d(block, new Rect(0, 0, 2, 2)));
        // Touching at the first's far edges is outside; enclosing it without a corner inside misses.
        Assert.False(Tools.TwoRectanglesCollisionTest2d(block, new Rect(1, 0, 1, 1)));
        Assert.False(Tools.TwoRectanglesCollisionTest2d(block, new Rect(0, 1, 1, 1)));
        Assert.False(Tools.TwoRectanglesCollisionTest2d(block, new Rect(-1, -1, 3, 3)));
    }

    [Fact]
    public void RectContainsIsStrictOnEveryEdge()
    {
        Vector3[] rect = Main.RectToVector3(new Vector3(0, 0, 0), new Vector2(1, 0.5f));
        Assert.True(Main.RectContains(rect, new Vector3(0.9f, -0.4f, 5)));
        Assert.False(Main.RectContains(rect, new Vector3(1, 0, 0)));
        Assert.False(Main.RectContains(rect, new Vector3(-1, 0, 0)));
        Assert.False(Main.RectContains(rect, new Vector3(0, 0.5f, 0)));
        Assert.False(Main.RectContains(rect, new Vector3(0, -0.5f, 0)));
    }
}
