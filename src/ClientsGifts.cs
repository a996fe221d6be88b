/*
 * Tracks each client's gifts. Unlocking stores 1 under the client and gift ids in HyperSave, and a
 * gift counts as unlocked only when that value is exactly 1. Sprites load from a per-client
 * Resources folder and UnloadGiftSprite releases them, while descriptions come from
 * LanguageWizard.
 */
using UnityEngine;

public static class ClientsGifts
{
    public static int LimitPerClient = 3;
    public static int TotalClients = 5;
    public static bool IsGiftUnlocked(int ClientID, int GiftID)
    {
        return HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.Gifts, ClientID, GiftID) == 1;
    }
    /// <summary>
    /// Checks gift ids 0 to 3 in order and returns the first locked one, or -1 when all four are
    /// unlocked.
    /// </summary>
    public static int GetNextGift(int ClientID)
    {
        for (int i = 0; i < 4; i++)
        {
            if (!IsGiftUnlocked(ClientID, i))
            {
                return i;
            }
        }
        return -1;
    }
    public static void UnlockGift(int ClientID, int GiftID)
    {
        HyperSave.SetPairedIntValue(HyperSaveNames.MixedKeys.Gifts, ClientID, GiftID, 1);
    }
    public static Sprite GetGiftSprite(int ClientID, int GiftID)
    {

        return Resources.Load<Sprite>("Clients/Client_" + ClientID + "/Gifts/Gift_" + GiftID);
    }
    public static void UnloadGiftSprite(Sprite SpriteToUnload)
    {
        Resources.UnloadAsset(SpriteToUnload);
    }
    public static string GetGiftDescription(int ClientID, int GiftID)
    {
        return LanguageWizard.GetTrinketText("Customer_" + ClientID + "_Trinket_" + GiftID);
    }
}
