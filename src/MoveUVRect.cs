/*
 * Scrolls a RawImage's texture by moving its uvRect by speedX and speedY each fixed step and
 * keeping its size, so the speed follows physics steps rather than frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveUVRect : MonoBehaviour 
{
	private RawImage 	textureToMove;
	private	float		offsetX;
	private	float		offsetY;

	public	float		speedX = 0.005f;
	public	float		speedY = 0.005f;

	void 		Start () 
	{
		textureToMove = GetComponent<RawImage>();
		offsetX = textureToMove.uvRect.x;
		offsetY = textureToMove.uvRect.y;
	}
	
	void FixedUpdate () 
	{
		offsetX += speedX;
		offsetY += speedY;
		textureToMove.uvRect = new Rect(offsetX,offsetY,textureToMove.uvRect.width,textureToMove.uvRect.height);
	}
}
