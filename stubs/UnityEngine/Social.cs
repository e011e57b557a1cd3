// Stand-in for the engine's Social API (UnityEngine.SocialPlatforms) with an in-memory platform:
// achievement progress and scores are kept and the callbacks answered. The Google Play stand-in
// builds on the same platform when it is activated.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress(string id, double progress, Action<bool> callback) { Active.ReportProgress(id, progress, callback); }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
		string id { get; }
		double percentCompleted { get; }
		bool completed { get; }
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
		string userName { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string id, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}

	/// <summary>A platform that keeps achievements and scores in memory.</summary>
	public class Local : ISocialPlatform
	{
		protected sealed class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100.0; } }
		}
		sealed class User : ILocalUser
		{
			public bool authenticated { get; private set; }
			public string userName { get { return authenticated ? "Player" : ""; } }
			/// <summary>
			/// Authentication always succeeds at once here, with no sign-in as on a real platform.
			/// </summary>
			public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
		}
		readonly User user = new User();
		public ILocalUser localUser { get { return user; } }
		protected readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();
		/// <summary>Every score reported, per leaderboard.</summary>
		public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public virtual bool Authenticated { get { return true; } }
		public double Progress(string id) { return achievements.TryGetValue(id, out Achievement a) ? a.percentCompleted : 0.0; }

		public void ReportProgress(string id, double progress, Action<bool> callback)
		{
			if (!Authenticated) { callback?.Invoke(false); return; }
			if (!achievements.TryGetValue(id, out Achievement a)) achievements[id] = a = new Achievement { id = id };
			a.percentCompleted = Math.Max(a.percentCompleted, Math.Min(100.0, progress));
			Debug.Log("Social: achievement " + id + " at " + a.percentCompleted + "%");
			callback?.Invoke(true);
		}
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!Authenticated) { callback?.Invoke(false); return; }
			if (!scores.TryGetValue(board, out List<long> list)) scores[board] = list = new List<long>();
			list.Add(score);
			Debug.Log("Social: score " + score + " on " + board);
			callback?.Invoke(true);
		}
		public virtual void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback?.Invoke(Authenticated ? achievements.Values.Cast<IAchievement>().ToArray() : new IAchievement[0]);
		}
		/// <summary>
		/// No UI is shown in this stub; both calls only log a line.
		/// </summary>
		public void ShowAchievementsUI() { Debug.Log("Social: achievements shown"); }
		public void ShowLeaderboardUI() { Debug.Log("Social: leaderboards shown"); }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	/// <summary>
	/// Game Center is not reached here: this is the same in-memory platform.
	/// </summary>
	public class GameCenterPlatform : Local { }
}
