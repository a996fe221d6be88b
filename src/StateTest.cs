using UnityEngine;


public class StateTest : StateMachineBehaviour
{
    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Debug.Log("On State Exit ");

        // Fires "idle" as this state is left, sending the animator back to idle.
        animator.SetTrigger("idle");
    }
}
