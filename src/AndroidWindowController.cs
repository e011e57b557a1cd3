using UnityEngine;

/// <summary>
/// Holds no state or behaviour yet.
/// </summary>
public class AndroidWindowController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
