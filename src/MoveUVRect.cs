using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls a RawImage's uvRect at a fixed speed per physics step, keeping its size unchanged.
/// </summary>
public class MoveUVRect : MonoBehaviour 
{
	private RawImage 	textureToMove;
	private	float		textureW;
	private	float		textureH;

	public	float		speedX = 0.005f;
	public	float		speedY = 0.005f;

	void 		Start () 
	{
		textureToMove = GetComponent<RawImage>();
		textureW = textureToMove.uvRect.x;
		textureH = textureToMove.uvRect.y;
	}
	
	void FixedUpdate () 
	{
		textureW += speedX;
		textureH += speedY;
		textureToMove.uvRect = new Rect(textureW,textureH,textureToMove.uvRect.width,textureToMove.uvRect.height);
	}
}
