/*
 * Shows the attached Image for two frames as a camera flash. Start publishes the component as the
 * static instance, and callers can yield on MakeFlashCo to wait until the image is hidden again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FlashEffect : MonoBehaviour
{
	public static FlashEffect instance;
	private Image spriteIMG;
	public void Start()
	{
		instance = this;
		if (spriteIMG == null)
		{
			spriteIMG = GetComponent<Image>();
		}
	}
	public void MakeFlash()
	{
		spriteIMG.enabled = true;
		StartCoroutine(DisableFlash());
	}
	public IEnumerator MakeFlashCo()
	{
		spriteIMG.enabled = true;
		yield return DisableFlash();
	}
	private IEnumerator DisableFlash()
	{
		Debug.Log("FLASHING SOUND");
		yield return null;
		yield return null;
		spriteIMG.enabled = false;
	}
}
