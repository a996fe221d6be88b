/*
 * Animator state behaviour that tells its NavigationItem when the close state is exited;
 * NavigationItem.Awake assigns the item.
 */
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public class NavItemCloseLink : StateMachineBehaviour
    {
        private NavigationItem item;
        public NavItemCloseLink() { }

        public void SetNavItem(NavigationItem navItem)
        {
            item = navItem;
        }

        override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (item != null)
            {
                item.OnCloseAnimationEnds();
            }
        }
    }
}
