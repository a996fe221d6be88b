/*
 * Lists three lowercase vanity kinds, valued 0 to 2 in order.
 */
using UnityEngine;

public enum eVanityType
{
    hat,
    clothes,
    tabletop
}
