/*
 * Counts main menu openings in encrypted prefs and, on the fifth, offers the Google Play window.
 */
using UnityEngine;

public class MainMenuOpenCount : MonoBehaviour {

	void OnLevelWasLoaded () {
	}

	void IncreaseCount() {
		int count = EncryptedPlayerPrefs.GetInt("MainMenuCount", 0);
        EncryptedPlayerPrefs.SetInt("MainMenuCount", count+1);
		ShowGooglePlayWindow();
	}

	void ShowGooglePlayWindow() {
		// Requires count 5, the EULA flag at 1 and iosLoginGooglePlay still 0.
		if (EncryptedPlayerPrefs.GetInt("MainMenuCount", 0) == 5 
            && EncryptedPlayerPrefs.GetInt("EULA", 0) == 1
            && EncryptedPlayerPrefs.GetInt("iosLoginGooglePlay", 0) == 0) {
			if (EncryptedPlayerPrefs.GetInt("newPaddleAlert", 0) == 0) {
				GameObject.Find("MenuPrefs").SendMessage("ActivateGooglePlayWindowIos", true);
			}else{
				// While a new-paddle alert is pending the count drops back to 4, so the next
				// IncreaseCount reaches 5 again and retries the offer.
				EncryptedPlayerPrefs.SetInt("MainMenuCount", 4);
			}
		}
	}
}
