/*
 * Exposes two public trigger methods that raise two inspector-set UnityEvents, skipping either one
 * when it is null.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationClipCall : MonoBehaviour {

	public UnityEvent OnClipCall;
	public UnityEvent OnSecondaryCall;

	public void TriggerClipCall()
	{
		if (OnClipCall != null)
		{
			OnClipCall.Invoke();
		}
	}


	public void TriggerSecondaryClipCall()
	{
		if (OnSecondaryCall != null)
		{
			OnSecondaryCall.Invoke();
		}
	}


}
