/*
 * Spawns a tick sound prefab when something enters this trigger, at most once until something
 * exits. PlaySelectSound spawns the selection sound prefab on request.
 */
using UnityEngine;

public class RouletteSound : MonoBehaviour {
    
    public AudioClip SoundTac,SoundSelec;

    private bool Soundplayed;

    public GameObject audioTarget;

    void Start()
    {
        // Only sets the target's clip. The tick comes from the spawned prefab.
        audioTarget.GetComponent<AudioSource>().clip = SoundTac;
    }
    

    void OnTriggerEnter(Collider other)
    {
        if (!Soundplayed)
        {
            GameObject clip = (GameObject)Instantiate(Resources.Load("Sound/RuletaPalancaTac", typeof(GameObject)));
            Soundplayed = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        Soundplayed = false;
    }

    public void PlaySelectSound()
    {
        GameObject clip = (GameObject)Instantiate(Resources.Load("Sound/RuletaSelect", typeof(GameObject)));
    }
	
}
