// Written from its callers: the sounds and effects of the stage, on the "Stage" object. The balls
// take the bounce and net clips from here; GameState plays the intro sticks when the intro camera
// ends, stops the intro sound on a skip, and starts the music with a gong when play first begins.
// The stage's own AudioSource plays the intro and gong, the "Stage/Music" child plays the music.
using UnityEngine;

public class StageScript : MonoBehaviour {

	public AudioClip FloorBounce;
	public AudioClip TableBounce;
	public AudioClip Net;

	public AudioClip IntroSticks;
	public AudioClip Gong;

	// Effect shown over the stage on a smash (a force of exactly 2.9).
	public GameObject smashEffect;

	private AudioSource music;

	void Start () {
		music = transform.FindChild("Music").GetComponent<AudioSource>();
	}

	public void PlayIntroSticks() {
		GetComponent<AudioSource>().clip = IntroSticks;
		GetComponent<AudioSource>().Play();
	}

	public void StopIntroSound() {
		GetComponent<AudioSource>().Stop();
	}

	public void PlayStageMusic() {
		music.Play();
	}

	public void PlayGongSound() {
		GetComponent<AudioSource>().PlayOneShot(Gong);
	}

	public void SmashEffect() {
		// Switched off first, so switching it on restarts it.
		smashEffect.SetActiveRecursively(false);
		smashEffect.SetActiveRecursively(true);
	}
}
