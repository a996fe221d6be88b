/*
 * Names two reward kinds; GEMS is 0 and COINS is 1.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RensaVia.NetPromo
{
    public enum eRewardType
    {
        GEMS,
        COINS
    }
}
