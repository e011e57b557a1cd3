/*
 * Clears this object's particle system and its children whenever the component is disabled.
 */
using UnityEngine;

public class BallTrails : MonoBehaviour
{

	void Start () 
	{
	}

	void OnDisable()
	{
		//Reset Particle Effects
		GetComponent<ParticleSystem>().Clear (true);
	}
	
}
