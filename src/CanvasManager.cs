/*
 * Holds a static instance that other scripts use to reach shared UI such as windows, buttons,
 * panels and canvas messages; only the first Awake claims it. It also delays the winner screen and
 * plays the menu tap sound.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
	public BFD_NewIngredient newIngredientBfd;
	public WinnerUI winnerUI;
	public static CanvasManager instance;
	public Button logButton;
	public Button shopButton;
	public GiftsLog giftLog;
	[SerializeField] private Animator[] Messages;
	public GameObject upgradePanel;
	public GameObject upgradePanelLetter;
	public TrinketBFD trinketBFD;

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	void Start()
	{

	}


	public void EndScreenDelayed(Action callEnd, eRank rank)
	{
		StartCoroutine(EndScreenDelayedRoutine(callEnd, rank));
	}

	IEnumerator EndScreenDelayedRoutine(Action callEnd, eRank rank)
	{
		// Waits 1.7 seconds before handing the callback and rank to winnerUI.
		yield return new WaitForSeconds(1.7f);
		instance.winnerUI.EnableUI(callEnd, rank);
	}

	[SerializeField] public GameObject[] UIWindows;
	public void EnableMessage(eCanvasMessage type)
	{
		// Turning the message off and then on restarts it even if it is still showing; the enum
		// value is its index in Messages.
		Messages[(int)type].gameObject.SetActive(false);
		Messages[(int)type].gameObject.SetActive(true);
	}

	public void EnableEvolution()
	{
		upgradePanelLetter.SetActive(true);
	}
	
	public void PlayMenuSound()
	{
		Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.MenuTap);
	}
}
