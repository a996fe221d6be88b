/*
 * Keeps the music, sound-effect and notification toggles in step with PlayerPrefs and the
 * AudioMixer. Start restores the toggles from saved flags, where 0 means on, then applies music
 * and effects to the mixer. Each Mute method writes its toggle's state back and sets the mixer
 * parameters.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundSettings : MonoBehaviour
{
    public static SoundSettings instance;
    public AudioMixer mainMixer;
    public Toggle musicToggle;
    public Toggle sfxToggle;
    public Toggle notificationToggle;

    // Use this for initialization
    void Start()
    {
        instance = this;
        LoadToggleState();
        MuteMusic();
        MuteSFX();
    }

    void LoadToggleState()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so every setting starts out on.
        if (PlayerPrefs.GetInt("MUSIC_ON_") == 0)
        { musicToggle.isOn = true; }
        else
        { musicToggle.isOn = false; }

        if (PlayerPrefs.GetInt("SFX_ON_") == 0)
        { sfxToggle.isOn = true; }
        else
        { sfxToggle.isOn = false; }

        if (PlayerPrefs.GetInt("NOTIF_ON_") == 0)
        { notificationToggle.isOn = true; }
        else
        { notificationToggle.isOn = false; }

    }

    public void MuteMusic()
    {
        if (musicToggle.isOn)
        {
            PlayerPrefs.SetInt("MUSIC_ON_", 0);
            // While the shop is open, MUSIC is set to -5 and OFFMUSIC to -80; when it is closed,
            // the values become -80 and -7. isShopOpen is read only at call time.
            if (ClientsManager.isShopOpen)
            {
                mainMixer.SetFloat("MUSIC", -5);
                mainMixer.SetFloat("OFFMUSIC", -80f);
            }
            else
            {
                mainMixer.SetFloat("MUSIC", -80f);
                mainMixer.SetFloat("OFFMUSIC", -7);
            }
        }
        else
        {
            mainMixer.SetFloat("MUSIC", -80f);
            mainMixer.SetFloat("OFFMUSIC", -80f);
            PlayerPrefs.SetInt("MUSIC_ON_", 1);
        }

    }

    

    /// <summary>
    /// Static and reads PlayerPrefs directly, so it works without an instance or its toggles.
    /// </summary>
    public static bool CanNotify()
    {
        return PlayerPrefs.GetInt("NOTIF_ON_") == 0;
    }

    public void MuteNotif()
    {
        if (notificationToggle.isOn)
        {
            PlayerPrefs.SetInt("NOTIF_ON_", 0);
        }
        else
        {
            PlayerPrefs.SetInt("NOTIF_ON_", 1);
        }

    }



    public void MuteSFX()
    {
        if (sfxToggle.isOn)
        {
            mainMixer.SetFloat("SFX", 10);
            PlayerPrefs.SetInt("SFX_ON_", 0);
        }
        else
        {
            mainMixer.SetFloat("SFX", -80f);
            PlayerPrefs.SetInt("SFX_ON_", 1);
        }

    }
}
