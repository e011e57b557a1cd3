/*
 * Drives the game's scenes through text scripts run by Harness and checks the weekly Facebook
 * challenge, Facebook login, invites, sharing and achievements, and Google Play sign-in,
 * achievements and leaderboards. Scene scripts are built from the string constants: Start joins
 * the consent scene, the Facebook object and, optionally, the challenge components, and each test
 * appends the main menu or survival scene. Run clears Facebook and Play Games sign-in state and
 * starts a fresh session before the first script, and Harness.More continues that session step by
 * step. Clock answers the server-time request over loopback so week numbers and countdowns are
 * fixed, and Offline turns reachability off around a block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The weekly challenge, Facebook, and Google Play achievements and leaderboards.</summary>
public class SocialTests
{
	// Consent scene: the age check passes (or not), which starts Flurry and Google Play services.
	const string Consent = @"
load EULA
object EULA
add EULA EulaInit
object Flurry
add Flurry DontDestroyOnLoad
add Flurry FlurryCenter
add Flurry FlurryInit
object GooglePlay
active GooglePlay false
add GooglePlay DontDestroyOnLoad
add GooglePlay GooglePlayInvitationListener
add GooglePlay GooglePlayInit
add GooglePlay GooglePlayAchievments
add GooglePlay GooglePlayLeaderboards
active GooglePlay true
frames 2
send EULA OnAgeVerification{0} ok
frames 1
";

	// Loading_Inicial: the Facebook object, kept from here on; the challenge parts ask the server's clock.
	const string FacebookObject = @"
object FacebookGO
active FacebookGO false
add FacebookGO DontDestroyOnLoad
add FacebookGO FacebookInit
";
	/// <summary>
	/// These components are added while FacebookGO is still inactive, so they are all in place
	/// before it first wakes; the two labels are wired into FacebookInviteWeekly by reference.
	/// </summary>
	const string ChallengeParts = @"
object FacebookGO/DummyLabel
add FacebookGO/DummyLabel UILabel
add FacebookGO/DummyLabel UILocalize
object FacebookGO/ButtonLabel
add FacebookGO/ButtonLabel UILabel
add FacebookGO/ButtonLabel UILocalize
add FacebookGO ServerTime
add FacebookGO WeeklyChallenge
add FacebookGO FacebookLeaderboard
add FacebookGO FacebookInviteWeekly
set FacebookGO FacebookInviteWeekly dummyLabel @FacebookGO/DummyLabel
set FacebookGO FacebookInviteWeekly buttonLabel @FacebookGO/ButtonLabel
";
	/// <summary>
	/// Activating FacebookGO only here lets FacebookInit and, when included, the challenge parts
	/// start together; the two frames give them time to run their start-up.
	/// </summary>
	const string KeepFacebookObject = @"
active FacebookGO true
frames 2
";

	/// <summary>
	/// The menu root stays inactive while every window, label and button is created and wired, and
	/// each welcome window is switched off before the root activates, so the menu's own logic
	/// decides which window opens.
	/// </summary>
	const string MainMenu = "load MainMenu\n" + Harness.CoinNotificationPrefab + @"
object Menu
active Menu false
object Menu/MenuPrefs
add Menu/MenuPrefs WelcomeWindow
add Menu/MenuPrefs ResetProgress
object Menu/FacebookWelcome/Button_Facebook
add Menu/FacebookWelcome/Button_Facebook FacebookButton
object Menu/GooglePlayWelcome/Label01
add Menu/GooglePlayWelcome InGameWindowControl
add Menu/GooglePlayWelcome/Label01 UILabel
add Menu/GooglePlayWelcome/Label01 UILocalize
object Menu/GooglePlayWelcome/Button_Achievements
add Menu/GooglePlayWelcome/Button_Achievements ButtonShowAchievements
object Menu/ConnectionInfo/Label
add Menu/ConnectionInfo/Label UILabel
add Menu/ConnectionInfo/Label UILocalize
object Menu/WeeklyWindow/LabelTitle
object Menu/WeeklyWindow/Label
add Menu/WeeklyWindow/LabelTitle UILabel
add Menu/WeeklyWindow/LabelTitle UILocalize
add Menu/WeeklyWindow/Label UILabel
add Menu/WeeklyWindow/Label UILocalize
object Menu/Profile_Window/Android/Button_Facebook
object Menu/Profile_Window/Android/Button_Facebook_Out
object Menu/Profile_Window/Android/Button_GooglePlay
object Menu/Profile_Window/Android/Button_Achievements
add Menu/Profile_Window/Android/Button_Facebook FacebookButton
add Menu/Profile_Window/Android/Button_Facebook_Out FacebookButton
add Menu/Profile_Window/Android/Button_GooglePlay ButtonShowAchievements
add Menu/Profile_Window/Android/Button_Achievements ButtonShowAchievements
object Menu/InviteWindow/Button_Invite
object Menu/InviteWindow/Label
add Menu/InviteWindow/Button_Invite FriendFacebookRequest
object Menu/DummyLabel
add Menu/DummyLabel UILabel
add Menu/DummyLabel UILocalize
set Menu/InviteWindow/Button_Invite FriendFacebookRequest dummyLabel @Menu/DummyLabel
object Menu/GPlayLogo/Icon
add Menu/GPlayLogo GooglePlayLoginLogo
add Menu/GPlayLogo/Icon UISprite
object Menu/NotificationManager
add Menu/NotificationManager CoinNotifications
set Menu/MenuPrefs WelcomeWindow facebookWindow @Menu/FacebookWelcome
set Menu/MenuPrefs WelcomeWindow googlePlayWindow @Menu/GooglePlayWelcome
set Menu/MenuPrefs WelcomeWindow connectionInfo @Menu/ConnectionInfo
set Menu/MenuPrefs WelcomeWindow weeklyWindow @Menu/WeeklyWindow
active Menu/FacebookWelcome false
active Menu/GooglePlayWelcome false
active Menu/ConnectionInfo false
active Menu/WeeklyWindow false
active Menu/GPlayLogo/Icon false
active Menu true
frames 2
";

	// Survival scene at the end of a run of 52000 points: the run's own systems stay off;
	// the end panel holds the weekly challenge, the share and the leaderboard buttons.
	const string Survival = @"
load ""Dojo- Survival- Alex""
object Dojo
active Dojo false
object Dojo/GameState
add Dojo/GameState PuntosSurvival
add Dojo/GameState SurvivalUI
add Dojo/GameState MissionCenter
set GameState PuntosSurvival enabled false
set GameState SurvivalUI enabled false
set GameState MissionCenter enabled false
set GameState PuntosSurvival score 52000
object Dojo/PanelEnd/TimeLabel
add Dojo/PanelEnd/TimeLabel UILabel
object Dojo/PanelEnd/Loading
object Dojo/PanelEnd/NoConnection
object Dojo/PanelEnd/Players/Row1/Name
object Dojo/PanelEnd/Players/Row1/Score
object Dojo/PanelEnd/Players/Row2/Name
object Dojo/PanelEnd/Players/Row2/Score
object Dojo/PanelEnd/Players/Row3/Name
object Dojo/PanelEnd/Players/Row3/Score
object Dojo/PanelEnd/Players/Row4/Name
object Dojo/PanelEnd/Players/Row4/Score
object Dojo/PanelEnd/Players/Row5/Name
object Dojo/PanelEnd/Players/Row5/Score
object Dojo/PanelEnd/Players/Row6/Name
object Dojo/PanelEnd/Players/Row6/Score
object Dojo/PanelEnd/Players/Row7/Name
object Dojo/PanelEnd/Players/Row7/Score
add Dojo/PanelEnd/Players/Row1/Name UILabel
add Dojo/PanelEnd/Players/Row1/Score UILabel
add Dojo/PanelEnd/Players/Row2/Name UILabel
add Dojo/PanelEnd/Players/Row2/Score UILabel
add Dojo/PanelEnd/Players/Row3/Name UILabel
add Dojo/PanelEnd/Players/Row3/Score UILabel
add Dojo/PanelEnd/Players/Row4/Name UILabel
add Dojo/PanelEnd/Players/Row4/Score UILabel
add Dojo/PanelEnd/Players/Row5/Name UILabel
add Dojo/PanelEnd/Players/Row5/Score UILabel
add Dojo/PanelEnd/Players/Row6/Name UILabel
add Dojo/PanelEnd/Players/Row6/Score UILabel
add Dojo/PanelEnd/Players/Row7/Name UILabel
add Dojo/PanelEnd/Players/Row7/Score UILabel
object Dojo/PanelEnd/Prizes/First
object Dojo/PanelEnd/Prizes/Second
object Dojo/PanelEnd/Prizes/Third
add Dojo/PanelEnd/Prizes/First UILabel
add Dojo/PanelEnd/Prizes/Second UILabel
add Dojo/PanelEnd/Prizes/Third UILabel
object Dojo/PanelEnd/ConnInfo/Label
add Dojo/PanelEnd/ConnInfo/Label UILabel
add Dojo/PanelEnd/ConnInfo/Label UILocalize
object Dojo/PanelEnd/FbWeeklyWindow/Button_Post
add Dojo/PanelEnd/FbWeeklyWindow/Button_Post FacebookPostPermissions
object Dojo/PanelEnd/FbPermissionWindow
object Dojo/PanelEnd/Label_Facebook
add Dojo/PanelEnd/Label_Facebook UILabel
add Dojo/PanelEnd/Label_Facebook UILocalize
object Dojo/PanelEnd/Button_WeeklyInvite/Label
add Dojo/PanelEnd/Button_WeeklyInvite/Label UILabel
add Dojo/PanelEnd/Button_WeeklyInvite/Label UILocalize
add Dojo/PanelEnd/Button_WeeklyInvite FacebookInviteWeekly
set Dojo/PanelEnd/Button_WeeklyInvite FacebookInviteWeekly dummyLabel @Dojo/PanelEnd/Label_Facebook
set Dojo/PanelEnd/Button_WeeklyInvite FacebookInviteWeekly buttonLabel @Dojo/PanelEnd/Button_WeeklyInvite/Label
object Dojo/PanelEnd/Button_Share
add Dojo/PanelEnd/Button_Share FacebookShare
object Dojo/PanelEnd/Button_Leader/ButBack
add Dojo/PanelEnd/Button_Leader/ButBack UISprite
add Dojo/PanelEnd/Button_Leader ButtonShowLeaderboards
set GameState SurvivalUI timeLabel @Dojo/PanelEnd/TimeLabel
set GameState SurvivalUI loadingAnimation @Dojo/PanelEnd/Loading
set GameState SurvivalUI wcNoConnecton @Dojo/PanelEnd/NoConnection
set GameState SurvivalUI wcPlayers @Dojo/PanelEnd/Players
set GameState SurvivalUI wcPrizes @Dojo/PanelEnd/Prizes
set GameState SurvivalUI connInfo @Dojo/PanelEnd/ConnInfo
set GameState SurvivalUI facebookWelcome @Dojo/PanelEnd/FbWeeklyWindow
set GameState SurvivalUI fbPermissionWindow @Dojo/PanelEnd/FbPermissionWindow
active Dojo/PanelEnd/ConnInfo false
active Dojo/PanelEnd/FbWeeklyWindow false
active Dojo/PanelEnd/FbPermissionWindow false
active Dojo true
frames 1
";

	// The run's end panel asks for the weekly leaderboard (PuntosSurvival.ChangeToPanelEnd).
	const string PanelEnd = "send FacebookGO ShowTopTenFacebook\nframes 1\n";

	/// <summary>
	/// Google Play achievement id that the script name thegymleader is reported under, as the
	/// sign-in test shows through its completedUnlock key.
	/// </summary>
	const string GooglePlayGymLeader = "CgkI6-bC5fYLEAIQIA";
	/// <summary>
	/// Google Play achievement id reported for the script name fleatrainer.
	/// </summary>
	const string GooglePlayFleaTrainer = "CgkI6-bC5fYLEAIQHg";
	/// <summary>
	/// Leaderboard id that survival scores and the saved record are reported to.
	/// </summary>
	const string SurvivalScoreBoard = "YOUR_SURVIVAL_SCORE_LEADERBOARD_ID";

	/// <summary>
	/// Builds the common opening of every scenario; consent picks the age-check message and
	/// challenge decides whether the weekly challenge parts exist at all.
	/// </summary>
	static string Start(bool consent = true, bool challenge = true)
	{
		// The {0} in Consent becomes the message suffix, e.g. consent true sends
		// OnAgeVerificationCriteriaMet to EULA; without challenge, KeepFacebookObject activates a
		// FacebookGO that holds only FacebookInit.
		return string.Format(Consent, consent ? "CriteriaMet" : "CriteriaNotMet") + FacebookObject + (challenge ? ChallengeParts : "") + KeepFacebookObject;
	}

	/// <summary>Harness.Run, with the repository's Resources/ also found when the build lies outside it.</summary>
	static string Run(string script, [CallerFilePath] string file = "")
	{
		// Logging out and clearing recorded dialogs first keeps one test's Facebook session and
		// dialog history from leaking into the next.
		FB.LogOut();
		FB.Dialogs.Clear();
		// A static flag set by an earlier session would otherwise make the new FacebookInit treat
		// Facebook as already started.
		FacebookInit.isInit = false;
		// Play Games state also lives on a shared instance, so it is signed out before the new
		// session.
		PlayGamesPlatform.Instance.SignOut();
		// An empty script starts the fresh session; the real script is then run through More so
		// the resources root can be set in between.
		Harness.Run("");
		// When the configured root is missing, the search starts from this source file's folder,
		// which CallerFilePath supplies at compile time.
		if (!Directory.Exists(Resources.root)) Resources.root = Interpreter.FindResources(Path.GetDirectoryName(file));
		return Harness.More(script);
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so this throws if the label's object is inactive
	/// or absent.
	/// </summary>
	static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// Returns the localization key rather than the shown text, so assertions do not depend on
	/// translations.
	/// </summary>
	static string Key(string path) { return GameObject.Find(path).GetComponent<UILocalize>().key; }

	/// <summary>
	/// Reads the fake Facebook Graph API with a GET and returns the decoded result dictionary.
	/// </summary>
	static IDictionary<string, object> Graph(string query)
	{
		IDictionary<string, object> answer = null;
		// The answer is taken from the callback; if the callback has not run by the time FB.API
		// returns, this method returns null.
		FB.API(query, HttpMethod.GET, r => answer = r.ResultDictionary);
		return answer;
	}

	/// <summary>
	/// Runs body with no internet reachability and restores a LAN connection afterwards.
	/// </summary>
	static void Offline(Action body)
	{
		Application.internetReachability = NetworkReachability.NotReachable;
		// The finally restores reachability even when an assertion inside body fails, so later
		// tests are not left offline.
		try { body(); }
		finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
	}

	/// <summary>The game's server clock ("gettime.php") on loopback; Now is the date it answers.</summary>
	sealed class Clock : IDisposable
	{
		/// <summary>
		/// Host name the game's WWW requests use for its server; hostMap redirects it to this
		/// listener.
		/// </summary>
		const string Host = "www.game-studio.example";
		/// <summary>
		/// Serves on its own background thread while the test thread goes on driving the game.
		/// </summary>
		readonly HttpListener listener = new HttpListener();
		/// <summary>
		/// Volatile because the test thread changes the date mid-test while the server thread reads
		/// it for each request.
		/// </summary>
		public volatile string Now;

		/// <summary>
		/// Takes the date text to answer with, in the form "2015-03-02 10:15:30".
		/// </summary>
		public Clock(string now)
		{
			Now = now;
			// Binding a TcpListener to port 0 lets the OS pick a free loopback port, which is read
			// back and released for HttpListener to take.
			var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// The prefix must end with a slash for HttpListener to accept it.
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			// Background so an unfinished serve loop never keeps the process alive.
			new Thread(Serve) { IsBackground = true }.Start();
			// Registered last, after the listener is running, so no game request reaches the port
			// before it can answer.
			WWW.hostMap[Host] = "127.0.0.1:" + port;
		}

		/// <summary>
		/// Answers one request at a time until the listener stops.
		/// </summary>
		void Serve()
		{
			try
			{
				while (true)
				{
					HttpListenerContext c = listener.GetContext();
					// Only the gettime.php path gets the date; any other path gets an empty body.
					byte[] body = Encoding.UTF8.GetBytes(c.Request.Url.AbsolutePath == "/facebookServ/values/gettime.php" ? Now : "");
					// An empty body, from another path or from an empty Now, is sent as a 404 so
					// the game treats it as a failed request.
					c.Response.StatusCode = body.Length > 0 ? 200 : 404;
					c.Response.OutputStream.Write(body, 0, body.Length);
					// Closing the response ends the request for the client; without it the game's
					// WWW call would not finish.
					c.Response.Close();
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// Removes the host mapping before stopping, so later requests are no longer sent to a
		/// closed port; stopping also makes GetContext throw, which ends Serve through its empty
		/// catch.
		/// </summary>
		public void Dispose()
		{
			WWW.hostMap.Remove(Host);
			listener.Stop();
		}
	}

	// ---------- weekly challenge ----------

	[Fact]
	public void TheWeeksScoreIsRankedAndItsPlaceIsPaidOnceTheNextWeek()
	{
		// 2015-03-02 is a Monday in ISO week 10, the week the whole first part of the scenario
		// runs in.
		using (var clock = new Clock("2015-03-02 10:15:30"))
		{
			string output = Run(Start() + MainMenu);
			// The stored week is 1 in a fresh session, so the check sees a different week and
			// stores week 10.
			Assert.Contains("Revisando semana - actual: 10; almacenada: 1", output);
			// With a score of 0 the player ranks last among the five entries on the board.
			Assert.Contains("FacebookLeaderboard - place 5 of 5 with 0", output);

			// The survival run ends at 52000 and the end panel requests the weekly board again.
			output = Harness.More(Survival + PanelEnd);
			Assert.Contains("FacebookLeaderboard - place 1 of 5 with 52000", output);
			// Scores are shown with a thousands separator, so 52000 reads "52,000".
			Assert.Equal(new[] { "PLAYER", "52,000", "Ken", "40,000" }, new[] { Text("Row1/Name"), Text("Row1/Score"), Text("Row2/Name"), Text("Row2/Score") });
			// Five entries fill only rows 1 to 5, so row 6 is not active and Find returns null.
			Assert.Null(GameObject.Find("Players/Row6"));
			// Prize labels for places one to three; these are the coin amounts paid later.
			Assert.Equal(new[] { "25", "10", "5" }, new[] { Text("Prizes/First"), Text("Prizes/Second"), Text("Prizes/Third") });

			// Monday of the next week, in the same session.
			clock.Now = "2015-03-09 10:15:30";
			// Entering the menu again runs the week check against the new server date.
			output = Harness.More(MainMenu);
			// 2015-03-09 is in ISO week 11, so week 10 has ended and its place is settled.
			Assert.Contains("Revisando semana - actual: 11; almacenada: 10", output);
			// First place in week 10 pays 25 coins, matching the first prize label.
			Assert.Equal(25, EncryptedPlayerPrefs.GetInt("coins"));
			Assert.Equal("Surv_WeekFirstTitle", Key("WeeklyWindow/LabelTitle"));
			// Exactly one root-level coin notification proves the payment was announced once.
			Assert.Single(EngineLoop.Objects, g => g.name == "CoinNotification" && g.transform.parent == null);
			Assert.Equal("25", Text("CoinNotification/Window/Label_Coins_Number"));
			// The stored weekly score starts again at 0 for the new week.
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("fbscore"));

			// A second visit in the same week finds the weeks equal, so nothing is paid again.
			output = Harness.More(MainMenu);
			Assert.Contains("semana actual = semana almacenada", output);
			Assert.Equal(25, EncryptedPlayerPrefs.GetInt("coins"));
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	/// <summary>
	/// Each row is stored week, stored place, server date and expected coins; only a place of 1 to
	/// 3 in the week directly before the current one pays 25, 10 or 5. Week 53 pays on 2016-01-04
	/// because 2015 has 53 ISO weeks and that Monday starts week 1, while stored weeks 9, 52 and 30
	/// are not the week just ended and pay nothing.
	/// </summary>
	[Theory]
	[InlineData(10, 2, "2015-03-09 10:15:30", 10)]
	[InlineData(10, 4, "2015-03-09 10:15:30", 0)]
	[InlineData(9, 1, "2015-03-09 10:15:30", 0)]
	[InlineData(53, 1, "2016-01-04 10:15:30", 25)]
	[InlineData(52, 1, "2016-01-11 10:15:30", 0)]
	[InlineData(30, 1, "2016-01-11 10:15:30", 0)]
	public void OnlyATopThreePlaceInTheWeekJustEndedPays(int storedWeek, int place, string now, int coins)
	{
		using (new Clock(now))
		{
			Run(Start());
			// Set after Start but before the menu, so the menu's week check reads these values.
			EncryptedPlayerPrefs.SetInt("fbscoreWeek", storedWeek);
			EncryptedPlayerPrefs.SetInt("leaderboardPosition", place);
			Harness.More(MainMenu);
			Assert.Equal(coins, EncryptedPlayerPrefs.GetInt("coins"));
			// The weeks counter goes to 1 whether or not anything was paid.
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("weeksCounter"));
			// The stored week is always replaced by the current one, so the same past week cannot
			// pay twice.
			Assert.NotEqual(storedWeek, EncryptedPlayerPrefs.GetInt("fbscoreWeek"));
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	/// <summary>
	/// 2024-12-30 already falls in ISO week 1 of 2025, so it and 2025-01-01 share one week number.
	/// </summary>
	[Fact]
	public void TheDaysAroundNewYearAreOneWeekAndItsPlaceIsPaidOnce()
	{
		using (var clock = new Clock("2024-12-30 10:15:30"))
		{
			Run(Start());
			// Week 52 with first place: moving into week 1 pays 25 coins once.
			EncryptedPlayerPrefs.SetInt("fbscoreWeek", 52);
			EncryptedPlayerPrefs.SetInt("leaderboardPosition", 1);
			Harness.More(MainMenu);
			Assert.Equal(25, EncryptedPlayerPrefs.GetInt("coins"));

			// Two days later the current week is still 1 and equals the stored week, so the coins
			// stay at 25.
			clock.Now = "2025-01-01 10:15:30";
			string output = Harness.More(MainMenu);
			Assert.Contains("Revisando semana - actual: 1; almacenada: 1", output);
			Assert.Equal(25, EncryptedPlayerPrefs.GetInt("coins"));
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	[Fact]
	public void LoggingInFromTheWeeklyButtonShowsTheCountdownAndTheFriendsScores()
	{
		// A friend has posted a score to the game's Facebook scores.
		FB.UserId = "friend-1"; FB.UserName = "Ana";
		// The friend's score is posted under the friend's identity before the session starts, so
		// it is already on the shared fake Facebook board.
		FB.LogInWithReadPermissions();
		FB.API("/me/scores", HttpMethod.POST, null, new Dictionary<string, string> { { "score", "45000" } });
		// Switched back so that logging in from the game signs in as the local player, not the
		// friend.
		FB.UserId = "local-user"; FB.UserName = "Local User";
		try
		{
			using (new Clock("2015-03-02 10:15:30"))
			{
				// The player is logged out, so the panel gets no countdown and the weekly button
				// offers to connect.
				string output = Run(Start() + MainMenu + Survival + PanelEnd);
				Assert.Equal("", Text("TimeLabel"));
				Assert.Equal("SocialFacebookConnect", Key("FacebookGO/ButtonLabel"));

				// While logged out the weekly button logs in, after which the board loads with the
				// friend's score.
				output = Harness.More("send Button_WeeklyInvite OnClick\nframes 1\n");
				Assert.True(FB.IsLoggedIn);
				// The friend makes six entries; 52000 beats the friend's 45000 for first place.
				Assert.Contains("FacebookLeaderboard - place 1 of 6 with 52000", output);
				Assert.Equal(new[] { "PLAYER", "Ana", "45,000" }, new[] { Text("Row1/Name"), Text("Row2/Name"), Text("Row2/Score") });
				// The countdown runs to the next Monday at midnight: from Monday 10:15:30 that
				// leaves 6 days 13 hours 44 minutes 30 seconds, shown without seconds.
				Assert.Equal("6D 13H 44M", Text("TimeLabel"));
				Assert.Equal("SocialFacebookInvite", Key("FacebookGO/ButtonLabel"));

				// After the wait the 30 leftover seconds have run out, so the minutes drop to 43.
				Harness.More("wait 31");
				Assert.Equal("6D 13H 43M", Text("TimeLabel"));

				// Logged in, the same button invites.
				Harness.More("send Button_WeeklyInvite OnClick");
				// The invite is an app request dialog titled with the localization key
				// Online_Caption.
				Assert.Equal("AppRequest", FB.Dialogs.Last()["dialog"]);
				Assert.Equal("Online_Caption", FB.Dialogs.Last()["title"]);
				Assert.Empty(EngineLoop.Exceptions);
			}
		}
		finally
		{
			// The finally logs in as the friend again to delete that score, so later tests see the
			// original five-entry board.
			FB.UserId = "friend-1";
			FB.LogInWithReadPermissions();
			FB.API("/me/scores", HttpMethod.DELETE);
			FB.UserId = "local-user";
			FB.LogOut();
		}
	}

	/// <summary>
	/// Without a connection neither the week check nor the board loads, and the panel says why.
	/// </summary>
	[Fact]
	public void OfflineTheChallengeWaitsAndThePanelSaysSo()
	{
		using (new Clock("2015-03-02 10:15:30"))
		{
			// The first menu visit happens online so the session and Facebook start normally
			// before going offline.
			Run(Start() + MainMenu);
			Offline(() =>
			{
				string output = Harness.More(MainMenu);
				// The week check needs the server's clock, so offline it does not run at all.
				Assert.DoesNotContain("Revisando semana", output);

				Harness.More(Survival + PanelEnd);
				// The no-connection object stays shown and the player rows are not, so Find
				// returns null for them.
				Assert.NotNull(GameObject.Find("PanelEnd/NoConnection"));
				Assert.Null(GameObject.Find("PanelEnd/Players"));
				Assert.Equal("Surv_WeekConn", Text("TimeLabel"));

				// Offline the weekly button only shows the no-internet notice and does not log in.
				Harness.More("send Button_WeeklyInvite OnClick");
				Assert.Equal("ConfirmNoInternetConn", Key("PanelEnd/ConnInfo/Label"));
				Assert.False(FB.IsLoggedIn);
			});
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	[Fact]
	public void SharingPostsTheRunToTheFeedAndLeavesTheWeeksBest()
	{
		using (new Clock("2015-03-02 10:15:30"))
		{
			Run(Start() + MainMenu + Survival);
			// A weekly best of 60000, above the run's 52000, to show that a share does not
			// overwrite it.
			EncryptedPlayerPrefs.SetInt("fbscore", 60000);

			// Not logged in: the survival scene asks through its own Facebook window.
			Harness.More("send Button_Share OnClick");
			// A share while logged out opens the survival panel's own Facebook window instead of
			// the menu's.
			Assert.NotNull(GameObject.Find("PanelEnd/FbWeeklyWindow"));
			// The post button requests publish_actions; once granted the permission check closes
			// the window.
			string output = Harness.More("send FbWeeklyWindow/Button_Post OnClick");
			Assert.Contains("publish_actions", AccessToken.CurrentAccessToken.Permissions);
			Assert.Contains("CheckAppPermissions - desactivando ventana", output);

			// Now logged in with publish permission, the share goes straight to a feed dialog.
			output = Harness.More("send Button_Share OnClick");
			Dictionary<string, object> feed = FB.Dialogs.Last();
			Assert.Equal("FeedShare", feed["dialog"]);
			// The link description carries the run's score after the localization key.
			Assert.Equal("Facebook_LinkDescription 52000", feed["linkDescription"]);
			Assert.Contains("Facebook Action : The user shared his/her score", output);
			// the week's best (kept and posted at the run's end) is not replaced by a lower share
			Assert.Empty((List<object>)Graph("/me/scores")["data"]);
			// The stored weekly best is left at the higher 60000.
			Assert.Equal(60000, EncryptedPlayerPrefs.GetInt("fbscore"));
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	// ---------- Facebook ----------

	[Fact]
	public void FacebookLogsInInvitesPostsAchievementsAndLogsOut()
	{
		// Without the challenge parts only Facebook start-up is checked here.
		string output = Run(Start(challenge: false) + MainMenu);
		Assert.Contains("FacebookInit - Init completed: True", output);
		// First session: the welcome window asks at once.
		Assert.NotNull(GameObject.Find("Menu/FacebookWelcome"));

		// The wait gives the login callback time to close the Facebook welcome window and open the
		// Google Play one.
		Harness.More("send FacebookWelcome/Button_Facebook OnClick\nwait 1");
		Assert.True(FB.IsLoggedIn);
		Assert.Null(GameObject.Find("FacebookWelcome/Button_Facebook"));
		Assert.NotNull(GameObject.Find("Menu/GooglePlayWelcome"));

		// The profile button, when already logged in, sends an invite just as the invite window's
		// button does.
		Harness.More("send Profile_Window/Android/Button_Facebook OnClick\nsend InviteWindow/Button_Invite OnClick");
		// Each of the two taps produced one app request with the same message key.
		Assert.Equal(2, FB.Dialogs.Count(d => (string)d["dialog"] == "AppRequest" && (string)d["message"] == "Online_Description"));

		// Earned achievements are posted; a reset deletes them again.
		EncryptedPlayerPrefs.SetInt("gotgrip", 1);
		// Of the four values set here, only the two achievements asserted below are posted.
		EncryptedPlayerPrefs.SetInt("speedgod", 120);
		EncryptedPlayerPrefs.SetInt("eagleeyed", 10);
		EncryptedPlayerPrefs.SetString("record", "5000");
		// The component is added at runtime so it reads these values as it starts.
		Harness.More("object FbAchievements\nadd FbAchievements FacebookAchievement\nframes 1");
		// Each entry in data holds its own data dictionary, whose achievement dictionary holds the
		// url.
		var posted = ((List<object>)Graph("/me/achievements")["data"]).Select(a => (string)((Dictionary<string, object>)((Dictionary<string, object>)((Dictionary<string, object>)a)["data"])["achievement"])["url"]).ToArray();
		Assert.Equal(new[] { "http://www.studio.example/facebookServ/achievements/GotGrip.html", "http://www.studio.example/facebookServ/achievements/speedgod.html" }, posted);

		// The reset on MenuPrefs removes posted achievements and sets the record back to "0".
		Harness.More("send MenuPrefs Reset");
		Assert.Empty((List<object>)Graph("/me/achievements")["data"]);
		Assert.Equal("0", EncryptedPlayerPrefs.GetString("record", "none"));

		// The second Facebook button logs out and shows the sign-out notice.
		Harness.More("send Profile_Window/Android/Button_Facebook_Out OnClick");
		Assert.False(FB.IsLoggedIn);
		Assert.Equal("ConfirmSignOutFb", Key("ConnectionInfo/Label"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void WithoutConsentFacebookIsNotStartedAndItsButtonsDoNothing()
	{
		// All three buttons are pressed without consent, when Facebook was never started.
		string output = Run(Start(consent: false, challenge: false) + MainMenu + @"
send Profile_Window/Android/Button_Facebook_Out OnClick
send Profile_Window/Android/Button_Facebook OnClick
send InviteWindow/Button_Invite OnClick
");
		// Facebook was never initialized, so the buttons have nothing to act on.
		Assert.DoesNotContain("FB.Init", output);
		Assert.False(FacebookInit.isInit);
		Assert.False(FB.IsLoggedIn);
		Assert.Empty(FB.Dialogs);
		// Not even a notice is shown: the connection window stays inactive.
		Assert.Null(GameObject.Find("Menu/ConnectionInfo"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void OfflineTheFacebookButtonsOnlySayThereIsNoConnection()
	{
		// Facebook starts online; only the button taps happen offline.
		Run(Start(challenge: false) + MainMenu);
		Offline(() =>
		{
			Harness.More("send Profile_Window/Android/Button_Facebook OnClick");
			// The profile button shows the no-connection notice instead of logging in.
			Assert.Equal("ConfirmNoConnectionFB", Key("ConnectionInfo/Label"));
			// The welcome window's button does not appear, since no login was started.
			Assert.Null(GameObject.Find("FacebookWelcome/Button_Facebook"));
			Harness.More("send InviteWindow/Button_Invite OnClick");
			// The invite window's label is not shown either, and no dialog is recorded.
			Assert.Null(GameObject.Find("InviteWindow/Label"));
		});
		Assert.False(FB.IsLoggedIn);
		Assert.Empty(FB.Dialogs);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- Google Play ----------

	[Fact]
	public void GooglePlaySignsInUploadsWhatWasEarnedOfflineShowsAchievementsAndSignsOut()
	{
		// A fresh service: achievements reached in earlier tests' runs would already be complete.
		typeof(PlayGamesPlatform).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		// Instance builds a new platform after the reflection reset, with no progress from earlier
		// tests.
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		// The gym leader achievement completes in one step, the flea trainer one needs 50.
		games.TotalSteps[GooglePlayGymLeader] = 1;
		games.TotalSteps[GooglePlayFleaTrainer] = 50;
		Run(Start(challenge: false) + MainMenu);
		// The saved record is reported to the survival leaderboard once the player signs in.
		EncryptedPlayerPrefs.SetString("record", "7000");

		// Earned while signed out: kept for later.
		Harness.More("send GooglePlay ReportAchievement \"thegymleader\"\nsend GooglePlay ReportAchievement \"fleatrainer\"");
		// Signed out, the unlock is only recorded under the achievement id plus "completedUnlock"
		// for a later upload.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt(GooglePlayGymLeader + "completedUnlock"));

		// Signed out, the profile button opens the Google Play welcome window rather than signing
		// in.
		Harness.More("send Profile_Window/Android/Button_GooglePlay OnClick");
		Assert.NotNull(GameObject.Find("Menu/GooglePlayWelcome"));
		Assert.Equal("SocialGPlayAndroid", Key("GooglePlayWelcome/Label01"));

		// the service answers the achievements' load a frame later: the upload waits for it
		string output = Harness.More("send GooglePlayWelcome/Button_Achievements OnClick\nframes 1");
		// The welcome window's achievements button signs in, and the next frame's achievements
		// load lets the stored unlocks go up.
		Assert.True(games.IsAuthenticated());
		// The logo icon shows during sign-in and is hidden again after the five-second wait.
		Assert.NotNull(GameObject.Find("GPlayLogo/Icon"));
		// The stored unlock completed the one-step achievement to 100 percent.
		Assert.Equal(100.0, games.Progress(GooglePlayGymLeader));
		// The flea trainer report adds one of its 50 steps.
		Assert.Equal(1, games.Steps[GooglePlayFleaTrainer]);
		// The record of 7000 is the last score on the survival leaderboard.
		Assert.Equal(7000L, games.scores[SurvivalScoreBoard].Last());
		Harness.More("wait 5");
		Assert.Null(GameObject.Find("GPlayLogo/Icon"));

		// The profile window is reactivated because the earlier steps left it closed.
		output = Harness.More("active Menu/Profile_Window true\nsend Profile_Window/Android/Button_Achievements OnClick");
		Assert.Contains("Social: achievements shown", output);

		// Signed in, the Google Play button signs out and shows the sign-out notice.
		Harness.More("send Profile_Window/Android/Button_GooglePlay OnClick");
		Assert.False(games.IsAuthenticated());
		Assert.Equal("ConfirmSignOut", Key("ConnectionInfo/Label"));

		// Signing in again sends nothing twice.
		Harness.More("active Menu/Profile_Window true\nsend Profile_Window/Android/Button_Achievements OnClick\nframes 1");
		// Signing in again from the profile's achievements button does not repeat the uploads.
		Assert.True(games.IsAuthenticated());
		// Steps stay at 1, so the stored increment was cleared after its first upload.
		Assert.Equal(1, games.Steps[GooglePlayFleaTrainer]);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Online is not enough without consent, and consent is not enough offline; each case has its
	/// own notice key.
	/// </summary>
	[Theory]
	[InlineData(true, "ConfirmNoConnectionGP")]
	[InlineData(false, "ConfirmNotAvailableGP")]
	public void TheGooglePlayButtonsNeedAConnectionAndConsent(bool consent, string notice)
	{
		Run(Start(consent, challenge: false) + MainMenu);
		Action tap = () => Harness.More("send Profile_Window/Android/Button_Achievements OnClick");
		// Offline is used only with consent, so the no-consent case tells the two notices apart.
		if (consent) Offline(tap); else tap();
		Assert.Equal(notice, Key("ConnectionInfo/Label"));
		// Neither case signs in.
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void TheSurvivalLeaderboardButtonReportsTheRunAndShowsTheBoard()
	{
		// The shared platform may already hold scores from earlier tests, so the count is compared
		// before and after.
		PlayGamesPlatform games = PlayGamesPlatform.Instance;
		// Signed out, the score is dropped and the button does nothing.
		int reported = games.scores.TryGetValue(SurvivalScoreBoard, out List<long> list) ? list.Count : 0;
		// Signed out, the run's score is not added and the board is not shown.
		string output = Run(Start(challenge: false) + MainMenu + Survival + "send Button_Leader OnClick\n");
		Assert.Equal(reported, games.scores.TryGetValue(SurvivalScoreBoard, out list) ? list.Count : 0);
		Assert.DoesNotContain("shown", output);

		// After signing in, the survival scene is loaded again so its button sees the signed-in
		// state.
		output = Harness.More("send GooglePlay SignIn\n" + Survival + "send Button_Leader OnClick\n");
		// The 52000 run score is reported to the survival leaderboard.
		Assert.Equal(52000L, games.scores[SurvivalScoreBoard].Last());
		// Signed in, the button's back sprite is the green one.
		Assert.Equal("games_leaderboards_green", GameObject.Find("Button_Leader/ButBack").GetComponent<UISprite>().spriteName);
		Assert.Contains("PlayGames: leaderboard " + SurvivalScoreBoard + " shown", output);

		// Offline, the leaderboard button shows the panel's no-internet notice.
		Offline(() => Harness.More("send Button_Leader OnClick"));
		Assert.Equal("ConfirmNoInternetConn", Key("PanelEnd/ConnInfo/Label"));
		Assert.Empty(EngineLoop.Exceptions);
	}
}
