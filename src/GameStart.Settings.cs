using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The settings menu (sound, notifications, volume, language, rate and social links), the
/// localized labels, the notifications, the rewarded cookie, the back key with the exit question, and
/// the camera drag.
/// </summary>
public static partial class GameStart
{
    /// <summary>
    /// Labels that show a row of the Game table in the current language, by their row id.
    /// </summary>
    static readonly Dictionary<TMP_Text, string> localizedLabels = new Dictionary<TMP_Text, string>();

    static partial void BuildSettings()
    {
        BuildSettingsMenu();
        BuildCookie();
        BuildPopups();

        CameraDrag cameraDrag = Node<CameraDrag>("CameraDragArea", null);
        cameraDrag.mCamera = mainCamera;
        // The stand-in's drag takes five frames, so only a drag moving the camera some ten units slides on.
        cameraDrag.limitMinX = -100f;
        cameraDrag.limitMaxX = 100f;

        LanguageWizard.LanguageChanged -= Relocalize;
        LanguageWizard.LanguageChanged += Relocalize;
    }

    /// <summary>
    /// The menu toggle and its menu: the music, sound and notification toggles, the volume slider,
    /// the language dropdown, the rate button and the social links.
    /// </summary>
    static void BuildSettingsMenu()
    {
        MainMenu mainMenu = Node<MainMenu>("MainMenu", ui);
        GameObject menu = Picture("SettingsMenu", mainMenu.transform).gameObject;
        menu.SetActive(false);
        mainMenu.Menu = menu;
        MakeButton("MenuButton", mainMenu.transform, mainMenu.ToggleMenu, 300f, 400f);
        AppendWindow(menu);
        Localized("Title", menu.transform, "Settings_title");

        SoundSettings sound = Node<SoundSettings>("SoundSettings", ui);
        sound.mainMixer = mixer;
        sound.musicToggle = SettingsToggle("MusicToggle", menu.transform, "Settings_Music", 300f, sound.MuteMusic);
        sound.sfxToggle = SettingsToggle("SoundToggle", menu.transform, "Settings_Sound", 200f, sound.MuteSFX);
        sound.notificationToggle = SettingsToggle("NotificationsToggle", menu.transform, "Settings_Notif", 100f, sound.MuteNotif);
        sound.notificationToggle.gameObject.AddComponent<ToggleNotifications>();

        Node<Slider>("VolumeSlider", menu.transform, 0f, 0f).gameObject.AddComponent<AudioSliderControl>();

        Localized("LanguageLabel", menu.transform, "Settings_Language").transform.localPosition = new Vector3(-200f, -100f, 0f);
        Image flag = Picture("LanguageDropdown", menu.transform, 0f, -100f);
        TMP_Dropdown dropdown = flag.gameObject.AddComponent<TMP_Dropdown>();
        dropdown.options.Add(new TMP_Dropdown.OptionData("English"));
        dropdown.options.Add(new TMP_Dropdown.OptionData("Español"));
        // Shows the saved language, so that choosing the other one is a change.
        dropdown.SetValueWithoutNotify(LanguageWizard.GetCurrentLanguageID());
        LanguageButton language = flag.gameObject.AddComponent<LanguageButton>();
        language.isActive = Color.white;
        language.notActive = Color.gray;
        dropdown.onValueChanged.AddListener(index => language.OnTap());

        RateMeManager rate = menu.AddComponent<RateMeManager>();
        MakeButton("RateButton", menu.transform, rate.CallPopup, 0f, -200f);

        SocialMediaLinks links = menu.AddComponent<SocialMediaLinks>();
        UnityAction[] opens = { links.OpenTwitter, links.OpenFacebook, links.OpenInstagram, links.OpenTikTok, links.OpenYoutube, links.OpenRensavia };
        string[] names = { "Twitter", "Facebook", "Instagram", "TikTok", "Youtube", "Rensavia" };
        for (int i = 0; i < opens.Length; i++)
            MakeButton(names[i] + "Button", menu.transform, opens[i], -250f + i * 100f, -300f);
    }

    /// <summary>
    /// A settings toggle with its label and its on and off icons; a change calls apply. It starts off:
    /// SoundSettings turns on those saved on, which also saves the setting not yet saved.
    /// </summary>
    static Toggle SettingsToggle(string name, Transform parent, string labelKey, float y, UnityAction apply)
    {
        Toggle toggle = Picture(name, parent, 0f, y).gameObject.AddComponent<Toggle>();
        toggle.SetIsOnWithoutNotify(false);
        Localized("Label", toggle.transform, labelKey).transform.localPosition = new Vector3(-200f, 0f, 0f);
        TurnOnOffToggle icons = toggle.gameObject.AddComponent<TurnOnOffToggle>();
        icons.sfxOn = Picture("On", toggle.transform).gameObject;
        Localized("Label", icons.sfxOn.transform, "Settings_On");
        icons.sfxOff = Picture("Off", toggle.transform).gameObject;
        Localized("Label", icons.sfxOff.transform, "Settings_Off");
        icons.sfxOn.SetActive(false);
        toggle.onValueChanged.AddListener(isOn => apply());
        toggle.onValueChanged.AddListener(isOn => icons.ChangeToOff());
        return toggle;
    }

    /// <summary>
    /// The rewarded cookie: hidden until an ad is ready and its wait has passed; a tap shows the ad.
    /// </summary>
    static void BuildCookie()
    {
        CookieAdBehaviour cookieAd = Node<CookieAdBehaviour>("CookieAd", ui, 250f, 200f);
        Button cookie = MakeButton("Cookie", cookieAd.transform, cookieAd.RedeemAd);
        cookieAd.rewardedAdObject = cookie.gameObject;
        cookieAd.cookieAnimator = cookie.gameObject.AddComponent<Animator>();
        Localized("Label", cookie.transform, "Clock_Ad");
    }

    /// <summary>
    /// The back button, the one answer to the back key: it closes the open window, or with none open
    /// asks whether to exit (yes quits, no closes the question). The popup stack, which answers the
    /// same key, is left out so that one press does one thing.
    /// </summary>
    static void BuildPopups()
    {
        AndroidBackButton back = Node<AndroidBackButton>("AndroidBackButton", ui);
        GameObject exit = Picture("AppExitPopup", ui).gameObject;
        exit.SetActive(false);
        back.exitPopup = exit;
        Localized("Question", exit.transform, "Exit_Question");
        Localized("Label", MakeButton("ExitYesButton", exit.transform, back.ExitApp, -100f, -100f).transform, "Exit_Yes");
        Localized("Label", MakeButton("ExitNoButton", exit.transform, () => exit.SetActive(false), 100f, -100f).transform, "Exit_No");
    }

    /// <summary>
    /// A label showing the Game table's row in the current language, again when the language changes.
    /// </summary>
    static TextMeshProUGUI Localized(string name, Transform parent, string rowId)
    {
        TextMeshProUGUI label = Label(name, parent, LanguageWizard.GetGameText(rowId));
        localizedLabels[label] = rowId;
        return label;
    }

    static void Relocalize()
    {
        foreach (KeyValuePair<TMP_Text, string> label in localizedLabels)
            if (label.Key != null)
                label.Key.text = LanguageWizard.GetGameText(label.Value);
    }

    /// <summary>
    /// Adds a window to those the back button closes (CanvasManager.UIWindows), keeping the others.
    /// </summary>
    static void AppendWindow(GameObject window)
    {
        List<GameObject> windows = new List<GameObject>();
        if (canvasManager.UIWindows != null)
            windows.AddRange(canvasManager.UIWindows);
        windows.Add(window);
        canvasManager.UIWindows = windows.ToArray();
    }
}
