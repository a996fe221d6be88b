using UnityEngine;
using UnityEngine.UI;

public class ToggleNotifications : MonoBehaviour
{
	private Toggle _toggleBox;
	private void Awake()
	{
		_toggleBox = GetComponent<Toggle>();
		_toggleBox.onValueChanged.AddListener(OnToggleChange);
	}
	/// <summary>
	/// Rereads the saved state on every enable (SoundSettings' NOTIF_ON_, 0 is on). Without the key the toggle shows off.
	/// </summary>
	private void OnEnable()
	{
		if (PlayerPrefs.HasKey("NOTIF_ON_"))
		{
			int notificationsRegistered = PlayerPrefs.GetInt("NOTIF_ON_");
			_toggleBox.isOn = notificationsRegistered == 0;
		}
		else
		{
			_toggleBox.isOn = false;
		}
	}
	private void OnToggleChange(bool value)
	{
	}
}
