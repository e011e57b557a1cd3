using UnityEngine;

public class SetAntialiasing : MonoBehaviour {

	// Use this for initialization
	void Start () {

		SetAaQuality ();
	
	}
	
	void SetAaQuality()
	{
        // Zero turns multisample antialiasing off until something sets it again.
        QualitySettings.antiAliasing = 0;
	}
}
