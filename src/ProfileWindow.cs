using UnityEngine;
using Facebook.Unity;

public class ProfileWindow : MonoBehaviour {
	public UILabel playerName;
	public UILabel survivalRank;
	public UILabel multiplayerRank;
	public UILabel ballsHit;
	public UILabel pointsScored;
	public UILabel onlineStreak;
	public UILabel targetsHit;
	public UILabel timePlayed;
	public UILabel totalWins;
	public UILocalize label;
	public GameObject gamecenterButtons, googleplayButtons;
	#region Methods

	void OnEnable () {
		InitializeProfileWindow ();
	}

	void InitializeProfileWindow () {
		SetSurvivalRank ();
		SetMultiplayerRank ();
		SetBallsHit ();
		SetPointsScored ();
		SetWinningStreak ();
		SetTargetsHit ();
		SetTimePlayed ();
		SetGamesWon ();
		SetPlayerName ();

		ChangeServiceButton ();
	}

	void SetPlayerName () {
		#if UNITY_ANDROID
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
			playerName.text = TrimAlias (GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName ().ToUpper ());
		} else {
			playerName.text = "PLAYER";
		}
		#endif
	}	

	string TrimAlias (string name){
		string result;
		int length = name.Length;
		if (length > 17) {
			result = name.Substring (0, 17) + "...";
		} else {
			result = name;
		}
		return result;
	}

	//Control the promted service button 
	void ChangeServiceButton (){
		//if age > 13
		if (EncryptedPlayerPrefs.GetInt ("EULA", 0) > 0) {
			//hide the gamecenter button
			gamecenterButtons.transform.localScale = Vector3.zero;
			gamecenterButtons.transform.localPosition = new Vector3(-1024f, 0 ,0);
			//activate Google Play
			googleplayButtons.SetActive(true);
			gamecenterButtons.SetActive(false);
			//choose the corresponding logout/login label 
			ChangeGooglePlayButtonLabel();
			ChangeFacebookLabel ();
			ChangeFacebookLogoutButton();
			ChangeGplayAchievementsButton ();
		} else {
			//deactivate gamecenter button
			print("Age < 13, deactivating services");
			gamecenterButtons.SetActive(false);
			googleplayButtons.SetActive(false);
		}
	}

	void ChangeFacebookLabel () {
		if (googleplayButtons.activeInHierarchy) {
			UILocalize label = googleplayButtons.transform.FindChild("Button_Facebook/Label").GetComponent<UILocalize>();
			if (FacebookInit.isInit && FB.IsLoggedIn){
				label.key = "SocialFacebookInvite";
				label.Localize();
			} else if (FacebookInit.isInit && !FB.IsLoggedIn){
				label.key = "SocialFacebook";
				label.Localize();
			}
		}
	}

	void ChangeGamecenterButtonLabel (){
	}

	void ChangeGooglePlayButtonLabel () {
		if (googleplayButtons.activeInHierarchy){
			#if UNITY_ANDROID
			UILocalize label = googleplayButtons.transform.FindChild("Button_GooglePlay/Label").GetComponent<UILocalize>();
			if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
				label.key = "SocialGooglePlayOut";
				label.Localize();
			}
			else {
				label.key = "SocialGooglePlay";
				label.Localize();
			}
			#endif
		}
	}

	/*Profile stats reader*/
	// Survival
	void SetSurvivalRank () {
		string survivalRankString;
		string record = EncryptedPlayerPrefs.GetString ("record", "0");
		long survivalRankNumber = long.Parse(record);
		survivalRankString = LocalizeLabel("RankSurv") + "   ";
		survivalRankString += survivalRankNumber.ToString();
		survivalRank.text = survivalRankString;
	}
	//Multi
	void SetMultiplayerRank () {
		string multiplayerRankString;
		int multiRANK = EncryptedPlayerPrefs.GetInt ("playerranking", 0);
		multiplayerRankString = LocalizeLabel("RankMulti") + "   ";
		multiplayerRankString += multiRANK.ToString ();
		multiplayerRank.text = multiplayerRankString;
	}

	//Balls
	void SetBallsHit () {
		string ballsHitString;
		int totalBallsHit = EncryptedPlayerPrefs.GetInt ("totalBallHits", 0);
		ballsHitString = LocalizeLabel("Balls") + " ";
		ballsHitString += totalBallsHit.ToString ();
		ballsHit.text = ballsHitString;
	}

	//Points
	void SetPointsScored () {
		string pointsScoredString;
		int totalPointsScored = EncryptedPlayerPrefs.GetInt ("scoredPoints", 0);
		pointsScoredString = LocalizeLabel("Points") + " ";
		pointsScoredString += totalPointsScored.ToString ();
		pointsScored.text = pointsScoredString;
	}

	//Online streak
	void SetWinningStreak () {
		string onlineStreakString;
		int onlineMaxStreak = EncryptedPlayerPrefs.GetInt ("maxOnlineStreak", 0);
		onlineStreakString = LocalizeLabel("Streak") + " ";
		onlineStreakString += onlineMaxStreak.ToString ();
		onlineStreak.text = onlineStreakString;
	}

	//Targets
	void SetTargetsHit () {
		string targetsHitString;
		int seasonsPassed = EncryptedPlayerPrefs.GetInt ("totalTargets", 0);
		targetsHitString = LocalizeLabel("Targets") + " ";
		targetsHitString += seasonsPassed.ToString ();
		targetsHit.text = targetsHitString;
	}
	
	//Time
	void SetTimePlayed () {
		System.TimeSpan playTimeSpan;
		string timePlayedString;
		float elapsedTime = EncryptedPlayerPrefs.GetFloat ("elapsedTime", 0) + Time.time;
		playTimeSpan = System.TimeSpan.FromSeconds(elapsedTime);
		timePlayedString = LocalizeLabel("Time") + " ";
		timePlayedString += string.Format("{0:D2}h {1:D2}m", (long)playTimeSpan.TotalHours,playTimeSpan.Minutes);
		timePlayed.text = timePlayedString;
	}
	
	//Wins
	void SetGamesWon () {
		string winsString,winsOverString;
		int totalWinsNumber;
		int gamesWon = EncryptedPlayerPrefs.GetInt ("gamesWon", 0);
		int gamesLost = EncryptedPlayerPrefs.GetInt ("gamesLost", 0);
		totalWinsNumber = gamesWon + gamesLost;
		winsString = LocalizeLabel("Wins") + " ";
		winsOverString = " " + LocalizeLabel("WinsOf") + " ";
		winsString = winsString + gamesWon.ToString() + winsOverString + totalWinsNumber.ToString();
		totalWins.text = winsString;
	}

	string LocalizeLabel(string category){
		string key = "Profile_" + category;
		label.key = key;
		label.Localize();
		return label.gameObject.GetComponent<UILabel>().text;
	}

	void ChangeFacebookLogoutButton (){
		GameObject targetButton = GameObject.Find("Button_Facebook_Out");
		UITexture texture = targetButton.transform.FindChild("Back").GetComponent<UITexture>();
		//activate button only if loged in
		if (FB.IsLoggedIn){
			targetButton.GetComponent<Collider>().enabled = true;
			texture.material.color = new Color(1f,1f,1f,1f);
		} else {
			targetButton.GetComponent<Collider>().enabled = false;
			texture.material.color = new Color(0.2f,0.2f,0.2f,1f);
		}
	}

	void ChangeGplayAchievementsButton () {
		GameObject targetButton = googleplayButtons.transform.FindChild("Button_Achievements").gameObject;
		UITexture texture = targetButton.transform.FindChild("Back").GetComponent<UITexture>();
		UILabel label = targetButton.transform.FindChild("Label").GetComponent<UILabel>();
		//activate button only if loged in
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
			targetButton.GetComponent<Collider>().enabled = true;
			texture.material.color = new Color(1f,1f,1f,1f);
			label.color = Color.black;
			label.alpha = 0.46f;
		} else {
			targetButton.GetComponent<Collider>().enabled = false;
			texture.material.color = new Color(0.2f,0.2f,0.2f,1f);
			label.color = new Color(1f,1f,1f,.46f);
		}
	}

	#endregion
}
