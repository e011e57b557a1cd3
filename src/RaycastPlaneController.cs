/*
 * Moves a plane between a low height of 1.15 and a high height of 1.65, keeping each player's
 * paddleHeight and BoxCollider center x in step with it. goUp and returnToNormal jump between the
 * two heights. activateDynamicPlane makes Update follow the ball's height each frame until the
 * ball drops to the low height. Player 2 is updated only in split games.
 */
using UnityEngine;

public class RaycastPlaneController : MonoBehaviour {
	private bool isHigh;
	public MouseMovement Player1;
	public MouseMovement Player2;
	private Vector3 originalPos;
	private Vector3 colliderCenterP1;
	private Vector3 colliderCenterP2;
	private BoxCollider colliderP1;
	private BoxCollider colliderP2;
	private float colliderOriginalPosX;
	
	/// <summary>
	/// The gap between the heights is 0.5, and every raise shifts the collider x by that amount; a
	/// lower shifts it back by the plane's height above LOW_HEIGHT.
	/// </summary>
	private float LOW_HEIGHT = 1.15f;
	private float HIGH_HEIGHT = 1.65f;
	
	private bool isDynamic;
	private Transform ballPos;
	
	// Use this for initialization
	void Start () {
		colliderP1 = Player1.gameObject.GetComponent<BoxCollider>();
		colliderCenterP1 = colliderP1.center;
		// The reference x for dynamic mode. Player 2's center x is derived from this Player 1
		// value as well.
		colliderOriginalPosX = colliderP1.center.x;
		originalPos = transform.position;
		if (Player1.currentGame == GameType.split)
		{
			colliderP2 = Player2.gameObject.GetComponent<BoxCollider>();
			colliderCenterP2 = colliderP2.center;			
		}
		ballPos = GameObject.Find("Ball").transform;
	}

	// Update is called once per frame
	void Update () {
		
		if (isDynamic)
		{
			originalPos.y = Mathf.Clamp(ballPos.position.y, LOW_HEIGHT, HIGH_HEIGHT);			
			// A ball at or below 1.15 ends dynamic mode, after this frame's values are written.
			if (originalPos.y <= LOW_HEIGHT) {
				isDynamic = false;
				originalPos.y = LOW_HEIGHT;
				isHigh = false;
			}
			Player1.paddleHeight = originalPos.y;
			transform.position = originalPos;
			// Example: a ball at y 1.4 gives center x equal to the original minus 0.25. A ball at
			// 2.0 clamps to 1.65, giving minus 0.5.
			colliderCenterP1.x = colliderOriginalPosX - (originalPos.y-LOW_HEIGHT);
			colliderP1.center = colliderCenterP1;
			
			if (Player1.currentGame == GameType.split)
			{
				Player2.paddleHeight = originalPos.y;			
				colliderCenterP2.x = colliderOriginalPosX - (originalPos.y-LOW_HEIGHT);
				colliderP2.center = colliderCenterP2;
			}
		}
	}

	public void returnToNormal ()
	{
		// Only goUp sets isHigh, so after dynamic mode alone this does nothing.
		if (isHigh)
		{
			// After goUp the shift is 0.5, which adds back exactly what goUp subtracted.
			float shift = originalPos.y - LOW_HEIGHT;
			originalPos.y = LOW_HEIGHT;
			transform.position = originalPos;
			Player1.paddleHeight = LOW_HEIGHT;
			colliderCenterP1.x += shift;
			Player1.gameObject.GetComponent<BoxCollider>().center = colliderCenterP1; 
			if (Player1.currentGame == GameType.split)
			{
				Player2.paddleHeight = LOW_HEIGHT;			
				colliderCenterP2.x += shift;
				Player2.gameObject.GetComponent<BoxCollider>().center = colliderCenterP2; 
			}
			isHigh = false;
			isDynamic = false;
		}
	}
	
	public void goUp ()
	{
		// This is not guarded by isHigh, so a second call shifts the collider x by another 0.5.
		originalPos.y = HIGH_HEIGHT;
		transform.position = originalPos;
		Player1.paddleHeight = HIGH_HEIGHT;
		colliderCenterP1.x -= HIGH_HEIGHT - LOW_HEIGHT;
		Player1.gameObject.GetComponent<BoxCollider>().center = colliderCenterP1; 
		if (Player1.currentGame == GameType.split)
		{
			Player2.paddleHeight = HIGH_HEIGHT;			
			colliderCenterP2.x -= HIGH_HEIGHT - LOW_HEIGHT;
			Player2.gameObject.GetComponent<BoxCollider>().center = colliderCenterP2; 
		}
		isHigh = true;
	}
	
	public bool isPlaneHigh ()
	{
		return isHigh;
	}
	
	public void activateDynamicPlane ()
	{
		isDynamic = true;
	}
}
