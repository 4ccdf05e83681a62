using UnityEngine;
using GoogleMobileAds.Api;

namespace Midelio
{
    public class AdmobIntersitial : MonoBehaviour {
        private BFInstertitialAd interstitial;
        private string adUnitId;
        private AdvertisingManager _advertisingManager;

        void OnEnable()
        {
            BFEventsAdvertising.OnShowAdmobInterstitial += ShowAd;
        }

        void OnDisable()
        {
            BFEventsAdvertising.OnShowAdmobInterstitial -= ShowAd;
        }

        // Use this for initialization
        void Start () {
            _advertisingManager = Singleton<AdvertisingManager>.Instance;

            #if UNITY_ANDROID
            adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #elif UNITY_IPHONE
            adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #else
            adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #endif

            CreateAd();
        }

        private void CreateAd() {
            interstitial = new BFInstertitialAd(adUnitId);

            
            interstitial.AdClosed += HandleAdClosed;

            interstitial.AdFailedToLoad += HandleAdFailedToLoad;

            // Load the interstitial with the request.
            interstitial.LoadAd(this.CreateRequest());
            
            if(_advertisingManager.DebugEnabled)
                Debug.Log("AdmobIntersitial :: Loaded");
        }

        private void WP8AdClosed() {
            HandleAdClosed(null, null);
        }

        private void WP8AdFailedToLoad(string error) {
            AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs();
            args.Message = error;
            HandleAdFailedToLoad(null, args);
        }

        private AdRequest CreateRequest() {
            AdRequest request;
            if (Singleton<AdvertisingManager>.Instance.UseAdmobTestAds)
            {
                request = new AdRequest.Builder().AddTestDevice(string.Empty).Build();
            }
            else
            {
                request = new AdRequest.Builder().Build();
            }
            return request;
            
        }

        void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
        {
            if(_advertisingManager.DebugEnabled)
                Debug.Log(string.Format("AdmobIntersitial :: Ad Failed to load ({0})", e.Message));

            BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.INTERSTITIAL);
        }  

        //--------------------------------------------------------------------

        
        void HandleAdClosed (object sender, System.EventArgs args)
        {
            if(_advertisingManager.DebugEnabled)
                Debug.Log("AdmobIntersitial :: Ad closed");
            
            // Handle the ad closed event.
            interstitial.LoadAd(this.CreateRequest());
        }
        
        void ShowAd() {
            if(_advertisingManager.DebugEnabled)
                Debug.Log("AdmobIntersitial :: Show Ad");
            
            if(interstitial.IsLoaded())
                interstitial.Show();
            else {
                BFEventsAdvertising.AdFailed(AdvertisingManager.AdType.INTERSTITIAL);

                if(_advertisingManager.DebugEnabled)
                    Debug.Log("AdmobIntersitial :: Showing Ad, but no Intersitial loaded");
            }

        }
    }
}
