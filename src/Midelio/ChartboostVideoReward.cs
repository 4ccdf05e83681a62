/*
 * Manages a Chartboost rewarded video at the default location. It caches one on start and again
 * after each close, and announces availability when Chartboost finishes caching. It shows the
 * video on the app's show-video-reward event and announces completion. Load failures and show
 * requests with nothing cached both raise a reward-video ad-failed event. Chartboost and app
 * events are subscribed in OnEnable and removed in OnDisable, so the handlers run only while the
 * component is enabled.
 */
using UnityEngine;
using ChartboostSDK;

namespace Midelio
{
    public class ChartboostVideoReward : MonoBehaviour
    {

        private AdvertisingManager _advertisingManager;
        // Use this for initialization
        void Start()
        {
            _advertisingManager = Singleton<AdvertisingManager>.Instance;
            // Because OnEnable has already run, both the cached and failed-to-load handlers are in
            // place for the outcome of this first request.
            Chartboost.cacheRewardedVideo(CBLocation.Default);

            if (_advertisingManager.DebugEnabled)
                Debug.Log("ChartboostVideoReward :: Loaded");
        }

        void OnEnable()
        {
            Chartboost.didFailToLoadRewardedVideo += HandleAdFailedToLoad;
            // Each successful cache, whether from Start or after a close, raises
            // VideoRewardAvailable, so listeners can learn when a video can be offered.
            Chartboost.didCacheRewardedVideo += CachedRewardVideo;
            Chartboost.didCloseRewardedVideo += HandleAdClosed;
            Chartboost.didCompleteRewardedVideo += CompleteRewardVideo;

            BFEventsAdvertising.OnShowChartboostVideoReward += ShowAd;
        }

        void OnDisable()
        {
            Chartboost.didFailToLoadRewardedVideo -= HandleAdFailedToLoad;
            Chartboost.didCacheRewardedVideo -= CachedRewardVideo;
            Chartboost.didCloseRewardedVideo -= HandleAdClosed;
            Chartboost.didCompleteRewardedVideo -= CompleteRewardVideo;

            BFEventsAdvertising.OnShowChartboostVideoReward -= ShowAd;
        }

        

        void HandleAdFailedToLoad(CBLocation location, CBImpressionError error)
        {
            BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.REWARD_VIDEO);

            if (_advertisingManager.DebugEnabled)
                Debug.Log(string.Format("ChartboostVideoReward :: Ad Failed to load ({0})", error.ToString()));

        }

        //-------------------------------------------------------------------

        private void CachedRewardVideo(CBLocation location)
        {
            if (_advertisingManager.DebugEnabled)
                Debug.Log("ChartboostVideoReward :: Video Reward Available");

            BFEventsAdvertising.VideoRewardAvailable();
        }

        //-------------------------------------------------------------------

        void ShowAd()
        {
            if (_advertisingManager.DebugEnabled)
                Debug.Log("ChartboostVideoReward :: Show Ad");

            // Checking first keeps the show request from going to Chartboost without a cached
            // video, and the failure event lets the caller react instead.
            if (Chartboost.hasRewardedVideo(CBLocation.Default))
                Chartboost.showRewardedVideo(CBLocation.Default);
            else
            {
                BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.REWARD_VIDEO);

                if (_advertisingManager.DebugEnabled)
                    Debug.Log("ChartboostVideoReward :: Showing Ad, but no RewardVideo was loaded");
            }
        }

        //-------------------------------------------------------------------

        private void HandleAdClosed(CBLocation location)
        {
            // Re-caching after a close makes the next video available again and, on success,
            // triggers CachedRewardVideo.
            Chartboost.cacheRewardedVideo(CBLocation.Default);
        }

        //-------------------------------------------------------------------

        private void CompleteRewardVideo(CBLocation location, int reward)
        {
            // The reward is signalled only on completion; the location and the reward are not
            // passed on.
            BFEventsAdvertising.VideoRewardCompleted();
        }
    }
}
