/*
 * Destroys its own game object once the attached AudioSource has played and then stopped.
 */
using UnityEngine;

public class SoundClipPlayer : MonoBehaviour {
    AudioSource source;
    bool soundBegan = false;
	void Start () {
        source = GetComponent<AudioSource>();
	}
	void Update () {
        if (source.isPlaying) soundBegan = true;
        // The flag prevents destruction before playback has ever started.
        if (!source.isPlaying && soundBegan)
        {
            Destroy(gameObject);
        }
	}
}
