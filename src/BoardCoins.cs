/*
 * Keeps a pool of LerpCoin instances under this object and sends them from a client toward a grid
 * slot. Start creates ten coins and subscribes ReturnCoin to LerpCoin.OnCoinRedemed, so redeemed
 * coins go back into the queue. SpawnAtClient takes coins from the front of the queue, adding a
 * new one when it is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardCoins : MonoBehaviour
{
    public LerpCoin prefab;
    public static BoardCoins instance;
    public  Grid slotGrid;

    public  Queue<LerpCoin> coinQueue = new Queue<LerpCoin>();
     int StartQuantity = 10;

    void Start()
    {
        LerpCoin.OnCoinRedemed += ReturnCoin;

        for (int a = 0; a < StartQuantity; a++)
        {
            AddNewCoin();
        }

        instance = this;
    }

    void OnDestroy()
    {
        LerpCoin.OnCoinRedemed -= ReturnCoin;
    }

    void AddNewCoin()
    {
        coinQueue.Enqueue(Instantiate(prefab, transform));
    }

    public void SpawnAtClient(Vector3 ClientPosition, int Quantity = 1, int ShopId = 0, int slotID = 1)
    {
        // During the intro tutorial, five coins are sent whatever Quantity is.
        if (TutorialManager.isIntroTutorial)
        {
            Quantity = 5;
        }
        for (int a = 0; a < Quantity; a++)
        {
            if (coinQueue.Count == 0)
            {
                AddNewCoin();
            }

            GridSlot.OnSlotFilled += coinQueue.Peek().ForcedLaunch;
            // The second position uses the slot's x shifted by up to one unit either way, 0.25
            // below the client's y, and the slot's z.
            coinQueue.Peek().TriggerMovement(slotGrid.slots[slotID].transform.position, new Vector3(slotGrid.slots[slotID].transform.position.x
                + Random.Range(-1f, 1f), ClientPosition.y - 0.25f, slotGrid.slots[slotID].transform.position.z), ShopId);
            
            coinQueue.Dequeue();
        }
    }

    void ReturnCoin(LerpCoin coin)
    {
        coinQueue.Enqueue(coin);
        // Unhooks the handler added in SpawnAtClient, so a coin sitting in the pool no longer
        // reacts to GridSlot.OnSlotFilled.
        GridSlot.OnSlotFilled -= coin.ForcedLaunch;
    }
}
