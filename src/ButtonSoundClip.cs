/*
 * Makes a click on this object's Button play the inherited SoundClip clip.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonSoundClip : SoundClip
{
    private void Awake()
	{
        var btn = this.GetComponent<Button>();
        btn.onClick.AddListener(PlaySound);
	}
}
