/*
 * Plays the configured clip through SoundManager.instance when PlaySound is called;
 * ButtonSoundClip builds on this class.
 */
using UnityEngine;


public class SoundClip : MonoBehaviour
{
    public eSoundClips clip;

    public void PlaySound()
    {
        SoundManager.instance.PlaySound(clip);
    }
}
