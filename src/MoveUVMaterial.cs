using UnityEngine;

/// <summary>
/// Scrolls the sprite's material texture diagonally every frame, starting from its existing offset.
/// </summary>
public class MoveUVMaterial : MonoBehaviour 
{
	private SpriteRenderer 	textureToMove;
	private	float			textureW;
	private	float			textureH;

	void Start () 
	{
		textureToMove = GetComponent<SpriteRenderer>();
		textureW = textureToMove.material.mainTextureOffset.x;
		textureH = textureToMove.material.mainTextureOffset.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The rate depends on frame rate; the offset grows without bound, which relies on the
		// texture wrapping.
		textureW += 0.0007f;
		textureH += 0.001f;
		textureToMove.material.SetTextureOffset("_MainTex",new Vector2(textureW,textureH));
	}
}
