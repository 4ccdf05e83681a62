// Stand-in for the Chartboost SDK (ChartboostSDK): a cache request answers on the next frame, filled unless
// AdSdk.Fill is off; a show uses up the cached ad, and the player watches and closes it on the next frame.
using System;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public enum CBImpressionError { NoAdFound }

    public static class Chartboost
    {
        static bool interstitial, rewardedVideo;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadRewardedVideo;
        public static event Action<CBLocation> didCloseInterstitial, didCacheRewardedVideo, didCloseRewardedVideo;
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location)
        {
            Engine.Later(() =>
            {
                interstitial = AdSdk.Fill;
                if (!interstitial) didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
            });
        }

        public static bool hasInterstitial(CBLocation location) { return interstitial; }

        public static void showInterstitial(CBLocation location)
        {
            interstitial = false;
            Debug.Log("Chartboost :: interstitial shown");
            Engine.Later(() => didCloseInterstitial?.Invoke(location));
        }

        public static void cacheRewardedVideo(CBLocation location)
        {
            Engine.Later(() =>
            {
                rewardedVideo = AdSdk.Fill;
                if (rewardedVideo) didCacheRewardedVideo?.Invoke(location);
                else didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
            });
        }

        public static bool hasRewardedVideo(CBLocation location) { return rewardedVideo; }

        public static void showRewardedVideo(CBLocation location)
        {
            rewardedVideo = false;
            Debug.Log("Chartboost :: rewarded video shown");
            Engine.Later(() =>
            {
                // The reward is always 1 in this stub; the real Chartboost SDK passes the reward
                // amount set up for the ad.
                didCompleteRewardedVideo?.Invoke(location, 1);
                didCloseRewardedVideo?.Invoke(location);
            });
        }

        internal static void Reset() { interstitial = rewardedVideo = false; }
    }
}
