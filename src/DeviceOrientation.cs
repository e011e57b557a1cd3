/*
 * Sets the screen orientation for a scene. A portrait instance forces Portrait when enabled and
 * restores auto-rotation when disabled. Other instances read the encrypted "fromSplit" preference
 * in Start: 0 gives plain auto-rotation, and 1 locks LandscapeLeft and then allows landscape-only
 * rotation.
 */
using UnityEngine;
using System.Collections;

public class DeviceOrientation : MonoBehaviour {

	public bool isPortrait = false;

	void OnEnable () {
		if (isPortrait) {
			Screen.orientation = ScreenOrientation.Portrait;
			print ("OnEnable DeviceOrientation - Screen orientation: " + Screen.orientation);
		}
	}
	// Use this for initialization
	void Start () {
		if (!isPortrait) {
			if (EncryptedPlayerPrefs.GetInt ("fromSplit", 0) == 0) {
				Screen.orientation = ScreenOrientation.AutoRotation;
				debugmostrar.mostrar("autorotate");
			} else if (EncryptedPlayerPrefs.GetInt ("fromSplit", 0) == 1) {
				Screen.orientation = ScreenOrientation.LandscapeLeft;
				StartCoroutine (setLandscapeAutoRotatation());
				debugmostrar.mostrar("Landscape left");
			}
		}
	}

	void OnDisable () {
		if (isPortrait) {
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}

	/// <summary>
	/// Limits auto-rotation to the two landscape orientations, waits half a second in the locked
	/// LandscapeLeft orientation, then hands orientation back to auto-rotation.
	/// </summary>
	IEnumerator setLandscapeAutoRotatation()
	{
		Screen.autorotateToLandscapeLeft = true;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		yield return new WaitForSeconds(.5f);
		Screen.orientation = ScreenOrientation.AutoRotation;
	}
}
