/*
 * Debug buttons that change the "Player1" paddle's spin thresholds by 0.001 per click, choosing
 * the field and the sign from the clicked object's name.
 */
using UnityEngine;

public class DebugButtonsSurv : MonoBehaviour {
	private MouseMovement	paddle;
	// Use this for initialization
	
	void Start () {
		paddle		=GameObject.Find ("Player1").GetComponent<MouseMovement>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Names other than these four change nothing.
	/// </summary>
	void OnClick(){
		if(transform.name=="ButtonLobDownX"){
			paddle.minDistToSpinX	-=0.001f;
		}
		else if(transform.name=="ButtonLobDownY"){
			paddle.maxDistToSpinY	-=0.001f;
		}
		else if(transform.name=="ButtonLobUpX"){
			paddle.minDistToSpinX	+=0.001f;
		}
		else if(transform.name=="ButtonLobUpY"){
			paddle.maxDistToSpinY	+=0.001f;
		}
	}
}
