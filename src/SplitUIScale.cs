/*
 * On start, shrinks this transform's x and y to fit narrow portrait screens when width divided by
 * height matches a listed ratio.
 */
using UnityEngine;

public class SplitUIScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CheckSplitScale ();
	}
	
	void CheckSplitScale () {
		float screenRatio = (float)Screen.width / (float)Screen.height;

		// Ratios are tested in order, and the first one within 0.01 wins. For example, 1200x1920
		// gives 0.625, which is scaled to 0.68.
		if (Mathf.Abs (screenRatio - 0.75f) <= 0.01f) { // 3:4
			transform.localScale = new Vector3(1f,1f,1f);
			Debug.Log ("Aspect ratio: 3:4");
		} else if (Mathf.Abs (screenRatio - 0.6666667f) <= 0.01f) { // 2:3
			Debug.Log ("Aspect ratio: 2:3");
			transform.localScale = new Vector3(0.8f,0.8f,1f);
		} else if (Mathf.Abs (screenRatio - 0.625f) <= 0.01f) { // 10:16
			Debug.Log ("Aspect ratio: 10:16");
			transform.localScale = new Vector3(0.68f,0.68f,1f);
		} else if (Mathf.Abs (screenRatio - 0.5625f) <= 0.01f) {// 9:16
			Debug.Log ("Aspect ratio: 9:16");
			transform.localScale = new Vector3(0.68f,0.68f,1f);
		} else if (Mathf.Abs (screenRatio - 0.6f) <= 0.01f) { // 3:5
			Debug.Log ("Aspect ratio: 3:5");
			transform.localScale = new Vector3(0.68f,0.68f,1f);
		} else {
			// Any other ratio, including landscape, keeps the existing scale.
			Debug.Log ("Is not neccesary to scale and fit buttons");
		}
	}
}
