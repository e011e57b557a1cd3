/*
 * Each frame, turns this object to face the parent ball's posAtImpact, keeping world up.
 */
using UnityEngine;

public class ParticleSystemLookat : MonoBehaviour {
	BallMovWithWaypoint ball;
	
	void Start() {
		ball = transform.parent.GetComponent<BallMovWithWaypoint>();
	}
	
	void Update () {
		transform.LookAt(ball.posAtImpact,Vector3.up);
	}
}
