// Stand-in for a rewarded-video ad network: always ready, "shows" a video by printing a line, then reports completion.
using System;

namespace AdsStandIn
{
    public static class AdNetwork
    {
        /// <summary>Number of rewarded videos shown so far.</summary>
        public static int Shown;

        public static bool IsReady()
        {
            return true;
        }

        public static void ShowRewardedVideo(Action onCompleted)
        {
            Shown++;
            UnityEngine.Debug.Log("[Ads] rewarded video shown");
            if (onCompleted != null) onCompleted();
        }
    }
}
