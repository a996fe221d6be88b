/*
 * Stores bread slots as HyperSave fixed ints. Each slot has an unlock flag, an ingredient type and
 * a subtype, and type 0 means the slot is empty. Slots 0–2 are always unlocked; higher slots need
 * UnlockSlot.
 */
using UnityEngine;

public static class BreadInventory
{
	static int limit = 4;

	public static bool IsSlotUnlocked(int slot)
	{
		if (slot < 3)
		{
			return true;
		}
		return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.Slot_, slot) == 1;
	}

	public static bool isSlotEmpty(int slot)
	{
		return GetSlotIngredientType(slot) == 0;
	}

	public static void EmptySlot(int slotID)
	{
		// Both type and subtype are zeroed so an emptied slot keeps no stale subtype.
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientType_, slotID, 0);
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientSubType_, slotID, 0);
	}

	public static int GetSlotIngredientType(int slot)
	{
		return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientType_, slot);
	}

	public static int GetSlotIngredientSubType(int slot)
	{
		return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientSubType_, slot);
	}

	public static void SetSlotIngredientType(int slot, int type, int subType)
	{
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientType_, slot, type);
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.SlotIngredientSubType_, slot, subType);
	}

	public static void UnlockSlot(int slot)
	{
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.Slot_, slot, 1);
	}

	public static bool AreSlotsAvaiable()
	{
		return GetAvaiableSlot() >= 0;
	}

	/// <summary>
	/// Scans slots 0–3 in order and returns the first empty one, but stops at the first locked
	/// slot. For example, with slots 0–2 full and slot 3 locked, it returns -1.
	/// </summary>
	public static int GetAvaiableSlot()
	{
		for (int i = 0; i < limit; i++)
		{
			if (!IsSlotUnlocked(i))
				return -1;
			if (isSlotEmpty(i))
				return i;
		}
		return -1;
	}
}
