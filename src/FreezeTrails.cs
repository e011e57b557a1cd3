using UnityEngine;

public class FreezeTrails : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		GetComponent<ParticleSystem>().Stop();
	}

	void OnEnable () {
		GetComponent<ParticleSystem>().Stop();
	}
	// Update is called once per frame
	void Update () {
	// Starts the particles once past z -1.8 and never stops them here; Stop runs only on Start and
	// OnEnable.
	if (transform.position.z>-1.8f && !GetComponent<ParticleSystem>().isPlaying )
		 GetComponent<ParticleSystem>().Play();
	}
}
