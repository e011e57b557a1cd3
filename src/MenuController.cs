using UnityEngine;

public class MenuController : MonoBehaviour
{
	
	void Start ()
	{
		// The time scale is reset in case the scene was entered from a paused game with it still
		// at zero.
		Time.timeScale = 1;
		// The hardware back button is sent to this object.
		GameObject.Find ("AndroidButtons").GetComponent<AndroidButtonsManager> ().BackButtonTarget = gameObject;
	}

	//When the player press the back button inside the app
	void OnClick ()
	{
		if (Application.loadedLevelName == "MainMenu") {
			//Open the message window to confirm the player want to exit the game
			ActivateExitWindow ();
		}
	}

	void ActivateExitWindow ()
	{
		GameObject exitWindow = GameObject.Find ("ExitGame");
		// Every child of the exit window is activated before it is told it has been opened.
		for (int i = 0; i < exitWindow.transform.GetChildCount(); i++) {
			exitWindow.transform.GetChild (i).gameObject.SetActive (true);

		}
		exitWindow.SendMessage ("OnWindowOpen");

	}
}
