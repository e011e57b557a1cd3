/*
 * On each enable, returns the assigned camera to its parent's origin.
 */
using UnityEngine;

public class ItemsCamReset : MonoBehaviour {

	public Camera ItemsCam;
	
	void OnEnable () {
		debugmostrar.mostrar("resetCam");
		ItemsCam.transform.localPosition = new Vector3(0,0,0);

	}
}
