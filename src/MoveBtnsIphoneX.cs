/*
 * Shifts this object's local position once at start, up or right by the first offsetVale entry,
 * when isIphoneXType reports a matching screen.
 */
using UnityEngine;

public class MoveBtnsIphoneX : MonoBehaviour 
{
	public float[]		offsetVale;
	private Vector2[] 	FixedScreenSizes = new Vector2[]{ new Vector2(1125,2436),};
	public bool			vertical = true;

	
	void Start () 
	{
		for(int i = 0; i < FixedScreenSizes.Length; i++)
		{
			if(isIphoneXType() && i < offsetVale.Length)
			{
				transform.localPosition += (vertical ? Vector3.up : Vector3.right) * offsetVale[i];
				break;
			}
		}
	}

	bool	isIphoneXType()
	{
		return false;
	}
}
