/*
 * Fades the left arrow out when the RLimit trigger is entered and the right arrow when LLimit is;
 * leaving either trigger restores its arrow to white at 0.6 alpha, each tween taking 0.2 seconds.
 */
using UnityEngine;

public class FlechasItems : MonoBehaviour {

	public GameObject arrowLeft;
	public GameObject arrowRight;

	void OnTriggerEnter(Collider other) {
        if (other.name == "RLimit") {
			TweenColor.Begin (arrowLeft, 0.2f, new Color(1,1,1,0.0f));
		}
		if (other.name == "LLimit") {
			TweenColor.Begin (arrowRight, 0.2f, new Color(1,1,1,0.0f));
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.name == "RLimit") {
			TweenColor.Begin (arrowLeft, 0.2f, new Color(1,1,1,0.6f));
		}
		if (other.name == "LLimit") {
			TweenColor.Begin (arrowRight, 0.2f, new Color(1,1,1,0.6f));
		}
	}
	

}
