/*
 * Sends stored player statistics to four Google Play Games leaderboards through Unity's Social
 * API, and opens the survival-score leaderboard UI. UploadScores reads all four values from
 * EncryptedPlayerPrefs and passes each one through ReportScore. The single-metric methods send one
 * value each, and only when PlayGamesPlatform reports a signed-in user. Results arrive later in
 * callbacks that only log.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;
public class GooglePlayLeaderboards : MonoBehaviour {
	//Survival Score
	private const string SURVIVAL_SCORE_ID = "YOUR_SURVIVAL_SCORE_LEADERBOARD_ID";
	//Survival Multiplier
	private const string SURVIVAL_MULTIPLIER_ID = "YOUR_SURVIVAL_MULTIPLIER_LEADERBOARD_ID";
	//Survival Hits
	private const string SURVIVAL_HITS_ID = "YOUR_SURVIVAL_HITS_LEADERBOARD_ID";
	//Online Rank
	private const string ONLINE_RANK_ID = "YOUR_ONLINE_RANK_LEADERBOARD_ID";

	private void UploadScores () {
		// The survival record is stored as a string with a default of "0". long.Parse throws
		// FormatException if the stored text is not an integer, and then none of the four reports
		// is sent.
		string survivalScore = EncryptedPlayerPrefs.GetString("record", "0");
		long intSurvivalScore = long.Parse (survivalScore);
		// Missing keys return 0, so a fresh install reports zeros.
		int survivalMultiplier = EncryptedPlayerPrefs.GetInt ("SurvivalMultiplier", 0);
		int survivalHits = EncryptedPlayerPrefs.GetInt ("SurvivalHits", 0);
		int onlineRank = EncryptedPlayerPrefs.GetInt ("playerranking", 0);
		ReportScore (intSurvivalScore, SURVIVAL_SCORE_ID);
		ReportScore (survivalMultiplier, SURVIVAL_MULTIPLIER_ID);
		ReportScore (survivalHits, SURVIVAL_HITS_ID);
		ReportScore (onlineRank, ONLINE_RANK_ID);
	}

	private void ReportScore(long score, string leaderboardId) {
		// The outcome arrives later through the callback. leaderboardId is captured so the log
		// names the board that answered.
		Social.ReportScore (score, leaderboardId, delegate (bool success) {
			if (success) {
				//Report Successfully
				Debug.Log("Leaderboard id: + " + leaderboardId + " reportado");
			} else {
				//Report Failed
				Debug.Log("Falla en el reporte del leaderboard, id: + " + leaderboardId);
			}
		});
	}

	//SURVIVAL SCORE
	private void ReportScoreToLeaderboard(int score) {
		// When no user is signed in, the report is skipped silently and is not kept for later.
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			Social.ReportScore (score, SURVIVAL_SCORE_ID, delegate(bool success) {
				if (success) {
					//Report Successfully
					Debug.Log("Leaderboard id: + YOUR_SURVIVAL_SCORE_LEADERBOARD_ID reportado");
				} else {
					//Report Failed
					Debug.Log("Falla en el reporte del leaderboard, id: + YOUR_SURVIVAL_SCORE_LEADERBOARD_ID");
				}
			});
		}
	}

	//SURVIVAL ROUND HITS
	private void ReportHitsToLeaderboard(int hits) {
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			Social.ReportScore (hits, SURVIVAL_HITS_ID, delegate(bool success) {
				if (success) {
					//Report Successfully
					Debug.Log("Leaderboard id: + YOUR_SURVIVAL_HITS_LEADERBOARD_ID reportado");
				} else {
					//Report Failed
					Debug.Log("Falla en el reporte del leaderboard, id: + YOUR_SURVIVAL_HITS_LEADERBOARD_ID");
				}
			});
		}
	}
	
	//SURVIVAL ROUND MULTIPLIER
	private void ReportMultiplierToLeaderboard(int multiplier) {
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
			Social.ReportScore (multiplier, SURVIVAL_MULTIPLIER_ID, delegate(bool success) {
				if (success) {
					//Report Successfully
					Debug.Log("Leaderboard id: + YOUR_SURVIVAL_MULTIPLIER_LEADERBOARD_ID reportado");
				} else {
					//Report Failed
					Debug.Log("Falla en el reporte del leaderboard, id: + YOUR_SURVIVAL_MULTIPLIER_LEADERBOARD_ID");
				}
			});
		}
	}

	private void ShowSurvivalScoreLeaderboard() {
		((PlayGamesPlatform) Social.Active).ShowLeaderboardUI (SURVIVAL_SCORE_ID);
	}

	public string GetSurvivalScoreLeaderboardId () {
		return SURVIVAL_SCORE_ID;
	}
}
