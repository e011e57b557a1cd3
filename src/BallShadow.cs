/*
 * Keeps a flat shadow under the ball. Each frame it casts a ray up to 2 units down on layer 18. On
 * a hit it sits at fixed height 0.966 and is scaled and faded by the hit distance; on a miss it
 * becomes fully transparent.
 */
using UnityEngine;

public class BallShadow : MonoBehaviour {

	public GameObject ball;
	public float maxScale;
	
	private RaycastHit hit;
	private float Scale = 0.09f;
	private float alpha = 0.1f;
	private Vector3 pos;
	private float total;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(ball)
		{
			pos = ball.transform.position;
			if(Physics.Raycast(ball.transform.position, -Vector3.up, out hit, 2, 1<<18))
			{
				pos.y = 0.966f;
				transform.position = pos;
				
				// Example: at distance 1 the scale is 0.09 (capped by maxScale) and alpha is 0.1;
				// at 0.5, alpha is 0.2.
				total = Mathf.Clamp(Scale * hit.distance, 0, maxScale);
				transform.localScale = new Vector3(total, 0.1f, total);
				// Skips the alpha update at zero distance to avoid dividing by zero.
				if(hit.distance > 0) 
					GetComponent<Renderer>().material.color = new Color(0, 0, 0, alpha/hit.distance);
			}
			else
			{
				GetComponent<Renderer>().material.color = new Color(0,0,0,0);
			}
		}
	}
	
	
}
