/*
 * Keeps a pool of BoardGift instances the same way BoardCoins pools coins. Start creates two gifts
 * and subscribes ReturnGift to BoardGift.OnGiftRedeemed. SpawnAtClient takes a gift from the
 * queue, adding one when it is empty, hooks its ForcedLaunch to GridSlot.OnSlotFilled and starts
 * its movement.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardGiftsSpawner : MonoBehaviour
{
    public BoardGift prefab;
    public static BoardGiftsSpawner instance;

    public Queue<BoardGift> giftQueue = new Queue<BoardGift>();
    int StartQuantity = 2;

    void Start()
    {
        BoardGift.OnGiftRedeemed += ReturnGift;

        for (int a = 0; a < StartQuantity; a++)
        {
            AddNewGiftInstance();
        }

        instance = this;
    }

    void OnDestroy()
    {
        BoardGift.OnGiftRedeemed -= ReturnGift;
    }

    void AddNewGiftInstance()
    {
        giftQueue.Enqueue(Instantiate(prefab, transform));
    }

    public void SpawnAtClient(Vector3 ClientPosition, int Quantity = 1, int ClientId = 0, int GiftId = 0)
    {
        // Quantity is overwritten with 1, so each call sends exactly one gift whatever the caller
        // passes.
        Quantity = 1;

        for (int a = 0; a < Quantity; a++)
        {
            if (giftQueue.Count == 0)
            {
                AddNewGiftInstance();
            }

            GridSlot.OnSlotFilled += giftQueue.Peek().ForcedLaunch;
            giftQueue.Peek().TriggerMovement(ClientPosition, new Vector3(ClientPosition.x 
                + Random.Range(-1f, 1f), ClientPosition.y - 0.25f, ClientPosition.z), ClientId, GiftId);
            giftQueue.Dequeue();
        }
    }

    void ReturnGift(BoardGift gift)
    {
        giftQueue.Enqueue(gift);
        GridSlot.OnSlotFilled -= gift.ForcedLaunch;
    }
}
