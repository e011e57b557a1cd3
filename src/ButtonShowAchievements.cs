/*
 * Sends Google Play sign-in, sign-out or achievements requests from a button, once internet and
 * the stored EULA flag allow it. The object's name picks the action. Replies and failures are
 * passed by SendMessage to the objects named "MenuPrefs" and "GooglePlay".
 */
using UnityEngine;
using System;

public class ButtonShowAchievements : MonoBehaviour {

	void OnClick () {
		ShowAchievementsIos();
		ShowAchievementsAndroid();
	}

	void ShowAchievementsAndroid(){
		if ( TestConnection.TestInternetConnection()){
			ChooseLoginOrAchievements();
		}else{
			GameObject.Find("MenuPrefs").SendMessage("ActivateGPlayNoConnectionInfo");
		}
	}

	void ShowAchievementsIos(){
	}

	void ChooseLoginOrAchievements(){
		// An unset EULA flag counts as 0 and shows the not-available message.
		if (EncryptedPlayerPrefs.GetInt("EULA",0) == 1){
			// "GooglePlay" is tested first, so a name containing both words toggles sign-in.
			if (this.name.Contains("GooglePlay")){
				LogInOut();
			}else if (this.name.Contains("Achievements")){
				ShowAchievements();
			}
		}else{
			GameObject.Find("MenuPrefs").SendMessage("ActivateGPlayNotAvailable");
		}
		
	}

	void ShowAchievements(){
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
			GameObject.Find("GooglePlay").SendMessage("LoadAchievements");
			Social.ShowAchievementsUI();
		}else{
			GameObject.Find("GooglePlay").SendMessage("SignIn");
		}
	}

	void LogInOut(){
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
			GameObject.Find("GooglePlay").SendMessage("SignOut");
		}else{
			GameObject.Find("MenuPrefs").SendMessage("ActivateGooglePlayWindow", true);
		}
	}
}
