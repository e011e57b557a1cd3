/*
 * Keeps this object alive when a new scene is loaded.
 */
using UnityEngine;

public class GameCenterConnection : MonoBehaviour {
	
	void Awake() {
		DontDestroyOnLoad(this);
	}
}
