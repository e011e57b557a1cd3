/*
 * Saves the slider value, truncated to an int, as voiceChatEnabled; 0.9 stores 0.
 */
using UnityEngine;

public class VoiceChatSlider : MonoBehaviour
{
	private void OnSliderChange()
	{
		int value = (int)base.GetComponent<UISlider>().sliderValue;
		EncryptedPlayerPrefs.SetInt("voiceChatEnabled", value);
	}
}
