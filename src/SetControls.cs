/*
 * Binds two NGUI sliders to MenuPrefs. Start loads the saved auto-power and flip-button values,
 * moves both sliders to them and pushes them back to MenuPrefs. Update then copies each slider
 * value into MenuPrefs every frame, so moving a slider takes effect at once.
 */
using UnityEngine;

public class SetControls : MonoBehaviour {
	public float autoPowerValue;
	public float flipPowerValue;
	public GameObject autoPowerSlider;
	public GameObject flipPowerSlider;
	public MenuPrefs menuPrefs;
	// Use this for initialization
	void Start () {
		autoPowerValue = menuPrefs.LoadAutoPowerPrefs();
		flipPowerValue = menuPrefs.LoadPowerButtonFlipPrefs ();
		autoPowerSlider.GetComponent<UISlider>().sliderValue = autoPowerValue;
		flipPowerSlider.GetComponent<UISlider>().sliderValue = flipPowerValue;
		menuPrefs.SetAutoPower( autoPowerValue );
		menuPrefs.SetPowerButtonFlip ( flipPowerValue );
	}
	
	// Update is called once per frame
	void Update () 
	{
		autoPowerValue = autoPowerSlider.GetComponent<UISlider> ().sliderValue;
		flipPowerValue = flipPowerSlider.GetComponent<UISlider> ().sliderValue;
		menuPrefs.SetAutoPower( autoPowerValue );
		menuPrefs.SetPowerButtonFlip ( flipPowerValue );
	}
}
