/*
 * Drives the star bar for a client's star experience. It spawns star particles from a client and
 * adds a star as particles arrive. It refills the bar image and raises the client's star level
 * when the value reaches that level's limit. Star level and value live in ClientsManager, which
 * this component only reads and writes. LastClient records the last client passed in.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;

public class StarBar : MonoBehaviour
{
    public Image StarFiller;
    public Sprite StarSprite;

    public static int[] StarLimits = new int[5] { 20, 40, 60, 100, 100 };
    public static StarBar instance;
    public Client LastClient;
    public PhotographManager photographRef;

    public UnityEvent OnStarAdded;
    public Animator BubbleAnimator;
    public UnityEvent OnStarFilled;

    public void OnEnable()
    {
        UpdateStoreBar(ClientsManager.instance.mainClient.id);

        gameObject.SetActive(true);

        if (instance == null)
            instance = this;
    }

    public void UpdateStoreBar(int id)
    {


        // Nothing is drawn until SpawnStarExperience has set LastClient, but the fill then uses
        // the id passed in, not LastClient.
        if (LastClient != null)
        {
            int clientId = id;
            int starLevel = ClientsManager.instance.GetClientStarLevel(clientId);
            int starValue = ClientsManager.instance.GetClientStarValue(clientId);

            // InverseLerp turns the value into a fraction of the level's limit, and the Lerp from
            // 0 to 1 keeps that fraction. For example, level 1 with 10 stars gives 10/40 = 0.25.
            StarFiller.fillAmount = Mathf.Lerp(0, 1, Mathf.InverseLerp(0, StarLimits[starLevel], starValue));

        }

    }

    public void SpawnStarExperience(Client client)
    {
        LastClient = client;

        UpdateStoreBar(LastClient.id);
        
        // Stars are spawned only while the client's gift 3 is still locked. The first callback
        // passed to SpawnBunch adds a star and checks for a level-up; the second only adds a star.
        if (!ClientsGifts.IsGiftUnlocked(client.id, 3))
        {
            ParticleManager.instance.SpawnBunch(3, client.transform.position, StarSprite, ParticleManager.eParticleTarget.star, .1f,
            ()=> { AddStars(1, client.id); CheckLevelUp(1,client.id); },                 
            ()=> { AddStars(1, client.id); });
        }
      
    }

    public void AddStars(int Quantity, int ClientID)
    {
        ClientsManager.instance.AddClientStarValue(ClientID, Quantity);
        BubbleAnimator.SetTrigger("Exp");
        UpdateStoreBar(ClientID);
    }

    void CheckLevelUp(int Quantity, int ClientID)
    {
        int Level = ClientsManager.instance.GetClientStarLevel(ClientID);
        int levelExp = ClientsManager.instance.GetClientStarValue(ClientID);
        // Level is read before StarLevelUp raises it, so the limit compared is the one just
        // filled. The value then restarts at 0 for the next level.
        if(levelExp >= StarLimits[Level])
        {
            TrinketBFD.LastClient = ClientID;
            StarLevelUp(ClientID);
            ClientsManager.instance.SetClientStarValue(ClientID, 0);
        }
        else
        {
			ClientsManager.TryingSpawningLove = false;
        }
    }

    void StarLevelUp(int ClientID)
    {
        // Only levels 0 to 3 can rise, so the level never passes 4 and StarLimits[level] stays
        // inside its five entries.
        if (ClientsManager.instance.GetClientStarLevel(ClientID) <= 3){
            ClientsManager.instance.AddClientStarLevel(ClientID, 1);
            OnStarFilled?.Invoke();
        }
        else
        {
            ClientsManager.TryingSpawningLove = false;
        }
    }

}
