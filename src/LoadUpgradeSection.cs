using UnityEngine;
using TMPro;
[System.Serializable]
public class Section
{
    public string upgradeName;
    public int numberOfUpgrades;

    public int price;

    public int currentLevel
    {
        get
        {
            // Each section reads its own key, named after it, and 0 when it is unset.
            if(PlayerPrefs.HasKey("CURRENT_UPGRADE_LEVEL_" + upgradeName))
               return PlayerPrefs.GetInt("CURRENT_UPGRADE_LEVEL_" + upgradeName);


            return 0;
        }
    }
}

public class LoadUpgradeSection : MonoBehaviour
{
    public Section currentSection;
    /// <summary>
    /// Text fields for the section's name, upgrade count, price and current level.
    /// </summary>
    public TextMeshProUGUI nameText, upgradeQuantityText, priceText, currentLevel;
    // Start is called before the first frame update
    void Start()
    {
    }
}
