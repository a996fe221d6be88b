/*
 * Routes chat text to one container chosen by eChatContainer and closes the previous container
 * when a different one is used. A tap blocker shows while the chat runs, and the caller's callback
 * is wrapped so the blocker hides before the callback runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Chat : MonoBehaviour
{
	public ChatContainer[] container;
	public Image blocker;
	Action OnEndCall;
	ChatContainer LastCointainer;
	public static Chat instance;

	private void Awake()
	{
		instance = this;
	}

	public void TiggerChat(eChatContainer index, string text, Action callback = null, Sprite portrait = null, bool locked = false,bool blockTaps = true)
	{
		if (LastCointainer != null && LastCointainer != container[(int)index])
		{
			LastCointainer.Close();
		}
		LastCointainer = container[(int)index];
		blocker.gameObject.SetActive(blockTaps);
		OnEndCall = callback;
		container[(int)index].TriggerText(text, CallBack, portrait,locked);
	}

	public void Close()
	{
		blocker.gameObject.SetActive(false);
	}

	public void CloseChat()
	{
		for (int i = 0; i < container.Length; i++)
		{
			container[i].gameObject.SetActive(false);
		}
	}

	void CallBack()
	{
		// With no callback the blocker stays up until Close is called.
		if (OnEndCall != null)
		{
			blocker.gameObject.SetActive(false);
			OnEndCall();
		}
	}
}
