/*
 * Scrolls the sprite's material texture diagonally without end. Start reads the current offset and
 * Update adds a fixed step each frame, so the speed follows the frame rate.
 */
using UnityEngine;

public class MoveUVMaterial : MonoBehaviour 
{
	private SpriteRenderer 	textureToMove;
	private	float			offsetX;
	private	float			offsetY;

	void Start () 
	{
		textureToMove = GetComponent<SpriteRenderer>();
		offsetX = textureToMove.material.mainTextureOffset.x;
		offsetY = textureToMove.material.mainTextureOffset.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		offsetX += 0.0007f;
		offsetY += 0.001f;
		textureToMove.material.SetTextureOffset("_MainTex",new Vector2(offsetX,offsetY));
	}
}
