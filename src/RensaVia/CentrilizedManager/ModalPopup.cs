/*
 * Single-button popup like AlertPopup, but with no accept-label field, and its title and message
 * getters log a warning when the inspector field is empty. The accept callback runs at most once
 * per SetOnAccept call. It is cleared after firing, so a second press does nothing until a new
 * callback is set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace RensaVia.CentrilizedManager
{
    public class ModalPopup : NavigationItem
    {
        public TextMeshProUGUI title
        {
            get
            {
                if (_title == null)
                {
                    Debug.LogWarning("Title text not set, but its trying to access it!");
                }

                return _title;
            }
        }

        public TextMeshProUGUI message
        {
            get
            {
                if (_message == null)
                {
                    Debug.LogWarning("Message text not set, but its trying to access it!");
                }

                return _message;
            }
        }

        [SerializeField]
        private Button _acceptButton;
        [SerializeField]
        private TextMeshProUGUI _title;
        [SerializeField]
        private TextMeshProUGUI _message;

        private OpenCloseEvent _onAcceptButton;

        protected override void Start()
        {
            if (_acceptButton != null)
            {
                _acceptButton.onClick.AddListener(OnAcceptButton);
            }
        }

        public void SetOnAccept(OpenCloseEvent onAccept)
        {
            _onAcceptButton = onAccept;
        }

        private void OnAcceptButton()
        {
            // Cleared after the call, so a double tap cannot run it twice.
            if (_onAcceptButton != null)
            {
                _onAcceptButton();
                _onAcceptButton = null;
            }
        }
    }
}
