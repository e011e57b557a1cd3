/*
 * Reports the survival score to Google Play when the button starts and restyles the button. On
 * click it opens the survival leaderboard if internet is reachable and the player is signed in.
 */
using UnityEngine;
using GooglePlayGames;

public class ButtonShowLeaderboards : MonoBehaviour {

	private long score;

	// Use this for initialization
	void Start () {
		ReportScoreToLeaderboard();
	}

	void OnClick () {
		if ((TestConnection.TestInternetConnection())){
			ShowLeaderboards();
		}else{
			ShowNoConnectionInfo();
		}
	}

	void ReportScoreToLeaderboard(){
		score = GameObject.Find("GameState").GetComponent<PuntosSurvival>().GetScore();
		// The long score is cast to int before the message is sent.
		GameObject.Find("GooglePlay").SendMessage("ReportScoreToLeaderboard",(int)score);
		ChangeSprite();
	}

	void ShowNoConnectionInfo(){
		 GameObject.Find("GameState").GetComponent<SurvivalUI>().ActivateNoConnectionInfo();
	}
	
	void ShowLeaderboards(){
		ShowLeaderboardAndroid();
	}
	
	void ShowLeaderboardAndroid(){
		// Without sign-in the click does nothing; no sign-in prompt is raised.
		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
			GameObject.Find("GooglePlay").SendMessage("ShowSurvivalScoreLeaderboard");
		}
	}

	void ChangeSprite () {
		UISprite ButBack = this.transform.FindChild("ButBack").GetComponent<UISprite>() as UISprite;
		Transform Background   = this.transform.FindChild("ButBack") as Transform;
		ButBack.spriteName = "games_leaderboards_green";
		// Keeps the current z scale and sets only x and y.
		Background.localScale = new Vector3(34.59131f,27.38478f,Background.localScale.z);
	}
}
