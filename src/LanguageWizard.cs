/*
 * Resolves localized text and TextMesh Pro fonts for the active language. The active language is a
 * saved PlayerPrefs value, or the device language when none is saved. Font and material-pack
 * assets load lazily from Resources through paths chosen by language, and they stay cached in
 * static fields until SetLanguage swaps them. Text lookups read the Google2u tables, taking the
 * Spanish column for Spanish and the English column for every other language. SetLanguage and the
 * CurrentMaterialIndex setter raise LanguageChanged so that listeners can refresh.
 */
using UnityEngine;
using TMPro;
using System;
using Google2u;

/// <summary>
/// Handles all language related queries
/// </summary>
public static class LanguageWizard
{
    /// <summary>
    /// Backing field for MaterialPack; it stays null until the getter or SetLanguage loads a pack.
    /// </summary>
    public static FontMaterialPack _MaterialPack;
    /// <summary>
    /// Returned in place of text by the string-keyed lookups when a row or field is missing.
    /// </summary>
    private const string NOT_LOCALIZED = "??? KEY NOT LOCALIZAED";

    public delegate void LanguageEvent();
    /// <summary>
    /// Raised by SetLanguage after the fonts are reset and by the CurrentMaterialIndex setter; it
    /// is null when nothing has subscribed, hence the null checks before each call.
    /// </summary>
    public static event LanguageEvent LanguageChanged;
    public static FontMaterialPack MaterialPack
    {
        get
        {
            // Loads on first access for whatever language is current at that moment; SetLanguage
            // is what replaces it after a change.
            if (_MaterialPack == null)
            {
                _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
            }
            return _MaterialPack;
        }
    }

    static ushort _CurrentMaterialIndex = 0;
    public static ushort CurrentMaterialIndex
    {
        get
        {
            return _CurrentMaterialIndex;
        }
        // Any assignment raises LanguageChanged, even one that stores the same value again.
        set
        {
            _CurrentMaterialIndex = value;
            if (LanguageChanged != null)
            {
                LanguageChanged();
            }
        }
    }


    public static TMP_FontAsset _MainFont;
    public static TMP_FontAsset MainFont
    {
        get
        {
            if (_MainFont == null)
            {
                // Always the default font, whatever the language, so it can differ from
                // CurrentFont.
                _MainFont = Resources.Load<TMP_FontAsset>("TmProFonts/MainFont/FinkHeavy SDF");
            }
            return _MainFont;
        }
    }

    public static TMP_FontAsset _CurrentFont;
    public static TMP_FontAsset CurrentFont
    {
        get
        {
            // Cached after the first load; SetLanguage clears it, so the next read loads the font
            // for the new language.
            if (_CurrentFont == null)
            {
                _CurrentFont = Resources.Load<TMP_FontAsset>(GetResourcesFontPath());
            }
            return _CurrentFont;
        }
    }

    public static string GetResourcesFontPackPath()
    {
        // Japanese, Thai, Korean, the three Chinese variants, Faroese and Russian each get their
        // own folder, and every other language uses the main pack. This mapping must stay in step
        // with GetResourcesFontPath so that the font and its materials come from the same folder.
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/MaterialPack";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/MaterialPack";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/MaterialPack";
            case SystemLanguage.ChineseSimplified:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.ChineseTraditional:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.Chinese:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.Faroese:
                return "TmProFonts/Chinesse/MaterialPack";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/MaterialPack";
            default:
                return "TmProFonts/MainFont/MaterialPack";
        }
    }

    public static string GetResourcesFontPath()
    {
        // Uses the same language mapping as GetResourcesFontPackPath. For example, Korean gives
        // the Korean folder for both, while German falls to FinkHeavy SDF, which is the same path
        // that MainFont loads.
        switch (currentLanguage)
        {
            case SystemLanguage.Japanese:
                return "TmProFonts/Japan/Boku2-Bold SDF";
            case SystemLanguage.Thai:
                return "TmProFonts/Thai/TH-Kodchasal-Regular SDF";
            case SystemLanguage.Korean:
                return "TmProFonts/Korean/Typo_DodamM SDF";
            case SystemLanguage.ChineseSimplified:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.ChineseTraditional:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.Chinese:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.Faroese:
                return "TmProFonts/Chinesse/DroidSansFallback SDF";
            case SystemLanguage.Russian:
                return "TmProFonts/Russian/Bitter-Bold SDF";
            default:
                return "TmProFonts/MainFont/FinkHeavy SDF";
        }
    }

    /// <summary>
    /// Returns the current languaje, if there's a saved language returns that one.
    /// </summary>
    public static SystemLanguage currentLanguage
    {
        get
        {
            // A saved choice wins over the device language; with no key, the device language is
            // returned without being saved.
            if (PlayerPrefs.HasKey("SAVED_LANGUAGE"))
                return (SystemLanguage)PlayerPrefs.GetInt("SAVED_LANGUAGE");

            return Application.systemLanguage;
        }
        set
        {
            // Only persists the value; SetLanguage, which calls this, is what resets the fonts and
            // the pack and raises LanguageChanged.
            PlayerPrefs.SetInt("SAVED_LANGUAGE", (int)value);
        }
    }

    /// <summary>
    /// Localiazes the database with the current language. English will be used if the language is not supported
    /// </summary>
    public static string GetGameText(Google2u.Game.rowIds id)
    {
        // Only English and Spanish have columns, so any other language, such as French, reads _EN.
        switch (LanguageWizard.currentLanguage)
        {
            case SystemLanguage.English:
                return Google2u.Game.Instance.GetRow(id)._EN;
            case SystemLanguage.Spanish:
                return Google2u.Game.Instance.GetRow(id)._SP;
            default:
                return Google2u.Game.Instance.GetRow(id)._EN;
        }
    }

    /// <summary>
    /// Always reads the English column, whatever the current language.
    /// </summary>
    public static string GetEnglishGameText(Google2u.Game.rowIds id)
    {
        return Google2u.Game.Instance.GetRow(id)._EN;
    }

    public static string GetGameText(string id)
    {
        // Each branch calls GetRow once to test for a missing id and again to read the field; a
        // missing id yields NOT_LOCALIZED instead of text.
        switch (LanguageWizard.currentLanguage)
        {
            case SystemLanguage.English:
                if (Google2u.Game.Instance.GetRow(id) != null)
                    return Google2u.Game.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
            case SystemLanguage.Spanish:
                if (Google2u.Game.Instance.GetRow(id) != null)
                    return Google2u.Game.Instance.GetRow(id)._SP;
                else
                    return NOT_LOCALIZED;
            default:
                if (Google2u.Game.Instance.GetRow(id) != null)
                    return Google2u.Game.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
        }
    }

    public static string GetTutorialText(string id)
    {
        // Same pattern as GetGameText(string), applied to the Tutorial table.
        switch (LanguageWizard.currentLanguage)
        {
            case SystemLanguage.English:
                if (Google2u.Tutorial.Instance.GetRow(id) != null)
                    return Google2u.Tutorial.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
            case SystemLanguage.Spanish:
                if (Google2u.Tutorial.Instance.GetRow(id) != null)
                    return Google2u.Tutorial.Instance.GetRow(id)._SP;
                else
                    return NOT_LOCALIZED;
            default:
                if (Google2u.Tutorial.Instance.GetRow(id) != null)
                    return Google2u.Tutorial.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
        }
    }

    public static string GetTrinketText(string id)
    {
        // Same pattern as GetGameText(string), applied to the Customer_Trinkets table.
        switch (LanguageWizard.currentLanguage)
        {
            case SystemLanguage.English:
                if (Google2u.Customer_Trinkets.Instance.GetRow(id) != null)
                    return Google2u.Customer_Trinkets.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
            case SystemLanguage.Spanish:
                if (Google2u.Customer_Trinkets.Instance.GetRow(id) != null)
                    return Google2u.Customer_Trinkets.Instance.GetRow(id)._SP;
                else
                    return NOT_LOCALIZED;
            default:
                if (Google2u.Customer_Trinkets.Instance.GetRow(id) != null)
                    return Google2u.Customer_Trinkets.Instance.GetRow(id)._EN;
                else
                    return NOT_LOCALIZED;
        }
    }

    /// <summary>
    /// Returns a random shared message based on the shareType.
    /// </summary>
    /// <returns>a random shared message based on the shareType.</returns>
    public static string GetRandomShareMessage(eShareType shareType)
    {
        // Picture and Trinket each pick one of four Game rows, and any other share type gets
        // Share_Memoirs_0.
        if (shareType == eShareType.Picture)
        {

            // The int overload of Random.Range excludes its upper bound, so this yields 0 to 3
            // with equal odds and the default branch is not reached.
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Picture_0);
                case 1:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Picture_1);
                case 2:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Picture_2);
                case 3:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Picture_3);
                default:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Picture_3);

            }
        }
        else if (shareType == eShareType.Trinket)
        {
            switch (UnityEngine.Random.Range(0, 4))
            {
                case 0:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_0);
                case 1:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_1);
                case 2:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_2);
                case 3:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_3);
                default:
                    return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_3);
            }
        }
        else
        {
            return LanguageWizard.GetGameText(Google2u.Game.rowIds.Share_Memoirs_0);
        }
    }

    /// <summary>
    /// Returns a random text from Customer generic text
    /// </summary>
    public static string GetRandomCustomerText()
    {
        // The index, from 0 to Count-1, is picked before the language switch, so the same row is
        // used whichever column is read; a null field returns NOT_LOCALIZED.
        int pick = UnityEngine.Random.Range(0, Generic_Lines.Instance.Rows.Count);
        switch (LanguageWizard.currentLanguage)
        {
            case SystemLanguage.English:
                if (Generic_Lines.Instance.Rows[pick]._EN != null)
                    return Generic_Lines.Instance.Rows[pick]._EN;
                else
                    return NOT_LOCALIZED;
            case SystemLanguage.Spanish:
                if (Generic_Lines.Instance.Rows[pick]._SP != null)
                    return Generic_Lines.Instance.Rows[pick]._SP;
                else
                    return NOT_LOCALIZED;
            default:
                if (Generic_Lines.Instance.Rows[pick]._EN != null)
                    return Generic_Lines.Instance.Rows[pick]._EN;
                else
                    return NOT_LOCALIZED;
        }
    }

    /// <summary>
    /// Returns an appended string that can be used with the shared message to insert Facebook hashs
    /// </summary>
    public static string GetShareHash()
    {
        // Any platform other than Android, the editor included, gets the iOS tag.
        return " #BunnyBuns @RensaVia www.studio.example/game/chichens/install " + ((Application.platform == RuntimePlatform.Android) ? "#Android" : "#iOS");
    }

    public static void SetLanguage(SystemLanguage LanguageID)
    {
        // Persisted first so that the path helpers below read the new language.
        LanguageWizard.currentLanguage = LanguageID;

        // Reading CurrentFont inside the log call forces a load when nothing was cached, so the
        // name check below has an asset to inspect.
        if (_CurrentFont == null)
        {
            Debug.Log(CurrentFont.name);
        }
        // The default font shares its Resources path with MainFont, so it is only dropped, not
        // unloaded. In this branch the old material pack is also just replaced, not unloaded.
        if (_CurrentFont.name == "FinkHeavy SDF")
        {
            _CurrentFont = null;
        }
        else
        {
            // Unloads the old language's font and pack; CurrentFont then loads again on its next
            // read, for the new language.
            Resources.UnloadAsset(_CurrentFont);
            _CurrentFont = null;
            if (_MaterialPack != null)
            {
                Resources.UnloadAsset(_MaterialPack);
            }
        }
        // Loaded eagerly here, unlike CurrentFont, which waits for its next read.
        _MaterialPack = Resources.Load<FontMaterialPack>(GetResourcesFontPackPath());
        

        // Raised after both assets are reset, so listeners that read CurrentFont or MaterialPack
        // get the new language's assets.
        if (LanguageChanged != null)
        {
            LanguageChanged();
        }
    }


    public static int GetLanguageID(SystemLanguage language)
    {
        // Chinese and ChineseSimplified share 5, and any unlisted language maps to 0, the same as
        // English.
        switch (language)
        {
            case SystemLanguage.English:
                return 0;
            case SystemLanguage.Spanish:
                return 1;
            case SystemLanguage.French:
                return 2;
            case SystemLanguage.Portuguese:
                return 3;
            case SystemLanguage.Russian:
                return 4;
            case SystemLanguage.Chinese:
                return 5;
            case SystemLanguage.ChineseSimplified:
                return 5;
            case SystemLanguage.ChineseTraditional:
                return 6;
            case SystemLanguage.Faroese:
                return 7;
            case SystemLanguage.Japanese:
                return 8;
            case SystemLanguage.German:
                return 9;
            case SystemLanguage.Italian:
                return 10;
            case SystemLanguage.Korean:
                return 11;
            case SystemLanguage.Thai:
                return 12;
            case SystemLanguage.Catalan:
                return 13;
            default:
                return 0;
        }
    }

    public static int GetCurrentLanguageID()
    {
        // Uses the saved language when one exists.
        return GetLanguageID(LanguageWizard.currentLanguage);
    }

    public static bool IsSystemLanguageSupported()
    {
        // Checks the device language, not the saved one, so a French device returns false even
        // when Spanish was saved.
        for (int i = 0; i < supportedLanguages.Length; i++)
            if (Application.systemLanguage == supportedLanguages[i])
            {
                return true;
            }

        return false;
    }

    /// <summary>
    /// Holds only English and Spanish, the two columns that the text lookups read.
    /// </summary>
    public static SystemLanguage[] supportedLanguages = new SystemLanguage[2] { SystemLanguage.English, SystemLanguage.Spanish };

    public static SystemLanguage[] nonSpaces = new SystemLanguage[5] { SystemLanguage.Chinese, SystemLanguage.Japanese, SystemLanguage.ChineseSimplified, SystemLanguage.ChineseTraditional, SystemLanguage.Faroese };
}
