/*
 * Adds a close button to ModalPopup; like the accept callback, its callback fires once and is then
 * cleared until SetonClose is called again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace RensaVia.CentrilizedManager
{
    public class ModalWithClosePopup : ModalPopup
    {
        [SerializeField]
        private Button _closeButton;
        private OpenCloseEvent _onCloseButton;

        protected override void Start()
        {
            // Needed so that the inherited accept button is still wired.
            base.Start();

            if (_closeButton != null)
            {
                _closeButton.onClick.AddListener(OnCloseButton);
            }

        }

        public void SetonClose(OpenCloseEvent onClose)
        {
            _onCloseButton = onClose;
        }

        private void OnCloseButton()
        {
            if (_onCloseButton != null)
            {
                _onCloseButton();
                _onCloseButton = null;
            }
        }
    }
}
