/*
 * Shows the tabletop vanity item on a UI Image or, when Mat is unset, on a SpriteRenderer. At
 * start it loads the saved mat ID and falls back to EmptySprite when none is saved. It listens to
 * VanityStoreDrawer.OnItemEquiped for live changes until destroyed.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class TableDresser : MonoBehaviour
{
    public Image Mat;
    public SpriteRenderer MatSRenderer;
    public Sprite EmptySprite;
    public static int CurrentMatID = -1;

    void Start()
    {
        VanityStoreDrawer.OnItemEquiped += LoadSkin;
        LoadSavedMat();
    }

    void OnDestroy()
    {
        VanityStoreDrawer.OnItemEquiped -= LoadSkin;
    }

    void LoadSavedMat()
    {
        // A saved -1 means no mat; the ID is also kept in a static field.
        CurrentMatID = VanityUnlocker.GetSavedValue(eVanityType.tabletop, -1);
        if (CurrentMatID >= 0)
        {
            VanityItem item = VanityItem.GetVanityItem(eVanityType.tabletop, CurrentMatID);

            if (Mat != null)
            {
                Mat.sprite = item.Contents[0];
            }
            else
            {
                MatSRenderer.sprite = item.Contents[0];
            }
        }
        else
        {
            if (Mat != null)
            {
                Mat.sprite = EmptySprite;
            }
            else
            {
                MatSRenderer.sprite = EmptySprite;
            }
        }
    }

    public void LoadSkin(VanityItem item)
    {
        // Hats and clothes are ignored here, and equipping a mat does not update CurrentMatID.
        switch (item.type)
        {
            case eVanityType.hat:
                break;

            case eVanityType.tabletop:
                if (Mat != null)
                {
                    Mat.sprite = item.Contents[0];
                }
                else
                {
                    MatSRenderer.sprite = item.Contents[0];
                }
                break;

            case eVanityType.clothes:
                break;
        }

    }

}
