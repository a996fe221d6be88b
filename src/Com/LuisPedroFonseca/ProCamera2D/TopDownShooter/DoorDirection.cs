/*
 * Names four door directions, valued 0 to 3 in declared order.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D.TopDownShooter
{
    public enum DoorDirection
    {
        Left,
        Right,
        Up,
        Down
    }
}
