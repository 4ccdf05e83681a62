/*
 * Static delegates connect the requesters, AdvertisingManager and the per-network components
 * without references between them. A request enters through ShowAd. The manager, listening on
 * OnShowAd, picks a network and calls one Show* raiser, and whatever subscribes to that network's
 * delegate handles it. AdFailed, VideoRewardAvailable and VideoRewardCompleted carry results back
 * the same way.
 */
using System;

namespace Midelio
{
    /// <summary>
    /// The advertising layer's events. Each raiser does nothing while no one listens.
    /// </summary>
    public static class BFEventsAdvertising
    {
        /// <summary>
        /// These are public fields, not events, so any class can raise them or overwrite them with
        /// = as well as add handlers.
        /// </summary>
        public static Action<AdvertisingManager.AdType> OnShowAd;
        public static Action<AdvertisingManager.AdType> OnAdFailed;
        public static Action OnShowAdmobBanner;
        public static Action OnDestroyAdmobBanner;
        public static Action OnShowAdmobInterstitial;
        public static Action OnShowChartboostInterstitial;
        public static Action OnShowLeadboltInterstitial;
        public static Action OnShowHeyzapInterstitial;
        public static Action OnShowChartboostVideoReward;
        public static Action OnVideoRewardAvailable;
        public static Action OnVideoRewardCompleted;

        public static void ShowAd(AdvertisingManager.AdType type)
        {
            if (OnShowAd != null)
                OnShowAd(type);
        }

        public static void AdFailed(AdvertisingManager.AdType type)
        {
            if (OnAdFailed != null)
                OnAdFailed(type);
        }

        public static void ShowAdmobBanner()
        {
            Raise(OnShowAdmobBanner);
        }

        public static void DestroyBanner()
        {
            Raise(OnDestroyAdmobBanner);
        }

        public static void ShowAdmobInterstitial()
        {
            Raise(OnShowAdmobInterstitial);
        }

        public static void ShowChartboostInterstitial()
        {
            Raise(OnShowChartboostInterstitial);
        }

        public static void ShowLeadboltInterstitial()
        {
            Raise(OnShowLeadboltInterstitial);
        }

        public static void ShowHeyzapInterstitial()
        {
            Raise(OnShowHeyzapInterstitial);
        }

        public static void ShowChartboostVideoReward()
        {
            Raise(OnShowChartboostVideoReward);
        }

        public static void VideoRewardAvailable()
        {
            Raise(OnVideoRewardAvailable);
        }

        public static void VideoRewardCompleted()
        {
            Raise(OnVideoRewardCompleted);
        }

        /// <summary>
        /// The field's value is passed in, so the null check and the call use one snapshot of the
        /// handler list; a handler added or removed during the call takes effect on the next raise.
        /// </summary>
        private static void Raise(Action handlers)
        {
            if (handlers != null)
                handlers();
        }
    }
}
