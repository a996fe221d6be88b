/*
 * Base for the popups that PopupNavigationController stacks. Open, Close, Save and ReOpen show or
 * hide the CanvasGroup, reorder the sibling and play the open or close animator state. Link
 * behaviours on those states call OnOpenAnimationEnds and OnCloseAnimationEnds, which clear the
 * animating flag and run the one-shot callbacks from SetOpenCloseCallbacks. Save hides an item
 * that stays on the stack under a newer one, and ReOpen shows it again. memoryType decides whether
 * a finished close destroys the object or only hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace RensaVia.CentrilizedManager
{
    public abstract class NavigationItem : MonoBehaviour
    {
        public delegate void OpenCloseEvent();

        /// <summary>
        /// Set by the controller: Cached for scene children found in Init, Disposable for prefabs
        /// loaded from Resources.
        /// </summary>
        public MemoryPopupType memoryType;

        [HideInInspector]
        public PopupNavigationController controller;

        /// <summary>
        /// Set by Open, Close and ReOpen and cleared when an animation ends, and PopNavigationItem
        /// refuses to pop while it is true. Without an animator it is never set.
        /// </summary>
        [HideInInspector]
        public bool animating;

        private RectTransform _rectTransform;
        private Animator _animator;
        private OpenCloseEvent _onOpenCallback;
        private OpenCloseEvent _onCloseCallback;

        private int _openHash;
        private int _closeHash;

        private CanvasGroup _canvasGroup;

        /// <summary>
        /// True from Save until the next Close; it keeps a disposable item alive and holds back the
        /// close callback when its close animation ends.
        /// </summary>
        protected bool itemSaved = false;

        protected NavigationItem() { }

        public void Awake()
        {
            _rectTransform = GetComponent<RectTransform>();
            _animator = GetComponent<Animator>(); // Animator should be located in the same gameobject
            _openHash = Animator.StringToHash("open");
            _closeHash = Animator.StringToHash("close");
            _canvasGroup = this.GetComponent<CanvasGroup>();

            // Hands this item to every link behaviour on the animator so that state exits call
            // back into it; without an animator, no end-of-animation callback ever fires.
            if (_animator != null)
            {
                NavItemOpenLink[] openLinks = _animator.GetBehaviours<NavItemOpenLink>();

                for (int i = 0; i < openLinks.Length; i++)
                {
                    openLinks[i].SetNavItem(this);
                }

                NavItemCloseLink[] closeLinks = _animator.GetBehaviours<NavItemCloseLink>();

                for (int i = 0; i < closeLinks.Length; i++)
                {
                    closeLinks[i].SetNavItem(this);
                }
            }

            // Starts invisible and click-through until Open or ReOpen runs.
            if (_canvasGroup != null)
            {
                _canvasGroup.alpha = 0;
                _canvasGroup.interactable = false;
                _canvasGroup.blocksRaycasts = false;
            }
        }

        protected virtual void Start()
        {
        }

        public void SetOpenCloseCallbacks(OpenCloseEvent onOpen, OpenCloseEvent onClose)
        {
            _onOpenCallback = onOpen;
            _onCloseCallback = onClose;
        }

        public virtual void Open()
        {
            // Drawn last among its siblings, so it sits above the other popups.
            transform.SetAsLastSibling();
            if (_canvasGroup != null)
            {
                _canvasGroup.alpha = 1;
                _canvasGroup.interactable = true;
                _canvasGroup.blocksRaycasts = true;
            }

            if (_animator != null)
            {
                animating = true;
                _animator.Play(_openHash);
            }
            else
            {
                Debug.LogWarning("ON OPEN : No animator attached to Navigation Item");
            }
        }

        public virtual void Close()
        {
            // Clears any earlier Save, so this close destroys a disposable item and runs the close
            // callback.
            itemSaved = false;
            // Moved behind its siblings while its close animation plays.
            transform.SetAsFirstSibling();
            if (_animator != null)
            {
                animating = true;
                _animator.Play(_closeHash);
            }
            else
            {
                Debug.LogWarning("ON CLOSE : No animator attached to Navigation Item");
            }
        }

        private void OnClose()
        {
            if (_onCloseCallback != null)
            {
                _onCloseCallback();
                _onCloseCallback = null;
            }
        }   

        public void OnOpenAnimationEnds()
        {
            animating = false;
            // Cleared after running, so each SetOpenCloseCallbacks pair fires at most once.
            if (_onOpenCallback != null)
            {
                _onOpenCallback();
                _onOpenCallback = null;
            }
        }

        /// <summary>
        /// Disposable items are destroyed; cached ones, and saved ones that ReOpen shows again, are
        /// only hidden. Both paths end the animating flag set by Open or Close.
        /// </summary>
        public void OnCloseAnimationEnds()
        {
            animating = false;
            if (memoryType == MemoryPopupType.Disposable && !itemSaved)
            {
                Destroy(this.gameObject);
            }
            else
            {
                // Assumes a CanvasGroup exists on cached and saved items.
                _canvasGroup.alpha = 0;
                _canvasGroup.interactable = false;
                _canvasGroup.blocksRaycasts = false;
            }

            // A saved item is still on the stack, so its close callback waits for a real Close.
            if (itemSaved)
                return;

            OnClose();
        }

        public void Save()
        {
            itemSaved = true;
            // Plays the close animation but keeps the object, because itemSaved makes the
            // animation's end only hide the item.
            if (_animator != null)
            {
                _animator.Play(_closeHash);
            }
            else
            {
                Debug.LogWarning("ON CLOSE : No animator attached to Navigation Item");
            }
        }

        public void ReOpen()
        {
            // itemSaved stays true here; only the next Close clears it.
            if (_animator != null)
            {
                animating = true;
                _animator.Play(_openHash);
            }
            else
            {
                Debug.LogWarning("ON OPEN : No animator attached to Navigation Item");
            }
            this.transform.SetAsLastSibling();
            if (_canvasGroup != null)
            {
                _canvasGroup.alpha = 1;
                _canvasGroup.interactable = true;
                _canvasGroup.blocksRaycasts = true;
            }
        }
    }
}
