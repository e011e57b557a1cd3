/*
 * Hides the outro camera while this object is enabled; a click turns it back on and destroys the
 * Achievements object.
 */
using UnityEngine;

public class DestroyOnClick : MonoBehaviour {


    GameObject MainCam;


	void OnEnable () {
        if (MainCam == null)
            MainCam = GameObject.Find("OutroCameras/CamOutroMrTee/CamOutroMrTee/OutroCamera");
        DisableCams();

	}

    void DisableCams() {
        MainCam.active = false;
    }
	
	
 void OnClick() {

        MainCam.active = true;
        Destroy(GameObject.Find("Achievements"));
    }
}
