/*
 * Opens the assigned window with all its children and notifies it; the profile window also gets an
 * init message.
 */
using UnityEngine;

public class ButtonSocial : MonoBehaviour {

	public GameObject window;

	void OnClick () {
		window.SetActiveRecursively(true);
		window.SendMessage("OnWindowOpen");
		if (window.name == "Profile_Window"){
			window.SendMessage("InitializeProfileWindow");
		}
		
	}
	

}
