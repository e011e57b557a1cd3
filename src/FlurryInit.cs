/*
 * Opens an analytics session on init or resume and ends it on pause or quit, and isActive stops a
 * second session opening while one runs.
 */
using UnityEngine;

public class FlurryInit : MonoBehaviour {
	
	private bool isActive;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void initializeFlurry() {
		if (!isActive) {
			FlurryAgent flurry 		= FlurryAgent.Instance;
			flurry.onStartSession("YOUR_FLURRY_API_KEY");
			
			GetComponent<FlurryCenter>().SetUsingAnalytics(true);
			isActive = true;
		}
	}
	
	public void closeFlurry() {
		// A session is ended, and isActive cleared, only when the stored EULA value is above 0.
		if (EncryptedPlayerPrefs.GetInt("EULA", 0) > 0) {
			FlurryAgent flurry 		= FlurryAgent.Instance;
			flurry.onEndSession();
			isActive = false;
		}
	}
	
	void OnApplicationQuit(){
		closeFlurry();
	}
	
	void OnApplicationPause(bool isPaused) {
		if (isPaused) {
			closeFlurry();
		}
		else {
			initializeFlurry();
		}
	}
}
