/*
 * Turns on the vignette and texture backgrounds every time this panel is enabled.
 */
using UnityEngine;

public class PanelMainActivator : MonoBehaviour {

	public GameObject vigneteBackground;
	public GameObject textureBackground;

	void OnEnable () {
		ActivatePanelChildren();
	}

	void ActivatePanelChildren() {
		vigneteBackground.SetActive(true);
		textureBackground.SetActive(true);
	}
}
