/*
 * Shows a paged log of client gifts: GiftsLog fills GiftSlotLine rows, each with a client's
 * avatar, love progress, three gift slots and a picture. Page p gives row r client id p*RowLimit +
 * r, and rows past TotalClients are hidden. Lock states come from ClientsGifts and from
 * ClientsManager.instance's shown flags. Choosing a slot sends its client and item to
 * EnableDescription.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Analytics;

public class GiftsLog : MonoBehaviour
{
    /// <summary>
    /// When both are set, OnEnable opens that gift's description.
    /// </summary>
    public static int lastUnlockedClientID = -1;
    public static int lastUnlockedClientGift = -1;
    public GiftSlotLine[] slots;
    public Sprite LockedSprite;
    public Image NpcAvatar;
    public Image GiftAvatar;
    public TextMeshProUGUI descriptionLabel;
    public GameObject[] MenuIndexes;
    /// <summary>
    /// With 5 per page, page 0 lists clients 0 to 4 and page 1 lists 5 to 9.
    /// </summary>
    int RowLimit = 5;
    int Page = 0;
    int PageLimit
    {
        get
        {
            return 2;
        }
    }
    void OnEnable()
    {
        DrawPage();
        if (lastUnlockedClientID >= 0 && lastUnlockedClientGift >= 0)
        {
            EnableDescription(lastUnlockedClientID, lastUnlockedClientGift);
        }
        UpdateCircles();
    }
    public void DrawPage()
    {
        int Offset = Page * RowLimit;
        for(int i = 0; i < slots.Length; ++i)
        {
            int ItemIndex = i + Offset;
            if (ItemIndex < ClientsManager.TotalClients)
            {
                slots[i].FillData(i + Offset);
                slots[i].gameObject.SetActive(true);
            }
            else
            {
                slots[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Wraps forward: page 1 goes to 0.
    /// </summary>
    public void NextPage()
    {
        Page++;
        Debug.Log(PageLimit);
        if(Page >= PageLimit)
        {
            Page = 0;
        }
        DrawPage();
        UpdateCircles();
    }
    /// <summary>
    /// Wraps backward: page 0 goes to PageLimit − 1, which is 1.
    /// </summary>
    public void PreviousPage()
    {
        Page--;
        Debug.Log(PageLimit);
        if (Page < 0)
        {
            Page = PageLimit - 1;
        }
        DrawPage();
        UpdateCircles();
    }

    /// <summary>
    /// Client 0 and shown clients get a full-colour gift image; others get a black silhouette.
    /// </summary>
    public void EnableDescription(int ClientID, int ItemID)
    {
        NpcAvatar.sprite = ClientsManager.GetAvatar(ClientID);
        descriptionLabel.text = ClientsGifts.GetGiftDescription(ClientID, ItemID);
        GiftAvatar.sprite = ClientsGifts.GetGiftSprite(ClientID, ItemID);
        if (ClientID == 0 || ClientsManager.instance.IsClientShown(ClientID))
        {
            GiftAvatar.color = Color.white;
        }
        else
        {
            GiftAvatar.color = Color.black;
        }
    }
    public void EnableDescription(GiftSlotLine line, int ItemID)
    {
        EnableDescription(line.ClientID, ItemID);
    }
    /// <summary>
    /// Only the indicator at the current page index is active.
    /// </summary>
    void UpdateCircles()
    {
        for(int i = 0; i < MenuIndexes.Length; ++i)
        {
            if(Page == i)
            {
                MenuIndexes[i].SetActive(true);
            }
            else
            {
                MenuIndexes[i].SetActive(false);
            }
        }
    }
}
public class GiftSlot : MonoBehaviour
{
    public Button mButton;
    public Image GiftImage;
    public int ItemID;
    public int ClientID;
    /// <summary>
    /// Stores the ids that GiftSlotLine.DrawLine forwards when the slot is chosen.
    /// </summary>
    public void Draw(Sprite iSprite, int itemID, int clientID, bool isEnabled = true)
    {
        GiftImage.sprite = iSprite;
        GiftImage.gameObject.SetActive(true);
        mButton.interactable = isEnabled;
        ItemID = itemID;
        ClientID = clientID;
    }
    public void Disable()
    {
        GiftImage.enabled = false;
        mButton.interactable = false;
    }
}

public class GiftSlotLine : MonoBehaviour
{
    public int ClientID;
    public Image NpcAvatar;
    public GiftsLog log;
    public GiftSlot ItemRenderer1;
    public GiftSlot ItemRenderer2;
    public GiftSlot ItemRenderer3;
    public Image PicRenderer;
    public Image LoveFill;

    private static Sprite _UnknownSprite;
    /// <summary>
    /// Loaded from Resources on each read.
    /// </summary>
    static Sprite UnknownSprite
    {
        get
        {
            return Resources.Load<Sprite>("Clients/Avatars/trinket_missing");
        }
    }
    public Sprite OriginalPicImage;

    /// <summary>
    /// The first call keeps the picture set in the scene so it can be restored whenever gift 3 is
    /// unlocked.
    /// </summary>
    public void FillData(int clientID)
    {
        if (OriginalPicImage == null)
        {
            OriginalPicImage = PicRenderer.sprite;
        }
        ClientID = clientID;
        NpcAvatar.sprite = ClientsManager.GetAvatar(ClientID);
        if (ClientsManager.instance.IsClientShown(clientID))
        {
            NpcAvatar.color = Color.white;
            if(LoveFill != null)
            {
                LoveFill.transform.parent.gameObject.SetActive(true);
                int Level = ClientsManager.instance.GetClientLoveLevel(clientID);
                // Fill is love over the current level's limit, clamped to 0..1; e.g. 40 love
                // against a limit of 100 gives 0.4.
                LoveFill.fillAmount = Mathf.Lerp(0f, 1f, Mathf.InverseLerp(0, LoveBar.LoveLimit[Level], ClientsManager.instance.GetClientLove(clientID)));
            }
        }
        else
        {
            NpcAvatar.color = Color.black;
            if (LoveFill != null)
            {
                LoveFill.transform.parent.gameObject.SetActive(false);
            }
        }
        TryDrawGift(ItemRenderer1, ClientID, 0);
        TryDrawGift(ItemRenderer2, ClientID, 1);
        TryDrawGift(ItemRenderer3, ClientID, 2);
        // Gifts 0 to 2 use the item slots; gift 3 is the picture.
        if (ClientsGifts.IsGiftUnlocked(ClientID, 3))
        {
            PicRenderer.sprite = OriginalPicImage;
        }
        else
        {
            PicRenderer.sprite = UnknownSprite;
        }
    }
    /// <summary>
    /// Locked gifts show the unknown sprite with the button disabled.
    /// </summary>
    private void TryDrawGift(GiftSlot slot, int ClientID, int ItemID)
    {
        if (ClientsGifts.IsGiftUnlocked(ClientID, ItemID))
        {
            slot.Draw(ClientsGifts.GetGiftSprite(ClientID, ItemID), ItemID, ClientID);
        }
        else
        {
            slot.Draw(UnknownSprite, ItemID, ClientID, false);
        }
    }
    /// <summary>
    /// Button handler that sends this row and the slot's item to the log's description.
    /// </summary>
    public void DrawLine(GiftSlot slot)
    {
        log.EnableDescription(this, slot.ItemID);
    }
}
