/*
 * Shows a new-ingredient popup with a bread sprite, a fixed label and the first tab colour;
 * closing it from the shop also re-enables the shop and the log button.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BFD_NewIngredient : MonoBehaviour
{
	public Image BreadPreview;
	public TextMeshProUGUI label;
	public Image colorRenderer;
	public Color[] BfdTabColors;
	public Shop shop;
	public void EnableBFD(Sprite sprite)
	{
		BreadPreview.sprite = sprite;
		gameObject.SetActive(true);
		label.text = "Barely edible";
		// Only index 0 is read, so BfdTabColors needs at least one entry.
		colorRenderer.color = (BfdTabColors[0]);
	}
	public void DisableBFDShop()
	{
		gameObject.SetActive(false);
		shop.EnableShop();
		CanvasManager.instance.logButton.gameObject.SetActive(true);
	}
	public void DisableBFDKitchen()
	{
		gameObject.SetActive(false);
	}
}
