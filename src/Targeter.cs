/*
 * Moves this object back to x = 0 whenever a recipe starts, keeping its y and z, by listening to
 * MiniGameManager's static recipe events.
 */
using UnityEngine;

public class Targeter : MonoBehaviour
{
    public Transform Target;
    
    void Start()
    {
        // Both handlers are on static events; OnDestroy removes them.
        MiniGameManager.OnRecipeStarted += OnRecipeStarted;
        MiniGameManager.OnRecipeFinished += OnRecipeFinished;

    }

    void OnDestroy()
    {
        MiniGameManager.OnRecipeStarted -= OnRecipeStarted;
        MiniGameManager.OnRecipeFinished -= OnRecipeFinished;
    }

    /// <summary>
    /// The kitchen argument is not used; only the x coordinate is reset.
    /// </summary>
    void OnRecipeStarted(Kitchen newKitchen)
    {
        transform.position = new Vector3(0,transform.position.y,transform.position.z);

    }

    void OnRecipeFinished()
    {
           
    }

  
}
