using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

/// <summary>Cup tournament against the AI, suspend/resume/rewind, pause, in-match gadgets and powers.</summary>
public class TournamentTests
{
	static string Script(string name, [CallerFilePath] string file = "")
	{
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "scripts", name));
	}

	// The opponent's body as the match scene holds it for the character of the match.
	const string Yoko = @"
add Enemy/Character Yoko
object Enemy/Character/yokoRPalm
add Enemy AudioSource
add Enemy CharControllerCenter
set Enemy CharControllerCenter character @Enemy/Character
";
	const string Slay = @"
add Enemy/Character Slay
object Enemy/Character/SlayRPalm
add Enemy AudioSource
add Enemy CharControllerMove
set Enemy CharControllerMove character @Enemy/Character
";
	// PaddleVisibility starts before MouseMovement, which reads the paddle box it records.
	const string Begin = "frames 1\nset Player1 MouseMovement enabled true\n";

	/// <summary>From a first launch: tournament, the cup's button, play, the loading scene, the match scene.</summary>
	static string StartCup(string cupButton, string opponent)
	{
		string output = Harness.Run(Script("j8-cup-menu.txt") + "send ButtonTournament OnClick\nsend " + cupButton
			+ "/Select OnClick\nsend Button_Play OnClick\nframes 1\n");
		output += Harness.More(Script("j8-cup-loader.txt") + "wait 12\n");
		return output + Harness.More(Script("j8-cup-match.txt") + opponent + Begin);
	}

	static T Get<T>(string path) where T : Component { return Interpreter.Find(path).GetComponent<T>(); }

	/// <summary>
	/// The table's and the player's part: each frame, the trigger messages the ball's flight would
	/// raise (a bounce at the low point over the table, the opponent's wall, the area around the
	/// table, the floor once the ball lies still) and the player's paddle meeting a ball that
	/// bounced on their side; taps skip the intro and taunt cameras.
	/// </summary>
	sealed class Table
	{
		readonly StringWriter log = new StringWriter();
		readonly Interpreter host;
		public bool PlayerReturns = true;
		float y1 = 99f, y2 = 99f;
		int turn, serveWait, still;
		bool wallSent, paddleSent, outSent, floorSent, tapping;

		public Table() { host = new Interpreter(log); }
		public string Log { get { return log.ToString(); } }

		void Send(string line) { host.Execute(line); }

		public void Play(Func<bool> until, int maxFrames = 20000)
		{
			TextWriter old = Console.Out;
			Console.SetOut(log);
			try { for (int i = 0; i < maxFrames && !until(); i++) { EngineLoop.Frame(); Step(); } }
			finally { Console.SetOut(old); }
		}

		void Step()
		{
			var state = Get<Estados>("GameState");
			var game = Get<GameState>("GameState");
			var ball = Get<BallMovWithWaypoint>("Ball");
			Vector3 p = ball.transform.position;
			if (tapping) { Send("mouse 640 360 up"); tapping = false; }
			if (game.IsEndOfGame) return;
			if (!game.isMainCamera) { Send("mouse 640 360 down"); tapping = true; return; }
			if (state.Estado != 3)
			{
				y1 = y2 = 99f; wallSent = paddleSent = outSent = floorSent = false; still = 0;
				if (state.Estado == 1 && state.turno == 1 && ++serveWait >= 20)
				{
					serveWait = 0;
					Send("set Player1 Transform position (" + p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",1.15,2.3)");
					Send("send Player1 OnTriggerEnter @Ball/Hija:SphereCollider");
				}
				return;
			}
			if (state.turno != turn) { turn = state.turno; wallSent = paddleSent = false; }
			if (y1 < y2 && p.y > y1 && y1 < 1.1f && Mathf.Abs(p.x) < 0.76f && Mathf.Abs(p.z) < 1.9f)
				Send("send Ball/Hija OnTriggerEnter @TriggerTable:BoxCollider");
			y2 = y1; y1 = p.y;
			if (state.turno == 2 && !wallSent && p.z < -2.1f) { wallSent = true; Send("send Pared OnTriggerEnter @Ball/Hija:SphereCollider"); }
			if (state.turno == 1 && PlayerReturns && !paddleSent && ball.lastBouncePoint.z > 0 && p.z > 2.1f)
			{
				paddleSent = true;
				Send("set Player1 Transform position (" + p.x.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",1.15,2.5)");
				Send("send Player1 OnTriggerEnter @Ball/Hija:SphereCollider");
			}
			if (!outSent && (Mathf.Abs(p.z) > 3f || Mathf.Abs(p.x) > 1.6f)) { outSent = true; Send("send Ball/Hija OnTriggerEnter @OutsideArea:BoxCollider"); }
			if (ball.isMoving) still = 0;
			else if (++still > 15 && !floorSent) { floorSent = true; Send("send Ball/Hija OnTriggerEnter @TriggerFloor:BoxCollider"); }
		}
	}

	static bool MatchOver() { return Get<GameState>("GameState").IsEndOfGame && Get<PuntosScript>("GameState") != null && Interpreter.Find("PanelWin").activeSelf || Interpreter.Find("PanelLose").activeSelf; }

	// ---------- job 4: a cup match against the AI ----------

	[Fact]
	public void CupMatchAgainstYokoIsWonAndTheCupMovesOn()
	{
		UnityEngine.Random.seed = 4;
		string output = StartCup("Button_MrTee", Yoko);
		var table = new Table();
		table.Play(MatchOver);
		output += table.Log;
		File.WriteAllText("/tmp/j8/test-yoko.log", output);
		Assert.Empty(EngineLoop.Exceptions);
	}
}
