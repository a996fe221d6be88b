/*
 * Runs the shop's customer flow: choosing which clients come in a visit, giving each a list of
 * recipe orders, showing the served client's request bubbles, and opening and closing the door on
 * a timer. A visit starts in TriggerTimeRefresh, reached from FixedUpdate once NextClientTime has
 * passed while the shop is closed, or from ForceTimeReset. It marks clients canAppear, fills their
 * orders in SetData, then TrySetMainClient and DrawClients bring the first one in. A drop raises
 * OnClientSatisfied, the client gets its next order or leaves, and CallNextClient takes the next
 * one until none remain and TriggerDoorCountDown sets the next opening.
 */
using RensaVia.AudioManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;

public class ClientsManager : MonoBehaviour
{
    public delegate void ClientManagerCall();
    public delegate void ClientManagerIDCall(int id);
    public static int currentSlotDraged;
    /// <summary>
    /// Set in Awake; GiftsLog and GiftSlotLine read persisted client data through it.
    /// </summary>
    public static ClientsManager instance;
    /// <summary>
    /// Raised by LevelUp only when the love level actually rises.
    /// </summary>
    public static event ClientsManager.ClientManagerIDCall OnClientLevelUp;
    public static event ClientsManager.ClientManagerIDCall OnClientRequest;
    /// <summary>
    /// Raised by DropSlotIngredient with the served client's id and handled here by DropSuccess,
    /// where a negative id means Critic.
    /// </summary>
    public static event ClientsManager.ClientManagerIDCall OnClientSatisfied;
    /// <summary>
    /// ShopClosed is raised by CloseShop and ShopOpen by TriggerTimeRefresh.
    /// </summary>
    public static event ClientsManager.ClientManagerCall ShopClosed;
    public static event ClientsManager.ClientManagerCall ShopOpen;
    /// <summary>
    /// OnBellUsed is raised from DelayedBell after a bell purchase; OnClientReady is raised by
    /// ClientBubble just before OnClientRequest.
    /// </summary>
    public static event ClientsManager.ClientManagerCall OnBellUsed;
    public static event ClientsManager.ClientManagerCall OnClientReady;
    /// <summary>
    /// Used instead of clients[id] when a satisfied id is negative.
    /// </summary>
    public Client Critic;
    /// <summary>
    /// DropSuccess indexes this list by client id, so each client's position must equal its id.
    /// </summary>
    public List<Client> clients;
    /// <summary>
    /// The client currently being served; null when no client has canAppear set.
    /// </summary>
    public Client mainClient;
    public WaitTimeClients WaitTimeBubble;
    public LoveBar loveBar;
    public StarBar starBar;
    public GameObject goldenHearth;
    public NpcDialogueBalloon NpcBalloon;
    /// <summary>
    /// Indexed by shopID, which every path here sets to 0, so only element 0 opens and closes;
    /// Start and CloseShop hide them all.
    /// </summary>
    public Animator[] ClientRequestBubble;
    public RawImage[] RequestPreviewTexture;
    public Transform[] MainClientNode;
    public Transform[] SecondaryNodes;
    public Transform StartNode;
    public Transform BackNode;
    public Animator bunnyAnimator;
    public Animator doorAnimator;
    public GameObject doorLight;
    public Animator doorCrowd;
    public static bool isShopOpen;
    /// <summary>
    /// requestData shows the current order; previewDataB and previewDataC show the later ones while
    /// two or three orders remain.
    /// </summary>
    public ClientRequestsData requestData;
    public ClientRequestsData previewDataB;
    public ClientRequestsData previewDataC;
    /// <summary>
    /// Also bounds the gift log's rows.
    /// </summary>
    public static int TotalClients = 11;
    private static string ClientDateKey = "NEXT_CLIENT_DATE";
    /// <summary>
    /// Indexed by Recipes.GetTotalUnlockedBooks(), so that count must stay within 0..4; the sizes
    /// are the client counts that SetData maps to order totals.
    /// </summary>
    private readonly int[] MinLineSizeLimit = new int[] { 5, 5, 7, 8, 10 };
    private readonly int[] MaxLineSizeLimit = new int[] { 5, 5, 7, 8, 10 };
    /// <summary>
    /// Counts TriggerTutorialStart calls; only the first runs the single-client branch.
    /// </summary>
    [HideInInspector]
    public int tutItt;
    /// <summary>
    /// Assigned in DropSuccess before WaitUntilDeactivate reads it.
    /// </summary>
    private Animator RequestBubbleAnim;
    /// <summary>
    /// Set by DropSuccess; WaitBFDToFinish holds the next client until it is false, clearing it
    /// itself after 300 seconds.
    /// </summary>
    public static bool TryingSpawningLove;
    /// <summary>
    /// Kept so WaitToCallNextClient can stop a pending wait, leaving at most one running.
    /// </summary>
    private IEnumerator WaitClientRoutine;
    /// <summary>
    /// Both flags are passed to SetExpression when a request bubble closes.
    /// </summary>
    public bool isHappy;
    public bool isHearth;
    public eShape currentShape;
    public eColor currentColor;
    /// <summary>
    /// Persisted through DateEvents; while the shop is closed, FixedUpdate opens it once the clock
    /// passes this time.
    /// </summary>
    public static DateTime NextClientTime
    {
        get
        {
            return DateEvents.GetDate(ClientsManager.ClientDateKey);
        }
        set
        {
            DateEvents.UpdateDatePair(ClientsManager.ClientDateKey, value);
        }
    }
    private int MinLineSize
    {
        get
        {
            return this.MinLineSizeLimit[Recipes.GetTotalUnlockedBooks()];
        }
    }
    private int MaxLineSize
    {
        get
        {
            return this.MaxLineSizeLimit[Recipes.GetTotalUnlockedBooks()];
        }
    }
    /// <summary>
    /// Persisted number of clients TriggerTimeRefresh draws for a visit; written by SetClientCount.
    /// </summary>
    private int ClientsCount
    {
        get
        {
            return HyperSave.GetInt(HyperSaveNames.IntKeys.clientsCount);
        }
    }
    /// <summary>
    /// Chooses the countdown length in TriggerDoorCountDown, which adds one on each post-tutorial
    /// countdown.
    /// </summary>
    private int TravelCount
    {
        get
        {
            return PlayerPrefs.GetInt("TotalTrips");
        }
        set
        {
            PlayerPrefs.SetInt("TotalTrips", value);
        }
    }
    /// <summary>
    /// Runs before any Start, so instance is set before other components' Start methods use it.
    /// </summary>
    private void Awake()
    {
        ClientsManager.instance = this;
    }
    /// <summary>
    /// Outside the first tutorial it sets the line size and brings in the first client that can
    /// appear; during it, all clients and bubbles stay hidden until TriggerTutorialStart.
    /// </summary>
    [HideInInspector]
    private void Start()
    {
        if (!TutorialManager.isFirstTutorial)
        {
            this.SetClientCount(this.MaxLineSize);
            this.TrySetMainClient();
            this.DrawClients();
        }
        else
        {
            Analytics.CustomEvent("Tutorial_Start");
            for (int i = 0; i < this.clients.Count; i++)
            {
                this.clients[i].gameObject.SetActive(false);
            }
            for (int j = 0; j < this.ClientRequestBubble.Length; j++)
            {
                this.ClientRequestBubble[j].gameObject.SetActive(false);
            }
        }
        // The subscription is on a static event, so it persists beyond this instance unless it is
        // removed, as OnDestroy does.
        ClientsManager.OnClientSatisfied += this.DropSuccess;
        Hyper.Notifications.CancelNotifications();
    }
    private void OnDestroy()
    {
        ClientsManager.OnClientSatisfied -= this.DropSuccess;
    }
    /// <summary>
    /// Only the presence of the key counts, not its stored value.
    /// </summary>
    public bool IsClientShown(int ClientID)
    {
        return PlayerPrefs.HasKey("ClientShown_" + ClientID);
    }
    public void TriggerClientShown(int ClientID)
    {
        PlayerPrefs.SetInt("ClientShown_" + ClientID, 1);
        Debug.Log("ID TRIGGERED " + ClientID);
    }
    /// <summary>
    /// Redraws only while NextClientTime is still in the future; otherwise it returns without
    /// drawing.
    /// </summary>
    public void TriggerStart()
    {
        if (!(ClientsManager.NextClientTime > DateTime.Now))
            return;
        this.TrySetMainClient();
        this.DrawClients();
    }
    /// <summary>
    /// Repeats TriggerTimeRefresh's door-opening steps, but fills tutorial orders instead of random
    /// ones.
    /// </summary>
    public void TriggerTutorialStart()
    {
        Mixes.instance.ShowAllSlots();
        this.doorAnimator.SetTrigger("Open");
        Hyper.Audio.PlaySoundFromCollection(ACollectionType.DoorOpen);
        this.doorCrowd.SetTrigger("Idle");
        this.doorLight.SetActive(true);
        this.StartCoroutine(this.WaitDoughAppear());
        Mixes.instance.ingredientDoors.SetBool("close", false);
        Mixes.instance.ShowAllSlots();
        ClientsManager.isShopOpen = true;
        if (SoundSettings.instance != null)
            SoundSettings.instance.MuteMusic();
        if (this.tutItt < 1)
        {
            // First tutorial visit: clients[0] gets one order of recipe 1, product 2, shown at
            // once with its bubble opening through the ClientBubble callback.
            this.SetClientCount(1);
            this.mainClient = this.clients[0];
            this.mainClient.shopID = 0;
            this.mainClient.storeActive = false;
            PlayerPrefs.SetInt("FirstClient", 1);
            this.mainClient.OrdersLeft = 1;
            this.mainClient.FillData(new int[1]{ 1 }, new int[1]{ 2 }, new eRequests[1]{ eRequests.Result });
            Recipes.GetRecipe(1);
            int subtype = 2;
            ClientRequestsData.instance.SetResultRequest(Recipes.GetRecipe(mainClient.RecipeType), 0, Recipes.GetRecipe(mainClient.RecipeType).products[subtype].GetSprite());
            mainClient.storeActive = true;
            mainClient.MoveToPath(MainClientNode[0], 1.8f, ClientBubble, null);
            mainClient.EnableGameClient();
            ++this.tutItt;
        }
        else
        {
            // Later tutorial visits give clients 1 to 3 one order each; TrySetMainClient then
            // replaces this choice with the first client whose canAppear is set.
            this.mainClient = this.clients[1];
            this.mainClient.shopID = 0;
            this.mainClient.storeActive = false;
            PlayerPrefs.SetInt("FirstClient", 1);
            this.SetAllClientsFalse();
            this.SetClientCount(3);
            this.FillClientWithData(this.clients[1]);
            this.FillClientWithData(this.clients[2]);
            this.FillClientWithData(this.clients[3]);
            this.TrySetMainClient();
            this.DrawClients();
        }
        ClientsManager.isShopOpen = true;
    }
    /// <summary>
    /// Rejects drops while no client is served or it is walking; otherwise it hands over the food
    /// and sets walking so further drops fail until ResetClientRequest clears it.
    /// </summary>
    public bool DropSlotIngredient(int IngredientType, int IngredientSubType, int clientID, int slotID)
    {
        if (this.mainClient == null || this.mainClient.walking)
            return false;
        this.mainClient.GiveFood(IngredientType, IngredientSubType, slotID);
        if (ClientsManager.OnClientSatisfied != null)
            ClientsManager.OnClientSatisfied(this.mainClient.id);
        this.mainClient.walking = true;
        return true;
    }
    /// <summary>
    /// Flags that the love reward is pending, which holds WaitBFDToFinish, and closes the bubble
    /// for the satisfied client.
    /// </summary>
    private void DropSuccess(int id)
    {
        ClientsManager.TryingSpawningLove = true;
        this.RequestBubbleAnim = this.ClientRequestBubble[0];
        if (id >= 0)
        {
            this.StartCoroutine(this.WaitUntilDeactivate(this.clients[id]));
        }
        else
        {
            this.StartCoroutine(this.WaitUntilDeactivate(this.Critic));
        }
    }
    public void WaitToCallNextClient(Client client)
    {
        if (this.WaitClientRoutine != null)
        {
            this.StopCoroutine(this.WaitClientRoutine);
        }
        this.WaitClientRoutine = this.WaitBFDToFinish(client);
        this.StartCoroutine(this.WaitClientRoutine);
    }
    /// <summary>
    /// Polls every fixed step; after 300 seconds it clears the flag itself. Clearing canAppear
    /// makes TrySetMainClient skip this client when CallNextClient runs after it leaves.
    /// </summary>
    private IEnumerator WaitBFDToFinish(Client client)
    {
        float MaxDelay = Time.time + 300f;
        while (ClientsManager.TryingSpawningLove)
        {
            if(MaxDelay < Time.time)
            {
                ClientsManager.TryingSpawningLove = false;
            }
            yield return new WaitForFixedUpdate();
        }
        client.canAppear = false;
        client.SendToHide(this.BackNode, 0.0f, this.CallNextClient);
    }
    public void AskNewRequestSameClient(Client client)
    {
        this.StartCoroutine(this.ResetClientRequest(client));
    }
    /// <summary>
    /// The 1.6 second wait matches the bubble close in WaitUntilDeactivate.
    /// </summary>
    private IEnumerator ResetClientRequest(Client client)
    {
        yield return new WaitForSeconds(1.6f);
        --client.OrdersLeft;
        this.mainClient.walking = false;
        // With none left the client leaves; otherwise the next order is shown without walking in
        // again.
        if (client.OrdersLeft <= 0)
        {
            client.SendToHide(this.BackNode, 0.0f, this.CallNextClient);
        }
        else
        {
            // Orders are used from the highest index down: with 3 left the current order is index
            // 2 and the previews show 1 and 0; with 2 left, index 1 then 0.
            if (client.OrdersLeft == 3)
            {
                this.TriggerRequestType(ref this.requestData, 2, client);
                this.TriggerRequestType(ref this.previewDataB, 1, client);
                this.previewDataB.gameObject.SetActive(true);
                this.TriggerRequestType(ref this.previewDataC, 0, client);
                this.previewDataC.gameObject.SetActive(true);
            }
            else if (client.OrdersLeft == 2)
            {
                this.TriggerRequestType(ref this.requestData, 1, client);
                this.TriggerRequestType(ref this.previewDataB, 0, client);
                this.previewDataB.gameObject.SetActive(true);
                this.previewDataC.gameObject.SetActive(false);
            }
            else
            {
                this.TriggerRequestType(ref this.requestData, 0, client);
                this.previewDataB.gameObject.SetActive(false);
                this.previewDataC.gameObject.SetActive(false);
            }
            client.storeActive = true;
            client.EnableGameClient();
            this.mainClient = client;
            yield return new WaitForSeconds(0.01f);
            this.ClientBubble(client);
        }
    }
    /// <summary>
    /// Marks the client as able to appear again and redraws after 1.9 seconds.
    /// </summary>
    private IEnumerator AskNewRequest(Client client)
    {
        client.canAppear = true;
        yield return new WaitForSeconds(1.9f);
        client.mAnimator.SetTrigger("neutral");
        this.DrawClients();
    }
    /// <summary>
    /// Brings in the next client, and only when every client has canAppear cleared does it start
    /// the door countdown.
    /// </summary>
    public void CallNextClient()
    {
        this.TrySetMainClient();
        this.DrawClients();
        this.goldenHearth.SetActive(false);
        int hiddenClients = 0;
        for (int index = 0; index < this.clients.Count; ++index)
        {
            if (!this.clients[index].canAppear)
                ++hiddenClients;
        }
        if (hiddenClients != this.clients.Count)
            return;
        this.TriggerDoorCountDown();
    }
    public void SetClientCount(int NewClientCount)
    {
        HyperSave.SetInt(HyperSaveNames.IntKeys.clientsCount, NewClientCount);
    }
    /// <summary>
    /// While a preview is active more orders follow, so the bubble stays open and is only reset;
    /// otherwise it closes too.
    /// </summary>
    private IEnumerator WaitUntilDeactivate(Client client)
    {
        this.RequestBubbleAnim.SetTrigger("Open");
        ClientRequestsData.instance.SetExpression(this.isHappy, this.isHearth, client.isCritic);
        this.NpcBalloon.gameObject.SetActive(false);
        if (this.previewDataB.gameObject.activeInHierarchy || this.previewDataC.gameObject.activeInHierarchy)
        {
            yield return new WaitForSeconds(1.6f);
            ClientRequestsData.instance.ResetBubble();
        }
        else
        {
            yield return new WaitForSeconds(1.6f);
            this.RequestBubbleAnim.SetTrigger("Close");
            ClientRequestsData.instance.ResetBubble();
        }
    }
    private int GetEmptyMainSlot()
    {
        if (this.mainClient == null)
            return 0;
        return -1;
    }
    public bool AreAllMainSlotsEmpty()
    {
        if (this.mainClient != null)
            return false;
        return true;
    }
    /// <summary>
    /// Picks the first client in list order with canAppear set, or leaves mainClient null;
    /// DrawClients later sets storeActive back to true.
    /// </summary>
    private void TrySetMainClient()
    {
        this.mainClient = null;
        for (int index = 0; index < this.clients.Count; ++index)
        {
            if (this.clients[index].canAppear)
            {
                this.mainClient = this.clients[index];
                this.mainClient.shopID = 0;
                this.mainClient.storeActive = false;
                break;
            }
        }
    }
    private IEnumerator WaitDoughAppear()
    {
        yield return new WaitForSeconds(0.5f);
        Mixes.instance.SpriteMix[0].gameObject.SetActive(true);
    }
    /// <summary>
    /// Opens the shop and starts a visit: picks random clients, fills their orders and brings in
    /// the first.
    /// </summary>
    private void TriggerTimeRefresh()
    {
        this.doorAnimator.SetTrigger("Open");
        Hyper.Audio.PlaySoundFromCollection(ACollectionType.DoorOpen);
        this.doorCrowd.SetTrigger("Idle");
        this.doorLight.SetActive(true);
        this.StartCoroutine(this.WaitDoughAppear());
        Mixes.instance.ingredientDoors.SetBool("close", false);
        Mixes.instance.ShowAllSlots();
        ClientsManager.isShopOpen = true;
        if (SoundSettings.instance != null)
            SoundSettings.instance.MuteMusic();
        // After the tutorial the line size follows the unlocked books, from 5 to 10; during it, 3.
        if (TutorialManager.isTutorialOver)
            this.SetClientCount(this.MaxLineSize);
        else
            this.SetClientCount(3);
        List<int> candidates = new List<int>();
        for (int index = 0; index < this.clients.Count; ++index)
        {
            // Client id 0 is left out until the tutorial is over.
            if (this.clients[index] != null && (this.clients[index].id != 0 || TutorialManager.isTutorialOver))
                candidates.Add(index);
        }
        this.SetAllClientsFalse();
        // Draws ClientsCount different clients without repeats. This needs at least that many
        // candidates, otherwise the index into the emptied list fails.
        for (int index = 0; index < ClientsCount; ++index)
        {
            int pick = UnityEngine.Random.Range(0, candidates.Count);
            this.clients[candidates[pick]].canAppear = true;
            candidates.RemoveAt(pick);
        }
        this.SetData();
        this.TrySetMainClient();
        this.DrawClients();
        if (ClientsManager.ShopOpen != null)
            ClientsManager.ShopOpen();
        this.bunnyAnimator.SetBool("IsSleeping", false);
        ClientsManager.isShopOpen = true;
        // Pushes the next opening a week ahead; TriggerDoorCountDown replaces it once the last
        // client leaves.
        ClientsManager.NextClientTime = UnbiasedTime.Instance.Now().AddDays(7.0);
    }
    /// <summary>
    /// Tutorial waits are 2 minutes. After it, trips 0 to 4 wait 4, 7, 10, 20 and 30 minutes, then
    /// 35 to 59 minutes, since the int Random.Range excludes its upper bound. For example
    /// TravelCount 2 gives 10 minutes and becomes 3.
    /// </summary>
    public void TriggerDoorCountDown()
    {
        if (!TutorialManager.isTutorialOver)
        {
            ClientsManager.NextClientTime = DateTime.Now.AddMinutes(2.0);
        }
        else
        {
            switch (this.TravelCount)
            {
                case 0:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(4.0);
                    break;
                case 1:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(7.0);
                    break;
                case 2:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(10.0);
                    break;
                case 3:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(20.0);
                    break;
                case 4:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(30.0);
                    break;
                default:
                    ClientsManager.NextClientTime = DateTime.Now.AddMinutes(UnityEngine.Random.Range(35, 60));
                    break;
            }
            ++this.TravelCount;
        }
        this.WaitTimeBubble.Enable(ClientsManager.NextClientTime);
    }
    private void SetAllClientsFalse()
    {
        for (int index = 0; index < this.clients.Count; ++index)
            this.clients[index].canAppear = false;
    }
    /// <summary>
    /// Chooses each appearing client's order count, from 1 to 3, and hides the rest.
    /// </summary>
    private void SetData()
    {
        List<Client> appearing = new List<Client>();
        List<int> orderCounts = new List<int>();
        int ordersToHandOut = 5;
        for (int index = 0; index < this.clients.Count; ++index)
        {
            if (this.clients[index].canAppear)
                appearing.Add(this.clients[index]);
            else
                this.clients[index].HideClient();
        }
        // Totals by client count: 5 gives 8, 7 gives 10, 8 gives 12, 10 gives 14; any other count
        // keeps 5.
        if (appearing.Count == 5)
            ordersToHandOut = 8;
        else if (appearing.Count == 7)
            ordersToHandOut = 10;
        else if (appearing.Count == 8)
            ordersToHandOut = 12;
        else if (appearing.Count == 10)
            ordersToHandOut = 14;
        // Each client first gets one order; e.g. 7 clients use 7 of 10, leaving 3.
        for (int index = 0; index < appearing.Count; ++index)
        {
            orderCounts.Add(1);
            --ordersToHandOut;
        }
        // The leftover orders go one at a time to random clients below 3; the loop ends only if
        // the total is at most three per client.
        while (ordersToHandOut > 0)
        {
            int pick = UnityEngine.Random.Range(0, orderCounts.Count);
            if (orderCounts[pick] < 3)
            {
                ++orderCounts[pick];
                --ordersToHandOut;
            }
        }
        for (int index = 0; index < appearing.Count; ++index)
            this.FillClientWithData(appearing[index], orderCounts[index]);
    }
    /// <summary>
    /// After the tutorial, each order takes a book from GetNextRandomBook, using 1 for a negative
    /// id such as the critic, and a product index not yet used by this client. That inner loop
    /// needs each recipe to have more products than orders already picked.
    /// </summary>
    public void FillClientWithData(Client client, int TotalSteps = 1)
    {
        List<eRequests> requestTypes = new List<eRequests>();
        List<int> recipeTypes = new List<int>();
        List<int> productIndices = new List<int>();
        client.TotalOrders = TotalSteps;
        if (TutorialManager.isTutorialOver)
        {
            RecipeData recipeData;
            for (int index = 0; index < TotalSteps; ++index)
            {
                if (client.id < 0)
                {
                    recipeTypes.Add(Recipes.GetNextRandomBook(1));
                    recipeData = Recipes.GetRecipe(recipeTypes[recipeTypes.Count - 1]);
                }
                else
                {
                    recipeTypes.Add(Recipes.GetNextRandomBook(client.id));
                    recipeData = Recipes.GetRecipe(recipeTypes[recipeTypes.Count - 1]);
                }
                int product = UnityEngine.Random.Range(0, recipeData.products.Count);
                while (productIndices.Contains(product))
                    product = UnityEngine.Random.Range(0, recipeData.products.Count);
                productIndices.Add(product);
                requestTypes.Add(ClientRequestsData.GetCommonRequest());
            }
        }
        else
        {
            // Tutorial orders ignore TotalSteps: always one order of recipe 1 with the next
            // tutorial product.
            recipeTypes.Add(1);
            RecipeData recipe = Recipes.GetRecipe(recipeTypes[0]);
            productIndices.Add(Recipes.GetNextTutorialProduct());
            requestTypes.Add(ClientRequestsData.instance.GetTutorialRequest());
        }
        client.FillData(recipeTypes.ToArray(), productIndices.ToArray(), requestTypes.ToArray());
    }
    /// <summary>
    /// Shows the client's order i (recipe and product sprite) in the given bubble.
    /// </summary>
    private void TriggerRequestType(ref ClientRequestsData data, int i, Client client)
    {
        int RecipeType = client.RecipeTypes[i];
        RecipeData recipe = Recipes.GetRecipe(RecipeType);
        int RecipeSubType = client.RecipeSubTypes[i];
        data.SetResultRequest(recipe, client.id, recipe.products[RecipeSubType].GetSprite());
    }
    /// <summary>
    /// Shows the served client's orders, using the same index layout as ResetClientRequest, and
    /// walks it to the counter.
    /// </summary>
    private void DrawClients()
    {
        Client mainClient = this.mainClient;
        if (mainClient != null)
        {
            if (mainClient.OrdersLeft == 3)
            {
                this.TriggerRequestType(ref this.requestData, 2, mainClient);
                this.TriggerRequestType(ref this.previewDataB, 1, mainClient);
                this.previewDataB.gameObject.SetActive(true);
                this.TriggerRequestType(ref this.previewDataC, 0, mainClient);
                this.previewDataC.gameObject.SetActive(true);
            }
            else if (mainClient.OrdersLeft == 2)
            {
                this.TriggerRequestType(ref this.requestData, 1, mainClient);
                this.TriggerRequestType(ref this.previewDataB, 0, mainClient);
                this.previewDataB.gameObject.SetActive(true);
                this.previewDataC.gameObject.SetActive(false);
            }
            else
            {
                this.TriggerRequestType(ref this.requestData, 0, mainClient);
                this.previewDataB.gameObject.SetActive(false);
                this.previewDataC.gameObject.SetActive(false);
            }
            mainClient.storeActive = true;
            mainClient.MoveToPath(this.MainClientNode[0], 1.8f, this.ClientBubble, null);
            mainClient.EnableGameClient();
        }
        int hiddenClients = 0;
        for (int index = 0; index < this.clients.Count; ++index)
        {
            if (!this.clients[index].canAppear)
                ++hiddenClients;
        }
        // When exactly one client can still appear, the crowd at the door leaves.
        if (hiddenClients + 1 == this.clients.Count)
            this.doorCrowd.SetTrigger("Exit");
        // When none can appear, the shop closes, except during the first tutorial.
        if (hiddenClients >= this.clients.Count && !TutorialManager.isFirstTutorial)
            this.CloseShop();
        else
            ClientsManager.isShopOpen = true;
    }
    /// <summary>
    /// The first close only stores CAN_SLEEP; later closes also put the bunny to sleep and shut the
    /// ingredient doors.
    /// </summary>
    public void CloseShop()
    {
        for (int index = 0; index < this.ClientRequestBubble.Length; ++index)
            this.ClientRequestBubble[index].gameObject.SetActive(false);
        if (PlayerPrefs.HasKey("CAN_SLEEP"))
        {
            this.bunnyAnimator.SetBool("IsSleeping", true);
            this.bunnyAnimator.SetTrigger("Sleep");
            Mixes.instance.SpriteMix[0].gameObject.SetActive(false);
            Mixes.instance.ingredientDoors.SetBool("close", true);
        }
        else
            PlayerPrefs.SetInt("CAN_SLEEP", 1);
        this.doorAnimator.SetTrigger("Close");
        Hyper.Audio.PlaySoundFromCollection(ACollectionType.DoorClosed);
        this.doorLight.SetActive(false);
        Mixes.instance.CleanTable();
        if (ClientsManager.ShopClosed != null)
            ClientsManager.ShopClosed();
        ClientsManager.isShopOpen = false;
        if (SoundSettings.instance != null)
            SoundSettings.instance.MuteMusic();
        this.WaitTimeBubble.Enable(ClientsManager.NextClientTime);
    }
    /// <summary>
    /// Love, love level, star level and star value are each stored per client id under their own
    /// HyperSave fixed key.
    /// </summary>
    public int GetClientLove(int ClientID)
    {
        return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientLove_, ClientID);
    }
    public int GetClientLoveLevel(int ClientID)
    {
        return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientLoveLevel_, ClientID);
    }
    public void SetClientLoveLevel(int ClientID, int Value)
    {
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientLoveLevel_, ClientID, Value);
    }
    public void AddClientLove(int ClientID, int Quantity)
    {
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientLove_, ClientID, GetClientLove(ClientID) + Quantity);
    }
    public void SetClientLove(int ClientID, int Quantity)
    {
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientLove_, ClientID, Quantity);
    }
    public void SetClientStarLevel(int ClientID, int Quantity)
    {
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientStarLevel_, ClientID, Quantity);
    }
    public int GetClientStarLevel(int ClientID)
    {
        return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientStarLevel_, ClientID);
    }
    public void AddClientStarLevel(int ClientID, int Quantity)
    {
        SetClientStarLevel(ClientID, GetClientStarLevel(ClientID) + Quantity);
    }
    public int GetClientStarValue(int ClientID)
    {
        return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientStar_, ClientID);
    }
    public void AddClientStarValue(int ClientID, int Quantity)
    {
        SetClientStarValue(ClientID, GetClientStarValue(ClientID) + Quantity);
    }
    public void SetClientStarValue(int ClientID, int Quantity)
    {
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientStar_, ClientID, Quantity);
    }
    /// <summary>
    /// Love level stops at 4; GiftSlotLine uses it as an index into LoveBar.LoveLimit.
    /// </summary>
    public void LevelUp(int ClientID)
    {
        if (GetClientLoveLevel(ClientID) < 4)
        {
            HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientLoveLevel_, ClientID, GetClientLoveLevel(ClientID) + 1);
            if (OnClientLevelUp != null)
            {
                OnClientLevelUp(ClientID);
            }
        }
        else
        {
            Debug.Log("Love Level Maxed out");
        }
    }
    /// <summary>
    /// Opens the bubble chosen by shopID and the NPC balloon, then raises OnClientReady and
    /// OnClientRequest in that order.
    /// </summary>
    public void ClientBubble(Client client)
    {
        this.ClientRequestBubble[client.shopID].transform.parent.gameObject.SetActive(true);
        this.ClientRequestBubble[client.shopID].gameObject.SetActive(true);
        this.ClientRequestBubble[client.shopID].SetTrigger("Open");
        this.NpcBalloon.gameObject.SetActive(true);
        this.NpcBalloon.EnableBalloon(client.id);
        if(OnClientReady != null)
        {
            OnClientReady();
        }
        if (ClientsManager.OnClientRequest != null)
        {
            ClientsManager.OnClientRequest(client.id);
        }
    }
    /// <summary>
    /// Starts a visit whatever the timer or shop state.
    /// </summary>
    public void ForceTimeReset()
    {
        TriggerTimeRefresh();
    }
    /// <summary>
    /// Free during the tutorial; afterwards it costs 150 coins and does nothing if the purchase
    /// fails.
    /// </summary>
    public void TryPurchaseBell()
    {
        if (TutorialManager.isTutorialOver && !Inventory.PurchaseWithCoins(150))
            return;
        Hyper.Audio.PlaySoundFromCollection(ACollectionType.Alarm);
        StartCoroutine(DelayedBell());
    }
    /// <summary>
    /// StartCoroutine runs this up to its first yield at once, so OnBellUsed fires during
    /// TryPurchaseBell.
    /// </summary>
    private IEnumerator DelayedBell()
    {
        if(OnBellUsed != null)
        {
            OnBellUsed();
        }
        yield return null;
    }
    /// <summary>
    /// Opens the shop only when the intro tutorial is over, the shop is closed and the clock has
    /// passed NextClientTime.
    /// </summary>
    private void FixedUpdate()
    {
        if (TutorialManager.isIntroTutorial || ClientsManager.isShopOpen || DateTime.Now <= ClientsManager.NextClientTime)
            return;
        TriggerTimeRefresh();
    }
    /// <summary>
    /// The path uses the eClients name for id, or the number itself if it has no named member.
    /// </summary>
    public static Sprite GetAvatar(int id)
    {
        return Resources.Load<Sprite>("Clients/Avatars/Icon_" + (eClients)id);
    }
}
