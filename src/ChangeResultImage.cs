/*
 * Picks a random outline and its matching fill through one shared index, plus an independent
 * random texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeResultImage : MonoBehaviour
{
	public Sprite[] spriteOutline;
	public Sprite[] spriteFill;
	public Texture[] spriteTexture;

	public Image outline;
	public Image fill;
	public RawImage texture;

	public void ChangeSpriteRandom()
	{
		// spriteFill is read with the same index, so it needs at least as many entries as
		// spriteOutline.
		int randomOutLine = Random.Range(0, spriteOutline.Length);
		int randomTexture = Random.Range(0, spriteTexture.Length);

		outline.sprite = spriteOutline[randomOutLine];
		fill.sprite = spriteFill[randomOutLine];
		texture.texture = spriteTexture[randomTexture];
	}
}
