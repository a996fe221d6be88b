/*
 * Tracks tutorial progress as PlayerPrefs integer flags, where 0 or a missing key means not done
 * and the Finish methods write 1. Awake starts the intro chain at StartBlock when the main
 * tutorial is unfinished; otherwise it shows the main bunny and the recipe button. It also hooks
 * one-time chats to TrinketBFD's first trinket and first photo events. Each chat removes itself
 * after it runs and saves a key so later launches skip it.
 */
using UnityEngine;
using RensaVia.AudioManagement;

public class TutorialManager : MonoBehaviour {

    #region Attributes

    public TutorialBlock StartBlock;

    public TutorialBlock SecondTutorialBlock;

    public TutorialBlock RankSystemBlock;

    public TutorialBlock BellTutorialBlock;

    public TutorialBlock BookTutorialBlock;


    public GameObject MainBunny;

    public GameObject ChangeRecipeButton;

    static string MainTutorialKey = "MAIN_TUTORIAL";
    static string FirstTutorialKey = "FIRST_TUTORIAL";
    static string SecondTutorialKey = "SECOND_TUTORIAL";
    static string PurchaseIngredientKeyTutorial = "INGREDIENTPURCHASE_TUTORIAL";
    static string PurchaseBookTutorial = "PURCHASEBOOK_TUTORIAL";
    static string RankSystemTutorial = "RANKSYSTEM_TUTORIAL";
    static string BellSystemTutorial = "RANKSYSTEM_TUTORIAL";

    /// <summary>
    /// Set in Awake, so other components can reach it from their Start onward.
    /// </summary>
    public static TutorialManager instance;

    #endregion

    #region Setup

    public static bool isIntroTutorial
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install counts as being
            // in the intro.
            return PlayerPrefs.GetInt(MainTutorialKey) == 0;
        }
    }

    public static bool isFirstTutorial
    {
        get
        {
           return PlayerPrefs.GetInt(FirstTutorialKey) == 0;
        }
    }

    public static bool isBookTutorial
    {
        get
        {
            return PlayerPrefs.GetInt(PurchaseBookTutorial) == 0;
        }
    }

    public static bool isSecondTutorial
    {
        get
        {
            // Never reported during the intro, whatever the second tutorial key holds.
            if (isIntroTutorial)
                return false;
           
            return PlayerPrefs.GetInt(SecondTutorialKey) == 0;
        }
    }

    public static bool isRankingTutorial
    {
        get
        {
            // Ranking counts only after both the intro and the second tutorial are done.
            if (isIntroTutorial || isSecondTutorial)
                return false;

            return PlayerPrefs.GetInt(RankSystemTutorial) == 0;
        }
    }


    public static bool isBellTutorial
    {
        get
        {
            return PlayerPrefs.GetInt(BellSystemTutorial) == 0;
        }
    }

    public static bool isTutorialOver
    {
        get
        {
            // Only the main key matters; the other tutorial flags do not affect this result.
            if (isIntroTutorial)
                return false;
            
            return true;

        }
    }


    

  
    void Awake()
	{
        instance = this;

        if (isIntroTutorial)
        {
			MainBunny.SetActive(false);
			// Wipes every PlayerPrefs key, including FirstTrinket and FirstPic, before the HasKey
			// checks below. A run that starts in the intro therefore always hooks both first-time
			// chats.
			PlayerPrefs.DeleteAll();
            StartBlock.Trigger();
            
        }
        else
        {
            MainBunny.SetActive(true);
            ChangeRecipeButton.gameObject.SetActive(true);
            
        }

        // Subscribes only while the key is missing; once the key is set, the chat never shows
        // again.
        if (!PlayerPrefs.HasKey(FirstPictureString))
        {
            TrinketBFD.OnPhotoCall += CallFirstPictureTutorial;
        }
        if (!PlayerPrefs.HasKey(FirstTrinketString))
        {
            TrinketBFD.OnTrinketCall += CallFirstTrinketTutorial;
        }

    }

    void OnDestroy()
    {
        // Removing a handler that was never added does nothing for C# events, so both handlers are
        // removed without checks.
        TrinketBFD.OnPhotoCall -= CallFirstPictureTutorial;
        TrinketBFD.OnTrinketCall -= CallFirstTrinketTutorial;
    }


    #endregion

    #region Tutorial



   

    public void StartPurchaseIngredientTutorial()
    {
    }

    public void StartBookTutorial()
    {
        BookTutorialBlock.Trigger();
    }

    public void StartRankSystem()
    {
    }

	#endregion



	#region Finish

	public void FinishTutorial()
    {
        PlayerPrefs.SetInt(MainTutorialKey, 1);
        // Completing the intro also enables feeling and filling entries 0 and 1.
        Mixes.instance.EnableFeelingAtIndex(0);
        Mixes.instance.EnableFillingAtIndex(0);
        Mixes.instance.EnableFeelingAtIndex(1);
        Mixes.instance.EnableFillingAtIndex(1);
    }

    public void FinishPurchaseIngredientTutorial()
    {
        PlayerPrefs.SetInt(PurchaseIngredientKeyTutorial, 1);
    }

    public void FinishBookTutorial()
    {
        PlayerPrefs.SetInt(PurchaseBookTutorial, 1);
    }

	public void FinishRankTutorial()
	{
        PlayerPrefs.SetInt(RankSystemTutorial, 1);
        
	}

    public void FinishSecondTutorial()
    {
        PlayerPrefs.SetInt(SecondTutorialKey, 1);
    }



    public void FinishFirstTutorial()
    {
        PlayerPrefs.SetInt(FirstTutorialKey, 1);

    }

    public void FinishBellTutorial(){
        PlayerPrefs.SetInt(BellSystemTutorial, 1);
    }
    #endregion

    public void CanSleepTutorialKey(){
        PlayerPrefs.SetInt("CAN_SLEEP", 1);
    }


    /// <summary>
    /// Instance field initializers run when the component is created, so these keys are set before
    /// Awake reads them.
    /// </summary>
    string FirstTrinketString = "FirstTrinket";
    string FirstPictureString = "FirstPic";
    public void CallFirstTrinketTutorial(){
        // Shown in the bottom container with no end callback, not locked and not blocking taps,
        // following the argument order ChatTriggerer uses.
        Chat.instance.TiggerChat(eChatContainer.Bottom, LanguageWizard.GetTutorialText("first_memoir"), null, null, false, false);


        PlayerPrefs.SetInt(FirstTrinketString, 1);
        // The handler unsubscribes itself, so the chat shows only once in this run even before the
        // key is read again on a later launch.
        TrinketBFD.OnTrinketCall -= CallFirstTrinketTutorial;
    }

    public void CallFirstPictureTutorial(){
        Chat.instance.TiggerChat(eChatContainer.Bottom, LanguageWizard.GetTutorialText("first_picture"), null, null, false, false);
        PlayerPrefs.SetInt(FirstPictureString, 1);
        TrinketBFD.OnPhotoCall -= CallFirstPictureTutorial;
    }

}
