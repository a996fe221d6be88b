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

/// <summary>
/// A product's or filling's colour; its value indexes ClientRequestsData.ingredientsTexture.
/// </summary>
public enum eColor
{
    Red,
    Orange,
    Yellow,
    Green,
    Blue,
    Purple,
    Pink,
    Brown,
    White,
    Black
}

public enum eCurrencyType
{
    coin,
    gem,
    free
}

/// <summary>
/// Indexes Chat.container.
/// </summary>
public enum eChatContainer
{
    Bottom
}

/// <summary>
/// Indexes CanvasManager.Messages.
/// </summary>
public enum eCanvasMessage
{
    Start,
    Perfect,
    Bad
}

/// <summary>
/// One name per client id, 0 to ClientsManager.TotalClients - 1; the avatar is Clients/Avatars/Icon_{name}.
/// </summary>
public enum eClients
{
    Baker,
    Farmer,
    Knight,
    Witch,
    Sailor,
    Painter,
    Princess,
    Wizard,
    Ghost,
    Astronaut,
    Gardener
}
