/*
 * Hides the book panel while the intro tutorial is running, and shows its page arrows only when
 * more than one recipe book is unlocked.
 */
using UnityEngine;

public class TurnOffBook : MonoBehaviour
{
    public static TurnOffBook instance;

    public GameObject rightArrow;
    public GameObject leftArrow;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        if(!TutorialManager.isTutorialOver){
            gameObject.SetActive(false);
        }
        CheckBookSelector();

    }

    /// <summary>
    /// Public so it can be called again when the unlocked book count changes; both arrows are
    /// always shown or hidden together.
    /// </summary>
    public void CheckBookSelector()
    {
        if (Recipes.GetTotalUnlockedBooks() > 1)
        {
            rightArrow.SetActive(true);
            leftArrow.SetActive(true);
        }
        else
        {
            rightArrow.SetActive(false);
            leftArrow.SetActive(false);
        }
    }


}
