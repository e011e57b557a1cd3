using UnityEngine;

public class ArrowCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		// Instantly becomes fully opaque on entry, then fades to 0.2 over 0.5 s on exit.
		TweenAlpha.Begin(gameObject, 0.001f, 1.0f);
	}
	
	void OnTriggerExit(Collider other){
		TweenAlpha.Begin(gameObject, 0.5f, 0.2f);
	}
}
