/*
 * Adds two public sprite arrays to the partial MiniController_Feeling class.
 */
using UnityEngine;

public partial class MiniController_Feeling
{
    public Sprite[] Feeling;
    public Sprite[] Fillings;
}
