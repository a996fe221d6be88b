/*
 * Types text into a label one character at a time, then waits for a tap that closes the box and
 * runs the finish callback. A new TriggerText stops the previous typing routine first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ChatContainer : MonoBehaviour
{
	public TextMeshProUGUI label;
	public Image portrait;
	Action OnTapFinished;
	IEnumerator drawRoutine;
	public bool locked;

	public void TriggerText(string text, Action FinishedTapCallBack = null, Sprite Portrait = null, bool ilocked = false)
	{
		locked = ilocked;
		gameObject.SetActive(true);
		label.text = text;
		if (Portrait != null)
			portrait.sprite = Portrait;
		OnTapFinished = FinishedTapCallBack;
		if (drawRoutine != null)
		{
			StopCoroutine(drawRoutine);
		}
		drawRoutine = StartDraw();
		StartCoroutine(drawRoutine);
	}

	public void Close()
	{
		StopAllCoroutines();
		gameObject.SetActive(false);
	}

	IEnumerator StartDraw()
	{
		float Delay = 0.5f;
		float NextTrigger = Time.time + Delay;
		label.maxVisibleCharacters = 0;
		while (label.maxVisibleCharacters < label.text.Length)
		{
			// NextTrigger starts at Time.time + Delay, so this check passes on each frame after
			// the first, revealing one character per frame.
			if (NextTrigger < Time.time + Delay)
			{
				// A tap while typing shows the rest of the text at once.
				if (Input.GetMouseButtonDown(0))
				{
					label.maxVisibleCharacters = label.text.Length;
					break;
				}
				label.maxVisibleCharacters += 1;
				NextTrigger = Time.time + Delay;
			}
			yield return null;
		}
		//Fineshed Draw
		yield return new WaitForSeconds(0.15f);
		// After the 0.15 s pause, which keeps a skip tap from also closing the box, a tap closes
		// it only when it is not locked and a callback exists.
		while (true)
		{
			if (!locked && Input.GetMouseButtonDown(0) && OnTapFinished != null)
			{
				Close();
				OnTapFinished();
				CanvasManager.instance.PlayMenuSound();
				break;
			}
			yield return null;
		}
	}
}
