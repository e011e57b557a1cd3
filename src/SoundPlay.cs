/*
 * Soundplay plays the AudioSource attached to the source object.
 */
using UnityEngine;

public class SoundPlay : MonoBehaviour
{

	public GameObject source;
	
	private void Soundplay ()
	{
		source.GetComponent<AudioSource>().Play ();
	}
}
