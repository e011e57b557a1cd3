using UnityEngine;

/// <summary>
/// On the "MenuPrefs" object: signs the player in to Game Center when the Game Center login window
/// asks (iOS).
/// </summary>
public class GameCenterInit : MonoBehaviour {
	
	void SignInGamecenter() {
		Debug.Log("GameCenterInit - Game Center sign-in asked");
	}
}
