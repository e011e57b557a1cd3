using UnityEngine;
/// <summary>
/// This class is used to save a set of values of the controls
/// it is applied when having saved the new values
/// </summary>
public class SaveControls : MonoBehaviour {
	
	public MenuPrefs menuPrefs;
	
	/// <summary>
	/// Control settings are saved whenever this object is disabled, not on a button press.
	/// </summary>
	void OnDisable() {
		menuPrefs.SaveControlPrefs();
	}
}
