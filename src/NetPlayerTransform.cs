using UnityEngine;

/// <summary>
/// Places this object at the mirror of player1 across the table center every frame, e.g. (2, 1, -5)
/// becomes (-2, 1, 5).
/// </summary>
public class NetPlayerTransform : MonoBehaviour {	
	
	public Transform player1;
	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {		
		Vector3 invert = player1.transform.position;
		invert.x *= -1;
		invert.z *= -1;
		transform.position = invert;		
	}
}
