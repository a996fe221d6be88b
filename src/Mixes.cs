/*
 * Runs the mixing table. The player picks a recipe, then one feeling and one filling, then taps to
 * bake the result into a free BreadInventory slot. MixSlot taps and drops go to OnDrop, which
 * writes each choice into MixValues and into the matching SpriteMix plate. TapCookButton starts a
 * ten-second cook that each TapCook shortens, and FixedUpdate calls EndCook when time runs out.
 * WaitToTap then saves the mix, shows the product and sends a particle whose callback, CookTimer,
 * fills the inventory slot. ClientsManager shop events lock or unlock the feeling and filling
 * slots and can cut cooking short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Mixes : MonoBehaviour {
	public GameObject TapAccelerator;
	public SpriteRenderer[] 	SpriteMix;
	public SpriteRenderer 		clientRequestSpriteR;
	public Canvas				canvasRequest;
	public RawImage				requestTexture;
	public Sprite 				EmptySprite;
	/// <summary>
	/// TriggerStart creates it with three entries, indexed by (int)eMixStep: 0 holds the recipe id,
	/// 1 a position in that recipe's RecipeShapes, and 2 a position in its RecipeFillings.
	/// </summary>
	public int[] 				MixValues;
	public GameObject 			BellButton;
	public GameObject			BookSelectorWindow;
	
	public 	eMixStep 	currentStep;
	/// <summary>
	/// Static and shared with MixSlot, which sets it before OnDrop runs; OnDrop clears it after
	/// storing a choice.
	/// </summary>
	public 	static MixSlot	dragedMix;
	public		Image		DragMiirror;
	public 		Button 		nextButtonTap;
	public 		GameObject	feelArea;

	public static Mixes			instance;

	public MixSlot[]			fillingSlots;
	public MixSlot[]			feelingSlots;
	public MixSlot[]			breadSlot;

	public MixSlot[]			bookSlots;
	public GameObject			chooseRecipePanel;

	[Header("Cooking")]
	public Button			tapArea;

	public Slider			tapBar;
	public ClipTimeSetter	TimeSetter;

	public Animator			ingredientDoors;
	public Animator 		FeelingHelper;
	public Animator 		FillingHelper;

	private int[]			StepSlotLimits = {1,2,2};
	public AudioSource    tapAudioSource;
	public AudioClip[]    tapAudios;

	/// <summary>
	/// A Time.time deadline. TapCookButton sets it and each tap pulls it earlier.
	/// </summary>
	private float			CookingEndTime;
	private float			musicVal;
	private int				tapItt;
	/// <summary>
	/// The mixer value the music returns to. While the mouse is held during cooking, FixedUpdate
	/// lowers the music toward -40.
	/// </summary>
	private float			musicVolume = -5;
	public 	Animator		bunnyAnim;
	public 	Animator		tableAnim;
	/// <summary>
	/// Drives TimeSetter's clip time. Each tap adds 0.2 while the value is below 1, so it peaks
	/// below 1.2 (0.9 + 0.2 = 1.1); FixedUpdate then decays it.
	/// </summary>
	private float			SmashValue;
	private	ulong			sfxID = 0;
	private	ulong			sfxIDtap;
	private int 			tapAudioItt; 
	private int 			tapAudioItt2; 


	public delegate	void	DelegatCall( Mixes mix);
	public static	event   DelegatCall OnSelectorOpen;
	public delegate void MixesCall();

	private bool  isCooking = false;

	public static event MixesCall OnMixStarted;
	public static event MixesCall OnMixFinished;

	// The shop handlers added in Start, kept so that OnDestroy can remove them.
	private ClientsManager.ClientManagerCall onShopOpen;
	private ClientsManager.ClientManagerCall onShopClosed;

	void Awake()
	{
		instance = this;
		TapAccelerator.SetActive(true);
		// Subscribed in Awake rather than Start; OnDestroy removes it.
		ClientsManager.ShopClosed += InterruptCooking;
	}

	public void Start()
	{
		MixSlot.OnMixDrag += OnDragStarted;
		MixSlot.OnEndMixDrag += OnDragEnded;
		ClientsManager.ShopOpen += onShopOpen = delegate
		{
			BellButton.SetActive(false);
			ForceUnlockSlotsInteraction();
		};

		ClientsManager.ShopClosed += onShopClosed = delegate
		{
			if(TutorialManager.isTutorialOver)
			{
				BellButton.SetActive(true);
				BellButton.GetComponent<Clock>().SetActiveBell();
			}
			// The loop length comes from feelingSlots.Length and indexes fillingSlots with the
			// same i, so fillingSlots needs at least as many entries.
			for(int  i = 0;i < feelingSlots.Length; i++)
			{
					feelingSlots[i].Locked = true;
					fillingSlots[i].Locked = true;
			}
		};
		// In the intro tutorial the bread slot's grandparent and all feeling and filling slots are
		// hidden, and the table is not initialised.
		if(!TutorialManager.isIntroTutorial)
			TriggerStart();
		else
		{
			breadSlot[0].transform.parent.transform.parent.gameObject.SetActive(false);
			HideAllSlots();
		}

		// A result of -1 means BreadInventory has no free slot, so the ingredient doors close.
		if(BreadInventory.GetAvaiableSlot() == -1)
		{
			ingredientDoors.SetBool("close",true);
		}
	}

	void OnDestroy()
	{
		ClientsManager.ShopClosed -= InterruptCooking;
		MixSlot.OnMixDrag -= OnDragStarted;
		MixSlot.OnEndMixDrag -= OnDragEnded;
		ClientsManager.ShopOpen -= onShopOpen;
		ClientsManager.ShopClosed -= onShopClosed;
	}

	public void ForceUnlockSlotsInteraction()
	{
		for(int  i = 0;i < feelingSlots.Length; i++)
		{
			feelingSlots[i].Locked = false;
			fillingSlots[i].Locked = false;
		}
	}
	/// <summary>
	/// MixValues must be allocated before OnEnable writes its three entries. The camera's x is
	/// reset to 0.
	/// </summary>
	void TriggerStart( )
	{
		MixValues = new int[3];
		currentStep = eMixStep.breadType;
		Camera.main.transform.position = new Vector3(0, Camera.main.transform.position.y, Camera.main.transform.position.z);
		OnEnable();
	}


	void HideAllSlots()
	{
		for(int i = 0; i < fillingSlots.Length;i++)
		{
			fillingSlots[i].gameObject.SetActive(false);
		}
		for(int i = 0; i < feelingSlots.Length;i++)
		{
			feelingSlots[i].gameObject.SetActive(false);
		}
	}

	public void ShowAllSlots()
	{
		for(int i = 0; i < fillingSlots.Length;i++)
		{
			fillingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
			fillingSlots[i].GetComponent<CanvasGroup>().interactable = true;
			fillingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			fillingSlots[i].gameObject.SetActive(true);
		}
		for(int i = 0; i < feelingSlots.Length;i++)
		{
			feelingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
			feelingSlots[i].GetComponent<CanvasGroup>().interactable = true;
			feelingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			feelingSlots[i].gameObject.SetActive(true);
		}
	}

	public void UnlockAllSlots()
	{
		for(int i = 0; i < fillingSlots.Length;i++)
		{
			fillingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
			fillingSlots[i].GetComponent<CanvasGroup>().interactable = true;
			fillingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			fillingSlots[i].gameObject.SetActive(true);
			fillingSlots[i].ForceUnlock();
		}
		for(int i = 0; i < feelingSlots.Length;i++)
		{
			feelingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
			feelingSlots[i].GetComponent<CanvasGroup>().interactable = true;
			feelingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			feelingSlots[i].gameObject.SetActive(true);
			feelingSlots[i].ForceUnlock();
		}
	}

	public void EnableFillingAtIndex(int index)
	{
		fillingSlots[index].GetComponent<CanvasGroup>().alpha = 1;
		fillingSlots[index].GetComponent<CanvasGroup>().interactable = true;
		fillingSlots[index].GetComponent<CanvasGroup>().blocksRaycasts = true;
		fillingSlots[index].gameObject.SetActive(true);
	}

	public void EnableFeelingAtIndex(int index)
	{
		feelingSlots[index].GetComponent<CanvasGroup>().alpha = 1;
		feelingSlots[index].GetComponent<CanvasGroup>().interactable = true;
		feelingSlots[index].GetComponent<CanvasGroup>().blocksRaycasts = true;
		feelingSlots[index].gameObject.SetActive(true);
	}

	public void UnlockFillingAtIndex(int index)
	{
		fillingSlots[index].ForceUnlock();
	}

	public void UnlockFeelingAtIndex(int index)
	{
		feelingSlots[index].ForceUnlock();
	}

	public void OpenRecipeSelector()
	{
		BookSelectorWindow.gameObject.SetActive(true);

		if(OnSelectorOpen != null)
			OnSelectorOpen(this);
	}

	/// <summary>
	/// Resets the table to recipe 1 with feeling 0 and filling 0, empties every plate and refreshes
	/// all slots against recipe 1.
	/// </summary>
	void	OnEnable( )
	{
		for(int i = 0; i < SpriteMix.Length;i++)
		{
			SpriteMix[i].sprite = EmptySprite;
		}

		MixValues[0] = 1;
		MixValues[1] = 0;
		MixValues[2] = 0;
		currentStep = eMixStep.breadType;
		nextButtonTap.gameObject.SetActive(false);

		UpdateSlotInfo();
		SpriteMix[0].sprite = Recipes.GetRecipe(1).RawSprite;
	}

	/// <summary>
	/// Book slot i gets id i + 1, so the first book slot stands for recipe 1.
	/// </summary>
	public void				OnEnableBookSlots()
	{
		for(int i = 0; i < bookSlots.Length;i++)
		{
			bookSlots[i].EnableSlot(i+1);
		}
	}


	public void				OnDragStarted(MixSlot slot)
	{
		// Places the mirror under the mouse in world space and keeps its own z.
		Vector2 pos =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
		DragMiirror.transform.position = new Vector3( 	pos.x,  pos.y,  DragMiirror.transform.position.z );
		DragMiirror.gameObject.SetActive(true);
		DragMiirror.sprite = slot.renderer.sprite;
		slot.GetComponent<Animator>().SetTrigger("Change Ingredients");

		Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.TakeIngredient);
	}
	public void				OnDragEnded(MixSlot slot)
	{
		DragMiirror.gameObject.SetActive(false);
	}

	/// <summary>
	/// Acts only for a slot tagged "Ingredient", and only while the shop is open or the tutorial is
	/// not over. A book slot picks a new recipe, empties the plates and refreshes the slots against
	/// it. Any other slot stores its id in MixValues at its step's index; for example, dropping
	/// filling slot 2 sets MixValues[2] to 2 and shows its sprite on plate 2.
	/// </summary>
	public void				OnDrop()
	{
		if(dragedMix.CompareTag("Ingredient") && (ClientsManager.isShopOpen ||  !TutorialManager.isTutorialOver))
		{


			RecipeData recipeData = null;
			Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.PlaceIngredient);
			// With no free inventory slot nothing is stored, but CheckFullIngredients still runs.
			if(BreadInventory.GetAvaiableSlot() != -1 && dragedMix != null)
			{
				if(dragedMix.currentStep == eMixStep.book)
				{
					MixValues[0] = dragedMix.id;
					MixSlot.BreadID = dragedMix.id;
					// Read after MixValues[0] is set, so the raw sprite is the chosen recipe's.
					recipeData = Recipes.GetRecipe(MixValues[0]);
					for(int i = 0; i < SpriteMix.Length;i++)
					{
						SpriteMix[i].sprite = EmptySprite;
					}
					
					ActivateAnim();
					SpriteMix[0].sprite = recipeData.RawSprite;
					UpdateSlotInfo();
					chooseRecipePanel.SetActive(false);
					nextButtonTap.gameObject.SetActive(false);
				}
				else
				{
					MixValues[(int)dragedMix.currentStep] = dragedMix.id;
					SpriteMix[(int)dragedMix.currentStep].sprite = dragedMix.renderer.sprite;
					SpriteMix[(int)dragedMix.currentStep].GetComponentInParent<Animator>().SetTrigger("on");
					// Reactivating every slot of this step before hiding the dropped one brings
					// back the previous choice of the same step, so only one slot per step stays
					// hidden.
					ActivateAllSlots(dragedMix.currentStep);
					dragedMix.GetComponent<CanvasGroup>().alpha = 0;
					dragedMix.GetComponent<CanvasGroup>().blocksRaycasts = false;
				}
				DragMiirror.gameObject.SetActive(false);

				if(currentStep == eMixStep.filling)
				{
					nextButtonTap.gameObject.SetActive(true);
				}
				dragedMix = null;
			}
			CheckFullIngredients();
		}

		
	}

	private	void	ActivateAllSlots(eMixStep step)
	{
		if(step == eMixStep.filling)
		{
			for(int i = 0; i < fillingSlots.Length;i++)
			{
				fillingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
				fillingSlots[i].GetComponent<CanvasGroup>().interactable = true;
				fillingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			}
		}
		else if(step == eMixStep.feeling)
		{

			for(int i = 0; i < feelingSlots.Length;i++)
			{
				feelingSlots[i].GetComponent<CanvasGroup>().alpha = 1;
				feelingSlots[i].GetComponent<CanvasGroup>().interactable = true;
				feelingSlots[i].GetComponent<CanvasGroup>().blocksRaycasts = true;
			}
		}
	}

	private	void	ActivateAnim()
	{
		for(int i = 0; i < fillingSlots.Length;i++)
		{
			fillingSlots[i].GetComponent<Animator>().SetTrigger("On");
		}
		for(int i = 0; i < feelingSlots.Length;i++)
		{
			feelingSlots[i].GetComponent<Animator>().SetTrigger("On");
		}
	}



	/// <summary>
	/// The next button appears only when all three plates hold a sprite whose name is not "Empty",
	/// so this depends on EmptySprite keeping that name.
	/// </summary>
	private void	CheckFullIngredients()
	{
		if(SpriteMix[0].sprite != null && SpriteMix[0].sprite.name != "Empty" && 
		   SpriteMix[1].sprite != null && SpriteMix[1].sprite.name != "Empty" &&
		   SpriteMix[2].sprite != null && SpriteMix[2].sprite.name != "Empty" )
		{
			nextButtonTap.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Gives each slot its array index as id, so feeling slot i shows the current recipe's shape i;
	/// the recipe needs at least as many shapes and fillings as there are slots.
	/// </summary>
	public void UpdateSlotInfo(int book = 1)
	{
			for(int i = 0; i < fillingSlots.Length;i++)
			{
				fillingSlots[i].EnableSlot(i);
			}

			for(int i = 0; i < feelingSlots.Length;i++)
			{
				feelingSlots[i].EnableSlot(i);
			}
	}

	/// <summary>
	/// The drag mirror follows the mouse every frame while a drag is active.
	/// </summary>
	void	Update()
	{
		if(dragedMix != null &&  DragMiirror.gameObject.activeSelf)
		{
			Vector2 pos =  Camera.main.ScreenToWorldPoint(Input.mousePosition);
			DragMiirror.transform.position = new Vector3( 	pos.x,  pos.y,  DragMiirror.transform.position.z );
		}
	}

	/// <summary>
	/// While cooking, a stored MUSIC_ON_ of 0 lets the music be heard. Holding the mouse lowers it
	/// by 0.9 per fixed step down to -40, and releasing raises it by 0.4 back to musicVolume. Any
	/// other stored value holds it at -80.
	/// </summary>
	void FixedUpdate () 
	{
		if(isCooking && CookingEndTime < Time.time)
		{
			EndCook();
		}

		if(isCooking)
		{
			if(PlayerPrefs.GetInt("MUSIC_ON_") == 0)
			{
				SoundSettings.instance.mainMixer.GetFloat("MUSIC",out musicVal);
				if(Input.GetMouseButton(0))
				{
					if(musicVal > -40)
					{
						musicVal -= 0.9f;
						SoundSettings.instance.mainMixer.SetFloat("MUSIC",musicVal);
					}
				}
				else
				{
					if(musicVal < musicVolume)
					{
						musicVal += 0.4f;
						SoundSettings.instance.mainMixer.SetFloat("MUSIC",musicVal);
					}

				}
			}
			else
			{
				SoundSettings.instance.mainMixer.SetFloat("MUSIC",-80);
			}
		}
		// The decay is 0.005 per fixed step during cooking and 0.015 afterwards; for example, a
		// value of 1.0 after cooking reaches 0 in about 67 steps.
		if(SmashValue > 0)
		{
			if(isCooking)
				SmashValue -= 0.005f;
			else
				SmashValue -= 0.015f;

			TimeSetter.SetClipTime(SmashValue);
		}
	}

	public void	InterruptCooking()
	{
		if(isCooking)
		{
			isCooking = false;
			// This stops the coroutine by name, but EndCook starts it from an IEnumerator
			// instance.
			StopCoroutine("WaitToTap");
			tableAnim.SetBool("Cook",false);
			bunnyAnim.SetTrigger("Fanfare");
			Hyper.Audio.StopLoopedSound(sfxID,0f);

		}
	}

	/// <summary>
	/// Hides plate 0's object entirely and empties the other two plates.
	/// </summary>
	public void			CleanTable()
	{
		SpriteMix[0].gameObject.SetActive(false);
		SpriteMix[1].sprite = EmptySprite;
		SpriteMix[2].sprite = EmptySprite;
		nextButtonTap.gameObject.SetActive(false);
	}

	/// <summary>
	/// Saves the mix and resets the table without the tapping phase.
	/// </summary>
	public void CookButton()
	{
		FinishMix();
	}

	/// <summary>
	/// Starts a ten-second cook. For example, five taps remove 2 seconds, so cooking ends 8 seconds
	/// after it starts.
	/// </summary>
	public void TapCookButton()
	{
		tapAudioItt = 0;
		tapAudioItt2 = 0;
		isCooking = true;
		CookingEndTime =  Time.time + 10;
		SmashValue = 0;
		TimeSetter.SetClipTime(SmashValue);


		tapArea.gameObject.SetActive(true);
		nextButtonTap.gameObject.SetActive(false);
		tapBar.gameObject.SetActive(true);
		tapBar.value = 0;
		bunnyAnim.SetTrigger("Cook");
		tableAnim.SetBool("Cook",true);
		tapItt = 0;
		sfxID = Hyper.Audio.PlayLoopedSound(RensaVia.AudioManagement.ACollectionType.Cooking);
		if(PlayerPrefs.GetInt("MUSIC_ON_") == 0)
		{
			musicVal = musicVolume;
		}
		else
		{
			SoundSettings.instance.mainMixer.SetFloat("MUSIC",-80);
		}

		if(OnMixStarted!= null)
			OnMixStarted();
	}

	/// <summary>
	/// isCooking is cleared first so FixedUpdate does not call EndCook again while WaitToTap runs.
	/// </summary>
	private void	EndCook()
	{
		bunnyAnim.SetTrigger("Fanfare");
		isCooking = false;
		StartCoroutine(WaitToTap());
		Hyper.Audio.StopLoopedSound(sfxID,0f);
		Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.FinishCooking);
		if(OnMixFinished!= null)
			OnMixFinished();
	}

	/// <summary>
	/// Taps do nothing unless cooking. Each tap takes 0.4 s off the deadline, so 25 quick taps use
	/// up all ten seconds.
	/// </summary>
	public void TapCook()
	{
		if(isCooking)
		{
			CookingEndTime -= (0.4f);
			if(SmashValue < 1)
			{
				SmashValue += (0.2f);
			}

			tapAudioItt++;

			// A new tap clip plays only on every second tap, from the first clip on.
			if(tapAudioItt % 2 == 0)
			{
				// Once the count passes tapAudios.Length, no clip plays, but the counter keeps
				// rising.
				if(tapAudioItt2 < tapAudios.Length)
				{
					tapAudioSource.clip = tapAudios[tapAudioItt2];
					tapAudioSource.Play();
				}
				tapAudioItt2++;
			}

			TimeSetter.SetClipTime(SmashValue);
		}
	}

	private void	CookTimer()
	{
		tapArea.gameObject.SetActive(false);
		SpriteMix[0].sprite = Recipes.GetRecipe(1).RawSprite;
		SetBreadSlot();
		SpriteMix[0].enabled = true;

		if(BreadInventory.GetAvaiableSlot() < 0)
		{
			ingredientDoors.SetBool("close",true);
		}
		Shop.instance.EnableShop();
	}

	/// <summary>
	/// Reads MixValues, which FinishMix saves but leaves unchanged, and writes the product into the
	/// first free inventory slot; it does nothing if no slot is free.
	/// </summary>
	private void	SetBreadSlot()
	{
		RecipeData product = Recipes.GetRecipe(MixValues[0]);

		int id = BreadInventory.GetAvaiableSlot();
		if(id >= 0)
		{
			BreadInventory.SetSlotIngredientType(id,product.id,product.GetProductID(
				product.RecipeShapes[ MixValues[1] ],
				product.RecipeFillings[ MixValues[2] ]));
		}
	}

	/// <summary>
	/// FinishMix saves the mix first, and the saved values are then read back, so the product
	/// matches the mix even though FinishMix has already emptied the plates. A PlayerPrefs key
	/// built from the recipe id and product id is set to 1. After two one-second waits, the
	/// particle is sent with CookTimer as its callback.
	/// </summary>
	IEnumerator WaitToTap()
	{
		FinishMix();
		int BreadId = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.BakedBreadValue_,0);
		int FellId = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.BakedFeelValue,0);
		int FillId = HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.BakedFillValue_, 0);


		RecipeData profile = Recipes.GetRecipe(BreadId);
		SingleProduct product = profile.GetProduct(profile.RecipeShapes[FellId], profile.RecipeFillings[FillId]);

		Debug.Log((eFilling)FillId);
		PlayerPrefs.SetInt("PASTRIE_UNLOCKED_BOOK_"+BreadId+"_" + profile.GetProductID( profile.RecipeShapes[FellId],
		                                      profile.RecipeFillings[FillId] ), 1);
		SpriteMix[0].sprite = product.GetSprite();
		yield return new WaitForSeconds(1);
		tableAnim.SetBool("Cook", false);
		yield return new WaitForSeconds(1f);


		ParticleManager.instance.SpawnParticle(SpriteMix[0].transform.position,product.GetSprite(), (ParticleManager.eParticleTarget)(BreadInventory.GetAvaiableSlot() + 5),CookTimer);

		tapBar.gameObject.SetActive(false);
		SpriteMix[0].enabled = false;

		if(PlayerPrefs.GetInt("MUSIC_ON_") == 0)
		{
			// Raises the music by 0.9 per frame back to musicVolume; for example, going from -40
			// to -5 takes 39 frames.
			while(musicVal < musicVolume)
			{
				musicVal += 0.9f;
				SoundSettings.instance.mainMixer.SetFloat("MUSIC",musicVal);
				yield return null;
			}
		}
		else
		{
			SoundSettings.instance.mainMixer.SetFloat("MUSIC",-80);
		}

		// Slots become usable again, except in the intro tutorial while ClientsManager's tutItt is
		// still 0.
		if(!TutorialManager.isIntroTutorial || ClientsManager.instance.tutItt > 0)
		{
			ActivateAllSlots(eMixStep.feeling);
			ActivateAllSlots(eMixStep.filling);
		}
	}

	/// <summary>
	/// Saves the three MixValues under save slot 0, empties the plates and puts the step back to
	/// breadType. Slots are refreshed only after the tutorial is over.
	/// </summary>
	private void	FinishMix()
	{
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.BakedBreadValue_,0,MixValues[0]);
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.BakedFeelValue,0,MixValues[1]);
		HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.BakedFillValue_,0,MixValues[2]);
		for(int i = 0; i < SpriteMix.Length;i++)
		{
			SpriteMix[i].sprite = EmptySprite;
		}
		currentStep = eMixStep.breadType;
		if(TutorialManager.isTutorialOver)
		{
			UpdateSlotInfo();
		}
	}

	/// <summary>
	/// The first three values double as indexes into MixValues and SpriteMix. book marks the
	/// recipe-choosing slots and has no entry in those arrays.
	/// </summary>
	public enum eMixStep
	{
		breadType,
		feeling,
		filling,
		book
	};

}
