/*
 * Turns this lever to face the pullLever object every frame, using world up.
 */
using UnityEngine;
 
public class RouletteLever : MonoBehaviour{
 
    public GameObject pullLever;
    Vector3 flip = new Vector3(-1, 1, 1);

    void Start () {
	
	}
	
	void Update () {
        this.transform.LookAt(pullLever.transform.position, Vector3.up);
    }
}
