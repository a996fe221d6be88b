/*
 * Runs one customer. Its orders live in HyperSave under its id: FillData writes them, and the
 * array getters and current-order properties read them back. MoveToPath and SendToHide walk the
 * client through MoveRoutine and cancel any earlier walk. GiveFood checks a delivered item with
 * TryToBeHappy. It then sets the manager's flags and plays sounds and animation. Finally it either
 * asks for another request or, after a correct final order, pays coins and shows a heart.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Client : MonoBehaviour
{
    public Animator mAnimator;
    /// <summary>
    /// Both counters are stored per id, so a client with the same id resumes its orders;
    /// TotalOrders sets how many entries the array getters read.
    /// </summary>
    public int TotalOrders { get => HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientTotalSteps_, id); set => HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientTotalSteps_, id, value); }
    public int OrdersLeft { get => HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientSteps_, id); set => HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientSteps_, id, value); }
    /// <summary>
    /// Rebuilt from saved data on every access, one entry per order, so each read creates a new
    /// array.
    /// </summary>
    public eRequests[] requestTypes
    {
        get
        {
            List<eRequests> requests = new List<eRequests>();
            for (int i = 0; i < TotalOrders; i++)
            {
                requests.Add((eRequests)HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.RequestTypes, id, i));
            }
            return requests.ToArray();
        }
    }
    /// <summary>
    /// The current order is index OrdersLeft - 1: right after FillData with three orders it reads
    /// entry 2, so entries are taken from the end of the list as OrdersLeft falls.
    /// </summary>
    public int RecipeType => HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.Requests_A, id, OrdersLeft - 1);
    public int[] RecipeTypes
    {
        get
        {
            List<int> requests = new List<int>();
            for (int i = 0; i < TotalOrders; i++)
            {
                requests.Add(HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.Requests_A, id, i));
            }
            return requests.ToArray();
        }
    }
    public int RecipeSubType => HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.Requests_B, id, OrdersLeft - 1);
    public int[] RecipeSubTypes
    {
        get
        {
            List<int> requests = new List<int>();
            for (int i = 0; i < TotalOrders; i++)
            {
                requests.Add(HyperSave.GetPairedIntValue(HyperSaveNames.MixedKeys.Requests_B, id, i));
            }
            return requests.ToArray();
        }
    }
    public int id;
    public bool canAppear { get => HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.ClientEnabled_, id) != 0; set => HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.ClientEnabled_, id, value ? 1 : 0); }

    public bool walking;
    public int shopID;
    public bool storeActive;
    /// <summary>
    /// Overwrites this id's saved orders and restarts counting: TotalOrders and OrdersLeft both
    /// take BreadType.Length, and CorrectAnswers returns to 0. The getters read that many entries
    /// from each list, so the three arrays are expected to match in length.
    /// </summary>
    public void FillData(int[] BreadType, int[] SubType, eRequests[] RequestTypes)
    {
        for (int i = 0; i < BreadType.Length; i++)
        {
            HyperSave.SetPairedIntValue(HyperSaveNames.MixedKeys.Requests_A, id, i, BreadType[i]);
        }
        for (int i = 0; i < SubType.Length; i++)
        {
            HyperSave.SetPairedIntValue(HyperSaveNames.MixedKeys.Requests_B, id, i, SubType[i]);
        }
        for (int i = 0; i < RequestTypes.Length; i++)
        {
            HyperSave.SetPairedIntValue(HyperSaveNames.MixedKeys.RequestTypes, id, i, (int)RequestTypes[i]);
        }
        AskType = 0;
        TotalOrders = BreadType.Length;
        OrdersLeft = BreadType.Length;
        CorrectAnswers = 0;
        canAppear = true;
        Debug.Log("Client: " + id + "*** RecipeBook: " + BreadType + "*** Product: " + SubType);
    }
    /// <summary>
    /// Walks from the current position, without MoveToPath's teleport or facing flip, and
    /// deactivates the object on arrival; canAppear is cleared at once, so the client counts as
    /// absent while still walking.
    /// </summary>
    public void SendToHide(Transform node, float delay, System.Action SecondOnPathEndCall = null)
    {
        canAppear = false;
        StopAllCoroutines();
        StartCoroutine(MoveRoutine(node, delay,
            client =>
            {
                canAppear = false;
                gameObject.SetActive(false);
            }, SecondOnPathEndCall));
    }

    public void MoveToPath(Transform node, float delay, System.Action<Client> OnPathEndCall = null, System.Action SecondOnPathEndCall = null)
    {
        StopAllCoroutines();
        // Every entry walk starts at the first main node; the x scale is then made negative when
        // the target lies to the left, so the sprite faces its walk.
        transform.position = ClientsManager.instance.MainClientNode[0].transform.position;
        if (node.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        else
        {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        gameObject.SetActive(true);
        StartCoroutine(MoveRoutine(node, delay, OnPathEndCall, SecondOnPathEndCall));
    }
    /// <summary>
    /// Moves 0.05 units per physics step until the position equals the target exactly, which
    /// MoveTowards reaches on its last step; callbacks run before the idle trigger and the
    /// manager's shown notice. If a newer walk stops this routine, walking stays true until that
    /// walk ends.
    /// </summary>
    IEnumerator MoveRoutine(Transform Target, float delay, System.Action<Client> OnPathEndCall = null, System.Action SecondOnPathEndCall = null)
    {
        walking = true;
        yield return new WaitForSeconds(delay);
        mAnimator.SetTrigger("walk");
        while (transform.position != Target.position)
        {
            transform.position = Vector3.MoveTowards(transform.position, Target.position, 0.05f);
            yield return new WaitForFixedUpdate();
        }
        OnPathEndCall?.Invoke(this);
        SecondOnPathEndCall?.Invoke();
        mAnimator.SetTrigger("idle");
        ClientsManager.instance.TriggerClientShown(id);
        walking = false;
    }
    public delegate void ClientCall(Client caller);
    public static event ClientCall OnFoodDelivered;
    public static int MinCoinReward = 10;
    public static int MaxCoinReward = 15;
    /// <summary>
    /// This method never decrements OrdersLeft; the manager calls below decide what comes next.
    /// isHearth is cleared first and set only when the last order is answered correctly.
    /// </summary>
    public void GiveFood(int BreadType, int BreadSubType, int slotID)
    {
        var givenRecipe = Recipes.GetRecipe(BreadType);
        var ownRecipe = Recipes.GetRecipe(RecipeType);

        var request = requestTypes[OrdersLeft - 1];
        bool hasHappyClient = TryToBeHappy(request, ref ownRecipe, ref givenRecipe, BreadSubType);

        ClientsManager.instance.isHearth = false;
        if (hasHappyClient)
        {
            // Counted first, so the reward of the last order includes it.
            CorrectAnswers++;
            // OrdersLeft of 1 means the final order: the manager brings the next client and coins
            // are paid. Love level 4 shows the golden heart instead of filling the love bar.
            if (OrdersLeft - 1 == 0)
            {
                ClientsManager.instance.isHearth = true;
                ClientsManager.instance.WaitToCallNextClient(this);
                SpawnFeedReward(slotID);
                if (ClientsManager.instance.GetClientLoveLevel(id) != 4)
                {
                    LoveBar.instance.InitializaeLoveBar(id);
                    TriggerNormalHearth();
                }
                else
                {
                    TriggerGoldenHearth();
                }
            }
            else
            {
                ClientsManager.instance.AskNewRequestSameClient(this);
            }
            // Negative ids share client 0's sounds.
            if (id < 0)
                Hyper.Audio.PlaySoundFromCollectionByString("HappyClient_0");
            else
                Hyper.Audio.PlaySoundFromCollectionByString("HappyClient_" + id);
            mAnimator.SetTrigger("happy");
        }
        else
        {

            // Integer Random.Range excludes its upper bound, so a wrong item yields one coin, and
            // the client stays for another request.
            BoardCoins.instance.SpawnAtClient(transform.position, Random.Range(1, 2), shopID, slotID);
            if (id < 0)
                Hyper.Audio.PlaySoundFromCollectionByString("SadClient_" + 0);
            else
                Hyper.Audio.PlaySoundFromCollectionByString("SadClient_" + id);
            mAnimator.SetTrigger("sad");
            ClientsManager.instance.AskNewRequestSameClient(this);
        }

        // Set before the event so handlers can read the outcome.
        ClientsManager.instance.isHappy = hasHappyClient;
        if (OnFoodDelivered != null)
            OnFoodDelivered(this);
    }
    private void SpawnFeedReward(int slotID)
    {
        // Integer division by 1 to 3, rising with the score: with 2 of 4 correct the score is 0.5,
        // the divisor 2, and a roll of 11 pays 5; a perfect score divides by 3, turning 8 to 14
        // into 2 to 4.
        var reward = Random.Range(8, 15) / Mathf.RoundToInt(Mathf.Lerp(1, 3, GetRewardScore()));
        BoardCoins.instance.SpawnAtClient(transform.position, reward, shopID, slotID);
    }
    /// <summary>
    /// Compares against the current order's product through RecipeSubType, not a parameter.
    /// GetProductMaterials gives shape as Key and color as Value; ColorShape needs both, Result
    /// needs the same recipe and product, Locked kinds never succeed, Any always does, and unlisted
    /// kinds fail.
    /// </summary>
    private bool TryToBeHappy(eRequests request, ref RecipeData OwnRecipeData, ref RecipeData GivenBreadData, int BreadSubType)
    {
        switch (request)
        {
            case eRequests.Book:
                return OwnRecipeData == GivenBreadData;
            case eRequests.Color:
                return OwnRecipeData.products[RecipeSubType].color == GivenBreadData.GetProductMaterials(BreadSubType).Value;
            case eRequests.Shape:
                return OwnRecipeData.products[RecipeSubType].shape == GivenBreadData.GetProductMaterials(BreadSubType).Key;
            case eRequests.ColorShape:
                if (OwnRecipeData.products[RecipeSubType].shape == GivenBreadData.GetProductMaterials(BreadSubType).Key)
                {
                    if (OwnRecipeData.products[RecipeSubType].color == GivenBreadData.GetProductMaterials(BreadSubType).Value)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            case eRequests.LockedColor:
                return false;
            case eRequests.LockedShape:
                return false;
            case eRequests.Result:
                if (OwnRecipeData == GivenBreadData && OwnRecipeData.products[RecipeSubType] == GivenBreadData.products[BreadSubType])
                    return true;
                else
                    return false;
            case eRequests.Any:
                return true;
        }
        return false;
    }

    public int AskType;
    #region Feedback
    /// <summary>
    /// Stored in PlayerPrefs per id, not HyperSave; raised on each correct delivery and reset by
    /// FillData.
    /// </summary>
    int CorrectAnswers
    {
        get => PlayerPrefs.GetInt("CLIENTSANSWERSCORE_" + id);
        set => PlayerPrefs.SetInt("CLIENTSANSWERSCORE_" + id, value);
    }
    /// <summary>
    /// Fraction of orders answered correctly, clamped to 0..1; 3 of 4 gives 0.75.
    /// </summary>
    public float GetRewardScore()
    {
        return Mathf.InverseLerp(0, TotalOrders, CorrectAnswers);
    }
    #region Hearths
    IEnumerator SpawnDelayedStars()
    {
        yield return new WaitForSeconds(0.5f);
        ClientsManager.instance.starBar.SpawnStarExperience(this);
    }
    IEnumerator SpawnDelayedLove()
    {
        yield return new WaitForSeconds(0.5f);
        ClientsManager.instance.loveBar.SpawnLoveExperience(this);
    }
    public void TriggerGoldenHearth()
    {
        ClientsManager.instance.goldenHearth.SetActive(true);
    }
    /// <summary>
    /// Critics get star experience and others love experience, half a second later.
    /// </summary>
    public void TriggerNormalHearth()
    {
        if (!isCritic)
            StartCoroutine(SpawnDelayedLove());
        else
            StartCoroutine(SpawnDelayedStars());
    }
    #endregion
    #endregion
    #region system
    public void EnableGameClient()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides at once, unlike SendToHide.
    /// </summary>
    public void HideClient()
    {
        canAppear = false;
        gameObject.SetActive(false);
    }
    #endregion

    public bool isCritic;
}
