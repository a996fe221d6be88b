/*
 * Shows the gift popup after a client levels up. AfterBFDCall reads the static LastClient. While
 * any of that client's gifts 0 to 2 is locked, it unlocks and shows the next gift; otherwise it
 * opens the photo manager. The static OnTrinketCall and OnPhotoCall events let TutorialManager
 * attach one-time chats. Opened marks the popup as shown so that Close reopens the gift log only
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TrinketBFD : MonoBehaviour
{
    /// <summary>
    /// Set by StarBar or LoveBar when a client levels up; -1 until that happens.
    /// </summary>
    public static int LastClient = -1;

    public Image TrinketRenderer;
    public Image Avatar;

    public TextMeshProUGUI TrinketDescription;

    public GameObject BfdNode;


    private bool Opened;
    public GameObject shareButton;
    public PhotographManager photoManager;

    public delegate void OnBFDCall();
    public static event OnBFDCall OnTrinketCall;
    public static event OnBFDCall OnPhotoCall;


    void Start()
    {
        ClientsManager.OnClientLevelUp += OnClientCall;
    }

    void OnDestroy()
    {
        ClientsManager.OnClientLevelUp -= OnClientCall;
    }


    private void OnEnable()
    {
        shareButton.SetActive(true);
    }

    void OnClientCall(int ClientID)
    {
        if (!Opened)
        {
        }
    }
	
    public void AfterBFDCall(){
        int id = LastClient;
        int nextGift = ClientsGifts.GetNextGift(id);
        // Gift details go to GiftsLog before UnlockGift runs, and LevelUp runs after it, so
        // OnTrinketCall listeners run with the gift already unlocked.
        if(!ClientsGifts.IsGiftUnlocked(id,0) || !ClientsGifts.IsGiftUnlocked(id,1) || !ClientsGifts.IsGiftUnlocked(id,2)){
			Sprite sprite = ClientsGifts.GetGiftSprite(id,nextGift);
			Trigger(sprite);
			GiftsLog.lastUnlockedClientID = id;
			GiftsLog.lastUnlockedClientGift = nextGift;
			Avatar.sprite = ClientsManager.GetAvatar(id);
			TrinketDescription.text = ClientsGifts.GetGiftDescription(id, nextGift);
			ClientsGifts.UnlockGift(id, nextGift);
			ClientsManager.instance.LevelUp(id);
            OnTrinketCall?.Invoke();
		}
        else if(nextGift >= 3){
            photoManager.gameObject.SetActive(true);
            OnPhotoCall?.Invoke();
        }
    }

    public void Disable()
    {
        ClientsManager.TryingSpawningLove = false;
    }

	public void Close(){
        if(Opened){
            Opened = false;
            CanvasManager.instance.giftLog.gameObject.SetActive(true);
        }
	}

    public void Trigger(Sprite sprite)
    {
        TrinketRenderer.sprite = sprite;

        Opened = true;

        BfdNode.SetActive(true);
    }

    public void ShareTrinket()
    {
        Hyper.Share.TakeRectTransformScreenshootTrinket();
        // Random.Range with ints excludes the maximum, so the reward is 10 to 14 coins. Hiding the
        // button allows one reward until OnEnable shows the button again.
        Inventory.AddCoins(Random.Range(10,15));
        shareButton.SetActive(false);
    }

    public void SetActiveShareButton()
    {
        shareButton.SetActive(true);
        
    }

   


}
