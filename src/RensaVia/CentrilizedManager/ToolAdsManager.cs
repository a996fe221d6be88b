using System;
using AdsStandIn;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    /// <summary>
    /// Rewarded video ads, handed on to the ad network.
    /// </summary>
    public class ToolAdsManager : HyperToolManager
    {
        public override void Init()
        {
            Debug.Log("Init From Ads Manager");
        }

        public bool IsAdAvaible()
        {
            return AdNetwork.IsReady();
        }

        /// <summary>
        /// onCompleted runs only once the ad has been watched to the end.
        /// </summary>
        public void ShowVideoAd(Action onCompleted)
        {
            AdNetwork.ShowRewardedVideo(onCompleted);
        }
    }
}
