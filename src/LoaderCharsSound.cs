/*
 * Plays the CharacterSwoosh audio source a quarter second after start; the source is found by name
 * once in Start.
 */
using System.Collections;
using UnityEngine;

public class LoaderCharsSound : MonoBehaviour
{
	private AudioSource swooshSource;
    
	void Start()
	{
	    swooshSource = GameObject.Find ("CharacterSwoosh").GetComponent<AudioSource> ();
	    StartCoroutine(playSound());
	}
	
	IEnumerator playSound()
    {
        yield return new WaitForSeconds (0.25f);
        swooshSource.Play ();
    }
}
