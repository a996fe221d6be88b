/*
 * Adds a cancel button to AlertPopup, wired the same way: SetOnCancel stores the callback, and
 * each press runs it while leaving it set.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace RensaVia.CentrilizedManager
{
    public class ConfirmationPopup : AlertPopup
    {

        public TextMeshProUGUI cancelTitle
        {
            get { return _cancelTitle; }
        }

        [SerializeField]
        private Button _cancelButton;
        [SerializeField]
        private TextMeshProUGUI _cancelTitle;

        private OpenCloseEvent _onCancelButton;

        protected override void Start()
        {
            // Keeps the accept-button wiring from AlertPopup.Start; without this call accept would
            // do nothing.
            base.Start();

            if (_cancelButton != null)
            {
                _cancelButton.onClick.AddListener(OnCancelButton);
            }

        }

        public void SetOnCancel(OpenCloseEvent onCancel)
        {
            _onCancelButton = onCancel;
        }

        private void OnCancelButton()
        {
            if (_onCancelButton != null)
            {
                _onCancelButton();
            }
        }
    }
}
