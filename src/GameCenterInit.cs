using UnityEngine;

/// <summary>
/// On the "MenuPrefs" object: signs the player in to Game Center when the Game Center login window
/// asks (iOS, where Game Center is the engine's own social platform).
/// </summary>
public class GameCenterInit : MonoBehaviour {
	
	void SignInGamecenter() {
		Social.localUser.Authenticate(delegate(bool success) {
			if (success) {
				Debug.Log("GameCenterInit - signed in to Game Center as " + Social.localUser.userName);
			} else {
				Debug.Log("GameCenterInit - Game Center sign-in failed");
			}
		});
	}
}
