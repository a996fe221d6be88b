/*
 * One store button: Inject sets its icon and records the item id and type, and a locked item gets
 * a button that cannot be pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class VanitySlot : MonoBehaviour
{
    public Button SelfButton;
    public int ID;
    public eVanityType Type;

	public void Inject(Sprite NewImage, bool Locked, int id, eVanityType type)
    {
        SelfButton.image.sprite = NewImage;
        SelfButton.interactable = !Locked;
        ID = id;
        Type = type;

    }
}
