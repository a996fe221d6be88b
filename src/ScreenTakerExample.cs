/*
 * Lets keys drive ScreenTaker: Space captures the rect area with no camera given, and P captures
 * the full screen. Either texture becomes exampleMaterial's main texture.
 */
using UnityEngine;

public class ScreenTakerExample : MonoBehaviour
{
	public Material exampleMaterial;
	public RectTransform rect;
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			ScreenTaker.instance.CaptureRect(rect, PaintPicture, TextureFormat.RGB24, null);
			Debug.Log("Rect taken");
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			ScreenTaker.instance.CaptureScreen(PaintPicture, TextureFormat.RGB24);
			Debug.Log("screen taken");
		}
	}
	private void PaintPicture(Texture2D shotTexture)
	{
		exampleMaterial.mainTexture = shotTexture;
	}
}
