/*
 * Provides Deactivate, which switches this GameObject off through its active flag.
 */
using UnityEngine;

public class DeactivateAnchor : MonoBehaviour {

	void Start () {

	}
	
	private void Deactivate(){
		gameObject.active = false;
		}

}
