/*
 * Caches a Chartboost interstitial at the default location when the component starts, shows it
 * when the app raises its show-Chartboost-interstitial event, and requests a new cache each time
 * Chartboost reports the ad closed. A load failure, or a show request with nothing cached, raises
 * an interstitial ad-failed event instead. All subscriptions are made in OnEnable and removed in
 * OnDisable, so a disabled component reacts to none of them.
 */
using UnityEngine;
using ChartboostSDK;

namespace Midelio
{
    public class ChartboostInterstitial : MonoBehaviour {

        private AdvertisingManager _advertisingManager;
        // Use this for initialization
        void Start()
        {
            _advertisingManager = Singleton<AdvertisingManager>.Instance;
            // Unity runs OnEnable before Start, so the failure handler is already subscribed when
            // this first cache request is made.
            Chartboost.cacheInterstitial(CBLocation.Default);

            if (_advertisingManager.DebugEnabled)
                Debug.Log("ChartboostInterstitial :: Loaded");
        }

        void OnEnable()
        {
            Chartboost.didFailToLoadInterstitial += HandleAdFailedToLoad;
            Chartboost.didCloseInterstitial += HandleAdClosed;

            BFEventsAdvertising.OnShowChartboostInterstitial += ShowAd;
        }

        void OnDisable()
        {
            Chartboost.didFailToLoadInterstitial -= HandleAdFailedToLoad;
            Chartboost.didCloseInterstitial -= HandleAdClosed;

            BFEventsAdvertising.OnShowChartboostInterstitial -= ShowAd;
        }

        

        void HandleAdFailedToLoad(CBLocation location, CBImpressionError error)
        {
            BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.INTERSTITIAL);

            if (_advertisingManager.DebugEnabled)
                Debug.Log(string.Format("ChartboostInterstitial :: Ad Failed to load ({0})", error.ToString()));

        }

        //-------------------------------------------------------------------

        // Will be called when the user closes the interstitial (on Android)
        private void HandleAdClosed(CBLocation location)
        {
            // Without this request only the single cache from Start would ever be made, and every
            // later show would find nothing cached.
            Chartboost.cacheInterstitial(CBLocation.Default);
        }

        void ShowAd()
        {
            if (_advertisingManager.DebugEnabled)
                Debug.Log("ChartboostInterstitial :: Show Ad");

            if (Chartboost.hasInterstitial(CBLocation.Default))
                Chartboost.showInterstitial(CBLocation.Default);
            else
            {
                BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.INTERSTITIAL);

                if (_advertisingManager.DebugEnabled)
                    Debug.Log("ChartboostInterstitial :: Showing Ad, but no Intersitial loaded");
            }
        }
    }
}
