/*
 * Plays sound effects from a pool of AudioSource components and runs the background music.
 * PlaySound loads the clip into Clips on first use and pops a source or adds one. A coroutine
 * pushes the source back once the clip's length has passed. Music uses IntroSource and
 * MusicSource, with coroutines that chain the loop after the intro, dip the volume or fade it out.
 * The overall volume and the mute flag are saved in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;



public class SoundManager : MonoBehaviour
{

    public  List<AudioClip> Clips;
    public AudioSource IntroSource;

    public static SoundManager instance;

    public AudioSource MusicSource;

    public eSoundClips lastWorldClip;
    public AudioListener output; // Assigned in Inspector

    public Stack<AudioSource> Sources = new Stack<AudioSource>();

    public  bool Muted = false;

    // Use this for initialization
    void Start ()
    {
        if(instance == null)
        { 
            instance = this;
        }

        InitializeAudioDictionary();

        // Three sources exist up front, and GetSource adds more when the stack is empty, so the
        // pool only grows.
        CreateSource();
        CreateSource();
        CreateSource();
        
        if(PlayerPrefs.HasKey("MUTED"))
        {
            Muted = PlayerPrefs.GetInt("MUTED") != 0;
        }
        

        InitMusic();
    }

    public void InitMusic()
    {
        if(!PlayerPrefs.HasKey("MUSIC_LEVEL"))
        {
            PlayerPrefs.SetFloat("MUSIC_LEVEL", 0.8f);
        }
        // AudioListener.volume scales all audio, including effects, not only music.
        AudioListener.volume = PlayerPrefs.GetFloat("MUSIC_LEVEL");

    }

    public void ResetMusic()
    {
       AudioListener.volume = PlayerPrefs.GetFloat("MUSIC_LEVEL");
    }

    public AudioClip ShedMusicClip;
    public AudioClip IntroMusicClip;
    public AudioClip MainLoopClip;

    public void PlayMusic()
    {
        StartCoroutine(PlayIntro());
    }

    IEnumerator PlayIntro()
    {
        IntroSource.clip = IntroMusicClip;
        IntroSource.Play();
        double nextSong = AudioSettings.dspTime + IntroMusicClip.length;

        // Once less than a second of the intro remains, the loop is scheduled on the DSP clock for
        // the intro's exact end. For example, a 30 s intro started at DSP time 100 gets the loop
        // scheduled for 130.
        while (AudioSettings.dspTime + 1 < nextSong)
        {
            yield return null;
        }
        MusicSource.clip = MainLoopClip;
        MusicSource.loop = true;
        MusicSource.PlayScheduled(nextSong);
    }

    public void PlayIntroMusic()
    {
        MusicSource.clip = ShedMusicClip;
        MusicSource.loop = true;
        MusicSource.Play();
    }

    public void SetMusicVolume(float value)
    {
        PlayerPrefs.SetFloat("MUSIC_LEVEL", value);
        AudioListener.volume = value;
        IntroSource.volume = MusicSource.volume;
    }

    public float GetMusicVolume()
    {
        if(!PlayerPrefs.HasKey("MUSIC_LEVEL"))
        {
            PlayerPrefs.SetFloat("MUSIC_LEVEL", 0.7f);
        }
        
        return PlayerPrefs.GetFloat("MUSIC_LEVEL");
    }

    private void InitializeAudioDictionary()
    {

    }

    void CreateSource()
    {
        AudioSource source = this.gameObject.AddComponent<AudioSource>();
        source.loop = false;
        source.playOnAwake = false;
        source.volume = 1.0f;
        source.Stop();
        Sources.Push(source);

    }

    AudioSource GetSource()
    {
        if (Sources.Count <= 0)
        {
            CreateSource();
        }

        return Sources.Pop();
    }

    public void MuteSound()
    {
        Muted = true;
        PlayerPrefs.SetInt("MUTED", 1);
    }

    public void UnMuteSound()
    {
        Muted = false;
        PlayerPrefs.SetInt("MUTED", 0);
    }


    public void PlaySound(eSoundClips clip)
    {
        if (Muted)
            return;

        LoadClip(clip);
        AudioSource source = GetSource();

        // Clips is indexed by the enum's integer value, so it needs an entry for every eSoundClips
        // value.
        StartCoroutine(PlayClipOnSource(source, Clips[(int)clip]));
    }

    IEnumerator FadeMusicNum;
    public void PlaySoundMusicFade(eSoundClips clip)
    {
        LoadClip(clip);

        // Stopping the previous fade leaves only one coroutine changing MusicSource.volume.
        if (FadeMusicNum != null)
            StopCoroutine(FadeMusicNum);

        FadeMusicNum = PlayAudioFadeRoutine(1.3f);
        StartCoroutine(FadeMusicNum);
        PlaySound(clip);
    }

    public void FadeMusicOut()
    {
        if (FadeMusicNum != null)
            StopCoroutine(FadeMusicNum);

        FadeMusicNum = FadeMusicOutR();
        StartCoroutine(FadeMusicNum);
    }

    float musicVolume;
    IEnumerator PlayAudioFadeRoutine(float Delay)
    {
        // With MUSIC_LEVEL 0.8, the music drops to 0.2, goes to 0.4 after Delay seconds, and to
        // 0.6 a tenth of a second later. IntroSource follows each step.
        MusicSource.volume = GetMusicVolume() - 0.6f;
        IntroSource.volume = MusicSource.volume;
        yield return new WaitForSeconds(Delay);

        MusicSource.volume = GetMusicVolume() - 0.4f;
        IntroSource.volume = MusicSource.volume;
        yield return new WaitForSeconds(0.1f);

        MusicSource.volume = GetMusicVolume() - 0.2f;
        IntroSource.volume = MusicSource.volume;
           
    }

    IEnumerator FadeMusicOutR()
    {
        while(MusicSource.volume > 0)
        {
            // At 0.01 per physics step, a volume of 1 reaches 0 in about 100 fixed updates,
            // roughly 2 seconds at the default 0.02 s step.
            MusicSource.volume -= 0.01f;
            IntroSource.volume = MusicSource.volume;
            yield return new WaitForFixedUpdate();
        }
    }

    void LoadClip(eSoundClips clip)
    {
        if (Clips[(int)clip] == null)
        {
            // The enum value's name selects the asset inside Resources/AudioClips.
            Clips[(int)clip] = Resources.Load<AudioClip>("AudioClips/" + clip);
        }
    }

    IEnumerator PlayClipOnSource(AudioSource iSource, AudioClip clip)
    {
        float clipLength = clip.length;

        // The wait lasts the clip's length, so the source returns to the stack only after the
        // sound has finished.
        iSource.PlayOneShot(clip);
        yield return new WaitForSeconds(clipLength);
        iSource.Stop();
        Sources.Push(iSource);
    }

    public AudioClip GetSoundClip(eSoundClips clip)
    {
        // Unlike LoadClip, this does not store the loaded clip in Clips.
        if (Clips[(int)clip] == null)
        {
            return Resources.Load<AudioClip>("AudioClips/" + clip);
        }
        else
        {
            return Clips[(int)clip];
        }
    }

   public void MuteBGMusic()
    {
        // UnMuteBGMusic restores this value; a second call while muted stores 0.
        musicVolume = MusicSource.volume;
        IntroSource.volume = 0;
        MusicSource.volume = 0;
    }
    public void UnMuteBGMusic()
    {
        IntroSource.volume = musicVolume;
        MusicSource.volume = musicVolume;
        MusicSource.Play();
    }
}
