/*
 * Clicking this object sets the referenced turbo slider's value back to 1.
 */
using UnityEngine;

public class DeactivateTurboMode : MonoBehaviour {

	public UISlider turboSlider;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnClick()
	{
		ReactivateTurbo ();
	}

	void ReactivateTurbo()
	{
		turboSlider.sliderValue = 1f;
	}
}
