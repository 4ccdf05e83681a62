// Stand-in for the Leadbolt AppTracker SDK for Android (AppTrackerAndroid): a module loads (is shown) or caches
// on the next frame, or fails with "no fill" when AdSdk.Fill is off.
using System;
using UnityEngine;

public static class AppTrackerAndroid
{
    public static event Action<string> onModuleLoadedEvent, onModuleCachedEvent;
    public static event Action<string, string, bool> onModuleFailedEvent;

    public static void startSession(string apiKey) { Debug.Log("Leadbolt :: session started"); }

    public static void loadModuleToCache(string placement) { Engine.Later(() => Answer(placement, true)); }

    public static void loadModule(string placement) { Engine.Later(() => Answer(placement, false)); }

    static void Answer(string placement, bool cached)
    {
        if (!AdSdk.Fill) onModuleFailedEvent?.Invoke(placement, "no fill", cached);
        else if (cached) onModuleCachedEvent?.Invoke(placement);
        else
        {
            Debug.Log("Leadbolt :: " + placement + " shown");
            onModuleLoadedEvent?.Invoke(placement);
        }
    }
}
