/*
 * Ties a UI slider to one audio channel's volume. On start it restores the level saved under the
 * channel's ToFString() key, or stores 0 when no key exists. Each drag change is applied at once,
 * but the value is saved only on pointer release.
 */
using RensaVia.AudioManagement;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AudioSliderControl : MonoBehaviour, IPointerUpHandler
{
	[SerializeField]
	[Range(0f, 0.5f)]
	private float fadeTime;
	private Slider _slider;
	[SerializeField]
	private ACollectionGroup _audioChannel = ACollectionGroup.MUSIC;
	private void Start()
	{
		_slider = GetComponent<Slider>();
		if (_slider != null)
		{
			_slider.onValueChanged.AddListener(OnSlideValueChange);
		}
		if (PlayerPrefs.HasKey(_audioChannel.ToFString()))
		{
			float value = PlayerPrefs.GetFloat(_audioChannel.ToFString());
			_slider.value = value;
			Hyper.Audio.SetVolumeLevelForTrack(_audioChannel, value, 0f);
		}
		else
		{
			// The listener is already attached, so this assignment also sets the channel volume to
			// 0 through OnSlideValueChange whenever the slider's value actually changes.
			_slider.value = 0f;
			PlayerPrefs.SetFloat(_audioChannel.ToFString(), _slider.value);
		}
	}
	private void OnSlideValueChange(float value)
	{
		Hyper.Audio.SetVolumeLevelForTrack(_audioChannel, value, 0f);
	}
	/// <summary>
	/// Saving here means PlayerPrefs is written once per drag rather than on every value change.
	/// </summary>
	public void OnPointerUp(PointerEventData eventData)
	{
		if (_slider != null)
		{
			PlayerPrefs.SetFloat(_audioChannel.ToFString(), _slider.value);
		}
	}
}
