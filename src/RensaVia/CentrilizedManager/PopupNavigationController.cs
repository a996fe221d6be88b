/*
 * Keeps a stack of open popups: pushing hides the current top with Save and opens the new item,
 * and popping closes the top and reopens the one beneath. Popups come first from the pool of
 * NavigationItem children collected in Init, and otherwise from prefabs under Resources/Popups,
 * which are parented here and marked disposable. Cached popups return to the pool when popped,
 * while disposable ones destroy themselves when their close animation ends. Escape pops the top
 * item, or opens the AppExitPopup confirmation when the stack is empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RensaVia.CentrilizedManager
{
    public sealed class PopupNavigationController : HyperToolManager
    {
        private const string PopupPath = "Popups/";
        
        [SerializeField]
        private Stack<NavigationItem> _navigationStack = new Stack<NavigationItem>();
        [SerializeField]
        private List<NavigationItem> _cachedPopups;

        private Canvas _canv;

        public override void Init()
        {
            // Init must run before any GetPopup call, because the pool stays null until here.
            _cachedPopups = new List<NavigationItem>(GetComponentsInChildren<NavigationItem>());

            for (int i = 0; i < _cachedPopups.Count; i++)
            {
                _cachedPopups[i].memoryType = MemoryPopupType.Cached;
                _cachedPopups[i].controller = this;
            }

            _canv = GameObject.FindObjectOfType<Canvas>();
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (_navigationStack.Count > 0)
                {
                    // Skipped while the top item is animating, so a second Escape during an
                    // animation does nothing.
                    PopNavigationItem();
                }
                else
                {
                    ConfirmationPopup confirmationPopup = GetPopup<ConfirmationPopup>("AppExitPopup") as ConfirmationPopup;
                    if(confirmationPopup != null)
                    {
                        // Accept quits the app, and cancel pops this popup back off the stack.
                        confirmationPopup.SetOnAccept(Application.Quit);
                        confirmationPopup.SetOnCancel(this.PopNavigationItem);
                        PushNavigationItem(confirmationPopup);
                    }
                }
                
            }
        }

        //methods
        public NavigationItem GetPopup<T>() where T : NavigationItem
        {
            // Matches the exact runtime type, so a subclass popup does not satisfy a request for
            // its base type.
            int index = _cachedPopups.FindIndex((x) => { return x.GetType() == typeof(T); });

            if (index != -1)
            {
                T cachedPopup = _cachedPopups[index] as T;
                // A taken cached popup leaves the pool until PopNavigationItem or CloseAll puts it
                // back.
                _cachedPopups.Remove(cachedPopup);
                return cachedPopup;
            }

            // The prefab name is the type name without its namespace; for example,
            // RensaVia.CentrilizedManager.AlertPopup loads Popups/AlertPopup.
            string[] typeNameParts = typeof(T).ToString().Split('.');
            string popupName = string.Format("{0}{1}", PopupPath, typeNameParts[typeNameParts.Length - 1]);
            Object resource = Resources.Load(popupName);
            if (resource == null)
            {
                return null;
            }
            GameObject prefab = Object.Instantiate(resource) as GameObject;
            if (prefab == null)
            {
                return null;
            }
            // Passing false keeps the prefab's local layout instead of preserving its world
            // position.
            prefab.transform.SetParent(this.transform, false);
            T retFab = prefab.GetComponent<T>();
            retFab.memoryType = MemoryPopupType.Disposable;
            retFab.controller = this;
            return retFab;
        }

        public NavigationItem GetPopup<T>(string gameObjectName) where T : NavigationItem
        {
            // Both the type and the object name must match, and on a miss the name alone becomes
            // the prefab path.
            int index = _cachedPopups.FindIndex((x) => { return (x.GetType() == typeof(T) && x.gameObject.name == gameObjectName); });

            if (index != -1)
            {
                T cachedPopup = _cachedPopups[index] as T;
                _cachedPopups.Remove(cachedPopup);
                return cachedPopup;
            }
            
            string popupName = string.Format("{0}{1}", PopupPath, gameObjectName);
            Object resource = Resources.Load(popupName);
            if (resource == null)
            {
                return null;
            }
            GameObject prefab = Object.Instantiate(resource) as GameObject;
            if (prefab == null)
            {
                return null;
            }
            prefab.transform.SetParent(this.transform, false);
            T retFab = prefab.GetComponent<T>();
            retFab.memoryType = MemoryPopupType.Disposable;
            retFab.controller = this;
            return retFab;
        }

        public void PushNavigationItem(NavigationItem item)
        {
            // The covered item is saved, not closed, so it stays on the stack and keeps its close
            // callback.
            if (_navigationStack.Count > 0)
            {
                NavigationItem previousTop = _navigationStack.Peek();
                previousTop.Save();
            }
            _navigationStack.Push(item);
            item.Open();
        }

        public void PopNavigationItem()
        {
            // Does nothing on an empty stack or while the top is still animating, so a pop cannot
            // start mid-transition.
            if (_navigationStack.Count > 0 && !_navigationStack.Peek().animating)
            {
                NavigationItem currItem = _navigationStack.Pop();

                // The Contains check stops the same popup from entering the pool twice.
                if (currItem.memoryType == MemoryPopupType.Cached && !_cachedPopups.Contains(currItem))
                {
                    _cachedPopups.Add(currItem);
                }

                currItem.Close();

                if (_navigationStack.Count > 0)
                {
                    NavigationItem item = _navigationStack.Peek();
                    // Uses ReOpen rather than Open, because this item was hidden by Save.
                    item.ReOpen();
                }
            }
        }

        /// <summary>
        /// Only the topmost item plays its close animation, whose end destroys it if disposable; the
        /// rest are cached or destroyed at once.
        /// </summary>
        public void CloseAll()
        {
            int closeAnimationIndex = 0;
            while (_navigationStack.Count > 0)
            {
                NavigationItem currItem = _navigationStack.Pop();

                // Only the first popped item, which is the top, plays an animation.
                if (closeAnimationIndex == 0)
                    currItem.Close();

                // Cached items go back to the pool whether or not they animated; a lower
                // disposable item is destroyed here because it gets no close animation.
                if (currItem.memoryType == MemoryPopupType.Cached && !_cachedPopups.Contains(currItem))
                {
                    _cachedPopups.Add(currItem);
                }
                else if (closeAnimationIndex > 0)
                {
                    Destroy(currItem.gameObject);
                }

                closeAnimationIndex++;
            }
        }

    }
}
