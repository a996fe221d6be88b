/*
 * Moves a gift image from an origin partway toward an end point in 0.05 steps per physics tick,
 * then marks it interactable. Pointer clicks and ForcedLaunch both route to TryLaunch. Calling
 * TriggerMovement again stops any movement still running before starting a new one.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BoardGift : MonoBehaviour, IPointerClickHandler
{

	public delegate void BoardGiftCall(BoardGift caller);
	public static event BoardGiftCall OnGiftRedeemed;
	IEnumerator moveCoroutine;
	bool interactable;
	public GameObject Particle;
	public Image giftImage;
	int clientID;
	int giftID;

	public void TriggerMovement(Vector3 Origin, Vector3 EndPoint, int ClientID, int GiftID)
	{
		// About one gift in ten shows the particle effect.
		Particle.SetActive((Random.value < 0.1f));
		if (moveCoroutine != null)
		{
			StopCoroutine(moveCoroutine);
		}
		// Keeping the enumerator lets a later call stop this exact run.
		moveCoroutine = (MoveRoutine(Origin, EndPoint));
		gameObject.SetActive(true);
		StartCoroutine(moveCoroutine);
		clientID = ClientID;
		giftID = GiftID;
		giftImage.sprite = ClientsGifts.GetGiftSprite(clientID, giftID);
	}

	IEnumerator MoveRoutine(Vector3 Origin, Vector3 EndPoint)
	{
		// The stop fraction is random between 0.2 and 1, so the gift rests somewhere along the
		// line. For example, a Limit of 0.33 loops 7 times and ends at t = 0.35, slightly past the
		// limit because t only grows in 0.05 steps.
		float Limit = Mathf.Clamp(Random.value, 0.2f, 1);
		float t = 0;
		float timeStep = 0.05f;
		interactable = false;
		while (t < Limit)
		{
			transform.position = Vector3.Lerp(Origin, EndPoint, t);
			t += timeStep;
			yield return new WaitForFixedUpdate();
		}
		transform.position = Vector3.Lerp(Origin, EndPoint, t);
		interactable = true;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		TryLaunch();
	}

	public void ForcedLaunch(int id)
	{
		TryLaunch();
	}

	public void TryLaunch()
	{

	}


}
