/*
 * Drives an on/off turbo slider backed by the encrypted "Turbo" preference. OnEnable either syncs
 * the slider to the stored value or, when "hackedlocked" is not positive, dims the control and
 * disables its collider. OnSliderChange then writes the slider position back, opening the
 * "DeactivateTurbo" window when turbo is switched off.
 */
using UnityEngine;

public class ActivateTurboSlider : MonoBehaviour {
	public UILabel label;
	public UIButton hint;
	private GameObject turboConfirm;
	private bool isTurboEnabled;

	void OnEnable()
	{

		// Only a positive stored "hackedlocked" value makes the slider usable; otherwise it stays
		// greyed out.
		if(EncryptedPlayerPrefs.GetInt("hackedlocked",0)>0)
		{
			hint.gameObject.SetActive(false);
			isTurboEnabled = false;
			if(EncryptedPlayerPrefs.GetInt("Turbo",0)>0)
			{
				isTurboEnabled = true;
				GetComponent<UISlider>().sliderValue = 1;
			}
			else
				GetComponent<UISlider>().sliderValue = 0;
		}
		else
		{
			label.alpha = 0.23f;
			transform.GetComponentInChildren<UISprite>().alpha = 0.23f;
			transform.GetComponentInChildren<UIFilledSprite>().alpha = 0.00f;
			GetComponent<BoxCollider>().enabled = false;
		}
		turboConfirm = GameObject.Find("DeactivateTurbo");
	}
	void OnSliderChange()
	{
		// The float is truncated, so only a full 1.0 counts as on; for example, 0.99 becomes 0.
		int val =(int) GetComponent<UISlider>().sliderValue;
		if(val==0)
		{
			// isTurboEnabled holds the value read in OnEnable and is not updated here, so the
			// confirm window depends on the state when the slider was enabled.
			if(isTurboEnabled)
			{
				turboConfirm.SetActiveRecursively(true);
				turboConfirm.SendMessage("OnWindowOpen");
				EncryptedPlayerPrefs.SetInt("Turbo",0);
			}
			else
				EncryptedPlayerPrefs.SetInt("Turbo",0);
		}
		else
			EncryptedPlayerPrefs.SetInt("Turbo", (int) (GetComponent<UISlider>().sliderValue));
	}
}
