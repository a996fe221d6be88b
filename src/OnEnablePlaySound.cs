/*
 * Plays the clip every time the object is enabled, using the music-fading path when Faded is set.
 */
using UnityEngine;
using UnityEngine.UI;


public class OnEnablePlaySound : MonoBehaviour
{
	public eSoundClips clip;
    public bool Faded;

	private void OnEnable()
	{
        if(!Faded)
            SoundManager.instance.PlaySound(clip);
        else
            SoundManager.instance.PlaySoundMusicFade(clip);
    }
}
