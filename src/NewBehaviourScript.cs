using UnityEngine;
using MiniJSON;

/// <summary>
/// Empty behaviour; it does nothing on start or per frame.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
