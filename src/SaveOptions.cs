using UnityEngine;

/// <summary>
/// This class is used to save a set of values of the Game Preferences, Volume FX and Sensibility of Player controls
/// it is applied in the Game Next and Back buttons
/// </summary>

public class SaveOptions : MonoBehaviour {

	public MenuPrefs menuPrefs;
	
	/// <summary>
	/// Volume and sensitivity are saved every time this object is disabled.
	/// </summary>
	void OnDisable() {
		menuPrefs.SaveVolumePrefs();
		menuPrefs.SaveSensiPrefs();
		debugmostrar.mostrar("guardo barra de sensibilidad");
	}
}
