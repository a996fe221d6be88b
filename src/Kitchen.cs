/*
 * Runs a recipe as TotalSteps micro games, each drawn at random without repeats from the list
 * given to InitMicroGame and instantiated under MicroGameScreen. A game's finish records its rank
 * and advances the step through CanvasManager's end screen. After the last step, the kitchen
 * counts non-S ranks, raises OnRecipeFinished and destroys itself.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Kitchen : MonoBehaviour {
    public List<eMicroTypes> avaiableMicroGames;
    public delegate void KitchenEvent(Kitchen kitchenObject);
    public event KitchenEvent OnRecipeFinished;

    public eRank[] ranks;

    public MicroGame_Base currentMicroGame;
    public Transform MicroGameScreen;

    public int TotalSteps = 3;
    
    public int CurrentStep;
    public int WrongAnswers;

    List<eMicroTypes> usedMicroGames = new List<eMicroTypes>();

    public eMicroTypes GetNewGame()
    {
        // Random.Range with ints excludes the upper bound, so pick is a valid index, and removing
        // the pick keeps later draws from repeating it.
        int pick = Random.Range(0, avaiableMicroGames.Count);
        usedMicroGames.Add(avaiableMicroGames[pick]);
        avaiableMicroGames.RemoveAt(pick);
        return usedMicroGames[usedMicroGames.Count - 1];
    }

    public virtual void InitMicroGame(List<eMicroTypes> MicroGameList)
    {
        ranks = new eRank[TotalSteps];
        WrongAnswers = 0;
        if (MicroGameList == null)
        {
            Debug.LogError("[EMPTY LIST] Micro game list its empty when initializing the kitchen, check the scriptable recipe.");
        }
        // The list is copied, so removing picked games leaves the caller's list intact.
        avaiableMicroGames = new List<eMicroTypes>(MicroGameList);
        MoveNextStep();
    }

    public virtual void MicroEnded(MicroGame_Base game)
    {
        // The rank is stored before CheckStep increments CurrentStep, which is why CheckStep reads
        // the previous slot.
        ranks[CurrentStep] = game.rank;
        CheckStep();
        MicroGameScreen.gameObject.SetActive(false);
    }

    public virtual void MicroPoint(MicroGame_Base game)
    {

    }
    public virtual void MicroFail(MicroGame_Base game)
    {

    }

    public virtual void CheckStep()
    {
        CurrentStep++;

        // With TotalSteps 3, finishing step 0 leaves CurrentStep at 1 and hands over MoveNextStep;
        // finishing step 2 reaches 3 and hands over FinishKitchen instead.
        if (CurrentStep < TotalSteps)
            CanvasManager.instance.EndScreenDelayed(MoveNextStep, ranks[CurrentStep - 1]);
        else
            CanvasManager.instance.EndScreenDelayed(FinishKitchen, ranks[CurrentStep - 1]);
    }

    public virtual void MoveNextStep()
    {
        MicroGameScreen.gameObject.SetActive(true);

        // This kitchen's handlers are detached before the previous game is destroyed, so its
        // events no longer reach these methods.
        if (currentMicroGame != null)
        {
            currentMicroGame.OnFailure -= MicroFail;
            currentMicroGame.OnPoint -= MicroPoint;
            currentMicroGame.OnFinish -= MicroEnded;
            Destroy(currentMicroGame.gameObject);
        }
        eMicroTypes game = eMicroTypes.Tap;

        if (avaiableMicroGames != null && avaiableMicroGames.Count > 0)
            game = GetNewGame();
        
        Debug.Log(game.ToString());


        // When no games remain, Tap is used, and the prefab path takes the enum name, as in
        // MicroGames/MicroGame_Tap.
        currentMicroGame = Instantiate(Resources.Load<MicroGame_Base>("MicroGames/MicroGame_" + game.ToString()), MicroGameScreen);

        currentMicroGame.OnFailure += MicroFail;
        currentMicroGame.OnPoint += MicroPoint;
        currentMicroGame.OnFinish += MicroEnded;

        currentMicroGame.Init();
    }

    public virtual void FinishKitchen()
    {
        WrongAnswers = 0;
        for (int i = 0; i < ranks.Length; i++)
        {
            // Any rank other than S counts as wrong, so ranks S, A, S give 1.
            if (ranks[i] != eRank.S)
                WrongAnswers++;
        }
        // Listeners run before Destroy, so they can still read ranks and WrongAnswers.
        if (OnRecipeFinished != null)
            OnRecipeFinished.Invoke(this);

        Destroy(gameObject);
    }

}
