/*
 * Sets this object's AudioSource volume from the saved volume, which defaults to 0.7.
 */
using System;
using UnityEngine;

public class LoadSoundPrefs : MonoBehaviour {

	private float defaultVolume;
	
	void Awake() {
		defaultVolume = 0.7f;
	}
	
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = LoadVolumePrefs();	
	}
	
	float LoadVolumePrefs() { 
		try {
			return EncryptedPlayerPrefs.GetFloat("volume", defaultVolume); 
		} catch (NullReferenceException) {
			EncryptedPlayerPrefs.SetFloat("volume", defaultVolume);
			return EncryptedPlayerPrefs.GetFloat("volume", defaultVolume);
		}
	}
}
