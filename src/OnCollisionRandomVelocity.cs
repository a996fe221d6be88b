using UnityEngine;

/// <summary>
/// Has no behaviour; the component currently does nothing when attached.
/// </summary>
public class OnCollisionRandomVelocity : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
