// Stand-in for Google Analytics for Unity (GoogleAnalyticsV3): a screen hit is printed, nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title) { Debug.Log("GoogleAnalytics :: screen " + title); }
}
