/*
 * Single-button popup built on NavigationItem, with the title, message and button-label texts
 * supplied from the inspector. Start wires the accept button to whatever callback SetOnAccept
 * stored last. The callback is kept after firing, so repeated presses call it again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

namespace RensaVia.CentrilizedManager
{
    public class AlertPopup : NavigationItem
    {
        public TextMeshProUGUI title
        {
            get { return _title; }
        }
        public TextMeshProUGUI message
        {
            get { return _message; }
        }

        public TextMeshProUGUI acceptTitle
        {
            get { return _acceptTitle; }
        }

        [SerializeField]
        private Button _acceptButton;
        [SerializeField]
        private TextMeshProUGUI _title;
        [SerializeField]
        private TextMeshProUGUI _message;
        [SerializeField]
        private TextMeshProUGUI _acceptTitle;


        private OpenCloseEvent _onAcceptButton;

        /// <summary>
        /// With no button assigned, the popup still opens, but accept can never fire.
        /// </summary>
        protected override void Start()
        {
            if (_acceptButton != null)
            {
                _acceptButton.onClick.AddListener(OnAcceptButton);
            }
            else
			{
				Debug.LogWarning("No Accept button attached to " + this);
			}
        }

        public void SetOnAccept(OpenCloseEvent onAccept)
        {
            _onAcceptButton = onAccept;
        }

        private void OnAcceptButton()
        {
            if (_onAcceptButton != null)
            {
                _onAcceptButton();
            }
        }
    }
}
