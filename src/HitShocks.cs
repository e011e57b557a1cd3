// Written from its callers: the shock burst at the ball when a paddle hits it, on the "HitShocks"
// object. MouseMovement and RemotePlayer pass the hit force; a harder hit gives a bigger burst.
using UnityEngine;

public class HitShocks : MonoBehaviour {

	private GameObject ball;
	private ParticleSystem shock;

	void Start () {
		ball = GameObject.Find("Ball");
		shock = GetComponentInChildren<ParticleSystem>();
	}

	public void playHitShock(float force) {
		transform.position = ball.transform.position;
		shock.startSize = force;
		shock.Stop();
		shock.Play();
	}
}
