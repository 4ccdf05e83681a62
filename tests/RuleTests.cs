/*
 * Pins single game rules with the same harness. Each case drives one rule by command or direct
 * event call, then checks the score, label, saved value, Social report or ad log.
 */
using Midelio;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// Each row is a base score doubled: 1000, 750, 500, 250 and 0 as the win comes later.
    /// </summary>
    [Theory]
    [InlineData(8, 2000)]
    [InlineData(9, 1500)]
    [InlineData(14, 1000)]
    [InlineData(24, 500)]
    [InlineData(29, 0)]
    public void AWinScoresByTimeBandDoubledWithNoHit(int seconds, int score)
    {
        GameController game = StartMission();
        Engine.Play(seconds);
        Commands.Run("objective");
        Assert.Equal(score, game._dto.Score);
    }

    [Fact]
    public void TheTimerPadsMinutesAndSeconds()
    {
        GameController game = StartMission();
        // The label starts at 00:01, so 64 more seconds make 65, shown zero-padded as 01:05.
        Engine.Play(64);
        Assert.Equal("01:05", game.TimeLabel);
    }

    [Fact]
    public void WinAndTimeoutAreExclusiveAndTheFirstCounts()
    {
        StartMission();
        // The first of win or timeout settles the mission. A later timeout does not leave Level1,
        // and a later win is neither marked won nor scored.
        Commands.Run("objective");
        Commands.Run("timeout");
        Engine.Frame();
        Assert.Equal("Level1", Engine.Scene);

        GameController game = StartMission();
        Commands.Run("timeout");
        Commands.Run("objective");
        Assert.False(game._dto.LevelWon);
        Assert.Equal(0, game._dto.Score);
    }

    [Fact]
    public void PastFirstMissionsTheButtonKeepsOnlyItsLevelNumber()
    {
        // A saved 5 gives a level 5 button placed at the origin instead of at a spawn point.
        PlayerPrefs.SetInt("LastMissionNumber", 5);
        Load("Menu");
        MissionButton button = Find<MissionButton>("Mission(Clone)");
        Assert.Equal(5, button.Dto.LevelNumber);
        Assert.Equal(Vector3.zero, button.transform.position);
    }

    [Fact]
    public void OnlyTheHighestCoinThresholdOfTheSavedTotalIsReported()
    {
        Load("Menu");
        // The 9000 survives the reload, so the total reaches 26000 and only the 25K threshold is
        // reported.
        GameEvents.CoinBalanceChanged(9000);
        Load("Menu");
        GameEvents.CoinBalanceChanged(17000);
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_EARN_25K_COINS" }, Social.reported.Keys);
    }

    [Fact]
    public void SignedOutNothingIsStoredSoTheNextEventTriesAgainAndThenNoMore()
    {
        Load("Menu");
        // A signed-out event is not remembered, so it reports once after sign-in and not again.
        Social.localUser.authenticated = false;
        Commands.Run("levelup 2");
        Assert.Empty(Social.reported);
        Social.localUser.authenticated = true;
        Commands.Run("levelup 2");
        Assert.Single(Social.reported);
        Social.reported.Clear();
        Commands.Run("levelup 2");
        Assert.Empty(Social.reported);
    }

    [Theory]
    [InlineData(AdvertisingManager.AdNetwork.ADMOB, "AdMob :: interstitial shown")]
    [InlineData(AdvertisingManager.AdNetwork.CHARTBOOST, "Chartboost :: interstitial shown")]
    [InlineData(AdvertisingManager.AdNetwork.LEADBOLT, "Leadbolt :: inapp shown")]
    public void AForcedNetworkShowsItsInterstitialWithoutTheManager(AdvertisingManager.AdNetwork network, string shown)
    {
        Load("Menu");
        Engine.Frame();
        Find<ShowInterstitial>("Interstitial").NetworkToUse = network;
        Commands.Run("click Interstitial");
        Engine.Frame();
        Assert.Equal(1, Printed(shown));
        Assert.Equal(0, Printed("AdvertisingManager :: Show INTERSTITIAL"));
    }

    [Fact]
    public void EachInterstitialFailureMovesTheNextRequestToTheNextNetwork()
    {
        // With no fill, each failure moves the next request on: Leadbolt, then Chartboost, then
        // AdMob.
        AdSdk.Fill = false;
        Load("Menu");
        Engine.Frame();
        Commands.Run("click Interstitial");
        Assert.Equal(1, Printed("LeadboltInterstitial :: Showing"));
        BFEventsAdvertising.ShowChartboostInterstitial();
        Assert.Equal(1, Printed("ChartboostInterstitial :: Showing Ad, but no Intersitial loaded"));
        Commands.Run("click Interstitial");
        Assert.Equal(1, Printed("AdmobIntersitial :: Showing Ad, but no Intersitial loaded"));
    }
}
