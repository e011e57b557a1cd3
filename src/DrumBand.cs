/*
 * Plays the pom or pow clip as a one-shot on this object's AudioSource, so repeated calls can
 * overlap.
 */
using UnityEngine;

public class DrumBand : MonoBehaviour {

	public AudioClip pom;
	public AudioClip pow;


	// Use this for initialization
	void Start () {

	}
	
	public void Pom()
	{
		GetComponent<AudioSource>().PlayOneShot(pom);
	}
	
	public void Pow()
	{
		GetComponent<AudioSource>().PlayOneShot(pow);
	}

}
