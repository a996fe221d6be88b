/*
 * Shows a client's love progress as a fill bar and turns love particles into love points and
 * level-ups. The first Start claims the static instance and then hides the bar until Enable.
 * SpawnLoveExperience records the client and, unless that client's gift 3 is unlocked, spawns
 * three love particles. One callback adds love and checks for a level-up; the other only adds
 * love.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LoveBar : MonoBehaviour
{
    public Image LoveFiller;
    public Sprite LoveSprite;
    public static LoveBar instance;
    /// <summary>
    /// Love needed at each love level, indexed by the client's level; for example, level 1 needs
    /// 40.
    /// </summary>
    public static int[] LoveLimit = new int[] { 20, 40, 60, 100,100};
    public Client LastClient;

    public PhotographManager photographRef;
    public UnityEngine.Events.UnityEvent OnLoveAdded;
    public Animator BubbleAnimator;
    public HeartBFD hearthBFD;
    void Start()
    {
        if (instance == null)
            instance = this;


        gameObject.SetActive(false);
    }

    public void Enable()
    {
        gameObject.SetActive(true);
        UpdateLoveBar(ClientsManager.instance.mainClient.id);
    }
    public void InitializaeLoveBar(int id)
    {
        int clientID = id;

        int loveLevel = ClientsManager.instance.GetClientLoveLevel(clientID);

        int love = ClientsManager.instance.GetClientLove(clientID);

        // InverseLerp clamps to 0..1, and Lerp(0,1,x) returns x. So love 10 at level 0 (limit 20)
        // gives a fill of 0.5, and love past the limit shows a full bar.
        LoveFiller.fillAmount = Mathf.Lerp(0, 1, Mathf.InverseLerp(0, LoveLimit[loveLevel], love));
    }
    public void UpdateLoveBar(int id)
    {
        // Until SpawnLoveExperience records a client, this does nothing, so Enable leaves the fill
        // unchanged.
        if (LastClient != null)
        {
            int clientID = id;

            int loveLevel = ClientsManager.instance.GetClientLoveLevel(clientID);

            int love = ClientsManager.instance.GetClientLove(clientID);

            LoveFiller.fillAmount = Mathf.Lerp(0, 1, Mathf.InverseLerp(0, LoveLimit[loveLevel], love));


        }
    }


    public void SpawnLoveExperience(Client client)
    {

        LastClient = client;
        UpdateLoveBar(LastClient.id);
        if (ClientsGifts.IsGiftUnlocked(client.id, 3) == false)
        {
            ParticleManager.instance.SpawnBunch(3, client.transform.position,
                LoveSprite, ParticleManager.eParticleTarget.love, 0.1f, () =>
                {
                 AddLove(1, client.id);
                   CheckLevelUp(1, client.id);

                },
                () =>
                {
                    AddLove(1, client.id);
                }
                );
        }

    }

    public void AddLove(int Quantity, int ClientID)
    {

        ClientsManager.instance.AddClientLove(ClientID, Quantity);

        BubbleAnimator.SetTrigger("Exp");
        UpdateLoveBar(ClientID);

    }

    void CheckLevelUp(int Quantity, int ClientID)
    {
        int loveLevel = ClientsManager.instance.GetClientLoveLevel(ClientID);

        // Reaching the level's limit runs the level-up and resets love to 0; falling short clears
        // TryingSpawningLove.
        if (ClientsManager.instance.GetClientLove(ClientID) >= LoveLimit[loveLevel])
        {
            TrinketBFD.LastClient = ClientID;
            LoveLevelUp(ClientID);
            ClientsManager.instance.SetClientLove(ClientID, 0);
        }
        else
        {
            ClientsManager.TryingSpawningLove = false;
        }
    }
    void LoveLevelUp(int ClientID)
    {
        // Only levels 3 and below trigger the heart display; higher levels just clear
        // TryingSpawningLove.
        if (ClientsManager.instance.GetClientLoveLevel(ClientID) <= 3)
        {
            hearthBFD.TriggerBFD(ClientID);
        }
        else
        {
            ClientsManager.TryingSpawningLove = false;
        }
    }

}
