// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad service is reached: nothing is
// ready until a test's own call to MakeReady, and a shown ready ad ends Finished through resultCallback.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        const string DefaultPlacement = "defaultPlacement";
        static HashSet<string> ready = new HashSet<string>();
        public static bool isSupported = true;
        public static bool isInitialized;
        public static string gameId;

        public static void Initialize(string gameId, bool testMode) { Advertisement.gameId = gameId; isInitialized = true; }
        public static bool IsReady() { return IsReady(DefaultPlacement); }
        public static bool IsReady(string placementId) { return ready.Contains(placementId); }
        public static void Show() { Show(DefaultPlacement, null); }
        public static void Show(string placementId, ShowOptions options)
        {
            bool shown = ready.Remove(placementId);
            Debug.Log("Unity ad " + placementId + (shown ? " shown" : " not ready"));
            if (options != null && options.resultCallback != null) options.resultCallback(shown ? ShowResult.Finished : ShowResult.Failed);
        }

        // Only a test calls this: an ad of that placement becomes ready to show once.
        public static void MakeReady(string placementId) { ready.Add(placementId ?? DefaultPlacement); }
    }
}
