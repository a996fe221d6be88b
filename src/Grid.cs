using UnityEngine;

/// <summary>
/// Gives indexed access to the GridSlot children of this object.
/// </summary>
public class Grid : MonoBehaviour
{
    GridSlot[] _slots;
    public GridSlot[] slots {
        get {

            if (_slots == null)
            {
                // Found once, including inactive children; slots added later are not picked up.
                _slots = GetComponentsInChildren<GridSlot>(true);
            }

            return _slots;
        }
    }

    /// <summary>
    /// Reading Length also fills the slot cache.
    /// </summary>
    public int Length { get { return slots.Length; } }

    /// <summary>
    /// Disable grid slot at given index, does nothing if index is out of bounds
    /// </summary>
    /// <param name="index"></param>
    public void DisableSlot(int index)
    {
        // Only the upper bound is checked, so a negative index throws.
        if(index < slots.Length)
        {
            slots[index].DisableSlot();
        }
    }

    public void DrawLockedSlot(int index)
    {
        // Shows the purchase group instead of the slot picture.
        if (index < slots.Length)
        {
            slots[index].EnableLockedSlot();
        }
    }

    /// <summary>
    /// Enables the given grid tile at the given index, does nothing if index is out of bounds.
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="index"></param>
    public void EnableSlot(Sprite sprite, int index, Sprite ingredient = null, Texture texture = null)
    {
        if (index < slots.Length)
        {
            // The texture is only passed on when an ingredient sprite is given.
            if(ingredient == null)
            {
                slots[index].FillSlot(sprite);
            }
            else
            {
                slots[index].FillSlot(sprite, ingredient, texture);
            }
        }
    }

    public void EnableSlot(int index)
    {
        if (index < slots.Length)
        {
            slots[index].FillSlot();
        }
    }
}
