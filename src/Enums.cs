using UnityEngine;

/// <summary>
/// A filling's stored integer is its position here, from RedPepper 0 to Rainbow 11. Append new
/// fillings at the end.
/// </summary>
public enum eFilling
{
    RedPepper,
    PurpleTomatoes,
    Carrot,
    GreenTurnip,
    Peppermint,
    Eggplant,
    Butter,
    Cherry,
    IceCream,
    Plant,
    Chocolate,
    Rainbow
}

public enum eShape
{
    Bunny,
    Heart,
    Triangle,
    Moon,
    Diamond,
    Cirlce,
    Pentagon,
    Spiral,
    Trapeze,
    Clover,
    Egg,
    Star
}

/// <summary>
/// S is 0 and D is 4, so a lower integer means a higher rank.
/// </summary>
public enum eRank
{
    S,
    A,
    B,
    C,
    D
}

public enum eRequests
{
    Color,
    Shape,
    ColorShape,
    Book,
    LockedColor,
    LockedShape,
    Result,
    Any
}

public enum eMicroTypes
{
    Tap,
    Bounce,
    Oven,
    Eggs,
    Climb,
    Turnip,
    Clawbert,
    Punch,
    Roll
}

public enum eRecipeType
{
    CuteCookbook, 
    ScaryCookbook, 
    RoyalCookbook, 
    FourthCookbook
}

public enum eEmitterType
{
    Bubbles,
    Dirt,
    Heart,
    Poof,
    TapDust,
    PoofGemdog
}
