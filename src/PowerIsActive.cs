/*
 * Holds one flag that shows whether a power is pending. PowerButton sets it on enable and clears
 * it on selection.
 */
using UnityEngine;

public class PowerIsActive : MonoBehaviour {


    public bool powerActive;

	// Use this for initialization
	void Start () {

        powerActive = false;

	}

    public void PowerActive()
    {
        powerActive = true;
    }

    public void PowerInactive()
    {
        powerActive = false;
    }
	
}
