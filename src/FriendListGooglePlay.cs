/*
 * Google Play quick-match button. With internet, an authenticated user gets crossPlayService set
 * to 1, a match search through FindMatch(0) on the "Connection" object, and the invite window
 * closed; an unauthenticated user is sent to sign-in with the window left open. Offline, a sign-in
 * info label is shown and the window closes.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class FriendListGooglePlay : MonoBehaviour {

	private bool isClicked;

	void OnClick(){
		
		if(TestConnection.TestInternetConnection()) {
			GooglePlayConnectOrPlayMatch();
		}else{
		    GameObject.Find("MenuPrefs").SendMessage("ChangeLabelGplaySignInInfo");
			DeactivateInviteWindow();
		}	
		

	}

	void GooglePlayConnectOrPlayMatch(){		
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			// Stored before the search; CancelRematch leaves the Play Games room only when this
			// value is 1.
			EncryptedPlayerPrefs.SetInt("crossPlayService", 1);
			GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>().FindMatch(0);
			DeactivateInviteWindow();
			
		} else if(!PlayGamesPlatform.Instance.IsAuthenticated()){
			GameObject.Find("GooglePlay").SendMessage("SignInAndroidInvite");
		}
	}

	/// <summary>
	/// Hides all siblings, this button included, then sends OnWindowClose up the hierarchy without
	/// requiring a receiver.
	/// </summary>
	void DeactivateInviteWindow() {
		Transform parent = transform.parent;

		for (int i = 0; i < parent.childCount; i++) {
			parent.GetChild(i).gameObject.SetActive(false);
		}

		SendMessageUpwards("OnWindowClose", SendMessageOptions.DontRequireReceiver);
	}
}
