using UnityEngine;
using System.Collections;

/// <summary>
/// This class keeps on checking if ball is in freeze shot mode and if not it calls a method 
/// in a BallMovWithWaypoint that shuts down the freeze shot mode
/// </summary>
public class BallFreezeTrail : MonoBehaviour {

	public BallMovWithWaypoint Padre;
	
	private void Start()
	{
		
	}
	
	/// <summary>
	/// The trail turns itself off right away when it is enabled without freeze shot active.
	/// </summary>
	private void OnEnable()
	{
		if(!Padre.getFreezeShot())
		{
			this.gameObject.SetActiveRecursively(false);
		}
		else 
		{
			transform.FindChild("Hit").GetComponent<ParticleSystem>().Stop();
		}
	}
	
	private void Update()
	{
		if(!Padre.getFreezeShot())
		{
			transform.FindChild("Particles").gameObject.SetActiveRecursively(false);
			transform.FindChild("IceHeadTail").gameObject.SetActiveRecursively(false);
			transform.FindChild("Trail").gameObject.SetActiveRecursively(false);
			transform.FindChild("Hit").GetComponent<ParticleSystem>().Play();
			// This runs on every frame that freeze shot is off, so several coroutines can be
			// started before the object finally deactivates.
			StartCoroutine(waitForDisable());
		}
		
		transform.LookAt(Padre.posAtImpact);
	}
	
	/// <summary>
	/// The 1.5 second delay lets the Hit particles play before the trail is turned off.
	/// </summary>
	IEnumerator waitForDisable()
	{
		yield return new WaitForSeconds(1.5f);
		
		this.gameObject.SetActiveRecursively(false);
	}
}
