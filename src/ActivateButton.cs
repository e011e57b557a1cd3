/*
 * Stops this object's iTween animations and re-enables its collider, so it responds to clicks
 * again.
 */
using UnityEngine;

public class ActivateButton : MonoBehaviour {
	public void activate() {
		iTween.Stop(gameObject); 
		GetComponent<Collider>().enabled = true;
	}
}
