/*
 * Shows the splash screens, fades the company splash at a third of TimeToWait and loads Menu at
 * TimeToWait. With a TimeToWait of 6, the half-second fade starts at 2 seconds and the load
 * happens at 6.
 */
using UnityEngine;
using Midelio;

public class SplashController : MonoBehaviour
{
    public GameObject CompanySplash;
    public GameObject GameSplash;
    public float TimeToWait;
    public float DelayTime;
    public GoogleAnalyticsV3 Analytics;
    
    // Use this for initialization
    void Start ()
    {
        Analytics.LogScreen("SplashScreen");
        Application.targetFrameRate = 60;
        ConsumeDelay();
    }
    
    void ConsumeDelay()
    {
        Invoke("HideCompanySplash", TimeToWait/3);
        Invoke("ChangeScene", TimeToWait);
    }
    
     void HideCompanySplash()
    {
        TweenAlpha.Begin(CompanySplash, 0.5F, 0);
    }
    
    void ChangeScene()
    {
        GameSplash.SetActive(false);
        CompanySplash.SetActive(false);
        Midelio.Singleton<GeneralEventSystem>.Instance.LoadLevel("Menu");
    }
}
