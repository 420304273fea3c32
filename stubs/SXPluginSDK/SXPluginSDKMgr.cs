// Stand-in for the studio's native ads/analytics/exit SDK for phones (SXPluginSDK), not the real SDK.
// No ad network or analytics service exists here: each call is logged, the analytics events sent and the
// banners shown are kept, and a rewarded video counts as watched once ads were initialised.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SXPluginSDK
{
    public static class SXPluginSDKMgr
    {
        public static SXAnalysisPlugin SXAnalysisPlugin { get; private set; } = new SXAnalysisPlugin();

        /// <summary>Banners on screen, by ad id, at their screen point.</summary>
        public static Dictionary<string, Vector2> Banners { get; } = new Dictionary<string, Vector2>();

        private static bool s_AdsReady;

        static SXPluginSDKMgr()
        {
            Host.Resetting += () =>
            {
                SXAnalysisPlugin = new SXAnalysisPlugin();
                Banners.Clear();
                s_AdsReady = false;
            };
        }

        public static void Init(Android.SXPluginSDKAndroid platform)
        {
            Debug.Log("SXPluginSDK Init " + platform.GetType().Name);
        }

        public static void InitOtherSDK(string cfg)
        {
            Debug.Log("SXPluginSDK InitOtherSDK");
        }

        public static void InitAnalysis(string cfg)
        {
            Debug.Log("SXPluginSDK InitAnalysis");
        }

        public static void InitAds(string cfg, bool notAndroid)
        {
            Debug.Log("SXPluginSDK InitAds notAndroid=" + notAndroid);
            s_AdsReady = true;
        }

        public static void ShowBanner(string adsID, float x, float y)
        {
            Debug.Log("SXPluginSDK ShowBanner " + adsID + " at " + x + "," + y);
            Banners[adsID] = new Vector2(x, y);
        }

        public static void HideBanner(string adsID)
        {
            Debug.Log("SXPluginSDK HideBanner " + adsID);
            Banners.Remove(adsID);
        }

        public static void ShowRewardedVideo(Action<bool> done)
        {
            Debug.Log("SXPluginSDK ShowRewardedVideo, watched: " + s_AdsReady);
            done(s_AdsReady);
        }

        public static void ExiteGame()
        {
            Application.Quit();
        }
    }

    public class SXAnalysisPlugin
    {
        public List<KeyValuePair<string, Dictionary<string, object>>> Events { get; } = new List<KeyValuePair<string, Dictionary<string, object>>>();

        public void CustomEvent(string eventID, Dictionary<string, object> parameters)
        {
            Debug.Log("SXPluginSDK CustomEvent " + eventID);
            Events.Add(new KeyValuePair<string, Dictionary<string, object>>(eventID, parameters));
        }
    }
}

namespace SXPluginSDK.Android
{
    /// <summary>The Android side of the SDK; there is no native side here.</summary>
    public class SXPluginSDKAndroid
    {
    }
}
