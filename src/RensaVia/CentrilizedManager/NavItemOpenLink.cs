/*
 * Animator state behaviour that tells its NavigationItem when the open state is exited;
 * NavigationItem.Awake assigns the item.
 */
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public class NavItemOpenLink : StateMachineBehaviour
    {
        private NavigationItem item;
        public NavItemOpenLink() { }

        public void SetNavItem(NavigationItem navItem)
        {
            item = navItem;
        }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (item != null)
            {
                item.OnOpenAnimationEnds();
            }
        }
    }
}
