/*
 * Stores the close callback and runs it at once through OnNextTap, then clears it so later taps do
 * nothing until EnableUI is called again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WinnerUI : MonoBehaviour
{
	System.Action NextCall;
	public SpriteRenderer RankImage;
	public Sprite[] Ranks;

	public void EnableUI(System.Action OnCloseCall, eRank Rank)
	{
		NextCall = OnCloseCall;
		OnNextTap();
	}

	public void OnNextTap()
	{
		if (NextCall != null)
		{
			NextCall();
			NextCall = null;
		}
	}


}
