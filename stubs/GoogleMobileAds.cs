// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api, AdMob): a load answers on the next frame,
// filled unless AdSdk.Fill is off; a shown interstitial is closed by the player on the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// This stub ignores the device id; the real builder records it so that device gets
            /// test ads.
            /// </summary>
            public Builder AddTestDevice(string deviceId) { return this; }
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class BannerView
    {
        bool destroyed;
        public event EventHandler<EventArgs> AdLoaded;

        /// <summary>
        /// This stub ignores the ad unit id, size and position; the real BannerView creates its
        /// banner from them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                if (destroyed) return;
                if (AdSdk.Fill) AdLoaded?.Invoke(this, EventArgs.Empty);
                else Debug.Log("AdMob :: banner: no fill");
            });
        }

        public virtual void Destroy() { destroyed = true; }
    }

    public class InterstitialAd
    {
        bool loaded;
        public event EventHandler<EventArgs> AdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            Engine.Later(() =>
            {
                loaded = AdSdk.Fill;
                if (!loaded) AdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "no fill" });
            });
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob :: interstitial shown");
            Engine.Later(() => AdClosed?.Invoke(this, EventArgs.Empty));
        }
    }
}
