/*
 * Routes share requests to the matching BFDTakeScreenshotAndShare: a full-screen capture, a rect
 * capture tagged Picture or Trinket, or a capture from a second camera.
 */
using UnityEngine;

public class ShareManager : MonoBehaviour
{
	public BFDTakeScreenshotAndShare rectTransform1;
	public BFDTakeScreenshotAndShare rectTransform2;
	public BFDTakeScreenshotAndShare mainScreenshot;
	public BFDTakeScreenshotAndShare secondCameraBFD;
	public Camera secondCamera;
	public void Start()
	{
		if (rectTransform1 == null)
		{
			Debug.Log("Drag the UI element that contains an BFDTakeScreenshotAndShare Component.");
		}
		if (rectTransform2 == null)
		{
			Debug.Log("Drag the UI element that contains an BFDTakeScreenshotAndShare Component.");
		}
	}
	public void TakeFullScreenshoot()
	{
		Debug.Log(this + "-TakeFullScreenshoot");
		mainScreenshot.TakeScreenshot();
	}
	public void TakeRectTransformScreenshootPicture()
	{
		Debug.Log(this + "-TakeRectTransformScreenshoot");
		rectTransform1.TakeRectScreenshot(eShareType.Picture);
	}
	public void TakeRectTransformScreenshootTrinket()
	{
		Debug.Log(this + "-TakeRectTransformScreenshoot");
		rectTransform2.TakeRectScreenshot(eShareType.Trinket);
	}
	public void TakeSecondCameraScreenshoot()
	{
		Debug.Log(this + "-TakeSecondCameraScreenshoot");
		// The second camera must be on and Camera.main off before the capture.
		// BFDTakeScreenshotAndShare switches them back after sharing.
		secondCamera.enabled = true;
		Camera.main.enabled = false;
		secondCameraBFD.TakeSecondCameraScreenShot();
	}
}
