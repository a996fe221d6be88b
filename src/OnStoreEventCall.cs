using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Connects the shop open and shop closed events to UnityEvent calls.
/// </summary>
public class OnStoreEventCall : MonoBehaviour
{
    public UnityEvent ShopOpenCall;

    public UnityEvent ShopClosedCall;

    private void Awake()
    {
        // Subscribes to static events, and unsubscribes in OnDestroy.
        ClientsManager.ShopOpen += OnShopOpen;

        ClientsManager.ShopClosed += OnShopClose;
    }

    private void OnDestroy()
    {
        ClientsManager.ShopOpen -= OnShopOpen;

        ClientsManager.ShopClosed -= OnShopClose;
    }

    public void OnShopOpen()
    {
        if (ShopOpenCall != null)
        {
            this.ShopOpenCall.Invoke();
        }
    }

    public void OnShopClose()
    {
        if (ShopClosedCall != null)
        {
            this.ShopClosedCall.Invoke();
        }
    }
    /// <summary>
    /// Shows the button only once the tutorial is over; otherwise hides it.
    /// </summary>
    public void TurnOnButton()
    {
        if (TutorialManager.isTutorialOver)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
