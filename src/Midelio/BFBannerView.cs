using System;
using GoogleMobileAds.Api;

namespace Midelio
{
    /// <summary>
    /// An AdMob banner that tells the game when a banner first becomes loaded.
    /// </summary>
    public class BFBannerView : BannerView
    {
        public static bool IsBannerLoaded;
        public static event Action OnHandleBannerLoaded;

        public BFBannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, adSize, position)
        {
            AdLoaded += HandleAdLoaded;
        }

        void HandleAdLoaded(object sender, EventArgs args)
        {
            // Raised only on the first load: its handlers show the banner, and showing loads it again.
            if (!IsBannerLoaded)
            {
                IsBannerLoaded = true;
                if (OnHandleBannerLoaded != null)
                    OnHandleBannerLoaded();
            }
        }

        public override void Destroy()
        {
            base.Destroy();
            IsBannerLoaded = false;
        }
    }

    public class BFInstertitialAd : InterstitialAd
    {
        public BFInstertitialAd(string adUnitId) : base(adUnitId)
        {
        }
    }
}
