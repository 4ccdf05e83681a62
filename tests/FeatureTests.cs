/*
 * Drives whole scenes through the shared test base. Each test loads a scene or starts a mission,
 * moves time on with Engine.Frame or Engine.Play, and acts through Commands.Run text commands. It
 * then checks scene names, component state, printed log counts, PlayerPrefs and what Social
 * recorded. Event handlers are attached before the step that raises them, so the counters see
 * every call.
 */
using System.Linq;
using Midelio;
using UnityEngine;
using UnityStandardAssets.Cameras;
using Xunit;

public class FeatureTests : GameTest
{
    [Fact]
    public void SplashLogsTheScreenFadesTheCompanySplashAndLoadsTheMenu()
    {
        // Timing trace: there is no fade component at 1.875 s, and there is one with alpha 0 by
        // 2.875 s. The scene is still Splash at 5.875 s and has switched to Menu by 6.125 s.
        Load("Splash");
        Assert.Equal(1, Printed("screen SplashScreen"));
        GameObject company = GameObject.Find("CompanySplash");
        Engine.Play(1.875f);
        Assert.Null(company.GetComponent<TweenAlpha>());
        Engine.Play(1);
        Assert.Equal(0, company.GetComponent<TweenAlpha>().value);
        Engine.Play(3);
        Assert.Equal("Splash", Engine.Scene);
        Engine.Play(0.25f);
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void MapShowsTheSavedMissionAtASpawnPointWithTheSteamrollerOwned()
    {
        // A saved number of 1 picks FirstMissions[1] and shows it as level 2, so the button's
        // level is the saved index plus one.
        PlayerPrefs.SetInt("LastMissionNumber", 1);
        Load("Menu");
        MapController map = Find<MapController>("Map");
        Assert.Equal(1, map.MissionParent.transform.childCount);
        MissionButton button = map.MissionParent.transform.GetChild(0).GetComponent<MissionButton>();
        Assert.Same(map.FirstMissions[1], button.Dto);
        Assert.Equal(2, button.LevelNumber);
        Assert.Equal(map.SpawnPoints[button.Dto.SpawnPosition].transform.position, button.transform.position);
        Assert.Equal(1, PlayerPrefs.GetInt("VehicleSTEAMROLLER", 0));
    }

    [Fact]
    public void TheMissionButtonLoadsLevel1WithItsDto()
    {
        Load("Menu");
        // The Dto is read before the click so that the check below proves the same instance
        // reaches the level's GameController.
        MissionDTO dto = Find<MissionButton>("Mission(Clone)").Dto;
        Commands.Run("click Mission(Clone)");
        Engine.Frame();
        Assert.Equal("Level1", Engine.Scene);
        Assert.Same(dto, Find<GameController>("GameController")._dto);
    }

    [Fact]
    public void MissionBuildsTheLevelAndLoaderTimesTheRunAndCountsAnObstacleOnce()
    {
        GameController game = StartMission();
        Assert.NotNull(GameObject.Find("Level0(Clone)"));
        Assert.Equal("Loader(Clone)", game.Cameras.GetComponent<FreeLookCam>().Target.gameObject.name);
        Assert.True(game.Cameras.activeSelf && game.NGUI_Cam.activeSelf);
        // The label reads 00:01 right after the start. Two seconds make it 00:03. One second while
        // paused plus three after resuming give 00:07, so the paused second is counted too.
        Assert.Equal("00:01", game.TimeLabel);
        Engine.Play(2);
        Assert.Equal("00:03", game.TimeLabel);
        Commands.Run("pause");
        Engine.Play(1);
        Commands.Run("resume");
        Engine.Play(3);
        Assert.Equal("00:07", game.TimeLabel);

        int hits = 0;
        GameEvents.OnHitObstacle += () => hits++;
        // The rock is hit by command and then touched again directly, yet the counter stays at 1.
        Commands.Run("hit Rock");
        GameObject.Find("Rock").SendMessage("OnTriggerEnter", new Collider());
        Assert.Equal(1, hits);
    }

    [Fact]
    public void AWinIsScoredPaidOnTheMapAndMovesToTheNextMission()
    {
        GameController game = StartMission();
        MissionDTO completed = null;
        GameEvents.OnLevelCompleted += dto => completed = dto;
        Commands.Run("hit Rock");
        Commands.Run("objective");
        Assert.Same(game._dto, completed);
        // One obstacle hit and an immediate win score 1000.
        Assert.Equal(1000, completed.Score);
        Commands.Run("click GameController BackToMenu");
        // After a quarter second on the map, the score shows on the contract panel and is added to
        // the coins, shown with a thousands separator. The saved mission number moves from 0 to 1,
        // which gives a level 2 button.
        Engine.Play(0.25f);
        Assert.Equal("1000", Find<ContractCompletedPanel>("ContractPanel(Clone)").ScoreLabel.text);
        Assert.Equal("1,000", Find<InventoryController>("Wallet").Coins);
        Assert.Equal(1, PlayerPrefs.GetInt("LastMissionNumber", 0));
        Assert.Equal(1, Find<MapController>("Map").MissionParent.transform.childCount);
        Assert.Equal(2, Find<MissionButton>("Mission(Clone)").LevelNumber);
    }

    [Fact]
    public void ATimeoutGoesBackToTheMapWithTheSameMission()
    {
        StartMission();
        Commands.Run("timeout");
        Engine.Play(0.25f);
        Assert.Equal("Menu", Engine.Scene);
        Assert.Null(GameObject.Find("ContractPanel(Clone)"));
        // A timeout leaves the saved number at 0 and shows no panel, so the same level 1 mission
        // is offered again.
        Assert.Equal(0, PlayerPrefs.GetInt("LastMissionNumber", 0));
        Assert.Equal(1, Find<MissionButton>("Mission(Clone)").LevelNumber);
    }

    [Fact]
    public void TheWalletKeepsCoinsAndCashAndSendsTheCashGainedToTheLeaderboard()
    {
        Load("Menu");
        // Cash goes 12345 − 345 + 100 = 12,100. The leaderboard gets 12445, the sum of the gains
        // only. Reloading the menu shows that both balances persist.
        Commands.Run("cash 12345");
        Commands.Run("cash -345");
        Commands.Run("cash 100");
        BFStoreEvents.OnItemPurchaseSucceed(new Item { Quantity = 500 });
        Load("Menu");
        InventoryController wallet = Find<InventoryController>("Wallet");
        Assert.Equal("12,100", wallet.Cash);
        Assert.Equal("500", wallet.Coins);
        Assert.Equal(12445, Social.reported["YOUR_LEADERBOARD_ID_TOTAL_CASH"]);
    }

    [Fact]
    public void LevelAndVehicleAchievementsAreReported()
    {
        Load("Menu");
        // Six events yield only three achievements. The keys are sorted, so the order of reporting
        // does not matter.
        foreach (string command in new[] { "levelup 1", "levelup 3", "levelup 6", "buy LOADER", "buy MIXER", "buy STEAMROLLER" })
            Commands.Run(command);
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_LOADER", "YOUR_ACHIEVEMENT_ID_MIXER", "YOUR_ACHIEVEMENT_ID_REACHED_LEVEL_3" }, Social.reported.Keys.OrderBy(k => k));
    }

    [Fact]
    public void TheShopStepsThroughTheVehiclesWithinBoundsAndHidesTheOfferOfOwnedOnes()
    {
        Load("Menu");
        // Stepping back from Steamroller and past Mixer stays put, so the index is clamped at both
        // ends. Buying Loader turns its offer to owned.
        Assert.Contains("shop Steamroller (owned)", Commands.Run("click Shop ShowPrev"));
        Assert.Contains("shop Loader (for sale)", Commands.Run("click Shop ShowNext"));
        Assert.Contains("shop Loader (owned)", Commands.Run("buy LOADER"));
        Commands.Run("click Shop ShowNext");
        Assert.Contains("shop Mixer (for sale)", Commands.Run("click Shop ShowNext"));
        Assert.Contains("shop Loader (owned)", Commands.Run("click Shop ShowPrev"));
    }

    [Fact]
    public void TheBannerIsShownAtStartAndOnceLoadedAndDestroyedWithItsObject()
    {
        int loaded = 0;
        // Show Banner prints twice, once at the start and once after loading. Destroying the
        // Banner object clears the loaded flag.
        BFBannerView.OnHandleBannerLoaded += () => loaded++;
        Load("Menu");
        Engine.Play(1);
        Assert.True(BFBannerView.IsBannerLoaded);
        Assert.Equal(1, loaded);
        Assert.Equal(2, Printed("AdmobBanner :: Show Banner"));
        Object.Destroy(GameObject.Find("Banner"));
        Assert.False(BFBannerView.IsBannerLoaded);
    }

    [Fact]
    public void TheInterstitialComesFromTheManagersNetworkAndReloadsAfterClose()
    {
        Load("Menu");
        // The extra frame lets the ad setup run before the first tap. The quarter second covers
        // the close and the reload, so both taps reach AdMob through the manager.
        Engine.Frame();
        Commands.Run("click Interstitial");
        Engine.Play(0.25f);
        Commands.Run("click Interstitial");
        Assert.Equal(2, Printed("AdvertisingManager :: Show INTERSTITIAL"));
        Assert.Equal(2, Printed("AdMob :: interstitial shown"));
    }

    [Fact]
    public void TheRewardVideoButtonFollowsTheCachedVideo()
    {
        int completed = 0;
        BFEventsAdvertising.OnVideoRewardCompleted += () => completed++;
        Load("Menu");
        UIButton button = Find<UIButton>("RewardVideo");
        // Frame trace: disabled at load, enabled once cached, disabled on tap. The reward arrives
        // while it is still disabled, and the button is enabled a frame later.
        Assert.False(button.isEnabled);
        Engine.Frame();
        Assert.True(button.isEnabled);
        Commands.Run("click RewardVideo");
        Assert.False(button.isEnabled);
        Engine.Frame();
        Assert.Equal(1, completed);
        Assert.False(button.isEnabled);
        Engine.Frame();
        Assert.True(button.isEnabled);
    }

    [Fact]
    public void TheCraneTurnsOneStepAndTheTruckDrivesToItsTargetAfterItsDelay()
    {
        StartMission();
        Engine.Frame();
        // The arm has turned one step of 20 × Engine.Step degrees about the vertical, and its
        // position is (0, 10, 8) rotated by the same step. The truck's destination stays zero
        // until one more frame passes.
        Engine.Play(1.875f);
        Transform arm = GameObject.Find("Arm").transform;
        Quaternion step = Quaternion.AngleAxis(20 * Engine.Step, Vector3.up);
        Assert.Equal(step, arm.rotation);
        Assert.Equal(step * new Vector3(0, 10, 8), arm.position);
        NavMeshAgent truck = Find<NavMeshAgent>("Truck");
        Assert.Equal(Vector3.zero, truck.destination);
        Engine.Frame();
        Assert.Equal(GameObject.Find("Target").transform.position, truck.destination);
    }
}
