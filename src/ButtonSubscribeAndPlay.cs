/*
 * Plays the chosen clip through SoundManager.instance on each click of this object's Button, using
 * a listener added once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class ButtonSubscribeAndPlay : MonoBehaviour
{
	public eSoundClips clip;
    private Button button;

    private void Awake()
	{
        button = GetComponent<Button>();
        button.onClick.AddListener(PlaySound);
	}

    void PlaySound()
    {
        SoundManager.instance.PlaySound(clip);
    }
}
