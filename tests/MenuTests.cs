using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void BuyMenuAddsWithinTheBalancePaysOnOkAndCancelsOnBack()
    {
        WriteProfile(score: 6000);
        StartGame();
        Tap(509, 126);
        // The first tap opens the trophies and a second tap at the same spot moves on to the buy
        // screen.
        Tap(509, 126);
        Assert.Equal("MenuBuy", Main.MenuLobbyStatus);

        Tap(585, 675);
        Assert.Equal(1, Lobby.wCountSuperGun[0]);
        // With a balance of 6000 only one of this item fits, so the second add is refused.
        Tap(585, 675);
        Assert.Equal(1, Lobby.wCountSuperGun[0]);
        Tap(86, 675);
        Assert.Equal(0, Lobby.wCountSuperGun[0]);
        Tap(585, 303);
        Tap(585, 303);
        Assert.Equal(2, Lobby.wCountSuperGun[4]);

        // Backing out throws away the counts and leaves the balance and stock as they were.
        Tap(131, 126);
        Assert.Equal("MenuTrophy", Main.MenuLobbyStatus);
        Assert.Equal(0, Lobby.wCountSuperGun[4]);
        Assert.Equal(6000, Main.ScoreCount);
        Assert.Equal(0, Main.LightCount);

        // Paying for one of each takes 6000 down to 500, so together they cost 5500.
        Tap(509, 126);
        Tap(585, 675);
        Tap(585, 303);
        Tap(509, 126);
        Assert.Equal("MenuTrophy", Main.MenuLobbyStatus);
        Assert.Equal(1, Main.BarrelChemicalsCount);
        Assert.Equal(1, Main.LightCount);
        Assert.Equal(500, Main.ScoreCount);
    }

    [Fact]
    public void ShopAsksTheStoreWhichAnswersUnpaid()
    {
        WriteProfile(score: 700);
        StartGame();
        Tap(509, 126);
        Tap(509, 126);
        Tap(320, 126);
        Assert.Equal("MenuShop", Main.MenuLobbyStatus);

        Tap(320, 669);
        // The store answers both purchases as cancelled, so the balance stays at 700.
        Assert.Contains("Purchase cancelled: com.caldevan.goldmanhd.gold15000", Log);
        Assert.Equal(700, Main.ScoreCount);
        Tap(320, 322);
        Assert.Contains("Purchase cancelled: com.caldevan.goldmanhd.gold95000", Log);
        Assert.Equal(700, Main.ScoreCount);
    }

    [Fact]
    public void SoundSliderSetsTheVolumeAndMutesAtATenthOrBelow()
    {
        StartGame();
        Tap(131, 126);
        Assert.Equal("MenuOptions", Main.MenuLobbyStatus);
        Down(415, 322);
        // The drag goes from 400 down to 232 in steps of 12. It ends at about 0.035, which is
        // under a tenth, so the sound mutes.
        for (int x = 400; x >= 232; x -= 12) Move(x, 322);
        Up();
        Frames(1);
        Assert.InRange(Main.SoundVolume, 0.03f, 0.04f);
        Assert.True(Main.SoundMute);
        Assert.True(Main.Source0.mute);

        Down(232, 322);
        for (int x = 244; x <= 320; x += 12) Move(x, 322);
        // The loop stops at 316, so this move lands exactly on 320, which gives about half volume.
        Move(320, 322);
        Up();
        Frames(1);
        Assert.InRange(Main.SoundVolume, 0.49f, 0.51f);
        Assert.False(Main.SoundMute);
        Assert.False(Main.Source0.mute);
    }

    [Fact]
    public void TrophiesShowCollectedRewardsAndCompletedSetsAndPagesSnap()
    {
        // The first twelve rewards make up set 1, which counts as complete. Reward 12 is missing,
        // so set 2 is not.
        WriteProfile(rewards: "1111111111110000000000001");
        StartGame();
        Tap(509, 126);
        Assert.Equal("MenuTrophy", Main.MenuLobbyStatus);
        Assert.True(Lobby.IconRewards[0].IconGO.active);
        Assert.True(Lobby.IconRewards[24].IconGO.active);
        Assert.False(Lobby.IconRewards[12].IconGO.active);
        Assert.True(Lobby.IconPazzleComlite1.IconGO.active);
        Assert.False(Lobby.IconPazzleComlite2.IconGO.active);
        // The page opens at -12. After a swipe and 120 frames it settles at 0.
        Assert.Equal(-12, Lobby.LobbyMenu[5].MenuPosCurent.x, 0.01f);

        Down(400, 600);
        for (int x = 380; x >= 200; x -= 20) Move(x, 600);
        Up();
        Frames(120);
        Assert.Equal(0, Lobby.LobbyMenu[5].MenuPosCurent.x, 0.01f);

        Tap(509, 126);
        Assert.Equal("MenuBuy", Main.MenuLobbyStatus);
    }
}
