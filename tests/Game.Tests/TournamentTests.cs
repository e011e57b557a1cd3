/*
 * Drives the game through scripted scenes and checks a cup tournament end to end. StartCup runs a
 * first launch, the menu clicks, the loader script and the match script, and builds the opponent's
 * body. A Table then plays the match frame by frame, sending the trigger messages that ball
 * contact would raise and capturing console output in its log. The tests share static state that
 * persists between calls: the Random seed set at the top of each test, EncryptedPlayerPrefs, and
 * scene objects looked up by path. So StartCup, or a helper built on it, must run before a Table
 * plays or any Get is made.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>Cup tournament against the AI, suspend/resume/rewind, pause, in-match gadgets and powers.</summary>
public class TournamentTests
{
	/// <summary>
	/// CallerFilePath is filled at compile time with the caller's source path, so the scripts
	/// folder is found next to this source file and not under the working directory.
	/// </summary>
	static string Script(string name, [CallerFilePath] string file = "")
	{
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "scripts", name));
	}

	// The opponent's body in the match scene, for the character of the match.
	const string Yoko = @"
add Enemy/Character Yoko
object Enemy/Character/yokoRPalm
add Enemy AudioSource
add Enemy CharControllerCenter
set Enemy CharControllerCenter character @Enemy/Character
";
	/// <summary>
	/// Unlike Yoko, Slay uses CharControllerMove instead of CharControllerCenter, so Center's text
	/// replacement cannot produce this body.
	/// </summary>
	const string Slay = @"
add Enemy/Character Slay
object Enemy/Character/SlayRArmPalm
add Enemy AudioSource
add Enemy CharControllerMove
set Enemy CharControllerMove character @Enemy/Character
";
	/// <summary>The body of a CharControllerCenter opponent: its character script and paddle bone.</summary>
	static string Center(string script, string bone)
	{
		// The replacements are case-sensitive and "yokoRPalm" starts in lower case, so the first
		// Replace leaves the bone untouched. For example, Center("Yu", "yuRPalm") gives "add
		// Enemy/Character Yu" and "object Enemy/Character/yuRPalm".
		return Yoko.Replace("Yoko", script).Replace("yokoRPalm", bone);
	}
	/// <summary>
	/// Maps the character name read from the prefs to a body script; any other name, including an
	/// empty one, gets the MrTee body.
	/// </summary>
	static string Opponent(string character)
	{
		switch (character)
		{
			case "yoko": return Yoko;
			case "yu": return Center("Yu", "yuRPalm");
			default: return Center("MrTee", "MrTeeRPalm"); // mrtee and ken
		}
	}

	// PaddleVisibility starts before MouseMovement, which reads the paddle box it records.
	const string Begin = "frames 1\nset Player1 MouseMovement enabled true\n";

	// A new player's first launch: the save is wiped and they are sent to the tutorial, then the menu.
	const string FirstLaunch = @"
load Loading_Inicial
object MenuPrefs
add MenuPrefs ResetProgress
add MenuPrefs MenuPrefs
frames 1
send MenuPrefs LoadLvl
frames 1
load MainMenu
";

	/// <summary>
	/// Appends the given clicks to the cup menu script, so each click runs after the menu scene is
	/// set up.
	/// </summary>
	static string Menu(string clicks) { return Harness.More(Script("cup-menu.txt") + clicks); }
	static string Loader(bool firstMatch)
	{
		string loader = Script("cup-loader.txt");
		// For later matches the quoted "MoverArbol" in the loader script becomes
		// "MoverArbolMatchDefeated"; the first cup test checks for "Executing
		// MoverArbolMatchDefeated" in the output. The trailing wait lets the loader reach the
		// match scene before the match script runs.
		return Harness.More((firstMatch ? loader : loader.Replace("\"MoverArbol\"", "\"MoverArbolMatchDefeated\"")) + "wait 20\n");
	}
	/// <summary>
	/// Builds the match scene, then the opponent's body, then Begin's frame and paddle switch, in
	/// that order.
	/// </summary>
	static string Match(string opponent) { return Harness.More(Script("cup-match.txt") + opponent + Begin); }

	/// <summary>From a first launch: tournament, the cup's button, play, the loading scene, the match scene.</summary>
	static string StartCup(string cup, string opponent, string console = null, Action saved = null)
	{
		debugmostrar.messageMustBeHidden = false; // other runs may have hidden the game's debug lines
		// The console text is typed into InputDebug and submitted before the tournament button is
		// clicked. When console is null, concatenating it below adds nothing, so no console lines
		// run.
		if (console != null) console = "set InputDebug UIInput text \"" + console + "\"\nsend MenuPrefs ConsoleOnSubmit\n";
		string output = Harness.Run(FirstLaunch) + Menu(console + "send ButtonTournament OnClick\nframes 1\nsend " + cup + "/Select OnClick\nsend Button_Play OnClick\nframes 1\n");
		// Runs after the menu and before the loader, so prefs set here are in place when the
		// loader and the match scene read them; the gadget madness test relies on this.
		saved?.Invoke();
		return output + Loader(true) + Match(opponent);
	}

	static T Get<T>(string path) where T : Component { return Interpreter.Find(path).GetComponent<T>(); }
	static string Label(string path) { return Get<UILabel>(path).text; }
	static bool Active(string path) { return Interpreter.Find(path).activeInHierarchy; }
	/// <summary>
	/// Invariant culture makes 0.5 print as "0.5", not "0,5", whatever the machine's culture, which
	/// keeps the commas in the script's vector text unambiguous.
	/// </summary>
	static string Num(float f) { return f.ToString(CultureInfo.InvariantCulture); }

	/// <summary>
	/// The table's and the player's part, frame by frame: the trigger messages the ball's flight
	/// raises (the table at the low point of a bounce, the opponent's wall, the area around the
	/// table, the floor once the ball lies still), the player's paddle meeting a ball that bounced
	/// on their side (or serving), and taps that skip the intro and taunt cameras.
	/// </summary>
	sealed class Table
	{
		/// <summary>
		/// Collects the interpreter's output and, while Play runs, everything the game writes to
		/// the console.
		/// </summary>
		readonly StringWriter log = new StringWriter();
		readonly Interpreter host;
		/// <summary>
		/// When false, the paddle never answers a ball that bounced on the player's side, but Step
		/// still serves, so the player loses every point.
		/// </summary>
		public bool PlayerReturns = true;
		/// <summary>The ball passes over the target shown on the opponent's half; a shown roulette is tapped.</summary>
		public bool HitMarkers;
		/// <summary>
		/// Names of the marker objects the ball was sent into, one entry per opponent turn with a
		/// live marker.
		/// </summary>
		public readonly List<string> MarkersHit = new List<string>();
		/// <summary>
		/// Power values of each click on the power button, each in 21 to 24.
		/// </summary>
		public readonly List<int> PowersUsed = new List<int>();
		/// <summary>
		/// Every clip name the opponent's Animation was seen playing, checked once per frame.
		/// </summary>
		public readonly HashSet<string> Clips = new HashSet<string>();
		/// <summary>
		/// The ball's last two heights, newest in y1. The start value 99 makes the first real
		/// sample look like a fall, so a bounce can be detected from the second sample on.
		/// </summary>
		float y1 = 99f, y2 = 99f;
		Vector3 last;
		/// <summary>
		/// turn is the last turno seen; serveWait counts frames spent waiting to serve; still
		/// counts consecutive frames without movement.
		/// </summary>
		int turn, serveWait, still;
		/// <summary>
		/// Each flag lets one message of its kind be sent per turn or per point, so a trigger is
		/// not repeated on later frames.
		/// </summary>
		bool wallSent, paddleSent, outSent, floorSent, tapping, markerSent;

		public Table() { host = new Interpreter(log); }
		public string Log { get { return log.ToString(); } }
		void Send(string line) { host.Execute(line); }

		/// <summary>
		/// until is checked before each frame, so no frame runs if it already holds; the loop stops
		/// after maxFrames even if it never does.
		/// </summary>
		public void Play(Func<bool> until, int maxFrames = 30000)
		{
			TextWriter old = Console.Out;
			// The game's console lines, such as "PC RECIBIO ALGO:Hija", must land in the log for
			// the tests to assert on them; finally restores the old writer even if a frame throws.
			Console.SetOut(log);
			try { for (int i = 0; i < maxFrames && !until(); i++) { EngineLoop.Frame(); Step(); } }
			finally { Console.SetOut(old); }
		}

		void Step()
		{
			// Estados holds the phase (Estado) and whose turn it is (turno); GameState holds the
			// end-of-game and camera flags.
			var state = Get<Estados>("GameState");
			var game = Get<GameState>("GameState");
			var ball = Get<BallMovWithWaypoint>("Ball");
			string clip = Get<Animation>("Enemy/Character").playing;
			if (clip != null) Clips.Add(clip);
			// before is last frame's position, used below to tell whether the ball has moved.
			Vector3 p = ball.transform.position, before = last;
			last = p;
			// A tap pressed on one frame is released on the next, so each down/up pair spans two
			// frames.
			if (tapping) { Send("mouse 640 360 up"); tapping = false; }
			// Nothing is sent at the end of the game or while paused, but the position above is
			// still recorded, so movement checks stay current.
			if (game.IsEndOfGame || Time.timeScale == 0f) return;
			// While the main camera is off (intro or taunt), a press at the screen centre skips
			// ahead; returning here means no ball events are sent during those shots.
			if (!game.isMainCamera) { Send("mouse 640 360 down"); tapping = true; return; }
			if (state.Estado != 3)
			{
				// Outside rally play, every per-point flag and the bounce history are cleared, so
				// the next rally starts fresh.
				y1 = y2 = 99f; wallSent = paddleSent = outSent = floorSent = false; still = 0;
				// On the player's serve, the paddle hits on the twentieth waiting frame and the
				// counter restarts.
				if (state.Estado == 1 && state.turno == 1 && ++serveWait >= 20) { serveWait = 0; Hit(p); }
				return;
			}
			// A new turn re-arms the wall, paddle and marker messages; the out and floor messages
			// stay sent until the point ends.
			if (state.turno != turn) { turn = state.turno; wallSent = paddleSent = markerSent = false; }
			if (HitMarkers) Markers(state, p);
			// A bounce is the middle of three heights being lowest, low enough and over the table.
			// For example, heights 1.3, 1.05, 1.2 give y2 = 1.3, y1 = 1.05 and p.y = 1.2; 1.05 is
			// below both and under 1.1, so the table trigger is sent.
			if (y1 < y2 && p.y > y1 && y1 < 1.1f && Mathf.Abs(p.x) < 1f && Mathf.Abs(p.z) < 2.1f)
				Send("send Ball/Hija OnTriggerEnter @TriggerTable:BoxCollider");
			y2 = y1; y1 = p.y;
			// On the opponent's turn the ball passing z < -2.1 counts as reaching the opponent's
			// wall, once per turn.
			if (state.turno == 2 && !wallSent && p.z < -2.1f) { wallSent = true; Send("send Pared OnTriggerEnter @Ball/Hija:SphereCollider"); }
			// After the bounce on the player's side the paddle meets the ball at the end of the
			// table, or as it leaves the table sideways, or where it stops (a short ball, or a super
			// spin that freezes it).
			bool stopped = (p - before).sqrMagnitude < 1e-6f && p.z > ball.lastBouncePoint.z;
			// A positive lastBouncePoint.z means the ball bounced on the player's half; the paddle
			// answers once per turn.
			if (state.turno == 1 && PlayerReturns && !paddleSent && ball.lastBouncePoint.z > 0
				&& (p.z > 2.1f || Mathf.Abs(p.x) > 1.3f || stopped))
			{ paddleSent = true; Hit(p); }
			// Past |z| 3 or |x| 1.6 the ball is in the area around the table; this is sent once
			// per point.
			if (!outSent && (Mathf.Abs(p.z) > 3f || Mathf.Abs(p.x) > 1.6f)) { outSent = true; Send("send Ball/Hija OnTriggerEnter @OutsideArea:BoxCollider"); }
			// A moving ball resets the count. The sixteenth still frame sends the floor trigger,
			// except while a super shot holds the ball.
			if ((p - before).sqrMagnitude > 1e-6f) still = 0;
			else if (++still > 15 && !floorSent && !ball.superPowerUIPlayer1) { floorSent = true; Send("send Ball/Hija OnTriggerEnter @TriggerFloor:BoxCollider"); }
		}

		/// <summary>
		/// Reads MarkerPower's private Marker and markerIsActive fields by reflection to find which
		/// target is shown and whether it is live.
		/// </summary>
		void Markers(Estados state, Vector3 p)
		{
			var field = Get<MarkerPower>("PowerMarker");
			var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
			var shown = (GameObject)typeof(MarkerPower).GetField("Marker", flags).GetValue(field);
			bool live = (bool)typeof(MarkerPower).GetField("markerIsActive", flags).GetValue(field);
			// The ball crossing z < -0.3 on the opponent's turn counts as passing over the target,
			// once per turn.
			if (state.turno == 2 && live && !markerSent && p.z < -0.3f)
			{
				markerSent = true;
				MarkersHit.Add(shown.name);
				// Sends the trigger to the child of PowerMarker named like the shown marker.
				Send("send PowerMarker/" + shown.name + " OnTriggerEnter @Ball:SphereCollider");
			}
			var button = Interpreter.Find("PowerButton/Anchor/Button");
			int power = button.GetComponent<GadgetButton>().power;
			// Clicks only for roulette powers 21 to 24, only on the player's turn, and not while a
			// power is being activated; each click is recorded first.
			if (button.activeInHierarchy && power >= 21 && power <= 24 && !button.GetComponent<GadgetButton>().powerIsBeingActivate && state.turno == 1)
			{
				PowersUsed.Add(power);
				Send("send PowerButton/Anchor/Button OnClick");
			}
		}

		void Hit(Vector3 ball)
		{
			// Puts the paddle at the ball's x, at height 1.15, and 0.2 behind it before the
			// contact message. A ball at (0.3, 0.9, 2.2) puts the paddle at (0.3, 1.15, 2.4).
			Send("set Player1 Transform position (" + Num(ball.x) + ",1.15," + Num(ball.z + 0.2f) + ")");
			Send("send Player1 OnTriggerEnter @Ball/Hija:SphereCollider");
		}
	}

	/// <summary>
	/// The roulette panel counts as the end because, with coins, it shows before the win or lose
	/// panel.
	/// </summary>
	static bool MatchOver() { return Active("PanelWin") || Active("PanelLose") || Active("PanelRuleta"); }

	// ---------- a cup match against the AI ----------

	[Fact]
	public void CupMatchAgainstYokoOnCenterControllerIsWonAndTheNextMatchLoads()
	{
		// A fixed seed makes the AI, the markers and the cup's draw repeat, so the exact scores
		// and names asserted hold.
		UnityEngine.Random.seed = 4;
		string output = StartCup("Button_MrTee", Yoko);
		Assert.Contains("LoadTournamentManager character: yoko", output);
		Assert.Contains("Loaded level Dojo-FinalBeta", output);
		var table = new Table();
		table.Play(MatchOver);
		var points = Get<PuntosScript>("GameState");

		Assert.True(Active("PanelWin"));
		Assert.Equal(11, points.GetPuntosJugador());
		Assert.Equal("11/" + points.GetPuntosOponente(), Label("WinScore"));
		Assert.True(points.ObtenerMaxRally() >= 2, "both sides hit in a rally");
		Assert.Contains("PC RECIBIO ALGO:Hija", table.Log);
		Assert.Contains("LeftFar", table.Clips);
		// Winning the first match moves the cup to match 2, and the suspended match follows it.
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("currentmatchmrtee"));
		Assert.Equal(2, SuspendMatch.GetSuspendedMatch());
		// The character for the next match is taken from the cup's stored order.
		Assert.Equal(EncryptedPlayerPrefs.GetString("mrteematch2"), EncryptedPlayerPrefs.GetString("character"));
		// The app paused on the win panel keeps the next match saved fresh.
		Harness.More("send Loader OnApplicationPause\nframes 1\n");
		// Pausing the app on the win panel saves the next match with no points.
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("suspendedpointsplayer"));

		// The first tap only fills the XP bar; the second loads the next match's loader.
		output = Harness.More("send Button_PlayNextMatch OnClick\nframes 2\n");
		// After the first tap the match scene is still loaded.
		Assert.Equal("Dojo-FinalBeta", Application.loadedLevelName);
		output += Harness.More("wait 2\nsend Button_PlayNextMatch OnClick\nframes 1\n") + Loader(false);
		Assert.Contains("Loaded level Loading_Tournament_Match", output);
		Assert.Contains("LoadTournamentManager character: " + EncryptedPlayerPrefs.GetString("mrteematch2"), output);
		Assert.Contains("Executing MoverArbolMatchDefeated", output);
		Assert.Contains("\nDefeated\n", output);
		Assert.Contains("Loaded level Dojo-FinalBeta", output);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>The SkillLevel scene added over the match after a level-up: the skill buttons (skill
	/// and level), the sensei's descriptions, points left, confirm; the player takes the skill button given.</summary>
	static string SkillScreen(string take)
	{
		// Builds the skill screen inactive, so every object and field is set before its scripts
		// start when it is made active below.
		string s = "object UISKILL\nactive UISKILL false\nadd UISKILL BackToMenu\nobject UISKILL/Points_Left_Number\nadd UISKILL/Points_Left_Number UILabel\n"
			+ "object UISKILL/SenseiWindow/Select\nobject UISKILL/SenseiWindow/Stash/Blocked\n";
		// Five skills with three levels each give fifteen buttons, each with a tweened Color
		// child.
		foreach (string k in new[] { "Bomb", "Multiball", "Extensions", "Energy", "Stash" })
			for (int l = 1; l <= 3; l++)
			{
				string b = "UISKILL/Skills/" + k + "/" + k + l;
				// Levels 2 and 3 also get an arrow and a fill bar; level 1 has neither.
				s += "object UISKILL/SenseiWindow/" + k + "/Lvl" + l + "\nobject " + b + "/Color\nadd " + b + "/Color iTweenEvent\n"
					+ "set " + b + "/Color iTweenEvent tweenName \"Activate\"\n"
					+ (l > 1 ? "object " + b + "/Flecha_01\nobject " + b + "/FillBar\nadd " + b + "/FillBar UISlider\n" : "")
					+ "add " + b + " ButtonLevelUp\nset " + b + " ButtonLevelUp buttonColor @" + b + "/Color\n";
				// Only once per skill, the confirm button's field named after the skill is pointed
				// at that skill's parent object.
				if (l == 1) s += "set UISKILL/Button_COMFIRMSKILL ButtonConfirmation " + k + " @UISKILL/Skills/" + k + "\n";
			}
		// Inserts the confirm button's object and component right after the Select line, which
		// comes before every set line above that refers to them.
		s = s.Replace("object UISKILL/SenseiWindow/Select\n", "object UISKILL/SenseiWindow/Select\nobject UISKILL/Button_COMFIRMSKILL\nadd UISKILL/Button_COMFIRMSKILL ButtonConfirmation\n");
		// Two frames let the screen start before the chosen skill button and then confirm are
		// clicked.
		return s + "active UISKILL true\nframes 2\nsend " + take + " OnClick\nsend Button_COMFIRMSKILL OnClick\nframes 2\n";
	}

	[Fact]
	public void WinningTheFourMatchesClearsTheCupAndUnlocksItsRewards()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		string output = "";
		// One skill per level-up expected across the four matches, taken in order.
		var skills = new Queue<string>(new[] { "Energy1", "Bomb1" });
		for (int match = 1; match <= 4; match++)
		{
			// From match 2 on, the loader runs in its later-match form and the body matches the
			// drawn opponent.
			if (match > 1) output += Loader(false) + Match(Opponent(EncryptedPlayerPrefs.GetString("character")));
			Assert.Equal(EncryptedPlayerPrefs.GetString("mrteematch" + match), EncryptedPlayerPrefs.GetString("character"));
			new Table().Play(MatchOver);
			Assert.True(Active("PanelWin"), "match " + match);
			Assert.Equal(match + 1, EncryptedPlayerPrefs.GetInt("currentmatchmrtee"));
			// The first tap fills the XP bar; the wait lets it finish, and a level-up can show
			// here.
			output += Harness.More("send Button_PlayNextMatch OnClick\nwait 4\n");
			// A level-up stops the next match until the new skill point is spent.
			if (Get<xpBar>("XPTween").waitForSkill) output += Harness.More(SkillScreen(skills.Dequeue()));
			// The second tap loads the next match, or after the fourth win the cup's end.
			output += Harness.More("send Button_PlayNextMatch OnClick\nframes 1\n");
		}
		// Clearing the cup sets these reward prefs and unlocks the katanare paddle.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("pandarean"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("katanarelocked"));
		Assert.Equal("katanare", EncryptedPlayerPrefs.GetString("unlockedPaddle"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("gymlocked"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("endcup"));
		Assert.Contains("Loaded level Tournament_Defeat", output);
		// The champion's screen shows the beaten boss, ends the suspended cup, and goes back.
		output = Harness.More(@"
object Flurry
add Flurry FlurryCenter
object Loader
add Loader RandomCharacter
add Loader LoadTournament
object Defeated/MrTee defeat
object Defeated/Yoko defeat
object Button_Menu
add Button_Menu ButtonLoadLevel
frames 2
");
		// Only the beaten boss of this cup is shown on the champion screen.
		Assert.True(Active("Defeated/MrTee"));
		Assert.False(Active("Defeated/Yoko"));
		// Reaching the champion screen ends the suspended cup.
		Assert.Equal(0, SuspendMatch.IsSuspendState());
		output += Harness.More("send Button_Menu OnClick\nframes 1\n");
		Assert.Contains("Loaded level Loading_Intermedio", output);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void CupMatchAgainstSlayOnMoveControllerIsWon()
	{
		// Seed 0 sets up a different cup and opponent draw from the MrTee tests.
		UnityEngine.Random.seed = 0;
		string output = StartCup("Button_Singularity", Slay);
		Assert.Contains("LoadTournamentManager character: slay", output);
		var table = new Table();
		table.Play(MatchOver);

		Assert.True(Active("PanelWin"));
		Assert.Equal(11, Get<PuntosScript>("GameState").GetPuntosJugador());
		// Hit01 must have played, so the move controller swung at least once.
		Assert.Contains("Hit01", table.Clips);
		// The near swing waits for the ball less Slay's hit frame (3 at 30 a second).
		var hitTimes = (System.Collections.Hashtable)typeof(CharControllerMove).GetField("hashtableAnimationLength",
			System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Get<CharControllerMove>("Enemy"));
		// Reads the controller's private table of hit times by reflection, keyed by Slay's Near
		// clip.
		Assert.Equal(0.1f, (float)hitTimes[Get<Slay>("Enemy/Character").Near]);
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("currentmatchsingularity"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PlayerWhoNeverReturnsLosesAtElevenAndContinueRestartsTheCup()
	{
		// With PlayerReturns off, the player only serves, so every point goes to the AI.
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		var table = new Table { PlayerReturns = false };
		table.Play(MatchOver);

		Assert.True(Active("PanelLose"));
		Assert.Equal(11, Get<PuntosScript>("GameState").GetPuntosOponente());
		Assert.Equal("0/11", Label("LoseScore"));
		Assert.Equal("Boyito", Label("Rival_Label"));
		// Without coins the lose panel offers no rewind.
		Assert.False(Active("PanelLose/Rewind"));
		// A lost match ends the suspended cup.
		Assert.Equal(0, SuspendMatch.IsSuspendState());
		string output = Harness.More("send Button_Continue OnClick\nframes 1\n");
		Assert.Contains("Loaded level LoadingTournamentStartNew", output);
		// Continue starts the cup over from match 1.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("currentmatchmrtee"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PaddleOverTheNetDoesNotServe()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		var table = new Table();
		// Plays only until the serve waits.
		table.Play(() => Get<Estados>("GameState").Estado == 1);
		// z = -0.5 is across the net on the opponent's half, so this contact must not serve.
		Harness.More("set Player1 Transform position (0,1.15,-0.5)\nsend Player1 OnTriggerEnter @Ball/Hija:SphereCollider\nframes 5\n");
		Assert.Equal(1, Get<Estados>("GameState").Estado);
		// z = 2.2 is behind the player's end, where a contact serves and starts the rally (state
		// 3).
		Harness.More("set Player1 Transform position (0,1.15,2.2)\nsend Player1 OnTriggerEnter @Ball/Hija:SphereCollider\nframes 5\n");
		Assert.Equal(3, Get<Estados>("GameState").Estado);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- pause ----------

	[Fact]
	public void PauseStopsTimeAndTheCountdownStartsItAgain()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		// During the intro (state 4) the pause button does nothing.
		Harness.More("send PanelUI/PauseButton OnClick\nframes 1\n");
		// The timescale stays 1 and no pause panel shows.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("PanelPause"));

		var table = new Table();
		// Pauses mid-rally, once the ball is in flight and past z 0.5.
		table.Play(() => Get<Estados>("GameState").Estado == 3 && Get<BallMovWithWaypoint>("Ball").transform.position.z < 0.5f);
		Harness.More("send PanelUI/PauseButton OnClick\nframes 1\n");
		// Pausing sets the timescale to 0, and thirty more frames leave the ball where it was.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Active("PanelPause"));
		Vector3 held = Get<BallMovWithWaypoint>("Ball").transform.position;
		Harness.More("frames 30\n");
		Assert.Equal(held, Get<BallMovWithWaypoint>("Ball").transform.position);

		// Resume starts a countdown from 3 and keeps time stopped until it ends.
		Harness.More("send Button_Resume OnClick\nframes 1\n");
		Assert.False(Active("PanelPause"));
		Assert.True(Active("Count"));
		Assert.Equal("3", Label("Count"));
		Assert.Equal(0f, Time.timeScale);
		Harness.More("frames 30\n");
		// The count still advances while the timescale is 0.
		Assert.Equal("2", Label("Count"));
		Harness.More("wait 3\n");
		// After the countdown, time runs and the ball moves on from where it was held.
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Active("Count"));
		Assert.NotEqual(held, Get<BallMovWithWaypoint>("Ball").transform.position);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- suspend, resume, restart, rewind ----------

	static int Score(Func<PuntosScript, int> side) { return side(Get<PuntosScript>("GameState")); }

	/// <summary>Plays the Yoko match until four points are played and the player's serve waits.</summary>
	static void PlayFourPoints()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		// Stops when four points have been played and the next serve waits (state 1).
		new Table().Play(() => Score(p => p.GetPuntosJugador() + p.GetPuntosOponente()) == 4 && Get<Estados>("GameState").Estado == 1);
	}

	[Fact]
	public void SuspendedCupMatchComesBackWithItsScoreAndOpponent()
	{
		PlayFourPoints();
		int mine = Score(p => p.GetPuntosJugador()), theirs = Score(p => p.GetPuntosOponente());
		// Leaving from the pause menu suspends the match and stores both scores, the cup and the
		// opponent.
		string output = Harness.More("send PanelUI/PauseButton OnClick\nframes 1\nsend Button_MainMenu OnClick\nframes 1\n");
		Assert.Contains("Loaded level Loading_Intermedio", output);
		Assert.Equal(1, SuspendMatch.IsSuspendState());
		Assert.Equal(mine, EncryptedPlayerPrefs.GetInt("suspendedpointsplayer"));
		Assert.Equal(theirs, EncryptedPlayerPrefs.GetInt("suspendedpointsai"));
		Assert.Equal("mrtee", SuspendMatch.GetSuspendedCup());
		Assert.Equal("yoko", EncryptedPlayerPrefs.GetString("suspendedcharacter"));

		// The tournament button now opens the cups with the suspended match; resume plays it on.
		output = Harness.More("load MainMenu\n") + Menu("send ButtonTournament OnClick\nframes 1\n");
		// With a match suspended, the resume panel replaces the normal cup list.
		Assert.True(Active("PanelCupItemsResume"));
		Assert.False(Active("PanelCupItems"));
		// Resuming loads the start loader, so Loader runs in its first-match form and the same
		// opponent's body is built.
		output = Harness.More("send Button_Resume OnClick\nframes 1\n") + Loader(true) + Match(Yoko);
		Assert.Contains("Loaded level Loading_Tournament_Start", output);
		Assert.Contains("LoadTournamentManager character: yoko", output);
		new Table().Play(() => Get<Estados>("GameState").Estado == 1);
		// Both scores and the player's score label come back as they were when suspended.
		Assert.Equal(mine, Score(p => p.GetPuntosJugador()));
		Assert.Equal(theirs, Score(p => p.GetPuntosOponente()));
		Assert.Equal(mine.ToString(), Label("Score/Anchor1/ScorePlayer1/Score_Label"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void RestartingASuspendedCupClearsItAndBackKeepsIt()
	{
		PlayFourPoints();
		Harness.More("send PanelUI/PauseButton OnClick\nframes 1\nsend Button_MainMenu OnClick\nframes 1\nload MainMenu\n");
		// The restart button for the suspended cup asks for confirmation first.
		Menu("send ButtonTournament OnClick\nframes 1\nsend Button_MrTee_restart OnClick\nframes 1\n");
		Assert.True(Active("Button_RestartCup"));
		// Going back keeps the suspended cup and its current match.
		Harness.More("send Button_Back_RestartCup OnClick\nframes 1\n");
		Assert.Equal("mrtee", EncryptedPlayerPrefs.GetString("currentcup"));
		Assert.Equal(SuspendMatch.GetSuspendedMatch(), EncryptedPlayerPrefs.GetInt("currentmatch"));
		Assert.Equal(1, SuspendMatch.IsSuspendState());

		// Confirming the restart clears the suspension and the stored points, and returns the cup
		// to match 1 with the same first opponent.
		string output = Harness.More("send Button_RestartCup OnClick\nframes 1\n");
		Assert.Contains("Loaded level Loading_Tournament_Start", output);
		Assert.Equal(0, SuspendMatch.IsSuspendState());
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("suspendedpointsplayer") + EncryptedPlayerPrefs.GetInt("suspendedpointsai"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("currentmatchmrtee"));
		Assert.Equal("yoko", EncryptedPlayerPrefs.GetString("mrteematch1"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void RewindWithoutCoinsIsRefused()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		new Table { PlayerReturns = false }.Play(MatchOver);
		// No console code was given, so the player has no coins.
		Assert.Equal(0, Player.GetCoins());
		// Tries both rewinds; without coins, NoCoins shows, the lose panel stays, and neither the
		// coins nor the score change.
		Harness.More("send Button_ShowRewind OnClick\nframes 1\nsend Button_RewindPoint OnClick\nsend Button_BackToMatchStart OnClick\nframes 1\n");
		Assert.True(Active("PanelLose/Rewind"));
		Assert.False(Active("PanelLose/Continue"));
		Assert.True(Active("NoCoins"));
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.Equal(11, Get<PuntosScript>("GameState").GetPuntosOponente());
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>With coins from the debug console ("1942"), the first match is lost; the roulette is
	/// declined and the lose panel's rewind window opened.</summary>
	static void LoseWithCoins()
	{
		UnityEngine.Random.seed = 4;
		// The console code is typed before the cup starts; the coins it gives are checked below as
		// 1000.
		StartCup("Button_MrTee", Yoko, "1942");
		new Table { PlayerReturns = false }.Play(MatchOver);
		// With coins the roulette shows first, so it is declined before the rewind window is
		// opened.
		Assert.True(Active("PanelRuleta"));
		Harness.More("frames 1\nsend Button_NoThanks OnClick\nframes 1\nsend Button_ShowRewind OnClick\nframes 1\n");
		Assert.True(Active("PanelLose/Rewind"));
		Assert.Equal(11, Get<PuntosScript>("GameState").GetPuntosOponente());
		Assert.Equal(1000, EncryptedPlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void RewindBuysBackTheLastPointForThreeCoins()
	{
		LoseWithCoins();
		Harness.More("send Button_RewindPoint OnClick\nframes 1\n");
		Assert.False(Active("PanelLose"));
		// Buying back the point costs 3 of the 1000 coins and takes the opponent from 11 to 10.
		Assert.Equal(997, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.Equal(10, Get<PuntosScript>("GameState").GetPuntosOponente());
		// The rewound match is suspended again, and play goes on to the next rally.
		Assert.Equal(1, SuspendMatch.IsSuspendState());
		new Table().Play(() => Get<Estados>("GameState").Estado == 3);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void RewindRestartsTheMatchForFiveCoins()
	{
		LoseWithCoins();
		string output = Harness.More("send Button_BackToMatchStart OnClick\nframes 1\n");
		Assert.Contains("Loaded level Dojo-FinalBeta", output);
		// Restarting costs 5 of the 1000 coins and clears the suspended match and its points.
		Assert.Equal(995, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.Equal(0, SuspendMatch.IsSuspendState());
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("suspendedpointsai"));
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("Bomb"));
		// The reloaded match scene needs its script and opponent body built again before play.
		Match(Yoko);
		new Table().Play(() => Get<Estados>("GameState").Estado == 1);
		Assert.Equal(0, Get<PuntosScript>("GameState").GetPuntosOponente());
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- gadgets and powers ----------

	static PlayerState Player { get { return Get<PlayerState>("Player1"); } }

	[Fact]
	public void StashGadgetsAreUsedAndTheirCountsDropInThePrefs()
	{
		UnityEngine.Random.seed = 4;
		// The debug console's "Unlock gadgets" gives every gadget skill level 1.
		StartCup("Button_MrTee", Yoko, "Unlock gadgets");
		new Table().Play(() => Get<Estados>("GameState").Estado == 1);
		// Each of the four gadget buttons shows and starts with two uses.
		foreach (string b in new[] { "Bomb", "Cola", "Ext", "Multi" })
		{
			Assert.True(Active("Button_" + b));
			Assert.Equal("x2", Label("LabelLeft_" + b));
		}
		Assert.Equal(2, EncryptedPlayerPrefs.GetInt("Bomb"));

		// Uses each gadget once; a frame after each click lets it take effect before the next.
		Harness.More("send Button_Ext OnClick\nframes 1\nkey Alpha1 down\nframes 1\nkey Alpha1 up\nframes 1\nsend Button_Bomb OnClick\nframes 1\n"
			+ "send Button_Multi OnClick\nframes 1\nsend Button_Cola OnClick\nframes 5\n");
		// Each used gadget's saved count drops from 2 to 1.
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Exten"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Bomb"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Multi"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("Refill"));
		Assert.Equal("x1", Label("LabelLeft_Bomb"));
		Assert.True(Active("LightExtension"));
		Assert.True(Get<BallMovWithWaypoint>("Ball").isBombPlayer1);
		Assert.True(Get<MouseMovement>("Player1").isMultiball);
		Assert.Equal(1f, Player.getEnergy());
		// The bomb brings up the detonator on the power button, and the energy refill brings up
		// the super button.
		Assert.True(Active("PowerButton/Anchor/Button/ButtonDetonator"));
		Assert.True(Active("SuperButton"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AGadgetMadnessUnitFillsTheStashForTheMatchAndLeavesTheSavedStashAlone()
	{
		UnityEngine.Random.seed = 4;
		// The prefs are set after the menu and before the match loads, so the match reads them.
		StartCup("Button_MrTee", Yoko, "Unlock gadgets", () =>
		{
			EncryptedPlayerPrefs.SetInt("Gmadness", 1);
			EncryptedPlayerPrefs.SetInt("Bomb", 3);
		});
		new Table().Play(() => Get<Estados>("GameState").Estado == 1);
		// The match consumes the madness unit when it starts.
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("Gmadness"));
		Harness.More("send Button_Bomb OnClick\nframes 1\n");
		// One bomb used from the filled stash leaves 98 for this match, while the saved count
		// stays 3.
		Assert.Equal("x98", Label("LabelLeft_Bomb"));
		Assert.Equal(3, EncryptedPlayerPrefs.GetInt("Bomb"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void DetonatorBlowsTheBombOnTheOpponentsSideAndTheSuperButtonArmsASuperShot()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko, "Unlock gadgets");
		var table = new Table();
		table.Play(() => Get<Estados>("GameState").Estado == 1);
		// A bomb and an energy refill are used before serving.
		Harness.More("send Button_Bomb OnClick\nsend Button_Cola OnClick\nframes 5\n");
		string output = "";
		// Plays until the bombed ball is on the opponent's side.
		table.Play(() => Get<Estados>("GameState").turno == 2 && Get<BallMovWithWaypoint>("Ball").transform.position.z < -1f);
		output += Harness.More("send PowerButton/Anchor/Button OnClick\nframes 2\n");
		// The detonator clears the bomb and turns on the opponent's Rostizados effect.
		Assert.Contains("Click Detonadoooooor", output);
		Assert.False(Get<BallMovWithWaypoint>("Ball").isBombPlayer1);
		Assert.True(Active("Enemy/Character/Rostizados"));
		Assert.Contains("Rostizados - activo: True", output);

		output = Harness.More("send SuperButton OnClick\nframes 1\n");
		Assert.True(Get<MouseMovement>("Player1").getSuperPower());
		Assert.False(Active("SuperButton"));
		// Each wait is capped at 3000 frames; the super shot is on once its UI shows, then the
		// game passes through state 5 and back.
		table.Play(() => Get<BallMovWithWaypoint>("Ball").superPowerUIPlayer1, 3000);
		Assert.True(Active("SuperPower/BGImagePlayer1"));
		table.Play(() => Get<Estados>("GameState").Estado == 5, 3000);
		table.Play(() => Get<Estados>("GameState").Estado != 5, 3000);
		Assert.Contains("SUPER CAMPEONES ACTIVADO!", table.Log);
		Assert.Contains("COMPUTADORA RECIBE UN SUPER CAMPEONES", table.Log);
		Assert.False(Active("SuperPower"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void MarkersPayCoinsAndEnergyAndTheGadgetRouletteGivesAPower()
	{
		UnityEngine.Random.seed = 3;
		StartCup("Button_MrTee", Yoko);
		var table = new Table { HitMarkers = true };
		table.Play(MatchOver);
		// Counts each kind of target the ball passed; the plain Marker must also have been hit.
		int coinMarkers = table.MarkersHit.FindAll(m => m == "MarkerCoin").Count;
		int gadgetMarkers = table.MarkersHit.FindAll(m => m == "MarkerPower").Count;
		Assert.True(coinMarkers > 0 && gadgetMarkers > 0 && table.MarkersHit.Contains("Marker"));
		// Each gadget target spins the roulette; a tap takes the power it shows (bomb, extension,
		// energy drink or multiball).
		Assert.InRange(table.PowersUsed.Count, 1, gadgetMarkers);
		Assert.True(table.PowersUsed.TrueForAll(p => p >= 21 && p <= 24));
		Assert.Contains("Click en boton de power", table.Log);
		// Coin targets are paid at the end of the match; with coins the roulette comes first.
		Assert.Equal(coinMarkers, EncryptedPlayerPrefs.GetInt("coins"));
		Assert.True(Active("PanelRuleta"));
		// The wait lets the roulette's coin label settle before it is read.
		Harness.More("wait 4\n");
		Assert.Equal("x" + coinMarkers, Label("Coin_Label"));
		Harness.More("send Button_NoThanks OnClick\nframes 1\n");
		Assert.False(Active("PanelRuleta"));
		Assert.True(Active("PanelWin"));
		// Declining the roulette leaves the gift coins at 0 and shows the win panel.
		Assert.Equal(0, EncryptedPlayerPrefs.GetInt("giftcoins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ---------- the Android touch path ----------

	[Fact]
	public void OnAndroidThePlayersStrokeByTouchReturnsTheBall()
	{
		UnityEngine.Random.seed = 4;
		StartCup("Button_MrTee", Yoko);
		// In the scene MouseMovement starts before GameState turns the main camera off for the intro, and
		// takes that camera for the touches: the camera is on for its start.
		Harness.More("active \"Main Camera\" true\nactive \"Main Camera/Camera\" true\nframes 1\nactive \"Main Camera/Camera\" false\nactive \"Main Camera\" false\n");
		Func<Estados> state = () => Get<Estados>("GameState");
		// PlayerReturns is off so the Table does not hit; play stops right after the ball bounces
		// on the player's half.
		new Table { PlayerReturns = false }.Play(() => state().turno == 1 && state().Estado == 3 && Get<BallMovWithWaypoint>("Ball").lastBouncePoint.z > 0);
		// After the bounce on the player's side the finger goes up the screen; the paddle meets the ball.
		Harness.More("touch 0 600 100 began\nframes 1\ntouch 0 610 200 moved\nframes 1\ntouch 0 620 300 moved\nframes 1\ntouch 0 630 400 moved\nframes 1\n");
		Assert.True(Get<BoxCollider>("Player1").enabled); // the touch put the paddle on the stage
		Vector3 p = Get<BallMovWithWaypoint>("Ball").transform.position;
		// The contact is placed as in Table.Hit, then the touch ends and is cleared.
		string output = Harness.More("set Player1 Transform position (" + Num(p.x) + ",1.15," + Num(p.z + 0.2f) + ")\nsend Player1 OnTriggerEnter @Ball/Hija:SphereCollider\n"
			+ "touch 0 630 400 ended\nframes 1\ntouch none\n");
		// The stroke's length sets the force: a finger that does not move gives 2.4.
		var shot = System.Text.RegularExpressions.Regex.Match(output, "Registro tiro de fuerza:([0-9.]+) dir:-1");
		Assert.True(shot.Success && float.Parse(shot.Groups[1].Value, CultureInfo.InvariantCulture) > 2.4f, output);
		// The stroke returned the ball, so the turn passes to the AI.
		Assert.Equal(2, state().turno);
		var table = new Table();
		// Up to 300 frames for the AI to return the ball; its contact shows in the log.
		table.Play(() => state().turno == 1, 300);
		Assert.Contains("PC RECIBIO ALGO:Hija", table.Log);
		Assert.Empty(EngineLoop.Exceptions);
	}
}
