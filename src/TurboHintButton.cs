/*
 * A click activates the sensei tip and plays its Entra tween. endAnimation hides the tip again and
 * rearms the button.
 */
using UnityEngine;

public class TurboHintButton : MonoBehaviour {
	
	public GameObject senseiTip;
	private bool isPlaying;

	void OnClick () {
		// isPlaying ignores repeat clicks until endAnimation clears it.
		if (!isPlaying) {
			isPlaying = true;
			if (!senseiTip.activeInHierarchy) {
				senseiTip.SetActive (true);
			}
			iTweenEvent.GetEvent (senseiTip, "Entra").Play ();
		}
	}

	public void endAnimation () {
		isPlaying = false;
		senseiTip.SetActive (false);
	}
}
