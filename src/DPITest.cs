using UnityEngine;

/// <summary>
/// Empty test behaviour. Attaching it has no effect.
/// </summary>
public class DPITest : MonoBehaviour {
	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
