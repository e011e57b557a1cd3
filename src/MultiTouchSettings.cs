/*
 * Applies isMultitouch to Unity's global Input.multiTouchEnabled on enable and on Start, and turns
 * multi-touch back on when destroyed.
 */
using UnityEngine;

public class MultiTouchSettings : MonoBehaviour 
{
	
	public bool isMultitouch;
	
	void Start() {
		if (!isMultitouch) {
			Input.multiTouchEnabled = false;
		}
	}
	
	void OnEnable () {
		if (isMultitouch) {
			Input.multiTouchEnabled = true;	
		}
		
		else {
			Input.multiTouchEnabled = false;	
		}
	}
	
	void OnDestroy () {
		Input.multiTouchEnabled = true;
	}
}
