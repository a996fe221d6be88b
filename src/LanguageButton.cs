/*
 * Language picker. A tap maps the dropdown's index to a SystemLanguage and passes it to
 * LanguageWizard. On each LanguageChanged it tints the Image on the same object: isActive when the
 * language field matches the current language, notActive otherwise. The button, dropdown and image
 * are all looked up on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LanguageButton : MonoBehaviour
{
    public SystemLanguage language;
    public Button button;
    Image flag;

    public Color notActive;
    public Color isActive;

    TMP_Dropdown languageDropdown;

    // Start is called before the first frame update
    private void Start()
    {
        // Looked up only when it was not assigned in the inspector.
        if (button == null) button = GetComponent<Button>();

        // OnTap reads this dropdown, so one must be on the same GameObject.
        languageDropdown = GetComponent<TMP_Dropdown>();

        // Removed again in OnDestroy.
        LanguageWizard.LanguageChanged += DrawLanguage;
    }

    private void OnDestroy()
    {
        LanguageWizard.LanguageChanged -= DrawLanguage;
    }

    private void OnEnable()
    {
        
    }

    void DrawLanguage()
    {
        // Compares the language field set on this component, not the dropdown's value.
        bool otherLanguage = language != LanguageWizard.currentLanguage;

        // The image is fetched on the first redraw and kept after that.
        if (flag == null) flag = GetComponent<Image>();

        if (otherLanguage)
        {
            flag.color = notActive;
        }
        else
        {
            flag.color = isActive;
        }
            
    }

    /// <summary>
    /// Start draws no tint, so the tint first appears after a LanguageChanged event.
    /// </summary>
    public void OnTap()
    {
        LanguageWizard.SetLanguage( GetLanguageFromID(languageDropdown.value) );
    }

    /// <summary>
    /// The indices must follow the dropdown's option order. Indices 0 to 14 each map to one
    /// language, for example 5 to ChineseSimplified, 6 to Chinese and 7 to ChineseTraditional.
    /// </summary>
    SystemLanguage GetLanguageFromID(int iD)
    {
        switch (iD)
        {
            case (0):
                {
                    return SystemLanguage.English;                    
                }

            case (1):
                {
                    return SystemLanguage.Spanish;
                }

            case (2):
                {
                    return SystemLanguage.French;                 
                }

            case (3):
                {
                    return SystemLanguage.Portuguese;
                }

            case (4):
                {
                    return SystemLanguage.Russian;               
                }

            case (5):
                {
                    return SystemLanguage.ChineseSimplified;
                }

            case (6):
                {
                    return SystemLanguage.Chinese;                    
                }

            case (7):
                {
                    return SystemLanguage.ChineseTraditional;
                }

            case (8):
                {
                    return SystemLanguage.Faroese;
                }

            case (9):
                {
                    return SystemLanguage.Japanese;
                }

            case (10):
                {
                    return SystemLanguage.German;
                }

            case (11):
                {
                    return SystemLanguage.Italian;
                }

            case (12):
                {
                    return SystemLanguage.Korean;
                }

            case (13):
                {
                    return SystemLanguage.Thai;
                }

            case (14):
                {
                    return SystemLanguage.Catalan;
                }

            // Any index outside 0 to 14, such as 15 or -1, ends here.
            default:
                {
                    return SystemLanguage.Afrikaans;
                }                               
        }
    }
}
