/*
 * Keeps the volume and sensitivity sliders in step with MenuPrefs. Start loads the saved values
 * and positions the sliders. Update pushes the slider values every frame and also sets this
 * object's AudioSource volume.
 */
using UnityEngine;

public class SetVolume : MonoBehaviour
{
	public float volumeLevel;
	public GameObject volumeSlider;
	public float sensiLevel;
	public GameObject sensiSlider;
	public MenuPrefs menuPrefs;
	private float maxsensi = 2.5f;

	// Use this for initialization
	void Start ()
	{
		volumeLevel = menuPrefs.LoadVolumePrefs ();
		this.GetComponent<AudioSource>().volume = volumeLevel;
		volumeSlider.GetComponent<UISlider>().sliderValue = volumeLevel;
		menuPrefs.SetVolume(volumeLevel);
		
		sensiLevel = menuPrefs.LoadSensiPrefs ();
		// Maps the saved sensitivity onto the slider as (s - 0.5) / (maxsensi - 0.5). For example,
		// 1.5 gives 0.5 and 2.5 gives 1.
		float sensiSliderValue = (sensiLevel - 0.5f)/(maxsensi - 0.5f);
		menuPrefs.SetSensi (sensiSliderValue, maxsensi);
		sensiSlider.GetComponent<UISlider>().sliderValue = (sensiLevel - 0.5f)/(maxsensi - 0.5f);
	}
        
	// Update is called once per frame
	void Update ()
	{
		volumeLevel = volumeSlider.GetComponent<UISlider>().sliderValue;
		this.GetComponent<AudioSource>().volume =volumeLevel;
		menuPrefs.SetVolume(volumeLevel);

		sensiLevel = sensiSlider.GetComponent<UISlider>().sliderValue;
		// Passes the raw slider value together with maxsensi, the same normalised form that Start
		// hands to SetSensi.
		menuPrefs.SetSensi (sensiLevel, maxsensi);
	}
}
