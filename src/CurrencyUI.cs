/*
 * Keeps the coin and gem labels in step with Inventory. On enable it subscribes to both change
 * events and draws the current counts at once. On disable it unsubscribes, so a hidden panel gets
 * no calls.
 */
using UnityEngine;
using TMPro;

public class CurrencyUI : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI gemLabel;
    [SerializeField] TextMeshProUGUI coinLabel;

    private void OnEnable()
    {
        Inventory.CoinCountChanged += DrawCoins;
        Inventory.GemCountChanged += DrawGems;

        DrawCoins(Inventory.GetCoinCount());
        DrawGems(Inventory.GetGemCount());
    }

    private void OnDisable()
    {
        Inventory.CoinCountChanged -= DrawCoins;
        Inventory.GemCountChanged -= DrawGems;
    }

    public void DrawCoins(int value)
    {
        coinLabel.text = value.ToString();
    }

    public void DrawGems(int value)
    {
        gemLabel.text = value.ToString();
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Int Range(0,100) gives 0 to 99, so values 51 to 99 (49 in 100) add 1 to 99 coins,
            // and the other 51 add gems.
            if(UnityEngine.Random.Range(0,100) > 50)
            {
                Inventory.AddAnimatedCoins(UnityEngine.Random.Range(1,100),Vector3.zero);
            }
            else
            {
                Inventory.AddAnimatedGems(UnityEngine.Random.Range(1, 100), Vector3.zero);
            }
        }
    }
}
