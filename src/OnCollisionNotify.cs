/*
 * Raises OnCollision when a 2D collision starts with an object whose tag equals the tag field, and
 * keeps that collision in lastCollData for listeners.
 */
using UnityEngine;
using UnityEngine.Events;

public class OnCollisionNotify : MonoBehaviour 
{
	public UnityEvent 		OnCollision;
	public Collision2D		lastCollData;

	public string 			tag = "Goal";
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == tag)
		{
			lastCollData = coll;

			if(OnCollision != null)
				OnCollision.Invoke();
		}
	}
}
