/*
 * Keeps the locked, unlocked and equipped state of one vanity type in HyperSave fixed ints. Entry
 * id holds 0 while that item is locked and 1 once it is unlocked, and entry -1 holds the equipped
 * id. LockedIds and UnlockedIds mirror those saves: Awake builds them and UnlockID updates them
 * together with the save.
 */
using UnityEngine;
using System.Collections.Generic;

public class VanityUnlocker : MonoBehaviour
{
    public eVanityType type;

    public int EquipedValue
    {
        get
        {
            return HyperSave.GetFixedInt(SaveKeys[(int)type], -1);
        }
        set
        {
            HyperSave.SetFixedInt(SaveKeys[(int)type], -1, value);
        }
    }

    public int TotalItems()
    {
        return Sizes[(int)type];
    }

    public void EquipItem(int ItemID)
    {
        if (!isLocked(ItemID))
        {
            EquipedValue = ItemID;
        }
    }

    public bool AllUnlocked()
    {
        return LockedIds.Count == 0;
    }

    public List<int> UnlockedIds;
    public List<int> LockedIds;

    /// <summary>
    /// The integer value of type picks the entry here and in Sizes, so both arrays follow the same
    /// order.
    /// </summary>
    static HyperSaveNames.FixedIntKeys[] SaveKeys = new HyperSaveNames.FixedIntKeys[3]{
        HyperSaveNames.FixedIntKeys.Hats_,
        HyperSaveNames.FixedIntKeys.Clothes_,
        HyperSaveNames.FixedIntKeys.TableTops_
    };

    static int[] Sizes = new int[3] { 6, 14,12 };


    private void Awake()
    {
        // Uses the type set in the Inspector. If the type changes later, FillListData must run
        // again or the lists will describe the old type.
        FillListData();
    }

    public void FillListData()
    {
        UnlockedIds = new List<int>();
        LockedIds = new List<int>();

        for (int i = 0; i < Sizes[(int)type]; i++)
        {
            if (isLocked(i))
            {
                LockedIds.Add(i);
            }
            else
            {
                UnlockedIds.Add(i);
            }
        }
    }

    public bool isLocked(int id)
    {
        return HyperSave.GetFixedInt(SaveKeys[(int)type], id) == 0;
    }

    public int UnlockRandom()
    {
        if (!AllUnlocked())
        {
            // Random.Range with ints excludes the maximum, so every locked index from 0 to Count-1
            // has an equal chance.
            int pick = LockedIds[UnityEngine.Random.Range(0, LockedIds.Count)];
            UnlockID(pick);
            return pick;
        }
        // -1 means there was nothing left to unlock.
        return -1;
    }

    public void UnlockID(int id)
    {
        if (isLocked(id))
        {
            HyperSave.SetFixedInt(SaveKeys[(int)type], id, 1);
            LockedIds.Remove(id);
            UnlockedIds.Add(id);
        }
    }

    public static int GetSavedValue(eVanityType type, int id)
    {

        // Returns -1 for a missing or negative save and the stored value otherwise.
        if (!HyperSave.HasFixedInt(SaveKeys[(int)type], id) || HyperSave.GetFixedInt(SaveKeys[(int)type], id) < 0)
	    {
            return -1;	   
	    }
        else
        {
            return HyperSave.GetFixedInt(SaveKeys[(int)type], id);
        }
    }

}
