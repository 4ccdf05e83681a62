/*
 * As a Singleton, the manager is reached through Instance, and it takes part only while enabled,
 * when its handlers sit on BFEventsAdvertising. A request goes out through ShowAd, which raises
 * exactly one network delegate. A network that fails reports back through OnAdFailed, and the
 * manager then moves its index. The failed request itself is not retried.
 */
using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// Routes each ad request to a network: banners to AdMob, rewarded videos to Chartboost, interstitials to
    /// the current network of InterstitialNetworks. An interstitial failure moves the next request on to the
    /// next network of the list.
    /// </summary>
    public class AdvertisingManager : Singleton<AdvertisingManager>
    {
        public enum AdType { BANNER, INTERSTITIAL, REWARD_VIDEO }
        public enum AdNetwork { NONE, ADMOB, CHARTBOOST, LEADBOLT, HEYZAP }

        public bool DebugEnabled;
        public bool UseAdmobTestAds;
        public AdNetwork[] InterstitialNetworks;

        /// <summary>
        /// Starts at 0, so the first interstitial comes from InterstitialNetworks[0]; only AdFailed
        /// changes it, so successes keep using the same network.
        /// </summary>
        private int _currentNetwork;

        /// <summary>
        /// Handlers are added on enable and removed on disable, so a disabled manager ignores
        /// requests and re-enabling does not add a second copy.
        /// </summary>
        void OnEnable()
        {
            BFEventsAdvertising.OnShowAd += ShowAd;
            BFEventsAdvertising.OnAdFailed += AdFailed;
        }

        void OnDisable()
        {
            BFEventsAdvertising.OnShowAd -= ShowAd;
            BFEventsAdvertising.OnAdFailed -= AdFailed;
        }

        void ShowAd(AdType type)
        {
            if (DebugEnabled)
                Debug.Log("AdvertisingManager :: Show " + type);

            if (type == AdType.BANNER)
                BFEventsAdvertising.ShowAdmobBanner();
            else if (type == AdType.REWARD_VIDEO)
                BFEventsAdvertising.ShowChartboostVideoReward();
            else
                ShowInterstitial(InterstitialNetworks[_currentNetwork]);
        }

        /// <summary>
        /// NONE raises nothing, so a NONE entry in the list shows no interstitial.
        /// </summary>
        void ShowInterstitial(AdNetwork network)
        {
            if (network == AdNetwork.ADMOB)
                BFEventsAdvertising.ShowAdmobInterstitial();
            else if (network == AdNetwork.CHARTBOOST)
                BFEventsAdvertising.ShowChartboostInterstitial();
            else if (network == AdNetwork.LEADBOLT)
                BFEventsAdvertising.ShowLeadboltInterstitial();
            else if (network == AdNetwork.HEYZAP)
                BFEventsAdvertising.ShowHeyzapInterstitial();
        }

        void AdFailed(AdType type)
        {
            if (type != AdType.INTERSTITIAL)
                return;
            // With the three networks that Scenes sets, a failure at index 2 gives (2 + 1) % 3 =
            // 0, which is back to ADMOB.
            _currentNetwork = (_currentNetwork + 1) % InterstitialNetworks.Length;
            if (DebugEnabled)
                Debug.Log("AdvertisingManager :: Next interstitial from " + InterstitialNetworks[_currentNetwork]);
        }
    }
}
