/*
 * At start, on iPhone players with a screen height of 640 pixels or less, replaces this object's
 * local scale with the configured X, Y and Z values.
 */
using UnityEngine;

public class ScaleByDevice : MonoBehaviour {

	RuntimePlatform ios;
	public float scaleX;
	public float scaleY;
	public float scaleZ;

	// Use this for initialization
	void Start () {
	
		ios = RuntimePlatform.IPhonePlayer;
		if (Application.platform == ios && Screen.height <= 640) {
			transform.localScale = new Vector3(scaleX, scaleY, scaleZ);
				}
	}
}
