/*
 * Holds a caption, message and texture and forwards the message and texture to SocialShareState.
 * The first instance to wake becomes the static instance. BFDScreenCallBack activates each
 * DisableShareObjects entry and deactivates each ShareObjects entry.
 */
using UnityEngine;
using VoxelBusters.NativePlugins;

public class SocialShareActions : MonoBehaviour
{
	public static SocialShareActions instance;
	public RectTransform bfdShareArea;
	private bool askingPermission;
	public GameObject[] ShareObjects;
	public GameObject[] DisableShareObjects;
	private string captionHolder;
	private string messageHolder;
	private Texture2D textureHolder;
	private bool rewarded = true;
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}
	public void TryShareMedia(string caption, string message, Texture2D texture)
	{
		Debug.Log("TryShareMedia");
		captionHolder = caption;
		messageHolder = message;
		textureHolder = texture;
		// ShareMedia reads the held fields, so it can be called again later to share the same
		// content.
		ShareMedia();
	}
	public void ShareMedia()
	{
		SocialShareState.ShareMedia(messageHolder, textureHolder);
	}
	public void BFDScreenCallBack(Texture2D screen)
	{
		for (int i = 0; i < DisableShareObjects.Length; i++)
		{
			DisableShareObjects[i].SetActive(value: true);
		}
		for (int j = 0; j < ShareObjects.Length; j++)
		{
			ShareObjects[j].SetActive(value: false);
		}
	}
}
