// Shared by the stand-ins of the ad SDKs (Google Mobile Ads, Chartboost, Leadbolt): whether ad networks fill.
public static class AdSdk
{
    /// <summary>On by default; off, every ad load fails with "no fill", so the failure paths can be reached.</summary>
    public static bool Fill = true;
}
