using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Love, gifts and album (the love bar, the heart, the gift window, the gift log, the photo album
/// with its mementos, the golden heart) and the sharing of the photo and the gift (ShareManager
/// with its captures, SocialShareActions, the flash).
/// </summary>
public static partial class GameStart
{
    static HeartBFD heartBFD;
    static TrinketBFD trinketBFD;
    static GiftsLog giftsLog;
    static PhotographManager photographManager;

    static partial void BuildGifts()
    {
        BuildAlbum();
        BuildGiftsLog();
        BuildTrinket();
        BuildHeart();
        BuildLoveBar();
        BuildShare();

        GameObject goldenHeart = Picture("GoldenHeart", requestData.transform.parent, 0f, 1f).gameObject;
        goldenHeart.SetActive(false);
        clientsManager.goldenHearth = goldenHeart;

        canvasManager.logButton = MakeButton("GiftLogButton", ui, Opener(giftsLog.gameObject), -4.5f, 8f);
        MakeButton("AlbumButton", ui, Opener(photographManager.gameObject), -4.5f, 6.5f);
        AppendWindow(giftsLog.gameObject);
        AppendWindow(photographManager.gameObject);

        Image flash = Picture("Flash", ui);
        flash.enabled = false;
        flash.gameObject.AddComponent<FlashEffect>();
    }

    /// <summary>
    /// The love bar shown in the client's bubble: its fill, and the heart it leads to at its limit.
    /// The critic's star bar leads to the same heart.
    /// </summary>
    static void BuildLoveBar()
    {
        LoveBar loveBar = bubbleLoveBar.AddComponent<LoveBar>();
        loveBar.LoveFiller = Picture("LoveFill", loveBar.transform);
        loveBar.LoveFiller.type = Image.Type.Filled;
        loveBar.LoveSprite = Art("Love");
        loveBar.photographRef = photographManager;
        loveBar.hearthBFD = heartBFD;
        loveBar.OnLoveAdded = new UnityEvent();
        loveBar.BubbleAnimator = requestBubble;
        clientsManager.loveBar = loveBar;

        starBar.photographRef = photographManager;
        starBar.OnStarAdded = new UnityEvent();
        starBar.OnStarFilled = new UnityEvent();
        starBar.OnStarFilled.AddListener(() => heartBFD.TriggerBFD(clientsManager.Critic.id));
    }

    /// <summary>
    /// The heart: five taps anywhere, then its opening ends by showing the next gift.
    /// </summary>
    static void BuildHeart()
    {
        heartBFD = Node<HeartBFD>("HeartBFD", ui);
        Picture("Heart", heartBFD.transform);
        heartBFD.TutorialHand = Picture("HeartTutorialHand", heartBFD.transform, 1f, -1f).gameObject;
        heartBFD.TutorialHand.SetActive(false);
        heartBFD.bfdAnimator = heartBFD.gameObject.AddComponent<Animator>();
        heartBFD.bfdAnimator.AddState("Click", 0.5f, new[] { "OnAnimationTrigger" }, "Open");
        heartBFD.bfdAnimator.AddState("Open", 0.5f, new[] { "OnAnimationFinished" });
        heartBFD.photographRef = photographManager;
        heartBFD.MiddleCall = new UnityEvent();
        heartBFD.EndCall = new UnityEvent();
        heartBFD.EndCall.AddListener(trinketBFD.AfterBFDCall);
        heartBFD.EndCall.AddListener(Closer(heartBFD.gameObject));
        heartBFD.gameObject.SetActive(false);
    }

    /// <summary>
    /// The gift window: the gift, its giver and its description, shared for coins; closing it
    /// opens the gift log and lets the client leave.
    /// </summary>
    static void BuildTrinket()
    {
        trinketBFD = Node<TrinketBFD>("TrinketWindow", ui);
        trinketBFD.BfdNode = trinketBFD.gameObject;
        trinketBFD.photoManager = photographManager;
        canvasManager.trinketBFD = trinketBFD;

        RectTransform area = Area("TrinketShareArea", trinketBFD.transform, 700f, 900f);
        trinketBFD.TrinketRenderer = Picture("TrinketImage", area, 0f, 1f);
        trinketBFD.Avatar = Picture("TrinketAvatar", area, -2.5f, 3.5f);
        trinketBFD.TrinketDescription = Label("TrinketDescription", area);
        trinketBFD.TrinketDescription.transform.localPosition = new Vector3(0f, -2.5f, 0f);

        trinketBFD.shareButton = MakeButton("ShareTrinketButton", trinketBFD.transform, trinketBFD.ShareTrinket, 0f, -4.5f).gameObject;
        Button close = MakeButton("CloseTrinketButton", trinketBFD.transform, trinketBFD.Close, 3f, 4.5f);
        close.onClick.AddListener(trinketBFD.Disable);
        close.onClick.AddListener(Closer(trinketBFD.gameObject));
        trinketBFD.gameObject.SetActive(false);
    }

    /// <summary>
    /// The gift log: five clients a page, their love and their gifts; a tapped gift is described.
    /// </summary>
    static void BuildGiftsLog()
    {
        giftsLog = Picture("GiftLog", ui).gameObject.AddComponent<GiftsLog>();
        canvasManager.giftLog = giftsLog;
        giftsLog.LockedSprite = Art("trinket_locked");
        giftsLog.NpcAvatar = Picture("GiftDescriptionAvatar", giftsLog.transform, -3f, -5f);
        giftsLog.GiftAvatar = Picture("GiftDescriptionImage", giftsLog.transform, -1.5f, -5f);
        giftsLog.descriptionLabel = Label("GiftDescription", giftsLog.transform);
        giftsLog.descriptionLabel.transform.localPosition = new Vector3(1.5f, -5f, 0f);

        giftsLog.slots = new GiftSlotLine[5];
        for (int i = 0; i < giftsLog.slots.Length; i++)
        {
            GiftSlotLine line = Node<GiftSlotLine>("GiftLine_" + i, giftsLog.transform, 0f, 4f - i * 1.8f);
            line.log = giftsLog;
            line.NpcAvatar = Picture("Avatar", line.transform, -3.5f, 0f);
            line.LoveFill = Picture("LoveFill", Picture("LoveBar", line.transform, -3.5f, -0.7f).transform);
            line.LoveFill.type = Image.Type.Filled;
            line.ItemRenderer1 = MakeGiftSlot(line, i, 0);
            line.ItemRenderer2 = MakeGiftSlot(line, i, 1);
            line.ItemRenderer3 = MakeGiftSlot(line, i, 2);
            line.PicRenderer = Picture("Picture", line.transform, 3.5f, 0f);
            giftsLog.slots[i] = line;
        }

        giftsLog.MenuIndexes = new GameObject[2];
        for (int i = 0; i < giftsLog.MenuIndexes.Length; i++)
            giftsLog.MenuIndexes[i] = Picture("PageDot_" + i, giftsLog.transform, -0.3f + i * 0.6f, -6.5f).gameObject;
        MakeButton("GiftLogPrevButton", giftsLog.transform, giftsLog.PreviousPage, -4.5f, -6.5f);
        MakeButton("GiftLogNextButton", giftsLog.transform, giftsLog.NextPage, 4.5f, -6.5f);
        MakeButton("CloseGiftLogButton", giftsLog.transform, Closer(giftsLog.gameObject), 4.5f, 7.5f);
        giftsLog.gameObject.SetActive(false);
    }

    /// <summary>
    /// A gift of a log line; its tap describes the gift.
    /// </summary>
    static GiftSlot MakeGiftSlot(GiftSlotLine line, int lineIndex, int item)
    {
        GiftSlot slot = Node<GiftSlot>("GiftSlot_" + lineIndex + "_" + item, line.transform, -1.5f + item * 1.5f, 0f);
        slot.mButton = slot.gameObject.AddComponent<Button>();
        slot.GiftImage = Picture("Gift", slot.transform);
        slot.mButton.onClick.AddListener(() => line.DrawLine(slot));
        return slot;
    }

    /// <summary>
    /// The photo album: the cover picture of all the clients, then each client's memento puzzle.
    /// </summary>
    static void BuildAlbum()
    {
        photographManager = Picture("PhotoAlbum", ui).gameObject.AddComponent<PhotographManager>();
        RectTransform area = Area("AlbumShareArea", photographManager.transform, 900f, 900f);

        MementoWindow memento = Picture("Memento", area).gameObject.AddComponent<MementoWindow>();
        memento.SelectedClient = -1;
        memento.Avatar = Picture("MementoAvatar", memento.transform, -3.5f, 3.5f);
        memento.MementoImage = Picture("MementoImage", memento.transform);
        memento.PuzzlePieces = new GameObject[3];
        for (int i = 0; i < memento.PuzzlePieces.Length; i++)
            memento.PuzzlePieces[i] = Picture("PuzzlePiece_" + i, memento.transform, -2.5f + i * 2.5f, 0f).gameObject;
        memento.gameObject.SetActive(false);
        photographManager.MementoWindow = memento;

        // The cover is drawn over the memento.
        photographManager.Picture = Picture("CoverPicture", area).gameObject;
        photographManager.clients = new Animator[ClientsManager.TotalClients];
        for (int i = 0; i < photographManager.clients.Length; i++)
            photographManager.clients[i] = Picture("PhotoClient_" + i, photographManager.Picture.transform, -3.75f + i % 6 * 1.5f, i < 6 ? 1f : -1f).gameObject.AddComponent<Animator>();

        MakeButton("AlbumPrevButton", photographManager.transform, photographManager.PreviousPage, -4.5f, -5.5f);
        MakeButton("AlbumNextButton", photographManager.transform, photographManager.NextPage, 4.5f, -5.5f);
        MakeButton("SharePhotoButton", photographManager.transform, photographManager.SharePhotograph, 0f, -5.5f);
        Button close = MakeButton("CloseAlbumButton", photographManager.transform, photographManager.Disable, 4.5f, 5.5f);
        close.onClick.AddListener(Closer(photographManager.gameObject));
        photographManager.gameObject.SetActive(false);
    }

    /// <summary>
    /// The ShareManager with the photo's and the gift's captures: the buttons hide, the shot is
    /// taken with the game's logo, the flash plays, the buttons come back and the share sheet opens.
    /// </summary>
    static void BuildShare()
    {
        ShareManager shareManager = Node<ShareManager>("ShareManager", hyper.transform);
        hyper.share = shareManager;
        shareManager.rectTransform1 = Capture(photographManager.transform, "AlbumShareArea",
            "AlbumPrevButton", "AlbumNextButton", "SharePhotoButton", "CloseAlbumButton");
        shareManager.rectTransform2 = Capture(trinketBFD.transform, "TrinketShareArea", "CloseTrinketButton");

        SocialShareActions actions = shareManager.gameObject.AddComponent<SocialShareActions>();
        actions.bfdShareArea = shareManager.rectTransform2.screeenShotArea;
        actions.ShareObjects = new[] { trinketBFD.shareButton, photographManager.transform.Find("SharePhotoButton").gameObject };
        actions.DisableShareObjects = new GameObject[0];
    }

    /// <summary>
    /// A capture of a window's area, which hides the named buttons of the window and shows a logo.
    /// </summary>
    static BFDTakeScreenshotAndShare Capture(Transform window, string areaName, params string[] hide)
    {
        Transform area = window.Find(areaName);
        BFDTakeScreenshotAndShare capture = area.gameObject.AddComponent<BFDTakeScreenshotAndShare>();
        capture.screeenShotArea = (RectTransform)area;
        capture.goToHide = new GameObject[hide.Length];
        for (int i = 0; i < hide.Length; i++)
            capture.goToHide[i] = window.Find(hide[i]).gameObject;
        GameObject logo = Picture("ShareLogo", area, 0f, -4f).gameObject;
        logo.SetActive(false);
        capture.goToShow = new[] { logo };
        capture.canvasToHide = new CanvasGroup[0];
        capture.mainCamera = mainCamera;
        return capture;
    }

    /// <summary>
    /// An object with a RectTransform of that size, as a capture's area.
    /// </summary>
    static RectTransform Area(string name, Transform parent, float width, float height)
    {
        GameObject node = new GameObject(name);
        RectTransform area = node.AddComponent<RectTransform>();
        area.SetParent(parent, false);
        area.sizeDelta = new Vector2(width, height);
        return area;
    }

    static UnityAction Opener(GameObject target)
    {
        return () => target.SetActive(true);
    }

    static UnityAction Closer(GameObject target)
    {
        return () => target.SetActive(false);
    }
}
