/*
 * Shows and hides a cookie that offers a rewarded ad. After a 30-second wait, and then every 15
 * seconds once the tutorial is over, the cookie appears if an ad is ready and the stored next-ad
 * time has passed. It is hidden while no ad is available. A reward grants 70 animated coins from
 * the cookie's position and moves the next-ad time 45 minutes ahead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookieAdBehaviour : MonoBehaviour
{
    public GameObject rewardedAdObject;
    public Animator cookieAnimator;

    private string rewardedAdKey = "COOKIEDAD";

    private void OnEnable()
    {
        // While the tutorial runs, each enable pushes the next ad 45 minutes past now.
        if (!TutorialManager.isTutorialOver)
        {
            ScheduleNextAd();
        }
        
        // Stopping first means that enabling again restarts the single loop instead of running a
        // second one.
        StopAllCoroutines();
        StartCoroutine(CheckEverything());
    }

    IEnumerator CheckEverything()
    {
        EnableAd(false);
        yield return new WaitForSeconds(30);

        while (true)
        {
            if (TutorialManager.isTutorialOver)
            {
                CheckAdSpawn();
            }
            yield return new WaitForSeconds(15);
        }
    }

    void CheckAdSpawn()
    {
        if (Hyper.Ads.IsAdAvaible())
        {
            if (!rewardedAdObject.activeInHierarchy)
            {
                // A key that was never stored reads as DateTime.MinValue, which is earlier than
                // now, so the first ad can show as soon as one is ready.
                if(DateEvents.GetDate(rewardedAdKey) < UnbiasedTime.Instance.Now())
                {
                    EnableAd(true);
                }
            }
        }
        else
        {
            if (rewardedAdObject.activeInHierarchy)
            {
                EnableAd(false);
            }
        }
        
    }

    void ScheduleNextAd()
    {
        DateEvents.UpdateDatePair(rewardedAdKey, UnbiasedTime.Instance.Now().AddMinutes(45));
    }

    void EnableAd(bool status)
    {
        rewardedAdObject.SetActive(status);
    }

    public void RedeemAd()
    {
        cookieAnimator.SetTrigger("Press");
        Hyper.Ads.ShowVideoAd(SpawnReward);
    }

    private void Update()
    {
        // Pressing A grants the reward directly, without showing an ad.
        if (Input.GetKeyDown(KeyCode.A))
        {
            SpawnReward();
        }
    }

    void SpawnReward()
    {
        EnableAd(true);

        ScheduleNextAd();

        Inventory.AddAnimatedCoins(70, rewardedAdObject.transform.position);

        rewardedAdObject.SetActive(false);
    }
}
