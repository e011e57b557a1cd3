using System.IO;
using System.Runtime.CompilerServices;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>Survival against the Sensei, belt missions, reward roulette.</summary>
public class SurvivalTests
{
	// ---------- the menu, the match scene and the player's strokes ----------

	/// <summary>The menu objects the game keeps across scenes, then Survival, a survival type and Play.</summary>
	static string Menu(bool sensei) => $@"
object Flurry
add Flurry DontDestroyOnLoad
add Flurry FlurryCenter
add Flurry FlurryInit
object GooglePlay
add GooglePlay DontDestroyOnLoad
add GooglePlay GooglePlayAchievments
add GooglePlay GooglePlayLeaderboards
object FacebookGO
add FacebookGO DontDestroyOnLoad
add FacebookGO FacebookInit
add FacebookGO WeeklyChallenge
add FacebookGO FacebookLeaderboard
add FacebookGO ServerTime
object DebugMode
add DebugMode DontDestroyOnLoad
add DebugMode DebugMode
object AndroidButtons
add AndroidButtons AndroidButtonsManager
object Menu/MenuPrefs
active Menu/MenuPrefs false
add Menu/MenuPrefs MenuPrefs
object Menu/ButtonSurvival
add Menu/ButtonSurvival SaveSelectedGame
set Menu/ButtonSurvival SaveSelectedGame menuPrefs @Menu/MenuPrefs:MenuPrefs
object Menu/Button_Type
add Menu/Button_Type SetSurvivalType
set Menu/Button_Type SetSurvivalType isSenseiSurvival {(sensei ? "true" : "false")}
object Menu/Button_Play
add Menu/Button_Play ButtonLoadLevel
set Menu/Button_Play ButtonLoadLevel menuPrefs @Menu/MenuPrefs:MenuPrefs
frames 1
send Menu/ButtonSurvival OnClick
send Menu/Button_Type OnClick
send Menu/Button_Play OnClick
frames 1
";

	static string Folder([CallerFilePath] string file = "") { return Path.GetDirectoryName(file); }
	static readonly string Scene = "load \"Dojo- Survival- Alex\"\n" + File.ReadAllText(Path.Combine(Folder(), "scripts", "SurvivalScene.txt"));

	// The host plays the physics: the ball's trigger contacts with the table, the floor, the Sensei's
	// wall, the player's paddle and the targets, timed to the ball's flight.
	const string Table = "send Ball/Hija OnTriggerEnter @CollisionPlane/TriggerTable:BoxCollider\n";
	const string Floor = "send Ball/Hija OnTriggerEnter @CollisionPlane/TriggerFloor:BoxCollider\n";
	const string Sensei = "send Pared OnTriggerEnter @Ball/Hija:SphereCollider\n";
	const string Hit = "send Player1 OnTriggerEnter @Ball/Hija:SphereCollider\n";

	/// <summary>The serve bounces on the player's half, then on the Sensei's, and he returns it.</summary>
	const string Serve = Hit + "frames 4\n" + Table + "frames 12\n" + Table + "frames 10\n" + Sensei;

	/// <summary>The return bounces and the player hits it (through a target if named); it bounces on the Sensei's half and he returns it.</summary>
	static string Rally(string target = null) => "frames 14\n" + Table + "frames 6\n" + Hit + "frames 8\n"
		+ (target != null ? $"send ScoreMarker/{target} OnTriggerEnter @Ball:SphereCollider\n" : "")
		+ "frames 8\n" + Table + "frames 16\n" + Sensei;

	/// <summary>The return bounces on the player's half and falls to the floor: a ball lost.</summary>
	const string Miss = "frames 14\n" + Table + "frames 24\n" + Floor + "wait 2.5\n";

	/// <summary>Three balls: the first with four rallies aimed at the targets, then a rally, then straight out.</summary>
	static readonly string Run = "wait 1.5\n" + Serve + Rally("Marker2x") + Rally("Marker2x") + Rally("Marker2x") + Rally("Marker2x") + Miss
		+ Serve + Rally() + Miss + Serve + Miss + "wait 2\n";

	/// <summary>The menu, the saved state a returning player has, then the match and the play.</summary>
	static string Match(string play, params (string key, object value)[] saved)
	{
		UnityEngine.Random.seed = 9;
		string output = Harness.Run(Menu(true));
		EncryptedPlayerPrefs.SetInt("SurvivalTutorial", 1);
		foreach (var (key, value) in saved)
		{
			if (value is int i) EncryptedPlayerPrefs.SetInt(key, i);
			else EncryptedPlayerPrefs.SetString(key, (string)value);
		}
		return output + Harness.More(Scene + play);
	}

	static GameObject Get(string path) { return Interpreter.Find(path); }
	static string Text(string path) { return Get(path).GetComponent<UILabel>().text; }
	static PuntosSurvival Rules { get { return GameObject.Find("GameState").GetComponent<PuntosSurvival>(); } }

	// ---------- survival against the Sensei ----------

	[Fact]
	public void SenseiRunScoresHitsAndTargetsEndsWithTheBallsAndSavesAndReportsTheRecord()
	{
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.Instance.Authenticate(null);
		FB.LogInWithReadPermissions();
		try
		{
			string output = Match("send Flurry initializeFlurry\n" + Run + "send Button_Leader OnClick\n", ("EULA", 1));

			Assert.Empty(EngineLoop.Exceptions);
			Assert.Equal("sensei", EncryptedPlayerPrefs.GetString("survivaltype"));
			PuntosSurvival rules = Rules;
			// 3 serves and 5 returns; the target paid a multiplier, and the score grew with each hit.
			Assert.Equal(8, rules.getHitCount());
			Assert.Contains(rules.maxMultiplier, new[] { 2, 4, 8 });
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("totalTargets"));
			long score = rules.GetScore();
			Assert.True(score > 8 * 53, "score " + score);
			// The balls ran out: the end panel shows the run, and the record is the run's score.
			Assert.True(Get("PanelEnd").activeInHierarchy);
			Assert.False(Get("PanelRuleta").activeInHierarchy);
			Assert.Equal("8", Text("StatsTween/Hits_Number_Label"));
			Assert.Equal(score.ToString("N0"), Text("StatsTween/Score_Number_Label"));
			Assert.Equal(score.ToString(), EncryptedPlayerPrefs.GetString("record"));
			// Reported: the score (by the end panel's leaderboard button, which a tap opens), hits and
			// multiplier to the Play Games boards, the week's score to Facebook, and the run's bins to
			// Flurry (the multiplier one under the key the game sends).
			Assert.Contains(score, PlayGamesPlatform.Instance.scores["YOUR_SURVIVAL_SCORE_LEADERBOARD_ID"]);
			Assert.Contains("PlayGames: leaderboard YOUR_SURVIVAL_SCORE_LEADERBOARD_ID shown", output);
			Assert.Contains(8L, PlayGamesPlatform.Instance.scores["YOUR_SURVIVAL_HITS_LEADERBOARD_ID"]);
			Assert.Contains((long)rules.maxMultiplier, PlayGamesPlatform.Instance.scores["YOUR_SURVIVAL_MULTIPLIER_LEADERBOARD_ID"]);
			Assert.Contains("FB.API POST /me/scores", output);
			Assert.Equal((int)score, EncryptedPlayerPrefs.GetInt("fbscore"));
			Assert.Contains("Flurry event: Survival: endured less than 50 hits", output);
			Assert.Contains("Flurry event: Survival: reached less than 20x multiplier", output);

			// The profile in the main menu reads the record back.
			Harness.More(@"
load MainMenu
object Profile/Record
add Profile/Record UILabel
add Profile/Record ShowPlayerGCStats
");
			Assert.Equal(score.ToString(), Text("Profile/Record"));
			Assert.Empty(EngineLoop.Exceptions);
		}
		finally
		{
			PlayGamesPlatform.Instance.scores.Remove("YOUR_SURVIVAL_SCORE_LEADERBOARD_ID");
			PlayGamesPlatform.Instance.scores.Remove("YOUR_SURVIVAL_HITS_LEADERBOARD_ID");
			PlayGamesPlatform.Instance.scores.Remove("YOUR_SURVIVAL_MULTIPLIER_LEADERBOARD_ID");
			PlayGamesPlatform.Instance.SignOut();
			Social.Active = new Local();
			FB.API("/me/scores", HttpMethod.DELETE);
			FB.LogOut();
		}
	}

	[Theory]
	[InlineData(false, "full")]
	[InlineData(true, "sensei")]
	public void SurvivalTypeButtonStoresTheType(bool sensei, string type)
	{
		Harness.Run(Menu(sensei));

		Assert.Equal(type, EncryptedPlayerPrefs.GetString("survivaltype"));
		Assert.Equal((int)GameType.survival, EncryptedPlayerPrefs.GetInt("currentgame"));
		Assert.Equal("sensei", EncryptedPlayerPrefs.GetString("character"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void ARunBelowTheRecordKeepsItAndTheNextUpShowsTheRecordToBeat()
	{
		// a player who gave consent but is not logged in to Facebook: no publish permission is asked
		string output = Match("wait 1.5\n" + Serve + Rally() + "show NextUp/Anchor/Score_Label\n" + Miss + Serve + Miss + Serve + Miss + "wait 2\n",
			("record", "50000"), ("EULA", 1));

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Contains("Score_Label active position=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0)\n  UILabel: mText=\"50,000\"", output.Replace("\r", ""));
		Assert.True(Get("PanelEnd").activeInHierarchy);
		Assert.True(Rules.GetScore() > 0);
		Assert.Equal("50000", EncryptedPlayerPrefs.GetString("record"));
	}

	[Theory]
	[InlineData("shrink")]
	[InlineData("big")]
	public void APowerWonBeforeIsOfferedOnThePowerButtonAndATapUsesIt(string power)
	{
		Match("wait 1.5\nwait 1.2\nsend PowerButton/Anchor/Button OnClick\nframes 2\n", ("power", power));

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal("none", EncryptedPlayerPrefs.GetString("power"));
		Assert.False(GameObject.Find("PowerButton").GetComponent<PowerIsActive>().powerActive);
		if (power == "shrink")
			Assert.True(GameObject.Find("Pared").GetComponent<SurvivalAI>().getShrink());
		else
		{
			Assert.True(GameObject.Find("Player1/Paddle").GetComponent<PaddleVisibility>().IsPaddlePowered);
			// A ball lost ends the big paddle, and its rings shrink away.
			Harness.More(Serve + Miss);
			Assert.False(GameObject.Find("Player1/Paddle").GetComponent<PaddleVisibility>().IsPaddlePowered);
			Assert.Equal(Vector3.zero, Get("Player1/BigPaddleEffect/Aro1").transform.localScale);
			Assert.Empty(EngineLoop.Exceptions);
		}
	}

	[Fact]
	public void APowerIsUsedOncePerOfferHoweverOftenItIsTapped()
	{
		Match("wait 1.5\nwait 1.2\nsend PowerButton/Anchor/Button OnClick\nframes 2\nsend PowerButton/Anchor/Button OnClick\nframes 2\n", ("power", "shrink"));
		var fleatrainer = typeof(SurvivalAI).GetField("fleatrainer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		var ai = GameObject.Find("Pared").GetComponent<SurvivalAI>();
		Assert.Equal(1, (int)fleatrainer.GetValue(ai));
		// A power offered again on the button still shown is used by the next tap.
		Get("PowerButton/Anchor/Button").GetComponent<PowerButton>().ShowLoadedPowerButton("shrink");
		Harness.More("wait 1.2\nsend PowerButton/Anchor/Button OnClick\nframes 2\n");
		Assert.Equal(2, (int)fleatrainer.GetValue(ai));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- belt missions ----------

	/// <summary>The additive scene that shows a reward: one panel per unlock and prize, each with its OK button.</summary>
	const string UnlocksScene = @"
object Unlocks
active Unlocks false
" + "object Unlocks/Unlock_Base/Button_ok_unlock buttonback\nobject Unlocks/Unlock_Big/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Unlock_Fighting/Button_ok_unlock buttonback\nobject Unlocks/Unlock_Champion/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Unlock_Idol/Button_ok_unlock buttonback\nobject Unlocks/Unlock_Master/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Unlock_Staff/Button_ok_unlock buttonback\nobject Unlocks/Win_TimerReset/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Win_ShrinkPill/Button_ok_unlock buttonback\nobject Unlocks/Win_SuperPaddle/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Win_Extraball/Button_ok_unlock buttonback\nobject Unlocks/Win_MarkerFrenzy/Button_ok_unlock buttonback\n"
		+ "object Unlocks/Win_Wheels/Button_ok_unlock buttonback\nadd Unlocks/Win_Extraball/Button_ok_unlock ButtonLoadLevel\n"
		+ "add Unlocks SelectUnlocksSurvival\nactive Unlocks true\nframes 1\n";

	[Fact]
	public void ATargetCompletesTheFirstMissionAndTheBeltMovesOnFillsTheLastStarAndPaysTheLevel()
	{
		string output = Match(Run + "wait 4\n", ("levelProgress", 66));

		Assert.Empty(EngineLoop.Exceptions);
		// Armed at the start: the belt shows the multiplier and hits missions' progress.
		Assert.Equal(Rules.maxMultiplier + "x", Text("Belt/Mission2/Label_Left"));
		Assert.Equal("8/30", Text("Belt/Mission3/Label_Left"));
		// The target hit held mission 1; the end panel's belt completed it and moved slot 1 on.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("mission1complete"));
		Assert.Equal("hitCoinTarget", EncryptedPlayerPrefs.GetString("currmission1"));
		// The third star raised the level: level 2 pays an extra ball and loads the reward scene.
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("levelProgress"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("missionlevel"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("extraballs"));
		Assert.Equal("extraball", GameObject.Find("Belt").GetComponent<BeltUI>().currentUnlock);
		Assert.Contains("Loaded level Unlocks_Survival", output);

		Harness.More(UnlocksScene);
		Assert.Empty(EngineLoop.Exceptions);
		Assert.NotNull(GameObject.Find("Unlocks/Win_Extraball"));
		Assert.Null(GameObject.Find("Unlocks/Unlock_Base"));
		Assert.Null(GameObject.Find("Unlocks/Win_Wheels"));
		Harness.More("send Win_Extraball/Button_ok_unlock OnClick\nframes 1\n");
		Assert.Null(GameObject.Find("Unlocks"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AMissionHeldInAnEarlierMatchIsNotCompletedAgain()
	{
		Match("wait 1.5\n" + Serve + Rally("Marker2x"), ("mission1hold", 1));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("totalTargets"));
		Assert.NotEqual("mission_hitScoreTarget", Get("MissionComplete/Anchor/MissionComplete/Label").GetComponent<UILocalize>().key);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void ABoughtMissionIsNotPlayedAndTheBeltReplacesIt()
	{
		// Bought in the store: marked complete, so the match arms no mission and the target holds none.
		Match("wait 1.5\n" + Serve + Rally("Marker2x") + Rally("Marker2x") + Rally("Marker2x") + Rally("Marker2x"),
			("mission1complete", 1), ("mission1buy", 1));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("totalTargets"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("mission1hold"));

		Harness.More(Miss + Serve + Miss + Serve + Miss + "wait 6\n");
		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal("hitCoinTarget", EncryptedPlayerPrefs.GetString("currmission1"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("mission1buy"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("mission1complete"));
		Assert.Equal(33, EncryptedPlayerPrefs.GetInt("levelProgress"));
	}

	[Fact]
	public void AStoredMissionThatIsNotInTheListIsCompletedForThePlayer()
	{
		Match("wait 1.5\n" + Serve + Miss + Serve + Miss + Serve + Miss + "wait 6\n", ("currmission2", "noSuchMission"));

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("mission2complete"));
		Assert.Equal("hitCoinTarget", EncryptedPlayerPrefs.GetString("currmission2"));
		Assert.Equal(33, EncryptedPlayerPrefs.GetInt("levelProgress"));
	}

	// ---------- reward roulette ----------

	/// <summary>Three balls straight out: with coins the roulette is offered.</summary>
	static readonly string Lost = "wait 1.5\n" + Serve + Miss + Serve + Miss + Serve + Miss + "wait 2\n";
	const string Pull = "send Lever/Handle OnPress true\nsend Lever/Handle OnDrag (0,-130)\nframes 1\nsend Lever/Handle OnPress false\n";

	[Fact]
	public void TheLeverSpendsATokenTheReelsStopAndTheRewardIsSaved()
	{
		Match(Lost, ("coins", 2));
		Assert.True(Get("PanelRuleta").activeInHierarchy);
		Assert.Equal("x2", Text("PanelRuleta/Coin/Coin_Label"));

		UnityEngine.Random.seed = 8;
		Harness.More(Pull + "frames 2\n");
		Assert.Equal("x1", Text("PanelRuleta/Coin/Coin_Label"));
		// The right reel stops last (here after 6 s) and shows and saves the prize it landed on.
		Harness.More("wait 7\n");
		Assert.True(Get("PanelRuleta/WinItem/MegaPaddle").activeInHierarchy);
		Assert.Equal("big", EncryptedPlayerPrefs.GetString("power"));
		Harness.More("wait 3\n");

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.True(Get("PanelEnd").activeInHierarchy);
		Assert.False(Get("PanelRuleta").activeInHierarchy);
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void AMissSpinsAgainOnlyWhileTokensAreLeft(int coins, bool spinsAgain)
	{
		Match(Lost, ("coins", coins));
		UnityEngine.Random.seed = 1;
		Harness.More(Pull + "wait 10\n");

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal("none", EncryptedPlayerPrefs.GetString("power"));
		Assert.Equal(coins - 1, Rules.GetCoins());
		Assert.Equal(spinsAgain, Get("PanelRuleta").activeInHierarchy);
		Assert.Equal(spinsAgain, Get("Lever/Handle").GetComponent<Collider>().enabled);
		Assert.Equal(!spinsAgain, Get("PanelEnd").activeInHierarchy);
	}

	[Fact]
	public void RetryOnTheRouletteSavesTheCoinsLeftAndOpensTheEndPanel()
	{
		Match(Lost, ("coins", 2));
		UnityEngine.Random.seed = 1;
		Harness.More(Pull + "wait 10\nsend Roulette/Button_Retry OnClick\nframes 2\n");

		Assert.Empty(EngineLoop.Exceptions);
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.False(Get("PanelRuleta").activeInHierarchy);
		Assert.True(Get("PanelEnd").activeInHierarchy);
	}
}
