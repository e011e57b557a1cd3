/*
 * Back button for split-screen play. A click starts a coroutine that first locks the screen to
 * landscape: landscape-right when the device reports it, landscape-left for every other
 * orientation. It then allows only landscape auto-rotation and switches to AutoRotation, with 0.1
 * s between steps. Finally it restores the mode menu and the normal back button and camera.
 */
using UnityEngine;
using System.Collections;

public class MenuButtonBackSplit : MonoBehaviour {
	
	public GameObject panelMode;
	public GameObject panelModeItems;
	public GameObject split;
	public GameObject buttonBack;
	public GameObject cameraBack;
	Vector3 panelModeItemDefaultPos;

	
	void Start () {
		// The x position is a fixed value, while y and z come from where the items sit when Start
		// runs.
		panelModeItemDefaultPos = new Vector3(-19.68572f, panelModeItems.transform.localPosition.y, panelModeItems.transform.localPosition.z);
	}

	void OnClick(){
		StartCoroutine(setLandscapeAutoRotatation());
	}

	void BackToMode(){
		cameraBack.SetActive(true);
		panelMode.SetActiveRecursively(true);
		panelModeItems.SetActiveRecursively(true);
		buttonBack.SetActiveRecursively(true);
		panelModeItems.transform.localPosition = panelModeItemDefaultPos;
		
		split.SetActiveRecursively(false);
		// Turns the split root back on after the recursive disable, so only its descendants stay
		// hidden.
		split.active=true; 
		
	}
	
	IEnumerator  setLandscapeAutoRotatation (){
		
		if (Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeLeft) {
			Screen.orientation =ScreenOrientation.LandscapeLeft;
		}
		else if (Input.deviceOrientation == UnityEngine.DeviceOrientation.LandscapeRight) {
			Screen.orientation =ScreenOrientation.LandscapeRight;
		}
		else if (Input.deviceOrientation == UnityEngine.DeviceOrientation.Portrait ||Input.deviceOrientation == UnityEngine.DeviceOrientation.PortraitUpsideDown) {
			Screen.orientation =ScreenOrientation.LandscapeLeft;
		}
		else if (Input.deviceOrientation == UnityEngine.DeviceOrientation.FaceDown ||Input.deviceOrientation == UnityEngine.DeviceOrientation.FaceUp) {
			Screen.orientation = ScreenOrientation.LandscapeLeft;}
		else if (Input.deviceOrientation == UnityEngine.DeviceOrientation.Unknown){
			Screen.orientation =ScreenOrientation.LandscapeLeft;}
		
		yield return new WaitForSeconds (0.1f);
		
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		
		yield return new WaitForSeconds (0.1f);
		
		Screen.orientation = ScreenOrientation.AutoRotation;
		
		yield return new WaitForSeconds (0.1f);
		
		BackToMode();		
	}
}
