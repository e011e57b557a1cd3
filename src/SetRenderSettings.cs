/*
 * Requests a 60 fps target frame rate when this object wakes, and logs it.
 */
using UnityEngine;

public class SetRenderSettings : MonoBehaviour {

	void Awake()
	{
        Application.targetFrameRate = 60;
		print ("Target framerate is set to 60fps");

	}


}
