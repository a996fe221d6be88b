/*
 * Opens the native share sheet with a message and an attached image. It keeps, in static fields, a
 * canvas group to hide and a callback to run when the sheet closes. A second ShareMedia call
 * before the first finishes replaces both. It also caches a socialShareEnabled flag backed by
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using VoxelBusters.NativePlugins;

public static class SocialShareState
{
	public const string SOCIAL_SHARE_ENABLED_KEY = "SOCIAL_SHARE_ENABLED";
	private static bool? _socialShareEnabled;
	private static CanvasGroup canvasToDisable;
	private static Action onShareEnded;
	public static bool socialShareEnabled
	{
		get
		{
			if (!_socialShareEnabled.HasValue)
			{
				if (!PlayerPrefs.HasKey(SOCIAL_SHARE_ENABLED_KEY))
				{
					// On the first read with no saved key, _socialShareEnabled is still null, so 0
					// is written and the flag starts out false.
					PlayerPrefs.SetInt(SOCIAL_SHARE_ENABLED_KEY, (_socialShareEnabled == true) ? 1 : 0);
				}
				_socialShareEnabled = PlayerPrefs.GetInt(SOCIAL_SHARE_ENABLED_KEY) == 1;
			}
			return _socialShareEnabled.Value;
		}
		set
		{
			_socialShareEnabled = value;
			PlayerPrefs.SetInt(SOCIAL_SHARE_ENABLED_KEY, _socialShareEnabled.Value ? 1 : 0);
		}
	}
	public static void ShareMedia(string message, Texture2D texture, CanvasGroup toDisable = null, Action endCallback = null)
	{
		Debug.Log("ShareMedia");
		canvasToDisable = toDisable;
		onShareEnded = endCallback;
		ShareSheet shareSheet = new ShareSheet();
		shareSheet.Text = message;
		shareSheet.AttachImage(texture);
		shareSheet.URL = null;
		NPBinding.UI.SetPopoverPointAtLastTouchPosition();
		NPBinding.Sharing.ShowView(shareSheet, FinishedShare);
	}
	public static void FinishedShare(eShareResult _result)
	{
		if (canvasToDisable != null)
		{
			canvasToDisable.alpha = 0f;
			canvasToDisable.interactable = false;
		}
		onShareEnded?.Invoke();
	}
}
