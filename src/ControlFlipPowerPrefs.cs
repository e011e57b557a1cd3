/*
 * Sets the attached UISlider from the saved power-button flip preference at start.
 */
using UnityEngine;

public class ControlFlipPowerPrefs : MonoBehaviour {
	public MenuPrefs menuPrefs;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<UISlider> ().sliderValue = menuPrefs.GetPowerButtonFlip();
	}
}
