/*
 * Component whose OnEnable does nothing, so enabling it has no effect.
 */
using UnityEngine;

public class DisableArrows : MonoBehaviour {


	void OnEnable () {
	
	}
	
}
