/*
 * Shows the minigame button only when the shop is closed and the intro tutorial is over. A tapping
 * hand hint appears on it until TurnOffHand saves the HandMiniGame key.
 */
using UnityEngine;

public class TurnOffMinigameButton : MonoBehaviour
{
   

    public Animator Hand;


    // Start is called before the first frame update
    void Start()
    {
        if (ClientsManager.isShopOpen)
        {
            gameObject.SetActive(false);
            DeactivateHand(); 
        }
        else if(!ClientsManager.isShopOpen && TutorialManager.isTutorialOver){
            gameObject.SetActive(true);
        }
       
    }

    private void OnEnable()
    {
        // The hint comes back on every enable until the key exists. DeactivateHand hides the hint
        // without saving the key, while TurnOffHand hides it permanently.
        if (!PlayerPrefs.HasKey("HandMiniGame"))
        {
            if (TutorialManager.isTutorialOver)
            {
                Hand.gameObject.SetActive(true);
                Hand.SetBool("TapSlow", true);
            }


        }
    }

    public void TurnOffHand()
    {
        Hand.gameObject.SetActive(false);
        PlayerPrefs.SetInt("HandMiniGame", 1);
    }

    public void DeactivateHand()
    {
        Hand.gameObject.SetActive(false);
    }

    public void TryEnableMiniGameButton()
    {
        if(!ClientsManager.isShopOpen && TutorialManager.isTutorialOver){
            gameObject.SetActive(true);
        }
    }

}
