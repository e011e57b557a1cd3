using UnityEngine;

/// <summary>
/// Turns the ball to face its impact point every frame while looking is on.
/// </summary>
public class SuperSmashLookAt : MonoBehaviour {
	BallMovWithWaypoint ball;
	
	private bool isLookingAtTarget;
	
	// Use this for initialization
	void Start () {
		ball = transform.parent.GetComponent<BallMovWithWaypoint>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isLookingAtTarget){
			// A time of 0 makes iTween turn the ball at once each frame with no easing.
			iTween.LookUpdate(ball.gameObject,ball.posAtImpact,0);
		}
		
		
		 
	}
	
	/// <summary>
	/// Not called from this class, so it has to be triggered from outside, for example by a
	/// message.
	/// </summary>
	void InitiateLookAt(){
		isLookingAtTarget = true;
	}
	void ResetIsLookingAtTarget(){
		isLookingAtTarget = false;
	}
}
