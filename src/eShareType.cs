/// <summary>
/// Names two share kinds; Picture is 0 and Trinket is 1.
/// </summary>
public enum eShareType
{
    Picture,
    Trinket
}
