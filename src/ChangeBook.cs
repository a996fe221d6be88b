/*
 * Arrows cycle through four mix slots with wrap-around, skipping slots whose recipe type is
 * locked. The slot reached becomes the dragged mix: it is dropped through Mixes,
 * MixSlot.OnMixAdded is raised, and its book sprite is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeBook : MonoBehaviour
{
	public int id;
	bool isUnlocked;
	public MixSlot[] mixslots;
	public Image bookRenderer;

	public void RightArrow()
	{
		id++;
		// Indices 0–3 wrap, so mixslots must hold at least four entries.
		if (id > 3)
			id = 0;
		isUnlocked = Recipes.IsTypeUnlocked(mixslots[id].id);
		// With only one unlocked slot, either arrow lands back on that slot.
		while (!isUnlocked)
		{
			id++;
			if (id > 3)
				id = 0;
			isUnlocked = Recipes.IsTypeUnlocked(mixslots[id].id);
		}
		if (isUnlocked)
		{
			MixSlot.BreadID = mixslots[id].id;
			Mixes.dragedMix = mixslots[id];
			Mixes.instance.OnDrop();
			if (MixSlot.OnMixAdded != null)
				MixSlot.OnMixAdded.Invoke(Mixes.dragedMix);
		}
		bookRenderer.sprite = Recipes.GetRecipe(mixslots[id].id).BookSprite;
	}
	public void LeftArrow()
	{
		id--;
		if (id < 0)
			id = 3;
		isUnlocked = Recipes.IsTypeUnlocked(mixslots[id].id);
		while (!isUnlocked)
		{
			id--;
			if (id < 0)
				id = 3;
			isUnlocked = Recipes.IsTypeUnlocked(mixslots[id].id);
		}
		if (isUnlocked)
		{

			MixSlot.BreadID = mixslots[id].id;
			Mixes.dragedMix = mixslots[id];
			Mixes.instance.OnDrop();
			if (MixSlot.OnMixAdded != null)
				MixSlot.OnMixAdded.Invoke(Mixes.dragedMix);
		}

		bookRenderer.sprite = Recipes.GetRecipe(mixslots[id].id).BookSprite;
	}
}
