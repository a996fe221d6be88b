/*
 * A UI slot offering one baking choice: a recipe type, a feeling shape or a filling, depending on
 * its currentStep. EnableSlot reads Recipes to set the sprite and unlocked state for that step and
 * id. ForceUnlock records an unlock, then runs EnableSlot again. A tap or drag end hands the slot
 * to Mixes through the static dragedMix, BreadID and events; Mixes subscribes to the drag events
 * to show its drag mirror.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MixSlot : MonoBehaviour 
{
	/// <summary>
	/// For the feeling and filling steps this is a position in the current recipe's RecipeShapes or
	/// RecipeFillings; for the bread-type and book steps it is a recipe id.
	/// </summary>
	public int id;
	public Image 			renderer;
	public Image 			bookRenderer;
	public	TextMeshProUGUI	priceLabel;
	public GameObject 		UnlockedNode;
	public GameObject 		LockedNode;

	public delegate void MixEvent(MixSlot slot);

	public static 		MixEvent OnMixAdded;
	public static 		event MixEvent OnMixDrag;
	public static 		event MixEvent OnEndMixDrag;

	/// <summary>
	/// Static, so it is shared by every slot; OnTap and Mixes.OnDrop set it to the chosen slot's
	/// id.
	/// </summary>
	public static	int		BreadID = 1;

	private bool 			isUnlocked;
	private int				Price = 100;

	/// <summary>
	/// This class never assigns it; it decides how EnableSlot and ForceUnlock read id.
	/// </summary>
	public Mixes.eMixStep	currentStep;
	/// <summary>
	/// Separate from isUnlocked. Mixes sets it while the shop is closed, which blocks taps and
	/// drags even on unlocked slots.
	/// </summary>
	public bool				Locked;

	/// <summary>
	/// EnableSlot compares against this so dust plays only when the sprite changes. OnStartDrag
	/// clears it, so the next refresh always plays dust.
	/// </summary>
	private string 			lastSpriteName = string.Empty;
	public		ParticleSystem[] DragSystems;
	
	public 		void	EnableSlot(int newID)
	{
		id = newID;
		gameObject.SetActive(true);
		RecipeData profile = null;
		switch(currentStep)
		{
		case Mixes.eMixStep.breadType:
			id = newID;
			isUnlocked = Recipes.IsTypeUnlocked(newID);
			renderer.sprite = Recipes.GetRecipe(newID).BookSprite;
			break;
		case Mixes.eMixStep.feeling:
			// Feeling and filling slots read from the recipe held in MixValues[0]. For example, id
			// 1 shows that recipe's second shape.
			profile = Recipes.GetRecipe(Mixes.instance.MixValues[0]);
			isUnlocked = true;
			renderer.sprite = profile.GetFeelSprite( profile.RecipeShapes[newID] );
			if(lastSpriteName != renderer.sprite.name)
			{
				lastSpriteName = renderer.sprite.name;
				TriggerDust();
			}
			break;
		case Mixes.eMixStep.filling:
			profile = Recipes.GetRecipe(Mixes.instance.MixValues[0]);
			isUnlocked = true;
			renderer.sprite = profile.GetFillSprite( profile.RecipeFillings[newID] );
			if(lastSpriteName != renderer.sprite.name)
			{
				lastSpriteName = renderer.sprite.name;
				TriggerDust();
			}
			break;
		case Mixes.eMixStep.book:
			id = newID;
			isUnlocked = Recipes.IsTypeUnlocked(newID);
			break;
		}

		
		// During the intro tutorial every slot is hidden right after being set up. Otherwise a
		// locked slot hides UnlockedNode and shows Price.
		if(!TutorialManager.isIntroTutorial)
		{
			if(isUnlocked)
			{
				UnlockedNode.SetActive(true);
			}
			else
			{
				UnlockedNode.SetActive(false);
				priceLabel.text = Price.ToString();
			}
		}
		else
		{
			DisableSlot();
		}
		// Restores full alpha and input, undoing the alpha 0 and blocked raycasts that
		// Mixes.OnDrop puts on a slot once it is used.
		if(GetComponent<CanvasGroup>() != null)
		{
			GetComponent<CanvasGroup>().alpha = 1;
			GetComponent<CanvasGroup>().interactable = true;
			GetComponent<CanvasGroup>().blocksRaycasts = true;
		}
	
	}

	public void	TriggerDust()
	{
		// Emits two particles from each system in DragSystems.
		for(int i = 0, imax = DragSystems.Length; i < imax; i++)
		{
			DragSystems[i].Emit(2);
		}
	}


	public void	DisableSlot()
	{
		gameObject.SetActive(false);
	}

	public void	OnStartDrag()
	{
		// A slot that is locked or not yet unlocked ignores the start of a drag.
		if(!isUnlocked || Locked){}
		else
		{
			Mixes.dragedMix = this;
			if(OnMixDrag != null)
				OnMixDrag(this);
			// Hides the first child during the drag; OnEndDrag shows it again.
			transform.GetChild(0).gameObject.SetActive(false);
			lastSpriteName = string.Empty;
		}
	}
	public void OnDrag()
	{
		
	}

	/// <summary>
	/// Stores the unlock (the bread type in save data, or a feeling or filling on the current
	/// recipe) and refreshes the slot through EnableSlot. The book step has no case here. Setting
	/// the object inactive and then active again runs OnDisable and OnEnable on its components.
	/// </summary>
	public void ForceUnlock()
	{
		RecipeData profile = null;
		switch(currentStep)
		{
		case Mixes.eMixStep.breadType:
			HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.Recipe_,id,1);
			EnableSlot(id);
			break;
		case Mixes.eMixStep.feeling:
			profile = Recipes.GetRecipe(Mixes.instance.MixValues[0]);
			Recipes.GetRecipe(Mixes.instance.MixValues[0]).UnlockFeeling(profile.RecipeShapes[id]);
			EnableSlot(id);
			break;
		case Mixes.eMixStep.filling:
			profile = Recipes.GetRecipe(Mixes.instance.MixValues[0]);
			Recipes.GetRecipe(Mixes.instance.MixValues[0]).UnlockFilling(profile.RecipeFillings[id]);
			EnableSlot(id);
			break;
		}


		gameObject.SetActive(false);
		gameObject.SetActive(true);
	}

	public void		SelectBook()
	{
		
	}


	/// <summary>
	/// BreadID and dragedMix are set before OnDrop because OnDrop reads dragedMix. A tap on a slot
	/// that is not unlocked does nothing.
	/// </summary>
	public void		OnTap()
	{
		if(Locked)
			return;

		if(isUnlocked)
		{
			BreadID = id;
			Mixes.dragedMix = this;
			
			Mixes.instance.OnDrop();
			
			if(OnMixAdded != null)
				OnMixAdded(this);
		}
		else
		{
			
		}
		
	}

	/// <summary>
	/// OnEndMixDrag fires whether or not Locked is set; OnMixAdded fires only when Locked is false.
	/// </summary>
	public void	OnEndDrag()
	{
		if(isUnlocked)
		{
			if(OnEndMixDrag != null)
				OnEndMixDrag(this);

			transform.GetChild(0).gameObject.SetActive(true);

			if(OnMixAdded != null && !Locked)
				OnMixAdded(this);
		}
	}
}
