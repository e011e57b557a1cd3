using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// On "FacebookGO", beside WeeklyChallenge. The weekly challenge's leaderboard: four AI players
/// (their scores come from WeeklyChallenge, which raises them week by week), the friends' scores
/// of the game's Facebook leaderboard and the player's best score of the week ("fbscore"). It
/// stores the player's place as "leaderboardPosition", which WeeklyChallenge pays out when the week
/// ends, and in survival shows the top ten on the end panel: each child of SurvivalUI's wcPlayers
/// is a row with "Name" and "Score" labels, each child label of wcPrizes a prize, in place order.
/// </summary>
public class FacebookLeaderboard : MonoBehaviour {

	// First-week scores of the AI players, handed to WeeklyChallenge as its defaults.
	private const int defaultFirstScore = 40000;
	private const int defaultSecondScore = 25000;
	private const int defaultThirdScore = 15000;
	private const int defaultFourthScore = 10000;
	private static readonly string[] aiNames = { "Ken", "Yoko", "Yu", "Mr. Tee" };

	private const int topTen = 10;
	/// <summary>
	/// Seconds the end panel waits for the scores before it shows the no-connection state.
	/// </summary>
	private const float timeoutSeconds = 15f;

	private class Entry {
		public string name;
		public long score;
		public bool isPlayer;
	}

	private WeeklyChallenge weeklyChallenge;
	private int[] aiScores;

	void Start() {
		weeklyChallenge = GetComponent<WeeklyChallenge>();
		weeklyChallenge.DefaultAiScores(defaultFirstScore, defaultSecondScore, defaultThirdScore, defaultFourthScore);
		// Until the main menu hands this week's scores, the first week's are used.
		SetAiScores(defaultFirstScore, defaultSecondScore, defaultThirdScore, defaultFourthScore);
	}

	public void SetAiScores(int first, int second, int third, int fourth) {
		aiScores = new int[] { first, second, third, fourth };
	}

	/// <summary>
	/// At the end of a survival run the run's score becomes the week's best if it is higher, and
	/// the challenge timer then asks for the scores (or the offline state). In the menu only the
	/// place is worked out.
	/// </summary>
	public void ShowTopTenFacebook() {
		GameObject gameState = GameObject.Find("GameState");
		if (gameState != null && gameState.GetComponent<PuntosSurvival>() != null) {
			SaveWeeklyScore(gameState.GetComponent<PuntosSurvival>().GetScore());
			weeklyChallenge.ActivateChallengeTimer();
		} else {
			SetScores();
		}
	}

	/// <summary>
	/// Friends' scores are loaded only with a Facebook session; without one the player is ranked
	/// against the AI players alone.
	/// </summary>
	public void SetScores() {
		if (FB.IsLoggedIn) {
			FB.API("/app/scores", HttpMethod.GET, OnScoresLoaded);
		} else {
			ShowScores(new List<Entry>(), "PLAYER");
		}
	}

	public void SetOffline() {
		SurvivalUI survivalUI = FindSurvivalUI();
		if (survivalUI == null)
			return;
		survivalUI.ShowLoadingAnimation(false);
		survivalUI.ShowWeeklyChallengeUI(false);
		survivalUI.ShowWeeklyChallengeNoConnectionUI(true);
		survivalUI.ShowOfflineTime();
	}

	/// <summary>
	/// After a Facebook log-in on the end panel: the countdown replaces the "connect" text and the
	/// scores are loaded again, now with the friends.
	/// </summary>
	public void RefreshLeaderboardUi() {
		SurvivalUI survivalUI = FindSurvivalUI();
		if (survivalUI == null) {
			SetScores();
			return;
		}
		survivalUI.RemoveTimeLocalization();
		weeklyChallenge.ActivateChallengeTimer();
	}

	void StartTimeout() {
		CancelInvoke("LeaderboardTimeout");
		Invoke("LeaderboardTimeout", timeoutSeconds);
	}

	void FinishTimeout() {
		CancelInvoke("LeaderboardTimeout");
	}

	void LeaderboardTimeout() {
		Debug.Log("FacebookLeaderboard - no scores in " + timeoutSeconds + " s, showing offline");
		SetOffline();
	}

	void SaveWeeklyScore(long score) {
		if (score > int.MaxValue)
			score = int.MaxValue;
		if (score <= EncryptedPlayerPrefs.GetInt("fbscore", 0))
			return;
		EncryptedPlayerPrefs.SetInt("fbscore", (int)score);
		// Friends see the week's best through the game's Facebook scores.
		if (FB.IsLoggedIn) {
			Dictionary<string, string> scoreParams = new Dictionary<string, string>() { { "score", score.ToString() } };
			FB.API("/me/scores", HttpMethod.POST, OnScorePosted, scoreParams);
		}
	}

	void OnScorePosted(IGraphResult result) {
		Debug.Log("FacebookLeaderboard - weekly score posted: " + result.RawResult);
	}

	void OnScoresLoaded(IGraphResult result) {
		List<Entry> friends = new List<Entry>();
		string playerName = "PLAYER";
		if (string.IsNullOrEmpty(result.Error)) {
			string ownId = AccessToken.CurrentAccessToken.UserId;
			List<object> data = result.ResultDictionary["data"] as List<object>;
			foreach (object item in data) {
				Dictionary<string, object> row = item as Dictionary<string, object>;
				Dictionary<string, object> user = row["user"] as Dictionary<string, object>;
				string name = user.ContainsKey("name") ? (string)user["name"] : (string)user["id"];
				// The player's own entry gives only the name; the week's score is kept here.
				if ((string)user["id"] == ownId) {
					playerName = name;
					continue;
				}
				Entry friend = new Entry();
				friend.name = name;
				friend.score = System.Convert.ToInt64(row["score"]);
				friends.Add(friend);
			}
		} else {
			Debug.Log("FacebookLeaderboard - friends' scores not loaded: " + result.Error);
		}
		ShowScores(friends, playerName);
	}

	void ShowScores(List<Entry> ranking, string playerName) {
		for (int i = 0; i < aiScores.Length; i++) {
			Entry ai = new Entry();
			ai.name = aiNames[i];
			ai.score = aiScores[i];
			ranking.Add(ai);
		}
		Entry player = new Entry();
		player.name = playerName;
		player.score = EncryptedPlayerPrefs.GetInt("fbscore", 0);
		player.isPlayer = true;
		ranking.Add(player);

		// Highest first; the player ranks after anyone with the same score.
		ranking.Sort(delegate(Entry a, Entry b) {
			if (a.score != b.score)
				return b.score.CompareTo(a.score);
			return a.isPlayer.CompareTo(b.isPlayer);
		});
		int position = ranking.IndexOf(player) + 1;
		EncryptedPlayerPrefs.SetInt("leaderboardPosition", position);
		Debug.Log("FacebookLeaderboard - place " + position + " of " + ranking.Count + " with " + player.score);

		SurvivalUI survivalUI = FindSurvivalUI();
		if (survivalUI != null) {
			ShowLeaderboardUi(survivalUI, ranking);
		}
	}

	void ShowLeaderboardUi(SurvivalUI survivalUI, List<Entry> ranking) {
		survivalUI.ShowLoadingAnimation(false);
		survivalUI.ShowWeeklyChallengeNoConnectionUI(false);
		survivalUI.ShowWeeklyChallengeUI(true);

		Transform rows = survivalUI.wcPlayers.transform;
		for (int i = 0; i < rows.childCount; i++) {
			GameObject row = rows.GetChild(i).gameObject;
			if (i < ranking.Count && i < topTen) {
				row.SetActive(true);
				row.transform.FindChild("Name").GetComponent<UILabel>().text = ranking[i].name;
				row.transform.FindChild("Score").GetComponent<UILabel>().text = survivalUI.ChangeScoreFormat(ranking[i].score);
			} else {
				row.SetActive(false);
			}
		}

		Transform prizes = survivalUI.wcPrizes.transform;
		for (int i = 0; i < prizes.childCount; i++) {
			UILabel prize = prizes.GetChild(i).GetComponent<UILabel>();
			if (prize != null)
				prize.text = weeklyChallenge.GetPrizeValue(i + 1).ToString();
		}
	}

	/// <summary>
	/// The end panel's UI exists only in the survival scene.
	/// </summary>
	SurvivalUI FindSurvivalUI() {
		GameObject gameState = GameObject.Find("GameState");
		if (gameState == null || gameState.GetComponent<PuntosSurvival>() == null)
			return null;
		return gameState.GetComponent<SurvivalUI>();
	}
}
