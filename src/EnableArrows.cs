/*
 * Component whose OnEnable does nothing, so enabling it has no effect.
 */
using UnityEngine;

public class EnableArrows : MonoBehaviour {

	void OnEnable () {
	
	}
	
}
