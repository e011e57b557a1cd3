/*
 * Stores the cross-play service chosen on a slider and starts Google Play sign-in when needed.
 */
using UnityEngine;

public class CrossplaySlider : MonoBehaviour {

	void OnEnable(){
		GetComponent<UISlider>().sliderValue = 0;
	}

	void OnSliderChange(){
		// The cast truncates, so only a slider value of exactly 1 stores 1; a value of 0.9 stores
		// 0.
		int selected = (int)GetComponent<UISlider>().sliderValue;
		EncryptedPlayerPrefs.SetInt("crossPlayService", selected);
		GooglePlaySignIn();
	}

	void GooglePlaySignIn(){
		int slider = EncryptedPlayerPrefs.GetInt("crossPlayService", 0);
		int loginAndroid = EncryptedPlayerPrefs.GetInt("iosLoginGooglePlay", 0);

		// Sign-in starts only when service 1 is chosen and iosLoginGooglePlay is still 0;
		// initialization is sent before the sign-in message.
		if (slider == 1 && loginAndroid == 0) {
			GameObject.Find("GooglePlay").SendMessage("initializeGooglePlayServices");
			GameObject.Find("GooglePlay").SendMessage("SignInGooglePlayIos");
		}
	}
}
