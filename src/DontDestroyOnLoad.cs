using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		// Passing the component keeps its whole GameObject, which only works for root objects.
		DontDestroyOnLoad (this);

	}

}
