using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The tutorial, and split screen for two players.</summary>
public class TutorialSplitTests
{
	static string Script(string name, [CallerFilePath] string file = "")
	{
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "scripts", name));
	}

	// ===== the tutorial =====
	// The player's strokes are the desktop build's mouse: the finger
	// goes up the screen for a plain shot, sideways for spin, down for a lob. The host is the ball's
	// physics: it sends the trigger messages when the ball lands on the table, meets the Sensei's wall
	// ("Pared") and passes the limits; the times are the flights of the game's own ball paths.
	static readonly int[][] Up = { new[] { 400, 100 }, new[] { 400, 160 }, new[] { 400, 260 } };
	static readonly int[][] Sideways = { new[] { 300, 100 }, new[] { 420, 100 }, new[] { 540, 100 } };
	static readonly int[][] Down = { new[] { 400, 400 }, new[] { 400, 300 }, new[] { 400, 160 } };

	/// <summary>The stroke, the paddle meeting the ball, and where the paddle goes after (aim).</summary>
	static string Hit(int[][] stroke = null, float at = 0f, float? after = null)
	{
		var s = new StringBuilder(FormattableString.Invariant($"set Player1 Transform position ({at},1.15,2)\n"));
		foreach (int[] p in stroke ?? Up) s.Append($"mouse {p[0]} {p[1]} held\nframes 1\n");
		s.Append("send Player1 OnTriggerEnter @Ball/Hija:SphereCollider\n");
		if (after.HasValue) s.Append(FormattableString.Invariant($"set Player1 Transform position ({after},1.15,2)\n"));
		return s.ToString();
	}
	const string Table = "send Ball/Hija OnTriggerEnter @TriggerTable:BoxCollider\n";
	const string Wall = "send Ball/Hija OnTriggerEnter @Pared:BoxCollider\nsend Pared OnTriggerEnter @Ball/Hija:SphereCollider\n";
	const string PastTheSensei = "frames 10\nsend Ball/Hija OnTriggerEnter @OponentLimit:BoxCollider\nframes 5\n";
	static string LandsFar(bool lob = false) { return lob ? "frames 42\n" + Table + "frames 24\n" : "frames 18\n" + Table + "frames 12\n"; }
	// The return lands on the player's half; after a focus return the ball comes in slow motion,
	// and the Sensei's lob comes down in time for a smash.
	static string LandsNear(string kind = null)
	{
		return kind == "slow" ? "frames 40\n" + Table + "frames 8\n" : kind == "lob" ? "frames 51\n" + Table + "frames 51\n" : "frames 14\n" + Table + "frames 6\n";
	}
	/// <summary>The player's shots; the wall returns all but the last, which it lets pass.</summary>
	static string Rally(int n, int[][] stroke = null, string kind = null, Func<int, string> hit = null, Func<int, string> far = null)
	{
		var s = new StringBuilder();
		if (stroke != null && stroke != Up) s.Append($"mouse {stroke[0][0]} {stroke[0][1]} held\nframes 8\n");
		for (int i = 0; i < n; i++)
		{
			s.Append(hit != null ? hit(i) : Hit(stroke)).Append(far != null ? far(i) : LandsFar(stroke == Down)).Append(Wall);
			if (i < n - 1)
			{
				if (stroke != null && stroke != Up) s.Append($"mouse {stroke[0][0]} {stroke[0][1]} held\n");
				s.Append(LandsNear(kind));
			}
		}
		return s.Append(PastTheSensei).ToString();
	}
	static string Tap(string button) { return "send \"" + button + "\" OnClick\nframes 2\n"; }

	const string Stage = "show GameState TutorialState\n";
	static readonly string TutorialStart = @"
online false
object ServerStats
add ServerStats ServerStats
frames 1
object Loader
add Loader LoadTutorial
" + Script("tutorial-scene.txt") + "wait 2\n";
	static readonly string ServeStage = Tap("Panel_01Greetings/Anchor/Window/Button")
		+ "set Player1 MouseMovement lastPaddlePos (0,1.15,2.1)\nmouse 400 100 down\nframes 2\n" + Rally(3) + Stage;
	// Eight shots, each aimed at the marker shown: the follow-through carries the paddle 0.6 the
	// other way from where the Sensei put the ball.
	static readonly string DirectionStage = Tap("Panel_04Direction/Anchor/Dialog/Button") + Rally(8, hit: i =>
	{
		float at = i == 0 ? 0.25f : i % 2 == 1 ? -0.5f : 0.5f;
		return Hit(Up, at, i % 2 == 0 ? at - 0.6f : at + 0.6f);
	}) + Stage;
	// The force stage: the ball lands on the mid marker, then the near one, then the far one.
	static string OnForceMarker(int i)
	{
		return "frames 18\nsend " + new[] { "ForceMarkerMid", "ForceMarkerNear", "ForceMarkerFar" }[i] + " OnTriggerEnter @Ball:SphereCollider\n" + Table + "frames 12\n";
	}

	static string WholeTutorial()
	{
		return TutorialStart + ServeStage + DirectionStage
			+ Tap("Panel_28/Anchor/Dialog/Button") + Rally(3, far: OnForceMarker) + Stage
			+ Tap("Panel_07/Anchor/Next") + Tap("Panel_08Spin/Anchor/Dialog/Button")
			// a plain stroke first: no spin, so the Sensei lets it pass and the stage starts over
			+ Hit() + LandsFar() + Wall + PastTheSensei + Stage + "show TutHandUI/TutorialHand\nshow TutorialUIHelpers\nshow InGameTip/SenseiTip/Label\n"
			+ "send Ball/Hija OnTriggerEnter @TriggerFloor:BoxCollider\nframes 2\n" + Rally(3, Sideways) + Stage
			+ Tap("Panel_29PlayerLobs/Anchor/Dialog/Button") + Rally(3, Down) + Stage
			+ "wait 1\n" + Tap("Panel_11/Anchor/Dialog/Button") + Rally(4, kind: "slow") + Stage
			+ "wait 2.5\n" + Tap("Panel_16/Anchor/Dialog/Button") + Rally(4, kind: "lob") + Stage
			// the power: the serve is a super smash (the second finger: the right button)
			+ Tap("Panel_19Energy/Anchor/Dialog/Button") + "key Mouse1 down\nframes 2\n" + Hit() + "key Mouse1 up\nframes 42\n" + Table + "frames 40\n" + Wall + PastTheSensei + Stage
			// the gadgets: the ball crosses the gadget marker, its button gives the multiball, the next hit uses it
			+ "wait 1\n" + Tap("Panel_21/Anchor/Dialog/Button") + Hit() + "frames 12\nsend PowerMarker/MarkerPower OnTriggerEnter @Ball:SphereCollider\n"
			+ LandsFar() + Wall + LandsNear() + Tap("PowerButton/Anchor/Button") + Hit() + LandsFar() + Wall + PastTheSensei + Stage
			+ Tap("Panel_26/Anchor/Next") + Tap("Panel_27/Anchor/Finish");
	}

	static int Int(string key) { return EncryptedPlayerPrefs.GetInt(key); }
	static TutorialState Tutorial() { return GameObject.Find("GameState").GetComponent<TutorialState>(); }

	[Fact]
	public void TutorialStagesAdvanceOnTheRightShotsAndTheEndPaysTheCoinsOnce()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		string output = Harness.More(WholeTutorial());

		int at = 0;
		foreach (string stage in new[] { "Direccion", "Fuerza", "Spin", "Spin", "PlayerLob", "Focus", "CpuLob", "Power", "Gadgets", "End" })
		{
			at = output.IndexOf("currentStage=" + stage + ",", at, StringComparison.Ordinal);
			Assert.True(at >= 0, "stage " + stage);
			at++;
		}
		// the plain stroke in the spin stage: a failure, the hint and the Sensei's tip come back
		Assert.Contains("TutorialHelperManager: currentState=waitng, successClip=TutSuccess, currentStage=Spin", output);
		Assert.Contains("UILocalize: key=\"TutTip_spin\"", output);
		Assert.Equal(TutorialState.TutorialStage.End, Tutorial().currentStage);
		Assert.Equal((int)GameType.tutorial, Int("currentgame"));
		Assert.True(GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_27") != null);
		Assert.Contains("Loaded level Unlocks_Survival", output);
		Assert.Equal(0f, GameObject.Find("Stage/Music").GetComponent<AudioSource>().volume);
		Assert.Equal(25, Int("coins"));
		Assert.Equal(25, Int("giftcoins"));
		Assert.Equal(1, Int("biglocked"));
		Assert.Equal("big", EncryptedPlayerPrefs.GetString("unlockedPaddle"));
		Assert.Equal(1, Int("newPaddleAlert"));

		// finishing the tutorial again pays nothing: it only goes on to the menu
		output = Harness.More("send \"Panel_27/Anchor/Finish\" OnClick\nframes 1\n");
		Assert.Contains("Loaded level Loading_Intermedio", output);
		Assert.Equal(25, Int("coins"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	static int Private(object o, string field)
	{
		return (int)o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
	}

	[Fact]
	public void DirectionShotOnTheWrongSideCountsNoMarkerAndTheHintComesBackWhenTheRallyEnds()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		// the right marker is shown: the ball must land left of the centre, and this one lands right
		Harness.More(TutorialStart + ServeStage + Tap("Panel_04Direction/Anchor/Dialog/Button")
			+ Hit(Up, 0.25f, 0.85f) + LandsFar() + Wall + LandsNear());
		Assert.Equal(0, Private(Tutorial(), "markersHits"));
		Assert.True(GameObject.Find("DirMarkerRight") != null);
		Assert.Null(GameObject.Find("DirMarkerLeft"));
		Assert.False(GameObject.Find("TutHandUI").transform.FindChild("TutorialHand").gameObject.activeSelf);

		// the player lets the return pass: the stage goes on and the hint shows the swing again
		Harness.More("frames 10\nsend Ball/Hija OnTriggerEnter @PlayerLimit:BoxCollider\nframes 2\n");
		Assert.Equal(TutorialState.TutorialStage.Direccion, Tutorial().currentStage);
		Assert.Equal(TutorialHelperManager.HelpersState.waitng, GameObject.Find("TutorialUIHelpers").GetComponent<TutorialHelperManager>().currentState);
		Assert.True(GameObject.Find("TutHandUI/TutorialHand") != null);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void ForceMarkerCountsThePlayersBallOnlyAndShowsTheNextMarker()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Harness.More(TutorialStart + ServeStage + DirectionStage + Tap("Panel_28/Anchor/Dialog/Button")
			+ Hit() + OnForceMarker(0) + Wall + "frames 4\nsend ForceMarkerNear OnTriggerEnter @Ball:SphereCollider\n");
		// the mid marker, once hit, goes away; the Sensei's return crossing the near one adds nothing
		Assert.Equal(1, Private(Tutorial(), "markersHits"));
		Assert.Null(GameObject.Find("ForceMarkerMid"));
		Assert.True(GameObject.Find("ForceMarkerNear") != null);
		Assert.Null(GameObject.Find("ForceMarkerFar"));
		Assert.Equal("TutForceNear", GameObject.Find("Panel_28Messages/Label").GetComponent<UILocalize>().key);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// ===== split screen for two players =====
	const string PickSplit = "send ButtonSplit OnClick\nframes 1\n";

	[Fact]
	public void SplitPanelSavesTheModeAndEachPlayersPaddleAndGoesBackToTheModeMenu()
	{
		string output = Harness.Run("online false\n" + Script("split-menu.txt") + "frames 1\n" + PickSplit
			+ "send Button_Big OnClick\nsend Button_Q OnClick\nframes 1\n"
			// a paddle id the game does not know leaves player 2's paddle as it was
			+ "send Button_Nothing OnClick\nframes 1\n");
		Assert.Equal((int)GameType.split, Int("currentgame"));
		Assert.Equal(2, Int("paddle"));
		Assert.Equal(6, Int("paddle2"));
		Assert.Equal("PaddleReady", GameObject.Find("Button_Q/Label").GetComponent<UILocalize>().key);
		Assert.Null(GameObject.Find("TopLeft_Anchor"));
		Assert.Null(GameObject.Find("UI Root (2D)/Camera_Back"));
		Assert.Equal("0", GameObject.Find("CountP1/Wins").GetComponent<UILabel>().text);

		output += Harness.More("send ButtonBackSplit OnClick\nwait 0.5\n");
		Assert.True(GameObject.Find("PanelMode/ModeItems") != null);
		Assert.True(GameObject.Find("UI Root (2D)/Camera_Back") != null);
		Assert.True(GameObject.Find("TopLeft_Anchor") != null);
		Assert.Null(GameObject.Find("SplitScreen/Panel"));
		Assert.True(GameObject.Find("SplitScreen") != null);
		Assert.Equal(-19.68572f, GameObject.Find("ModeItems").transform.localPosition.x, 3);
		Assert.Empty(EngineLoop.Exceptions);
	}

	// The two players share the desktop mouse; each paddle meets the
	// ball when the host says so. Player 1 plays from z 2.1, player 2 from z -2.1.
	static string SplitHit(int player)
	{
		return "set Player" + player + " Transform position (0,1.15," + (player == 1 ? "2.1" : "-2.1") + ")\n"
			+ "mouse 400 100 held\nframes 1\nmouse 400 160 held\nframes 1\nmouse 400 260 held\nframes 1\n"
			+ "send Player" + player + " OnTriggerEnter @Ball/Hija:SphereCollider\n";
	}
	// The ball leaves the table after its bounce and the point is given; a tap skips the score.
	const string PointOver = "send Ball/Hija OnTriggerEnter @OutsideArea:BoxCollider\nwait 1.8\nmouse 400 100 up\nframes 1\nmouse 400 100 down\nframes 2\n";
	static string ServeMissed(int server) { return SplitHit(server) + "frames 18\n" + Table + "frames 12\n" + PointOver; }
	static string ReturnWins(int server) { return SplitHit(server) + "frames 18\n" + Table + "frames 6\n" + SplitHit(3 - server) + "frames 26\n" + Table + "frames 12\n" + PointOver; }

	[Fact]
	public void SplitMatchRunsWithBothPlayersAndItsWinnerIsCountedOnBothScreens()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Harness.More("online false\n" + Script("split-menu.txt") + "frames 1\n"
			// the debug console unlocks the gadgets, so each player's stash has its buttons
			+ "set InputDebug UIInput text \"Unlock gadgets\"\nsend MenuPrefs ConsoleOnSubmit\n"
			+ PickSplit + "send Button_Big OnClick\nsend Button_Q OnClick\nsend Button_Play OnClick\nframes 1\n"
			+ "load SplitScreen\n" + Script("split-scene.txt") + "mouse 400 100 down\nframes 2\n"
			// each player drinks a refill from the stash by keyboard: 4 is player 1's fourth button, 0 player 2's
			+ "key Alpha4 down\nframes 1\nkey Alpha4 up\nkey Alpha0 down\nframes 1\nkey Alpha0 up\nframes 1\n");
		Assert.Equal("x1", GameObject.Find("PanelUI/Stash/Parent/Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text);
		Assert.Equal("x1", GameObject.Find("PanelUIP2/Stash/Parent/Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text);
		Assert.Equal(1f, GameObject.Find("Player2").GetComponent<PlayerState>().getEnergy());

		var match = new StringBuilder();
		// the serve changes every two points: player 2 wins the second point by returning player
		// 1's serve, and player 1 wins every other, also by returning player 2's serves
		for (int point = 0, p1 = 0; p1 < 11; point++)
		{
			int server = point / 2 % 2 == 0 ? 1 : 2;
			if (point == 1) match.Append(ReturnWins(1));
			else { match.Append(server == 1 ? ServeMissed(1) : ReturnWins(2)); p1++; }
		}
		string output = Harness.More(match.Append("wait 4\n").ToString());

		Assert.Contains("Punto para el oponente. J=1 O=1", output);
		Assert.Contains("Punto para el jugador. J=11 O=1", output);
		Assert.Equal("11/1", GameObject.Find("PanelWin/WinScore").GetComponent<UILabel>().text);
		Assert.Equal("11/1", GameObject.Find("PanelLose/LoseScore2").GetComponent<UILabel>().text);
		Assert.Equal(1, Int("p1WinCount"));
		Assert.Equal(1, Int("p2LossCount"));
		Assert.Equal(0, Int("p2WinCount"));

		// back to the menu: the split panel shows both players' counts
		output = Harness.More("send \"PanelWin/Button_Back\" OnClick\nframes 1\nload MainMenu\n" + Script("split-menu.txt") + "frames 1\n" + PickSplit);
		Assert.Contains("Loaded level Loading_Intermedio", output);
		Assert.Equal(1, Int("fromSplit"));
		Assert.Equal("1", GameObject.Find("CountP1/Wins").GetComponent<UILabel>().text);
		Assert.Equal("0", GameObject.Find("CountP1/Loss").GetComponent<UILabel>().text);
		Assert.Equal("0", GameObject.Find("CountP2/Wins").GetComponent<UILabel>().text);
		Assert.Equal("1", GameObject.Find("CountP2/Loss").GetComponent<UILabel>().text);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void SplitMatchWonByPlayer2IsCountedForPlayer2Once()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		var match = new StringBuilder("online false\n" + Script("split-menu.txt") + "frames 1\n" + PickSplit + "send Button_Play OnClick\nframes 1\n"
			+ "load SplitScreen\n" + Script("split-scene.txt") + "mouse 400 100 down\nframes 2\n");
		// player 2 wins every point: by returning player 1's serves, and with serves that player 1 misses
		for (int point = 0; point < 11; point++) match.Append(point / 2 % 2 == 0 ? ReturnWins(1) : ServeMissed(2));
		Harness.More(match.Append("wait 4\n").ToString());
		Assert.Equal("0/11", GameObject.Find("PanelWin/WinScore2").GetComponent<UILabel>().text);
		Assert.Equal(1, Int("p2WinCount"));
		Assert.Equal(1, Int("p1LossCount"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void Player2sBombOnPlayer1sSideShakesPlayer1sScreenAndKeepsPlayer2sCamera()
	{
		Harness.Run("");
		Application.platform = RuntimePlatform.WindowsPlayer;
		Harness.More("online false\n" + Script("split-menu.txt") + "frames 1\n" + PickSplit + "send Button_Play OnClick\nframes 1\n"
			+ "load SplitScreen\n" + Script("split-scene.txt") + "mouse 400 100 down\nframes 2\n");
		var player2 = GameObject.Find("Player2").GetComponent<MouseMovement>();
		player2.detonateBall(0.5f, 2);
		Assert.NotNull(GameObject.Find("Main Camera").GetComponent<iTween>());
		var camera2 = typeof(MouseMovement).GetField("MainCamera2", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.Equal("Main Camera2", ((GameObject)camera2.GetValue(player2)).name);
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>A player's stroke by touch on Android: the finger in their half of the screen moves
	/// 100 a frame (player 2 sits at the top, upside down), then their paddle meets the ball.</summary>
	static string TouchHit(int player, int finger)
	{
		int y = player == 1 ? 100 : 620, dy = player == 1 ? 100 : -100;
		return "set Player" + player + " Transform position (0,1.15," + (player == 1 ? "2.1" : "-2.1") + ")\n"
			+ $"touch {finger} 400 {y} began\nframes 1\ntouch {finger} 400 {y + dy} moved\nframes 1\ntouch {finger} 400 {y + 2 * dy} moved\nframes 1\n"
			+ "send Player" + player + " OnTriggerEnter @Ball/Hija:SphereCollider\n" + $"touch {finger} 400 {y + 2 * dy} stationary\nframes 18\n" + Table + "frames 3\n";
	}

	[Fact]
	public void OnAndroidEachPlayersTouchInTheirHalfPlaysTheirPaddle()
	{
		// player 1 serves with finger 0; player 2 returns with finger 1 while finger 0 stays down; player 1 returns
		string output = Harness.Run("online false\n" + Script("split-menu.txt") + "frames 1\n" + PickSplit
			+ "send Button_Big OnClick\nsend Button_Q OnClick\nsend Button_Play OnClick\nframes 1\nload SplitScreen\n" + Script("split-scene.txt")
			+ "frames 2\n" + TouchHit(1, 0) + TouchHit(2, 1) + "touch none\n" + TouchHit(1, 0));
		var shots = System.Text.RegularExpressions.Regex.Matches(output, "Registro tiro de fuerza:([0-9.]+) dir:(-?1)");
		Assert.Equal(new[] { "-1", "1", "-1" }, shots.Select(m => m.Groups[2].Value));
		// the returns' force comes from each finger's stroke: a finger that does not move gives 2.4
		Assert.All(shots.Skip(1), m => Assert.True(float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 2.4f));
		Assert.Equal(2, GameObject.Find("GameState").GetComponent<Estados>().turno);
		Assert.Empty(EngineLoop.Exceptions);
	}
}
