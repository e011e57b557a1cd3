using UnityEngine;

public class EnableFog : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		RenderSettings.fog	=true;
	}
}
