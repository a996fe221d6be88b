/*
 * Shows FREE on the very first enable and records that in PlayerPrefs, then shows a sprite-tagged
 * 150 price on every later enable.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BellFreeLabel : MonoBehaviour
{
	public TextMeshProUGUI labele;
	void OnEnable()
	{
		if (!PlayerPrefs.HasKey("FREEBELL"))
		{
			labele.text = "FREE";
			PlayerPrefs.SetInt("FREEBELL", 1);
		}
		else
		{
			labele.text = "<sprite=0>150";
		}
	}
}
