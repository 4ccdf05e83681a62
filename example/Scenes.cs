/*
 * Builds each scene's objects in code and registers the builders with Engine under the names that
 * LoadScene takes. Engine.Load destroys the previous scene's roots and calls a builder while
 * component wake-up is held back. It then wakes the new active roots, so the fields assigned here
 * are in place before any Awake. Builders create roots, hang children under them with Child, and
 * wire fields between components. Commands finds several of these objects by name, so renaming
 * them breaks its state line.
 */
using System.Linq;
using Midelio;
using UnityEngine;
using UnityStandardAssets.Cameras;

/// <summary>
/// The game's scenes, built in code with the project's components and the values an inspector would hold.
/// Prefabs are kept under an inactive "Prefabs" object, out of play.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("Menu", Menu);
        Engine.RegisterScene("Level1", Level1);
    }

    public static void Splash()
    {
        GameObject root = new GameObject("Splash");
        SplashController splash = root.AddComponent<SplashController>();
        splash.CompanySplash = Child(root, "CompanySplash");
        splash.GameSplash = Child(root, "GameSplash");
        splash.TimeToWait = 6;
        splash.Analytics = new GameObject("Analytics").AddComponent<GoogleAnalyticsV3>();
    }

    public static void Menu()
    {
        GameObject prefabs = Prefabs();
        MapController map = Child(new GameObject("UI Root"), "Map").AddComponent<MapController>();
        // Three spawn points: i = 0 gives (-300, 0, 0), i = 1 gives (0, 100, 0) and i = 2 gives
        // (300, 200, 0).
        map.SpawnPoints = Enumerable.Range(0, 3).Select(i => Child(map.gameObject, "Spawn" + i, new Vector3(-300 + 300 * i, 100 * i, 0))).ToArray();
        map.MissionParent = Child(map.gameObject, "Missions");
        map.MissionPrefab = Child(prefabs, "Mission");
        // MissionDTO is [Serializable], so each copy made by Engine.Copy gets its own DTO instead
        // of sharing this one.
        map.MissionPrefab.AddComponent<MissionButton>().Dto = new MissionDTO();
        map.FirstMissions = new[] { new MissionDTO { LevelNumber = 0 }, new MissionDTO { LevelNumber = 1 } };
        map.ContractWonPanel = Child(prefabs, "ContractPanel");
        // The label sits inside the panel, so a copy's ScoreLabel is remapped to that copy's own
        // Score label.
        map.ContractWonPanel.AddComponent<ContractCompletedPanel>().ScoreLabel = Child(map.ContractWonPanel, "Score").AddComponent<UILabel>();

        new GameObject("Wallet").AddComponent<InventoryController>();
        new GameObject("Achievements").AddComponent<AchievementController>();
        GameObject shop = new GameObject("Shop");
        // Vehicle builds each one inactive, so none is shown until something activates one;
        // Commands.State reports the first active one.
        shop.AddComponent<BuyEquipmentController>().Vehicles = new[] { Vehicle(shop, "Steamroller"), Vehicle(shop, "Loader"), Vehicle(shop, "Mixer") };

        GameObject ads = new GameObject("Advertising");
        AdvertisingManager manager = ads.AddComponent<AdvertisingManager>();
        manager.DebugEnabled = true;
        // Interstitial failures cycle through ADMOB, then CHARTBOOST, then LEADBOLT, then back to
        // ADMOB.
        manager.InterstitialNetworks = new[] { AdvertisingManager.AdNetwork.ADMOB, AdvertisingManager.AdNetwork.CHARTBOOST, AdvertisingManager.AdNetwork.LEADBOLT };
        ads.AddComponent<AdmobBanner>();
        ads.AddComponent<AdmobIntersitial>();
        ads.AddComponent<ChartboostInterstitial>();
        ads.AddComponent<ChartboostVideoReward>();
        ads.AddComponent<BF_Leadbolt>();
        new GameObject("Banner").AddComponent<ShowBannerInScene>();
        GameObject reward = new GameObject("RewardVideo");
        UIButton rewardButton = reward.AddComponent<UIButton>();
        // Starts disabled, so Commands reports the reward video button as off and refuses a click
        // on it until something enables it.
        rewardButton.isEnabled = false;
        reward.AddComponent<ShowRewardVideo>().NGUI_Button = rewardButton;
        new GameObject("Interstitial").AddComponent<ShowInterstitial>().ShowOnClick = true;
    }

    public static void Level1()
    {
        GameObject prefabs = Prefabs();
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.Cameras = new GameObject("Cameras");
        game.Cameras.AddComponent<FreeLookCam>();
        Child(game.Cameras, "Pivot");
        // Inactive roots are skipped when the scene wakes, so these components get Awake and
        // OnEnable only when SetActive(true) is called.
        game.Cameras.SetActive(false);
        game.NGUI_Cam = new GameObject("UI Camera");
        game.NGUI_Cam.SetActive(false);
        game.Loader = Child(prefabs, "Loader");
        // Level0 to Level2 sit under the inactive Prefabs root, so their scripts do not run where
        // they are built.
        game.Levels = Enumerable.Range(0, 3).Select(i => Level(prefabs, i)).ToArray();
    }

    // A level: a rock to avoid, a crane, and a truck that drives to its target.
    static GameObject Level(GameObject prefabs, int number)
    {
        GameObject level = Child(prefabs, "Level" + number);
        Child(level, "Rock").AddComponent<Obstacle>();
        GameObject crane = Child(level, "Crane");
        CraneController craneController = crane.AddComponent<CraneController>();
        craneController.Crane = Child(crane, "Arm", new Vector3(0, 10, 8));
        craneController.TurningSpeed = 20;
        GameObject truck = Child(level, "Truck");
        truck.AddComponent<NavMeshAgent>();
        MoveToTaget move = truck.AddComponent<MoveToTaget>();
        move.Target = Child(level, "Target", new Vector3(40, 0, 12)).transform;
        move.Delay = 2;
        return level;
    }

    // A vehicle of the shop: its first child holds the price and the buy button.
    static GameObject Vehicle(GameObject shop, string name)
    {
        // Commands.State reads ownership by index, with Offer as child 0 and Price as its child 0,
        // so this child order must stay.
        GameObject vehicle = Child(shop, name);
        GameObject offer = Child(vehicle, "Offer");
        Child(offer, "Price").AddComponent<UILabel>().text = "5,000";
        Child(offer, "Buy").AddComponent<UIButton>();
        vehicle.SetActive(false);
        return vehicle;
    }

    static GameObject Prefabs()
    {
        GameObject prefabs = new GameObject("Prefabs");
        // Inactive, so every descendant is inactive in hierarchy: GameObject.Find skips them and
        // their scripts do not wake until a copy is made.
        prefabs.SetActive(false);
        return prefabs;
    }

    static GameObject Child(GameObject parent, string name, Vector3 position = default(Vector3))
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        // The world position is set after parenting; (0, 0, 0) applies when no position is given.
        child.transform.position = position;
        return child;
    }
}
