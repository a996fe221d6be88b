/*
 * Decides which price label the bell button shows, and routes taps on it to a purchase or a
 * rewarded ad. On enable, if no date is stored under the key, the free label shows. Otherwise the
 * ad label shows when the stored time has passed and an ad is ready, and the currency price shows
 * in every other case. OnBellTap reads whether the ad label is active, so it acts on the state
 * that OnEnable last drew.
 */
using System;
using UnityEngine;
using TMPro;

public class Clock : MonoBehaviour
{
    public TextMeshProUGUI AdLabel;
    public TextMeshProUGUI CurrencyLabel;
    public TextMeshProUGUI FreeLabel;

    bool canUse = true;

    /// <summary>
    /// Persisted through DateEvents and holds the earliest time the next bell ad is offered; a key
    /// that was never stored reads as DateTime.MinValue.
    /// </summary>
    DateTime NextBellAd { get { return DateEvents.GetDate("LAST_BELL_DATE"); } set { DateEvents.UpdateDatePair("LAST_BELL_DATE", value); } }

    // Start is called before the first frame update
    void Start()
    {
        AdLabel.text = "AD";
        CurrencyLabel.text = "<sprite=0>150";
    }


    void OnEnable()
    {
        // DateTime.MinValue means nothing has been stored under the key yet.
        if(NextBellAd == DateTime.MinValue)
        {
            AdLabel.gameObject.SetActive(false);
            FreeLabel.gameObject.SetActive(true);
            CurrencyLabel.gameObject.SetActive(false);
        }
        else
        {     
            FreeLabel.gameObject.SetActive(false);
            if(UnbiasedTime.Instance.Now() > NextBellAd && Hyper.Ads.IsAdAvaible())
            {
                AdLabel.gameObject.SetActive(true);
                CurrencyLabel.gameObject.SetActive(false);
            }
            else
            {
                AdLabel.gameObject.SetActive(false);
                CurrencyLabel.gameObject.SetActive(true);
            }
        }

        SetActiveBell();
    }

    public void OnBellTap()
    {
        if (TutorialManager.isTutorialOver)
        {
            // With the ad label hidden, either the price or the free label is on screen, so the
            // tap buys the bell.
            if (!AdLabel.gameObject.activeInHierarchy)
            {
                ClientsManager.instance.TryPurchaseBell();
            }
            else
            {
                if (Hyper.Ads.IsAdAvaible())
                {
                    // Random.Range with ints excludes the maximum, so the next ad comes 25 to 34
                    // minutes after the reward.
                    Hyper.Ads.ShowVideoAd(() => { ClientsManager.instance.ForceTimeReset(); NextBellAd = UnbiasedTime.Instance.Now().AddMinutes(UnityEngine.Random.Range(25, 35)); });
                }
                else
                {
                    // The ad stopped being available after the labels were drawn, so they are
                    // redrawn and the price shows instead.
                    OnEnable();
                }
            }
        }
        else
        {
            // During the tutorial every tap takes the purchase path, whatever label is shown.
            ClientsManager.instance.TryPurchaseBell();
        }
    }

    public void SetActiveBell()
    {
        if (!gameObject.activeInHierarchy)
        {
            gameObject.SetActive(true);
        }
    }
}
