/*
 * Labels audio with enums: a group, a sound type, and happy and sad sounds for each client plus a
 * critic.
 */
using RensaVia.AudioManagement;
using UnityEngine;

namespace RensaVia.AudioManagement
{
    /// <summary>
    /// Values run from 0 in declared order, so inserting a member renumbers every later one.
    /// </summary>
    public enum ACollectionGroup
    {
        SFX,
        MUSIC,
        OFFMUSIC
    }

    public enum ACollectionType
    {
        /// <summary>
        /// Alarm is 0 and BunnyMunch is 16.
        /// </summary>
        Alarm,
        Cooking,
        DoorOpen,
        DoorClosed,
        RadioOff,
        RadioOn,
        TakeIngredient,
        HeartParticle,
        PlaceIngredient,
        MenuTap,
        CoinsSingle,
        Coin,
        FinishCooking,
        CookingTap,
        MinigameBounce,
        MinigameBubble,
        BunnyMunch
    }

    /// <summary>
    /// The sixteen happy entries come first, so SadClient_n equals HappyClient_n plus 16, for
    /// example SadClient_3 is 19, and SadClient_Critic is 31.
    /// </summary>
    public enum CharACollectionType
    {
        HappyClient_0,
        HappyClient_1,
        HappyClient_2,
        HappyClient_3,
        HappyClient_4,
        HappyClient_5,
        HappyClient_6,
        HappyClient_7,
        HappyClient_8,
        HappyClient_9,
        HappyClient_10,
        HappyClient_11,
        HappyClient_12,
        HappyClient_13,
        HappyClient_14,
        HappyClient_Critic,
        SadClient_0,
        SadClient_1,
        SadClient_2,
        SadClient_3,
        SadClient_4,
        SadClient_5,
        SadClient_6,
        SadClient_7,
        SadClient_8,
        SadClient_9,
        SadClient_10,
        SadClient_11,
        SadClient_12,
        SadClient_13,
        SadClient_14,
        SadClient_Critic
    }
}
