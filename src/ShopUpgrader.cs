/*
 * Shows the shop's current star level, its perks, and whether a new cookbook can be bought. Each
 * time the object is enabled, it first advances the saved level if ShopExperience reports enough
 * experience. It then fills the texts from perkStrings, indexed by that level.
 */
using TMPro;
using UnityEngine;

public class ShopUpgrader : MonoBehaviour
{
    public SpriteRenderer counter;
    public Sprite[] counterUpgrades;

    public TextMeshProUGUI headerText;
    public TextMeshProUGUI perksText;

    public string[] perkStrings;

    public Animator anim;

    public GameObject buyNewCookbook;

    public void Start()
    {
       
    }

    void UpdateFurniture(int level)
    {
        counter.sprite = counterUpgrades[ShopExperience.CurrentLevel];
    }

    void OnEnable()
    {
        if (ShopExperience.CanLevelUp)
        {
            ShopExperience.CurrentLevel++;
        }
        LoadLevelText();
    }

    void DeactivateAnimation()
    {
        anim.SetBool("canEvolve", false);
    }


    void LoadLevelText()
    {
        headerText.text = ShopExperience.CurrentLevel + " Stars";
        perksText.text = perkStrings[ShopExperience.CurrentLevel];

        // The cookbook offer is shown only while the recipe type one above the current level is
        // still locked.
        if (Recipes.IsTypeUnlocked(ShopExperience.CurrentLevel + 1))
        {
            buyNewCookbook.SetActive(false);
        }
        else
        {
            buyNewCookbook.SetActive(true);
        }
    }
}
