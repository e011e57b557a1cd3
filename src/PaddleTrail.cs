/*
 * Keeps this object on the player transform: every frame it moves the whole remaining distance
 * toward the player's position.
 */
using UnityEngine;

public class PaddleTrail : MonoBehaviour {
	private Vector3 trailPosition;
	private Vector3 playerPosition;
	public Transform player;
	public float smoothTime;
	private float distance;
	
	// Use this for initialization
	void Start () {
		smoothTime = 10f;
	}
	
	// Update is called once per frame
	void Update () {
		playerPosition = player.position;
		trailPosition = this.gameObject.transform.position;
		distance = Vector3.Distance(playerPosition, trailPosition);
		// Because the step equals the full distance, MoveTowards lands exactly on the player, with
		// no lag.
		this.gameObject.transform.position = Vector3.MoveTowards(trailPosition, playerPosition, distance);
	}

}
