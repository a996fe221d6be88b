/*
 * Drives one oven's lock, fill and cooking timer, keeping that state in save entries keyed by the
 * oven's id and redrawing its locked, empty or cooking node every physics step.
 * TriggerNextOvenTime stores a bread, shape and filling with a ready time and sets the fill flag.
 * Once that time passes, a tap calls Open, which moves the product into a free bread inventory
 * slot. A tap on a locked oven spends gems to unlock it.
 */
using UnityEngine;
using System;
using TMPro;

public class Oven : MonoBehaviour {

    public delegate void OvenEvent(Oven oven);

    /// <summary>
    /// DrawOven raises this on every FixedUpdate while the oven is filled and past its ready time,
    /// so handlers may run many times for one batch.
    /// </summary>
    public event OvenEvent OnFinished;
    public event OvenEvent OnOpened;

    public GameObject OvenLockedNode;
    public GameObject OvenEmptyNode;
    public GameObject OvenCookingNode;
    public TextMeshProUGUI timerLabel;
    /// <summary>
    /// Selects this oven's save entries and date key; oven 0 can never be locked.
    /// </summary>
    public int id = 0;

    public bool isFilled
    {
        get
        {
            return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.OvenFill_, id) != 0;
        }
    }

    public bool isLocked
    {
        get
        {
            // Any other oven stays locked until its OvenLock_ entry holds a nonzero value.
            if (id == 0)
                return false;
            return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.OvenLock_, id) == 0;
        }
    }

    /// <summary>
    /// The getter loads the stored date once and caches it; the setter writes through and clears
    /// this flag so the next read reloads it.
    /// </summary>
    private bool refreshDate = false;
    private DateTime _OpenTime;
    public DateTime OpenTime {

        get
        {
            if (!refreshDate)
            {
                _OpenTime = DateEvents.GetDate("OVENTIMER_" + id);
                refreshDate = true;
            }
            return _OpenTime;
        }
        set
        {
            DateEvents.UpdateDatePair("OVENTIMER_" + id, value);
            refreshDate = false;
        }
    }

    // Use this for initialization
    void Start () {
        DrawOven();
	}

    void FixedUpdate()
    {
        DrawOven();
    }

    public void OnTap()
    {
        if (!isLocked)
        {
            if (OpenTime < DateTime.Now && isFilled)
            {
                Open();
            }
        }
        else
        {
            // The 2-gem price matches the label DrawOven shows; if the purchase fails the oven
            // stays locked.
            if (Inventory.PurchaseWithGems(2))
            {
                HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenLock_, id, 1);
            }
            DrawOven();
        }
    }

    /// <summary>
    /// Clears the fill flag before reading the saved bread, shape and filling, so a second tap
    /// cannot open it twice. With no free inventory slot the oven stays full.
    /// </summary>
    public void Open()
    {
        int slot = BreadInventory.GetAvaiableSlot();
        // A negative slot means no slot is free.
        if (slot < 0)
            return;

        if (OnOpened != null)
        {
            OnOpened(this);
        }

        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenFill_, id, 0);

        int bread = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.OvenBreadValue_, id);
        int shape = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.OvenFeelValue_, id);
        int filling = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.OvenFillValue_, id);

        // The stored shape and filling values serve as indexes into this recipe's shape and
        // filling lists.
        RecipeData recipe = Recipes.GetRecipe(bread);

        SingleProduct product = recipe.GetProduct(recipe.RecipeShapes[shape], recipe.RecipeFillings[filling]);

        BreadInventory.SetSlotIngredientType(slot,recipe.id,recipe.GetProductID(recipe.RecipeShapes[shape], recipe.RecipeFillings[filling]));

        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenFill_, id, 0);

    }

    public void TriggerNextOvenTime(int breadID,eShape feel,eFilling filling)
    {
        // The ready time is the current moment, so the oven counts as finished on the next check.
        OpenTime = DateTime.Now.AddSeconds(0);
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenFill_, id, 1);
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenBreadValue_, id, breadID);
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenFeelValue_, id, (int)feel);
        HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.OvenFillValue_, id, (int)filling);
    }

    void DrawOven()
    {
        if (isLocked)
        {
            // Labels for locked and empty ovens are written only when a node is switched on, so
            // they are set once per change of state.
            if (!OvenLockedNode.activeSelf)
            {
                OvenLockedNode.SetActive(true);
                timerLabel.text = "2 gems!";
            }
        }
        else
        {
            if (OvenLockedNode.activeSelf)
                OvenLockedNode.SetActive(false);

            if (isFilled)
            {
                if (!OvenCookingNode.activeSelf)
                {
                    OvenEmptyNode.SetActive(false);
                    OvenCookingNode.SetActive(true);
                }
                if (OpenTime < DateTime.Now)
                {
                    if (OnFinished != null)
                    {
                        OnFinished(this);
                    }
                    timerLabel.text = "Ready!";
                }
                else
                {
                    var diff = OpenTime - DateTime.Now;
                    // For example, 90 seconds left gives TotalMinutes 1.5 and the label "1 m 30
                    // s"; 45 seconds left gives "45 s".
                    if (diff.TotalMinutes > 1)
                        timerLabel.text = diff.Minutes + " m " + diff.Seconds + " s";
                    else
                        timerLabel.text = diff.Seconds + " s";
                }
            }
            else
            {
                if (!OvenEmptyNode.activeSelf)
                {
                    OvenCookingNode.SetActive(false);
                    OvenEmptyNode.SetActive(true);
                    timerLabel.text = "Empty!";
                }
            }
        }       
    }
}
