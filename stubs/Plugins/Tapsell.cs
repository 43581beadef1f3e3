// Stand-in for the Tapsell ad service (ads are not rebuilt): a request asks the ad service's host; with
// no answer it reports no network, else it gets an ad for its zone, and showing it reports to the
// reward listener that it was watched to the end and rewarded.
using System;
using UnityEngine;

namespace TapsellSDK
{
    public class TapsellAd
    {
        public string adId;
    }

    public class TapsellAdFinishedResult
    {
        public bool completed, rewarded;
        public string adId;
    }

    public class TapsellShowOptions
    {
        public const int ROTATION_LOCKED_PORTRAIT = 1;
        public bool backDisabled, immersiveMode, showDialog;
        public int rotationMode;
    }

    public class TapsellError { }

    public static class Tapsell
    {
        static Action<TapsellAdFinishedResult> rewardListener;
        static int ads;

        public static void initialize(string key) => Debug.Log("[ads] initialize");
        public static void setRewardListener(Action<TapsellAdFinishedResult> listener) => rewardListener = listener;

        public static void requestAd(string zoneId, bool cached, Action<TapsellAd> onAdAvailable, Action<string> onNoAdAvailable,
            Action<TapsellError> onError, Action<string> onNoNetwork, Action<TapsellAd> onExpiring)
        {
            Debug.Log("[ads] request " + zoneId);
            if (new WWW("http://api.tapsell.ir/").error != null)
            {
                onNoNetwork(zoneId);
                return;
            }
            onAdAvailable(new TapsellAd { adId = "ad" + ++ads });
        }

        public static void showAd(TapsellAd ad, TapsellShowOptions options)
        {
            Debug.Log("[ads] show " + ad.adId);
            rewardListener?.Invoke(new TapsellAdFinishedResult { completed = true, rewarded = true, adId = ad.adId });
        }
    }
}
