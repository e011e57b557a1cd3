using UnityEngine;

public class MultipleClipsFromSource : MonoBehaviour {

	public AudioClip Sound1;
	public AudioClip Sound2;

	// Use this for initialization
	void Start () {
	
	}

	void SoundClip1()
	{
		// This assigns the clip and starts playback.
		GetComponent<AudioSource>().clip = Sound1;
		GetComponent<AudioSource>().Play();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
