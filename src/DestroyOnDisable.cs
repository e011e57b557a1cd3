using UnityEngine;

public class DestroyOnDisable : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnDisable () {
		// Any disable, including a parent going inactive, destroys the object for good.
		Destroy (this.gameObject);
	}
}
