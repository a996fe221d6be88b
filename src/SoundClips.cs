/*
 * Plays one of several configured clips by index; an index at or past the end of the array is
 * ignored.
 */
using UnityEngine;


public class SoundClips : MonoBehaviour
{
    public eSoundClips[] clips;

    public void PlaySound(int Index)
    {
        if (Index < clips.Length)
        {
            SoundManager.instance.PlaySound(clips[Index]);
        }
    }
}
