using UnityEngine;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// On GameState in survival. Loads the friends' scores of the game's Facebook leaderboard, so
/// PuntosSurvival can show the next friend to beat: FriendScores in ascending order, and the name
/// that goes with a score.
/// </summary>
public class Leaderboard : MonoBehaviour {

	private long[] friendScores;
	private Dictionary<long, string> aliases = new Dictionary<long, string>();

	/// <summary>
	/// Null until the scores arrive; PuntosSurvival checks for that.
	/// </summary>
	public long[] FriendScores {
		get { return friendScores; }
	}

	void Awake() {
		// The player's own score is not a friend's; without a Facebook session there are no
		// friends to load.
		if (FB.IsLoggedIn) {
			FB.API("/app/scores", HttpMethod.GET, OnScoresLoaded);
		}
	}

	void OnScoresLoaded(IGraphResult result) {
		if (!string.IsNullOrEmpty(result.Error)) {
			Debug.Log("Leaderboard - friends' scores not loaded: " + result.Error);
			return;
		}

		List<long> scores = new List<long>();
		string ownId = AccessToken.CurrentAccessToken.UserId;
		List<object> data = result.ResultDictionary["data"] as List<object>;
		foreach (object entry in data) {
			Dictionary<string, object> row = entry as Dictionary<string, object>;
			Dictionary<string, object> user = row["user"] as Dictionary<string, object>;
			if ((string)user["id"] == ownId)
				continue;
			long score = System.Convert.ToInt64(row["score"]);
			scores.Add(score);
			// Two friends with the same score show the first one's name.
			if (!aliases.ContainsKey(score) && user.ContainsKey("name"))
				aliases[score] = (string)user["name"];
		}
		scores.Sort();
		friendScores = scores.ToArray();
	}

	public string GetScoreAlias(long score) {
		string alias;
		if (aliases.TryGetValue(score, out alias))
			return alias;
		return string.Empty;
	}
}
