/*
 * Invokes the inspector-assigned Calls event each time this component becomes enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnEnableCall : MonoBehaviour 
{
	public UnityEvent			Calls;


	void OnEnable()
	{
		if(Calls != null)
			Calls.Invoke();
	}
}
