/*
 * Shows an interstitial ad at whichever lifecycle points are ticked in the inspector: enable,
 * start, disable or click. The request goes through the generic interstitial path or straight to
 * one chosen network. While enabled, the component also logs load, cache and failure events from
 * AppTrackerAndroid.
 */
using UnityEngine;
using Midelio;

namespace Midelio
{
    public class ShowInterstitial : MonoBehaviour
    {
        public bool ShowOnEnable;
        public bool ShowOnStart;
        public bool ShowOnDisable;
        public bool ShowOnClick;
        /// <summary>
        /// NONE hands the choice of network to the generic OnShowAd path. Any other value calls
        /// that network's own interstitial method directly.
        /// </summary>
        public AdvertisingManager.AdNetwork NetworkToUse = AdvertisingManager.AdNetwork.NONE;

        private void OnEnable()
        {
            AppTrackerAndroid.onModuleLoadedEvent += onModuleLoaded;
            AppTrackerAndroid.onModuleFailedEvent += onModuleFailed;
            AppTrackerAndroid.onModuleCachedEvent += onModuleCached;

            if (ShowOnEnable)
                ShowAd();
        }

        void onModuleLoaded(string placement)
        {
            Debug.Log("Ad successfully loaded");
        }

        void onModuleClosed(string placement)
        {
            Debug.Log("Ad closed by user");
        }

        /// <summary>
        /// cached tells whether the failure happened while caching rather than while loading.
        /// </summary>
        void onModuleFailed(string placement, string error, bool cached)
        {
            if (cached)
                Debug.Log("Ad failed to cache");
            else
                Debug.Log("Ad failed to load");
        }

        void onModuleCached(string placement)
        {
            Debug.Log("Ad successfully cached");
        }

        private void Start()
        {
            if (ShowOnStart)
                ShowAd();
        }

        private void OnDisable()
        {
            // The ad is requested while the tracker handlers are still subscribed, because they
            // are removed only after this.
            if (ShowOnDisable)
                ShowAd();

            // These removals mirror the subscriptions in OnEnable, so the static events stop
            // calling into a disabled or destroyed component.
            AppTrackerAndroid.onModuleLoadedEvent -= onModuleLoaded;
            AppTrackerAndroid.onModuleFailedEvent -= onModuleFailed;
            AppTrackerAndroid.onModuleCachedEvent -= onModuleCached;
        }

        private void OnClick()
        {
            if (ShowOnClick)
                ShowAd();
        }

        /// <summary>
        /// An AdNetwork value that matches none of these branches shows nothing.
        /// </summary>
        private void ShowAd()
        {
            if (NetworkToUse == AdvertisingManager.AdNetwork.NONE)
                BFEventsAdvertising.OnShowAd(AdvertisingManager.AdType.INTERSTITIAL);
            else if (NetworkToUse == AdvertisingManager.AdNetwork.ADMOB)
                BFEventsAdvertising.ShowAdmobInterstitial();
            else if (NetworkToUse == AdvertisingManager.AdNetwork.CHARTBOOST)
                BFEventsAdvertising.ShowChartboostInterstitial();
            else if (NetworkToUse == AdvertisingManager.AdNetwork.LEADBOLT)
                BFEventsAdvertising.ShowLeadboltInterstitial();
            else if (NetworkToUse == AdvertisingManager.AdNetwork.HEYZAP)
                BFEventsAdvertising.ShowHeyzapInterstitial();
        }
    }
}
