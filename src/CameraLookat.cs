using UnityEngine;

public class CameraLookat : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aims every frame so the camera keeps tracking a moving target.
		transform.LookAt (target);
	}
}
