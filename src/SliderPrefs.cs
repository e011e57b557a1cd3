/*
 * On start, logs debug messages and, for objects whose name contains Volume, sets the UISlider
 * value from the saved volume.
 */
using UnityEngine;

public class SliderPrefs : MonoBehaviour {
	
	public MenuPrefs menuPrefs;
		
	void Start () {
		
		
		debugmostrar.mostrar(menuPrefs.GetSensi());
		
		if (name.Contains("Volume")) {
			GetComponent<UISlider>().sliderValue = menuPrefs.GetVolume();			
		}		

	
		debugmostrar.mostrar("seteo barra de volumen");		
		
		if (name.Contains("Sensi")) {
			debugmostrar.mostrar("seteo barra de sensibilidad");
		}				
	}
}									
