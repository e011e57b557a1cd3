// Stand-in for Google Play Games services' platform (GooglePlayGames.PlayGamesPlatform) and its
// client configuration: sign-in signs in a local user whose name and id are settings of the
// stand-in; achievements, increments and scores are kept in memory by the engine's Local social
// platform and answered; real-time rooms and Nearby have no peer (see Multiplayer.cs, Nearby.cs).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		static PlayGamesPlatform instance;

		public static PlayGamesPlatform Instance {
			get {
				if (instance == null) instance = new PlayGamesPlatform();
				return instance;
			}
		}

		public static bool DebugLogEnabled { get; set; }

		/// <summary>The Nearby client; null until InitializeNearby has run.</summary>
		public static INearbyConnectionClient Nearby { get; private set; }

		/// <summary>The local user that Authenticate signs in (settings of the stand-in).</summary>
		public string UserDisplayName = "Player";
		public string UserId = "local_player";

		/// <summary>Achievements set up on the service with their total steps, by id (1 for a standard one); an id not listed completes in one step.</summary>
		public readonly Dictionary<string, int> TotalSteps = new Dictionary<string, int>();
		/// <summary>Steps reported so far, by achievement id.</summary>
		public readonly Dictionary<string, int> Steps = new Dictionary<string, int>();

		public PlayGamesClientConfiguration Configuration { get; private set; }
		public RealTimeMultiplayerClient RealTime { get; private set; }

		bool authenticated;

		PlayGamesPlatform()
		{
			Configuration = PlayGamesClientConfiguration.DefaultConfiguration;
			RealTime = new RealTimeMultiplayerClient(this);
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance.Configuration = configuration;
			Log("initialized");
		}

		/// <summary>Makes the platform the active social platform (Social.Active).</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			Log("activated");
			return Instance;
		}

		public static void InitializeNearby(Action<INearbyConnectionClient> callback)
		{
			if (Nearby == null) Nearby = new NearbyConnectionClient();
			Log("Nearby initialized");
			if (callback != null) callback(Nearby);
		}

		public override bool Authenticated { get { return authenticated; } }

		public void Authenticate(Action<bool> callback)
		{
			Authenticate(callback, false);
		}

		public void Authenticate(Action<bool> callback, bool silent)
		{
			authenticated = true;
			Debug.Log("PlayGames: signed in as " + UserDisplayName + " (" + UserId + ")" + (silent ? ", silently" : ""));
			if (callback != null) callback(true);
		}

		public bool IsAuthenticated()
		{
			return authenticated;
		}

		public void SignOut()
		{
			authenticated = false;
			Debug.Log("PlayGames: signed out");
		}

		public string GetUserDisplayName()
		{
			return authenticated ? UserDisplayName : string.Empty;
		}

		/// <summary>Adds steps to an incremental achievement; its progress is steps over total steps.</summary>
		public void IncrementAchievement(string achievementId, int steps, Action<bool> callback)
		{
			if (!authenticated) {
				if (callback != null) callback(false);
				return;
			}
			int done;
			Steps.TryGetValue(achievementId, out done);
			done += steps;
			Steps[achievementId] = done;
			int total;
			if (!TotalSteps.TryGetValue(achievementId, out total)) total = 1;
			Debug.Log("PlayGames: achievement " + achievementId + " at step " + done + " of " + total);
			ReportProgress(achievementId, Math.Min(100.0, 100.0 * done / total), callback);
		}

		/// <summary>The service lists every achievement set up for the game (TotalSteps), earned or not; it answers at the next frame.</summary>
		public override void LoadAchievements(Action<IAchievement[]> callback)
		{
			if (authenticated)
				foreach (string id in TotalSteps.Keys)
					if (!achievements.ContainsKey(id)) achievements[id] = new Achievement { id = id };
			EngineLoop.Answer(() => base.LoadAchievements(callback));
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Debug.Log("PlayGames: leaderboard " + leaderboardId + " shown");
		}

		internal static void Log(string message)
		{
			if (DebugLogEnabled) Debug.Log("PlayGames: " + message);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public static readonly PlayGamesClientConfiguration DefaultConfiguration = new Builder().Build();

		/// <summary>Where the service would hand an invitation received while the game runs; the host may call it.</summary>
		public InvitationReceivedDelegate InvitationDelegate { get; private set; }

		public class Builder
		{
			InvitationReceivedDelegate invitationDelegate;

			public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
			{
				this.invitationDelegate = invitationDelegate;
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { InvitationDelegate = invitationDelegate };
			}
		}
	}
}
