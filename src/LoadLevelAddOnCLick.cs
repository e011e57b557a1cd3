/*
 * Caches Stage/Music at start; on click pauses it and additively loads the Achievements scene.
 */
using UnityEngine;

public class LoadLevelAddOnCLick : MonoBehaviour {
	
	public GameObject Musica;
	
	void Start () 
	{	
		Musica = GameObject.Find("Stage/Music").gameObject;
			

	}
	
	void OnClick()
	{
		Musica.GetComponent<AudioSource>().Pause();
		Application.LoadLevelAdditive("Achievements");
	}
}
