/*
 * Maps an integer step code to the TutorialManager call that marks that tutorial as done: 0 main,
 * 1 first, 2 book, 3 rank and 4 bell.
 */
using UnityEngine;

public class FinishTutorialBlock : MonoBehaviour
{
    public void EndStep(int index)
    {
        // Any other index matches no case and does nothing.
        switch(index){
            case 0:
                TutorialManager.instance.FinishTutorial();
                break;
            case 1:
                TutorialManager.instance.FinishFirstTutorial();
                break;
            case 2:
                 TutorialManager.instance.FinishBookTutorial();
                break;
            case 3:
                TutorialManager.instance.FinishRankTutorial();
                break;
            case 4:
                TutorialManager.instance.FinishBellTutorial();
                break;
        }
    }



}
