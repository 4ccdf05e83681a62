using UnityEngine;
using GoogleMobileAds.Api;

namespace Midelio
{
    public class AdmobBanner : MonoBehaviour {
        public AdPosition Position;

        private BFBannerView bannerView;

        private AdvertisingManager _advertisingManager;

        void OnEnable()
        {
            BFEventsAdvertising.OnShowAdmobBanner += ShowBanner;
            BFEventsAdvertising.OnDestroyAdmobBanner += DestroyBanner;
        }

        void OnDisable()
        {
            BFEventsAdvertising.OnShowAdmobBanner -= ShowBanner;
            BFEventsAdvertising.OnDestroyAdmobBanner -= DestroyBanner;
        }

        void Start () {
            _advertisingManager = Singleton<AdvertisingManager>.Instance;

            #if UNITY_ANDROID
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #elif UNITY_IPHONE
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #else
            string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            #endif

            this.bannerView = new BFBannerView(adUnitId, AdSize.SmartBanner, Position);

            if (_advertisingManager.DebugEnabled)
                Debug.Log("AdmobBanner :: Banner Created");
        }

        private void ShowBanner() {
            // Load a banner ad
            bannerView.LoadAd(this.CreateRequest());
            
            if (_advertisingManager.DebugEnabled)
                Debug.Log("AdmobBanner :: Show Banner");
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

        public void DestroyBanner()
        {
            if (bannerView != null)
                bannerView.Destroy();

            if (_advertisingManager.DebugEnabled)
                Debug.Log("AdmobBanner :: Destroy Banner");
        }
    }
}
