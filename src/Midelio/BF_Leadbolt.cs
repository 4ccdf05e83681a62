using UnityEngine;

namespace Midelio
{
    public class BF_Leadbolt : MonoBehaviour
    {

        public string ApiKeyIOS;
        public string ApiKeyAndroid;

        void Start()
        {

            #if UNITY_ANDROID
            AppTrackerAndroid.startSession(ApiKeyAndroid);
            AppTrackerAndroid.loadModuleToCache("inapp");
            #elif UNITY_IPHONE
            AppTracker.startSession(ApiKeyIOS);
            AppTracker.loadModuleToCache("inapp");
			#else
			AppTrackerAndroid.startSession(ApiKeyAndroid);
			AppTrackerAndroid.loadModuleToCache("inapp");
            #endif


            if (Singleton<AdvertisingManager>.Instance.DebugEnabled)
                Debug.Log("LeadboltInterstitial :: Loaded");
        }

        void OnEnable()
        {

            BFEventsAdvertising.OnShowLeadboltInterstitial += ShowInterstitial;
        }

        void OnDisable()
        {

            BFEventsAdvertising.OnShowLeadboltInterstitial -= ShowInterstitial;
        }




        void ShowInterstitial()
        {


            if (Singleton<AdvertisingManager>.Instance.DebugEnabled)
                Debug.Log("LeadboltInterstitial :: Showing");

            #if UNITY_ANDROID
            AppTrackerAndroid.loadModule("inapp");
            #elif UNITY_IPHONE
			AppTracker.loadModule("inapp");
			#else
			AppTrackerAndroid.loadModule("inapp");
            #endif
        }
    }
}
