/*
 * Reveals the skip button, and plays its "showButton" iTween event, the first time the mouse is
 * held or exactly one touch is present.
 */
using UnityEngine;

public class SkipLoadingScreens : MonoBehaviour {

	bool isSkipButtonOnScreen;
	public GameObject skipButton;


	void Update()
	{

		if (Input.GetMouseButton (0) || Input.touchCount == 1) 
		{
			// The flag makes the reveal happen only once per component.
			if(!isSkipButtonOnScreen)
			{
				isSkipButtonOnScreen = true;
				ShowSkipButton();
			}
		}
	}

	/// <summary>
	/// Checks the current scene name without regard to case. The first matching keyword wins, and
	/// if none matches, nothing loads.
	/// </summary>
	void ChooseSceneToLoad()
	{
		var scene = Application.loadedLevelName;

		if (scene.ToLower ().Contains ("tournament")) {
			Application.LoadLevel ("Dojo-FinalBeta");
				}

		else if (scene.ToLower ().Contains ("tutorial")) {
			Application.LoadLevel ("Tutorial");
				}

		else if (scene.ToLower ().Contains ("survival")) {
			Application.LoadLevel ("Dojo- Survival- Alex");
				}

		else if (scene.ToLower ().Contains ("split")) {
			Application.LoadLevel ("SplitScreen");
				}


	}

	void ShowSkipButton()
	{
		if (skipButton) {
						skipButton.SetActive (true);
						iTweenEvent.GetEvent (skipButton, "showButton").Play ();
				} 
	}

}
