using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// On the "GooglePlay" object, beside GooglePlayAchievments, GooglePlayLeaderboards and
/// GooglePlayInvitationListener. Starts Google Play Games services once consent is given and
/// signs the player in and out when asked. A sign-in shows its result on the Google Play logo and
/// then sends what was earned while signed out; a sign-out shows its notice.
/// </summary>
public class GooglePlayInit : MonoBehaviour {

	private bool isInitialized;

	void initializeGooglePlayServices() {
		// EulaInit and the cross-play slider may both ask; the services start once.
		if (isInitialized)
			return;
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.WithInvitationDelegate(GetComponent<GooglePlayInvitationListener>().OnInvitationReceived)
			.Build();
		PlayGamesPlatform.InitializeInstance(config);
		// Achievements and leaderboards go through Social.Active, which must be Play Games.
		PlayGamesPlatform.Activate();
		isInitialized = true;
		Debug.Log("GooglePlayInit - Google Play Games services started");
	}

	void SignIn() {
		PlayGamesPlatform.Instance.Authenticate(OnSignIn);
	}

	void SignOut() {
		PlayGamesPlatform.Instance.SignOut();
		GameObject.Find("MenuPrefs").SendMessage("ActivateGPlaySignOutInfo");
	}

	/// <summary>
	/// Sign-in asked for by the friend invite button: once signed in, the invitation screen opens
	/// as it would have for a signed-in player.
	/// </summary>
	void SignInAndroidInvite() {
		PlayGamesPlatform.Instance.Authenticate(delegate(bool success) {
			OnSignIn(success);
			if (success) {
				EncryptedPlayerPrefs.SetInt("crossPlayService", 1);
				GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>().FindMatch(0);
				GameObject.Find("AndroidInviteFriend").GetComponent<AndroidInvite>().DeactivateWindow();
			}
		});
	}

	/// <summary>
	/// Sign-in from iOS, where Google Play is picked on the cross-play slider; a success is kept so
	/// the slider and the main menu stop asking.
	/// </summary>
	void SignInGooglePlayIos() {
		PlayGamesPlatform.Instance.Authenticate(delegate(bool success) {
			OnSignIn(success);
			if (success) {
				EncryptedPlayerPrefs.SetInt("iosLoginGooglePlay", 1);
			}
		});
	}

	void OnSignIn(bool success) {
		GooglePlayLoginLogo logo = FindObjectOfType<GooglePlayLoginLogo>();
		if (success) {
			Debug.Log("GooglePlayInit - signed in as " + PlayGamesPlatform.Instance.GetUserDisplayName());
			if (logo != null)
				logo.SendMessage("ActivateSuccess");
			// Achievements are loaded first: only those the service lists are sent again. The
			// service answers later, in the order asked, so the upload waits for its own answer.
			SendMessage("LoadAchievements");
			Social.LoadAchievements(delegate { SendMessage("UploadAchievementsCompletedOffline"); });
			SendMessage("UploadScores");
		} else {
			Debug.Log("GooglePlayInit - sign-in failed");
			if (logo != null)
				logo.SendMessage("ActivateFailure");
		}
	}
}
