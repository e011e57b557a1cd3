/*
 * At start, on screens 640 pixels tall or less, swaps this UITexture's main texture for
 * newTexture.
 */
using UnityEngine;

public class ReplaceTextureByDevice : MonoBehaviour {

	public Texture newTexture;

	// Use this for initialization
	void Start () {

		if (Screen.height <= 640) {
						GetComponent<UITexture> ().mainTexture = newTexture;
				}
	}
	
}
