using UnityEngine;

public class MultipleClipsFromSource : MonoBehaviour {

	public AudioClip Sound1;
	public AudioClip Sound2;

	// Use this for initialization
	void Start () {
	
	}

	void SoundClip1()
	{
		// This only assigns the clip and does not start playback.
		GetComponent<AudioSource>().clip = Sound1;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
