/*
 * Prepares the scene for a screenshot, captures it and hands the image to the native share sheet.
 * Rect and full-screen captures hide goToHide objects, show goToShow objects and fade out
 * canvasToHide groups, then ask ScreenTaker for the image. After a flash, ImageTakenCo puts all
 * three lists back as they were and shares the image. The second-camera path renders
 * screenshotCamera into a temporary RenderTexture and reads it back after the flash and the end of
 * the frame. It then shares the image and switches rendering back to mainCamera.
 */
using System.Collections;
using UnityEngine;
using VoxelBusters.NativePlugins;

public class BFDTakeScreenshotAndShare : MonoBehaviour
{
	public GameObject[] goToHide;
	public GameObject[] goToShow;
	public CanvasGroup[] canvasToHide;
	public RectTransform screeenShotArea;
	public string messageID;
	public CanvasGroup toDisableAtEnd;
	public Camera screenshotCamera;
	public Camera mainCamera;
	private RenderTexture renderTexture;
	/// <summary>
	/// Only TakeRectScreenshot sets this, so SecondCameraTakenCo picks its message from whatever
	/// type the last rect capture stored, or the enum's default value.
	/// </summary>
	private eShareType share;
	private void Start()
	{
		mainCamera = Camera.main;
	}
	private void OnEnable()
	{
	}
	private void OnDisable()
	{
	}
	public void TakeRectScreenshot(eShareType shareType)
	{
		share = shareType;
		Debug.Log(this + "-TakeRectScreenshot");
		for (int i = 0; i < goToHide.Length; i++)
		{
			if (goToHide[i] != null)
			{
				goToHide[i].SetActive(value: false);
			}
		}
		for (int j = 0; j < goToShow.Length; j++)
		{
			if (goToShow[j] != null)
			{
				goToShow[j].SetActive(value: true);
			}
		}
		for (int k = 0; k < canvasToHide.Length; k++)
		{
			if (canvasToHide[k] != null)
			{
				canvasToHide[k].alpha = 0f;
				canvasToHide[k].interactable = false;
			}
		}
		messageID = LanguageWizard.GetRandomShareMessage(share);
		// ImageTaken is the callback ScreenTaker runs with the captured texture.
		ScreenTaker.instance.CaptureRect(screeenShotArea, ImageTaken, TextureFormat.RGB24, Camera.main);
	}
	public void TakeScreenshot()
	{
		Debug.Log(this + "-TakeScreenshot A");
		for (int i = 0; i < goToHide.Length; i++)
		{
			if (goToHide[i] != null)
			{
				goToHide[i].SetActive(value: false);
			}
		}
		Debug.Log(this + "-TakeScreenshot B");
		for (int j = 0; j < goToShow.Length; j++)
		{
			if (goToShow[j] != null)
			{
				goToShow[j].SetActive(value: true);
			}
		}
		Debug.Log(this + "-TakeScreenshot C");
		for (int k = 0; k < canvasToHide.Length; k++)
		{
			if (canvasToHide[k] != null)
			{
				canvasToHide[k].alpha = 0f;
				canvasToHide[k].interactable = false;
			}
		}
		Debug.Log(this + "-TakeScreenshot D");
		Debug.Log(this + "-TakeScreenshot E");
		// No new message is picked on this path, so the share uses whatever messageID already
		// holds.
		ScreenTaker.instance.CaptureScreen(ImageTaken, TextureFormat.RGB24);
	}
	public void TakeSecondCameraScreenShot()
	{
		Debug.Log(this + "-TakeSecondCameraScreenShot");
		int pixelWidth = screenshotCamera.pixelWidth;
		int pixelHeight = screenshotCamera.pixelHeight;
		screenshotCamera.gameObject.SetActive(value: true);
		renderTexture = new RenderTexture(pixelWidth, pixelHeight, 100);
		screenshotCamera.targetTexture = renderTexture;
		screenshotCamera.orthographicSize = Mathf.Abs(pixelHeight);
		StartCoroutine(SecondCameraTakenCo(pixelWidth, pixelHeight));
	}
	private IEnumerator SecondCameraTakenCo(int camWidth, int camHeight)
	{
		Debug.Log(this + "-SecondCameraTakenCo A");
		yield return FlashEffect.instance.MakeFlashCo();
		// Waiting for the end of the frame lets the camera finish drawing into renderTexture
		// before ReadPixels copies from it through RenderTexture.active.
		yield return new WaitForEndOfFrame();
		Debug.Log(this + "-SecondCameraTakenCo B");
		Texture2D screenshot = new Texture2D(camWidth, camHeight, TextureFormat.RGB24, false);
		RenderTexture.active = renderTexture;
		screenshot.ReadPixels(new Rect(0f, 0f, camWidth, camHeight), 0, 0);
		screenshot.Apply();
		Debug.Log(this + "-SecondCameraTakenCo C");
		messageID = LanguageWizard.GetRandomShareMessage(share);
		Debug.Log(this + "-SecondCameraTakenCo D");
		SocialShareState.ShareMedia(messageID, screenshot);
		Debug.Log(this + "-SecondCameraTakenCo E");
		// This undoes the camera switch made by ShareManager.TakeSecondCameraScreenshoot, using
		// the mainCamera reference stored in Start.
		Object.Destroy(renderTexture);
		screenshotCamera.enabled = false;
		mainCamera.enabled = true;
	}
	private void ImageTaken(Texture2D screenshot)
	{
		Debug.Log(this + "-ImageTaken");
		StartCoroutine(ImageTakenCo(screenshot));
	}
	private IEnumerator ImageTakenCo(Texture2D screenshot)
	{
		Debug.Log(this + "-ImageTakenCo A");
		yield return FlashEffect.instance.MakeFlashCo();
		Debug.Log(this + "-ImageTakenCo B");
		// The restore runs only after the flash finishes, so the prepared layout stays on screen
		// until then.
		for (int i = 0; i < goToHide.Length; i++)
		{
			if (goToHide[i] != null)
			{
				goToHide[i].SetActive(value: true);
			}
		}
		for (int j = 0; j < goToShow.Length; j++)
		{
			if (goToShow[j] != null)
			{
				goToShow[j].SetActive(value: false);
			}
		}
		for (int k = 0; k < canvasToHide.Length; k++)
		{
			if (canvasToHide[k] != null)
			{
				canvasToHide[k].alpha = 1f;
				canvasToHide[k].interactable = true;
			}
		}
		// toDisableAtEnd is faded out and made non-interactive by SocialShareState when the share
		// sheet closes.
		SocialShareState.ShareMedia(messageID, screenshot, toDisableAtEnd);
	}
}
