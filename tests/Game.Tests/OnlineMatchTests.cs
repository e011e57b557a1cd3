/*
 * Plays whole online matches through host command scripts. Script files set up the menu, loading
 * and match scenes. Helpers chain Harness.Run and Harness.More to find a room, settle the dice,
 * start networking and play points. The peer is played by room messages, RPCs and network events.
 * Results come back from the Play Games client's sent messages and requests, from
 * EncryptedPlayerPrefs, from scene objects and from the printed output. The helpers must run in
 * the order FindMatch, RollDice, then the rest of StartMatch, because each goes on where the last
 * left the engine.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using Xunit;

/// <summary>
/// The online match: a Google Play room found from the rooms panel, the dice that pick the
/// host, the engine's networking started or joined, the OnlineMatch level moved by the peer's RPCs,
/// ranking points and XP saved, rematch, next rival and lost connections. The peer's side (room
/// callbacks, its messages and RPCs, the engine's network events) is played by host commands.
/// </summary>
public class OnlineMatchTests
{
	/// <summary>
	/// Scripts are read from the "scripts" folder beside this source file, found through
	/// CallerFilePath.
	/// </summary>
	static string Script(string name, [CallerFilePath] string file = "")
	{
		return File.ReadAllText(Path.Combine(Path.GetDirectoryName(file), "scripts", name));
	}

	/// <summary>
	/// The Play Games instance outlives Harness.Run, so its Sent and Requests lists carry over
	/// between tests unless a test clears them.
	/// </summary>
	static RealTimeMultiplayerClient Room { get { return PlayGamesPlatform.Instance.RealTime; } }
	static Estados State { get { return Interpreter.Find("GameState").GetComponent<Estados>(); } }
	static PuntosScript Points { get { return Interpreter.Find("GameState").GetComponent<PuntosScript>(); } }
	static string Key(string path) { return Interpreter.Find(path).GetComponent<UILocalize>().key; }
	static string Text(string path) { return Interpreter.Find(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// activeInHierarchy is used, so an object counts as hidden when it or any parent is inactive.
	/// </summary>
	static bool Shown(string path) { return Interpreter.Find(path).activeInHierarchy; }

	/// <summary>A message from the peer in the room.</summary>
	static string Peer(string text) { return "room OnRealTimeMessageReceived true p_rival \"" + text + "\"\nframes 1\n"; }

	/// <summary>
	/// Decodes each sent message as UTF-8 and reads the number after "RemoteDice." in the last
	/// roll, so "RemoteDice.57" gives 57. Last throws if no roll has been sent yet.
	/// </summary>
	static int LastRoll()
	{
		string roll = Room.Sent.Select(m => Encoding.UTF8.GetString(m.Data)).Last(m => m.StartsWith("RemoteDice."));
		return int.Parse(roll.Substring("RemoteDice.".Length));
	}

	/// <summary>From the main menu: the online game, the rooms panel, a room's button and Play.</summary>
	static string FindMatch(int ranking, string roomButton, bool signIn = true)
	{
		// The sign-in and the lists belong to the Play Games instance, which Run does not reset,
		// so they are cleared here by hand.
		PlayGamesPlatform.Instance.SignOut();
		Room.Sent.Clear();
		Room.Requests.Clear();
		string output = Harness.Run(Script("online-menu.txt") + "frames 1\n" + (signIn ? "send GooglePlay SignIn\n" : ""));
		// The ranking is written after Run, because Run reloads PlayerPrefs, and before the rooms
		// panel is opened by the next script.
		EncryptedPlayerPrefs.SetInt("playerranking", ranking);
		return output + Harness.More("send ButtonOnlineMatch OnClick\nactive PanelRooms true\nframes 1\nsend " + roomButton
			+ " OnClick\nsend Button_Play OnClick\nframes 1\n");
	}

	/// <summary>The room connects with the peer; both roll until this side's roll is above (host) or below the peer's.</summary>
	static string RollDice(bool host)
	{
		string output = Harness.More("room peer p_rival Rival\nroom OnRoomConnected true\n");
		// Sending back this side's own roll makes the rolls equal, so the game rolls again. The
		// loop treats 0 and 99 as the ends of the range: a host at 0 has no lower roll to beat,
		// and a client at 99 has no higher one.
		for (int roll = LastRoll(); host ? roll == 0 : roll == 99; roll = LastRoll())
			output += Harness.More(Peer("RemoteDice." + roll));
		// The peer's final roll is one below (host) or one above this side's roll. For example, a
		// host roll of 40 gets RemoteDice.39. The peer then announces ranking 31000.
		return output + Harness.More(Peer("RemoteDice." + (host ? LastRoll() - 1 : LastRoll() + 1)) + Peer("receiveScore.31000"));
	}

	/// <summary>The whole start as a player: a room in the streets, the handshake, the loading level, the match level.</summary>
	static string StartMatch(bool host, int ranking = 25000)
	{
		string output = FindMatch(ranking, "Button_Street") + RollDice(host);
		// On the host, the engine reports the peer joined, and the peer's GetPaddle RPC carries
		// paddle 3 and stage "alley", which the host test reads back.
		if (host) output += Harness.More("network joined\nframes 1\nrpc Connection GetPaddle 3 2 1 1 2 \"alley\" \"\"\nframes 1\n");
		else output += Harness.More(Peer("IpConnect.127.0.0.1") + "network connected\nframes 1\nrpc Connection GetPaddle 3 2 1 1 2 \"alley\" \"\"\nframes 1\n");
		// The "show" commands print the two player labels, so tests can check their text in the
		// output.
		output += Harness.More(Script("online-loading.txt") + "frames 2\nshow Label_P1\nshow Label_P2\nsend Loader Loadlevel\nframes 1\n" + Script("online-match.txt"));
		// Only the client receives the serve turn here. The host sends GetServiceTurnRPC itself,
		// as the host test checks in NetworkView.sent.
		if (!host) output += Harness.More("send Network GetServiceTurnRPC 1\n");
		return output + Harness.More("wait 2\n");
	}

	/// <summary>
	/// The client's points: the peer is ready, serves (or the player's paddle meets the ball on its
	/// serve), then the host's RPC gives the point: P to the player, O to the opponent.
	/// </summary>
	static string PlayPoints(string points)
	{
		var output = new StringBuilder();
		foreach (char point in points)
		{
			// Up to three nudges are sent until the state is 1 or 2. In state 5 the peer's
			// activateServRPC is sent, otherwise GetReady. If the state never gets there, the hit
			// below is still sent.
			for (int i = 0; i < 3 && State.Estado != 1 && State.Estado != 2; i++)
				output.Append(Harness.More(State.Estado == 5 ? "send Network activateServRPC\nframes 1\n" : "send Network GetReady true\nframes 1\n"));
			// In state 2 the peer's hit RPC moves the ball. In any other state the ball touches
			// Player1's trigger instead.
			output.Append(Harness.More(State.Estado == 2 ? "rpc Network BallInfoHit 2.5 (0.2,1.2,-2.5) 0 0 1 false 0\nframes 1\n"
				: "send Player1 OnTriggerEnter @Ball/Hija:SphereCollider\nframes 1\n"));
			// Any character other than 'P' counts as an opponent's point.
			output.Append(Harness.More((point == 'P' ? "send Network SumarPuntoJugador\n" : "send Network SumarPuntoOponente\n") + "wait 7\n"));
		}
		return output.ToString();
	}

	/// <summary>
	/// Rows give ranking, then the unlock-all flag, then the expected dojo, street and lair
	/// buttons. For example, 25000 shows dojo and street, 45000 shows all three, and the flag at 1
	/// shows all three even at ranking 0.
	/// </summary>
	[Theory]
	[InlineData(0, 0, false, false, false)]
	[InlineData(25000, 0, true, true, false)]
	[InlineData(45000, 0, true, true, true)]
	[InlineData(0, 1, true, true, true)]
	public void RoomsPanelUnlocksTheRoomsOfThePlayersRanking(int ranking, int unlockAll, bool dojo, bool street, bool lair)
	{
		Harness.Run(Script("online-menu.txt") + "frames 1\n");
		// Both values are set after Run reloads the prefs and before the panel is opened.
		EncryptedPlayerPrefs.SetInt("playerranking", ranking);
		EncryptedPlayerPrefs.SetInt("unlockonlinerooms", unlockAll);
		Harness.More("active PanelRooms true\nframes 1\n");

		Assert.Equal(dojo, Shown("Button_Dojo"));
		Assert.Equal(street, Shown("Button_Street"));
		Assert.Equal(lair, Shown("Button_Lair"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void HigherRollHostsStartsTheServerAndLoadsTheMatchWithThePeersPaddle()
	{
		string output = StartMatch(true);

		Assert.Contains("InvitationScreen opponents 1-1 variant 2", output);
		// The host announces its own ranking, 25000 from StartMatch's default, and its address in
		// the room.
		Assert.Contains(Room.Sent, m => Encoding.UTF8.GetString(m.Data) == "receiveScore.25000");
		Assert.Contains(Room.Sent, m => Encoding.UTF8.GetString(m.Data) == "IpConnect.127.0.0.1");
		Assert.Contains("Network: server started on port 25000", output);
		// The host sends back the stage it got from the peer, "alley".
		Assert.Contains("RPC Others: GetPaddle(0, 1, 1, 1, 1, alley, )", output);
		Assert.Contains("Loaded level Loading_OnlineMatchAndroid", output);
		Assert.Contains("Label_P2 active position=(0.0, 0.0, 0.0) scale=(1.0, 1.0, 1.0)\n  UILabel: mText=\"Rival\"", output);
		Assert.Equal("OnlineMatch", Application.loadedLevelName);
		// 31000 comes from the peer's receiveScore message in RollDice.
		Assert.Equal(31000, EncryptedPlayerPrefs.GetInt("opponentranking"));
		Assert.Equal(3, EncryptedPlayerPrefs.GetInt("paddle2"));
		Assert.Equal("alley", EncryptedPlayerPrefs.GetString("stage"));
		Assert.Equal(2, Interpreter.Find("Player2").GetComponent<PlayerState>().EnergySkillLvl);
		Assert.Contains("GetServiceTurnRPC", string.Join(" ", NetworkView.sent));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void LowerRollConnectsToTheHostsAddressAndSendsItsPaddleAndStage()
	{
		string output = StartMatch(false);

		Assert.Contains("Soy Cliente", output);
		Assert.Contains("Network: connecting to 127.0.0.1:25000", output);
		string stage = EncryptedPlayerPrefs.GetString("stage");
		// The client chooses its own stage, and the test accepts either gym or alley, which must
		// match the stage in its GetPaddle RPC.
		Assert.Contains(stage, new[] { "gym", "alley" });
		Assert.Contains("RPC Others: GetPaddle(0, 1, 1, 1, 1, " + stage + ", )", output);
		Assert.Equal("OnlineMatch", Application.loadedLevelName);
		// The client's saque is 2 after GetServiceTurnRPC 1 from StartMatch.
		Assert.Equal(2, State.saque);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void HostsPointRpcsPlayTheMatchToTheWinAndSaveRankingAndXp()
	{
		StartMatch(false);
		// 11 'P' and 2 'O' give the 11-2 win checked below.
		string output = PlayPoints("PPOOPPPPPPPPP");

		Assert.Equal(11, Points.GetPuntosJugador());
		Assert.Equal(2, Points.GetPuntosOponente());
		Assert.Contains("RPC Others: BallInfoHit(2.7", output);
		Assert.Contains("RPC Others: activateServRPC()", output);
		Assert.Equal("Rival", Text("PanelUI/Score/Anchor2/ScorePlayer2/Mrtee_Label"));
		Assert.True(Shown("PanelWin"));
		Assert.Equal("11/2", Text("WinScore"));
		// Opponent 31000 against 25000 is a normal-rank win: 1000, plus 11/13 of the 1000 points pot.
		Assert.Contains("PUNTOS TOTALES EN LA PARTIDA: 1846", output);
		// 25000 + 1846 = 26846.
		Assert.Equal(26846, EncryptedPlayerPrefs.GetInt("playerranking"));
		// A level-1 player gets 1846 * 800 / 12000 XP.
		Assert.Equal(123, EncryptedPlayerPrefs.GetInt("playerXP"));
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("gamesWon"));

		// startCounting runs the grading counters, and two seconds let them reach their totals.
		Harness.More("send PanelWin/Grading startCounting\nwait 2\n");
		Assert.Equal("1846", Text("PanelWin/Grading/Total"));
		// 11 of 13, like 846 of the 1000 pot, is 84.6%, shown cut down to 84%.
		Assert.Equal("84%", Text("PanelWin/Grading/Score"));
		Assert.Equal("26846", Text("PanelWin/Grading/Ranking"));
		// 123 / 800 is about 0.154. The test uses >= because the bar may have filled further.
		Assert.True(Interpreter.Find("PanelWin/XPTween").GetComponent<XpBarOnline>().fillProgress >= 123f / 800);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void LostMatchAgainstAHighRankSavesTheDefeatBonus()
	{
		StartMatch(false, 10000);
		// 2 'P' and 11 'O' give a 2-11 loss.
		PlayPoints("PPOOOOOOOOOOO");

		Assert.True(Shown("PanelLose"));
		Assert.Equal("2/11", Text("LoseScore"));
		// Opponent 31000 is at least twice 10000: 250, plus 2/13 of the points pot.
		Assert.Equal(10403, EncryptedPlayerPrefs.GetInt("playerranking"));
		// 403 * 800 / 12000 is 26.9, cut down to 26, by the same rule as the win test.
		Assert.Equal(26, EncryptedPlayerPrefs.GetInt("playerXP"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PeersHitPositionIsKeptOnThePeersSide()
	{
		StartMatch(false);
		Harness.More("rpc Network BallInfoHit 2.5 (0.2,1.2,-2.5) 0 0 1 false 0\nframes 1\n");
		Vector3 hit = Interpreter.Find("Player2").GetComponent<RemotePlayer>().player2HitPos;
		// Only x and z of the RPC's (0.2,1.2,-2.5) are checked, to three decimals.
		Assert.Equal(0.2f, hit.x, 3);
		Assert.Equal(-2.5f, hit.z, 3);
	}

	[Fact]
	public void HostScoresThePeersOutBallAndTellsThePeer()
	{
		StartMatch(true);
		// Which side serves depends on the dice, so the test takes either branch.
		bool peerServes = State.saque == 2;
		string output = Harness.More("send Network GetReady true\nframes 1\n" + (peerServes
			? "rpc Network BallInfoHit 2.5 (0.2,1.2,-2.5) 0 0 1 false 0\n" : "send Player1 OnTriggerEnter @Ball/Hija:SphereCollider\n")
			+ "frames 1\nsend Network OutRPC\nframes 1\n");

		Assert.Equal(peerServes ? 1 : 0, Points.GetPuntosJugador());
		Assert.Equal(peerServes ? 0 : 1, Points.GetPuntosOponente());
		// RPC names are from the receiver's side. A point for the host reaches the peer as
		// SumarPuntoOponente.
		Assert.Contains(peerServes ? "RPC Others: SumarPuntoOponente()" : "RPC Others: SumarPuntoJugador()", output);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void PeersEmoticonBigPaddleAndGadgetsShowAndCountForTheGrade()
	{
		StartMatch(false);
		PlayPoints("P");
		string output = Harness.More("send Network GetReady true\nframes 1\nrpc Network BallInfoHit 2.5 (0.2,1.2,-2.5) 0 0 1 false 0\nframes 1\n"
			+ "send Network ActEmoticon \"Mad\"\nsend Network ActRemoteBigPaddle\nsend Network ActivateExtensionsRPC\nsend Network RefillRPC\nframes 1\n");

		Assert.True(Shown("Player2/XD/Mad"));
		Assert.False(Shown("Player2/XD/Wtf"));
		Assert.True(Interpreter.Find("Player2/Paddle").GetComponent<PaddleVisibility>().isPaddlePowered);
		Assert.True(Shown("LightExtension2"));
		Assert.True(Shown("FX/RefillFXP2/LevelUp"));
		// The point from PlayPoints("P"), this SumarPuntoJugador and nine more make 11, which ends
		// the match and prints the grade lines.
		output += Harness.More("send Network SumarPuntoJugador\nwait 7\n") + PlayPoints("PPPPPPPPP");
		// Two gadgets and a big paddle by the opponent, none by the player: no gadget or energy share.
		Assert.Contains("Oppnent Gadget: 2", output);
		Assert.Contains("Gadgets=0(0) Energy=0(0)", output);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData("peer asks first")]
	[InlineData("player asks first")]
	[InlineData("player cancels")]
	[InlineData("peer cancels")]
	public void RematchLoadsTheMatchAgainOnceBothAskAndACancelClosesTheWindows(string path)
	{
		StartMatch(false);
		PlayPoints("PPPPPPPPPPP");
		// Each path ends with both windows closed. Only the two "asks first" paths load the match
		// again.
		string output = Harness.More(path == "peer asks first" ? "send Network RematchRPC\nframes 1\nsend Rematch/AcceptButton OnClick\nframes 1\n"
			: path == "player asks first" ? "send PanelWin/Button_Rematch_Tween/Button_Rematch OnClick\nframes 1\nshow Connection/Waiting\nsend Network RematchOKRPC\nframes 1\n"
			: path == "player cancels" ? "send PanelWin/Button_Rematch_Tween/Button_Rematch OnClick\nframes 1\nsend Waiting/CancelButton OnClick\nframes 1\n"
			: "send Network RematchRPC\nframes 1\nshow Connection/Rematch\nsend Network RematchCancelRPC\nframes 1\n");

		if (path == "peer asks first") Assert.Contains("RPC Others: RematchOKRPC()", output);
		if (path == "player asks first") Assert.Contains("RPC Others: RematchRPC()\nConnection/Waiting active", output);
		if (path == "player cancels") Assert.Contains("RPC Others: RematchCancelRPC()", output);
		if (path == "peer cancels") Assert.Contains("Connection/Rematch active", output);
		// Split gives one more piece than there are matches, so 2 means exactly one reload and 1
		// means none. "Loading_OnlineMatchAndroid" does not match this text.
		Assert.Equal(path.EndsWith("first") ? 2 : 1, output.Split("Loaded level OnlineMatch").Length);
		Assert.False(Shown("Connection/Rematch") || Shown("Connection/Waiting"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData("PanelWin/Button_Next_Tween/Button_Next", true)]
	[InlineData("PanelWin/Button_NextRival", false)]
	public void NextRivalLooksForAQuickGameInTheSameRoomUntilItTimesOut(string button, bool newConnection)
	{
		StartMatch(false);
		PlayPoints("PPPPPPPPPPP");
		// Requests is cleared so that Single below sees only the next-rival request.
		Room.Requests.Clear();
		string output = Harness.More("send " + button + " OnClick\nframes 2\n");

		// Button_Next rebuilds the Connection prefab and resets opponentranking to 0.
		// Button_NextRival keeps the rival's 31000.
		Assert.Equal(newConnection, output.Contains("Reinstantiates Connection prefab"));
		Assert.Equal(newConnection ? 0 : 31000, EncryptedPlayerPrefs.GetInt("opponentranking"));
		Assert.Equal("QuickGame opponents 1-1 variant 2", Room.Requests.Single().ToString());
		Assert.Equal("WindowAndroidTextMatchmaking", Key("InformationWindow/Window/Text"));
		// The room reports progress and then leaves, and 91 seconds pass with no match, which the
		// test expects to end in the not-found text.
		Harness.More("room OnRoomSetupProgress 50\nroom OnLeftRoom\nwait 91\n");
		Assert.Equal("WindowAndroidTextNotFound", Key("InformationWindow/Window/Text"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData(false, "WindowTextDisconnectedServer")]
	[InlineData(true, "WindowAndroidTextLeftRoom")]
	public void LostConnectionDuringTheMatchShowsItsWindowAndOkGoesBackToTheMenu(bool host, string text)
	{
		StartMatch(host);
		Harness.More("network lost\nframes 1\n");

		// A client that loses the host sees the server-disconnected text. A host that loses the
		// peer sees the left-room text.
		Assert.Equal(text, Key("InformationWindow/Window/Text"));
		// Half a second is given for the main menu to load.
		string output = Harness.More("send InformationWindow/Window/ButtonOk OnClick\nwait 0.5\n");
		Assert.Contains("PlayGames: room left", output);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Null(GameObject.Find("Connection"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AfterTheMatchALostPeerOnlyTakesTheRematchButtonAway()
	{
		StartMatch(false);
		PlayPoints("PPPPPPPPPPP");
		// The rematch button's iTweenEvent gets a target of y = -500 over 0.5 seconds, so one
		// second after the peer is lost the tween has finished.
		Harness.More("set PanelWin/Button_Rematch_Tween iTweenEvent values position=(0,-500,0) time=0.5\nnetwork lost\nwait 1\n");

		Assert.False(Shown("InformationWindow/Window"));
		Assert.Equal(-500f, Interpreter.Find("PanelWin/Button_Rematch_Tween").transform.position.y, 1);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void NoPointFromTheHostForTwentyFiveSecondsAfterAFloorBounceShowsTheUnstableConnection()
	{
		StartMatch(false);
		// A TriggerFloor with a BoxCollider is made on the spot so the ball can be sent a floor
		// bounce. After 24 seconds nothing shows yet.
		Harness.More("send Network GetReady true\nframes 1\nrpc Network BallInfoHit 2.5 (0.2,1.2,-2.5) 0 0 1 false 0\nframes 1\n"
			+ "object TriggerFloor\nadd TriggerFloor BoxCollider\nsend Ball/Hija OnTriggerEnter @TriggerFloor:BoxCollider\nwait 24\n");
		Assert.False(Shown("InformationWindow/Window"));
		// Two more seconds make 26, past the 25-second limit.
		Harness.More("wait 2\n");

		Assert.Equal("WindowTextUnstableConnection", Key("InformationWindow/Window/Text"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData(false, true, "GooglePlayWindow/Label01", "SocialGPlayAndroid")]
	[InlineData(true, false, "ConnectionInfo/Label", "ConfirmNoInternetConn")]
	public void PlayWithoutSignInOrConnectionOpensItsWindowInsteadOfARoom(bool signIn, bool online, string label, string key)
	{
		PlayGamesPlatform.Instance.SignOut();
		// One row is signed out but online, the other signed in but offline. Each must open its
		// own window and send no room request.
		Harness.Run(Script("online-menu.txt") + "frames 1\n" + (signIn ? "send GooglePlay SignIn\n" : "") + "online " + (online ? "true" : "false") + "\n");
		Room.Requests.Clear();
		EncryptedPlayerPrefs.SetInt("playerranking", 25000);
		Harness.More("send ButtonOnlineMatch OnClick\nactive PanelRooms true\nframes 1\nsend Button_Street OnClick\nsend Button_Play OnClick\nframes 1\n");

		Assert.Equal(key, Key(label));
		Assert.Empty(Room.Requests);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Theory]
	[InlineData(true, "SocialGooglePlayGames")]
	[InlineData(false, "SocialGooglePlay")]
	public void FriendsRoomOpensTheInviteWindowWhoseButtonSignsInAndAsksForTheInvitationScreen(bool signedIn, string label)
	{
		// With signedIn false, FindMatch skips the SignIn command, so the window shows the plain
		// sign-in label.
		FindMatch(25000, "Button_Friend", signedIn);
		Assert.Equal(label, Key("AndroidInviteFriend/Label"));
		Harness.More("send Button_Invite OnClick\nframes 1\n");

		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal("InvitationScreen opponents 1-1 variant 0", Room.Requests.Single().ToString());
		Assert.Equal(1, EncryptedPlayerPrefs.GetInt("crossPlayService"));
		Assert.False(Shown("AndroidInviteFriend/Button_Invite"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void AcceptedInvitationJoinsItsRoomAndTheWindowSaysSo()
	{
		Harness.Run(Script("online-menu.txt") + "frames 1\nsend GooglePlay initializeGooglePlayServices\nsend GooglePlay SignIn\nactive PanelRooms true\nframes 1\n");
		// The configuration's InvitationDelegate is called directly, standing for the service
		// delivering invitation inv1 from p_rival.
		PlayGamesPlatform.Instance.Configuration.InvitationDelegate(new Invitation("inv1", new Participant("p_rival", "Rival"), 0), false);
		EncryptedPlayerPrefs.SetInt("roomselected", 0);
		Harness.More("send GooglePlay AcceptInvitation\nframes 1\n");

		// Requests is not cleared in this test, so only the last entry is checked.
		Assert.Equal("Invitation inv1", Room.Requests.Last().ToString());
		Assert.Equal("WindowAndroidTextInvite", Key("OnlineInformationWindow/Window/Text"));
		Assert.Equal("WindowInvitationReceived", Key("OnlineInformationWindow/Window/InvitationSent"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	/// <summary>
	/// Rows: a failed room connection shows an error with Ok. No service event leaves the
	/// matchmaking text with Cancel. A peer that joins, disconnects and leaves shows the left-room
	/// text with Ok.
	/// </summary>
	[Theory]
	[InlineData("room OnRoomConnected false\n", "WindowTextRoomConnectionError", "ButtonOk")]
	[InlineData("", "WindowAndroidTextMatchmaking", "ButtonCancel")]
	[InlineData("room peer p_rival Rival\nroom OnPeersConnected p_rival\nroom OnRoomConnected true\nroom OnPeersDisconnected p_rival\nroom OnLeftRoom\n", "WindowAndroidTextLeftRoom", "ButtonOk")]
	public void RoomWindowsShowWhatHappenedAndTheirButtonLeavesTheRoom(string service, string text, string button)
	{
		FindMatch(25000, "Button_Street");
		Harness.More(service);
		Assert.Equal(text, Key("OnlineInformationWindow/Window/Text"));
		// The leave count is taken before the click, since Leaves carries over from earlier tests.
		int leaves = Room.Leaves;
		Harness.More("send OnlineInformationWindow/Window/" + button + " OnClick\nwait 0.5\n");

		Assert.True(Room.Leaves > leaves);
		Assert.False(Room.RoomConnected);
		Assert.False(Shown("OnlineInformationWindow/Window"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void EqualRollsRollAgain()
	{
		FindMatch(25000, "Button_Street");
		Harness.More("room peer p_rival Rival\nroom OnRoomConnected true\n");
		int rolls = Room.Sent.Count(m => Encoding.UTF8.GetString(m.Data).StartsWith("RemoteDice."));
		// Echoing this side's own last roll makes the rolls equal.
		string output = Harness.More(Peer("RemoteDice." + LastRoll()));

		Assert.Contains("salieron iguales", output);
		Assert.Equal(rolls + 1, Room.Sent.Count(m => Encoding.UTF8.GetString(m.Data).StartsWith("RemoteDice.")));
		// An equal roll starts no networking; only one more roll is sent.
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void FailedConnectionByAddressSharesTheGuidAndConnectsByTheHostsGuidThenReportsNat()
	{
		FindMatch(25000, "Button_Street");
		RollDice(false);
		// The client first connects by the peer's address. When that fails, it shares its own
		// GUID. The peer then sends the host's GUID, and a NAT punch-through failure ends in the
		// error window.
		string output = Harness.More(Peer("IpConnect.127.0.0.1") + "network failed ConnectionFailed\nframes 1\n"
			+ Peer("IpConnect.host-guid") + "network failed NATPunchthroughFailed\nframes 1\n");

		Assert.Contains(Room.Sent, m => Encoding.UTF8.GetString(m.Data) == "IdShare.local-guid");
		Assert.Contains("Network: connecting to host-guid", output);
		Assert.Equal("WindowAndroidTextErrorPunch", Key("OnlineInformationWindow/Window/Text"));
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void HostAnswersThePeersGuidShareWithItsOwnGuid()
	{
		FindMatch(25000, "Button_Street");
		RollDice(true);
		Harness.More(Peer("IdShare.peer-guid"));

		// The host answers an IdShare with IpConnect followed by its own GUID.
		Assert.Contains(Room.Sent, m => Encoding.UTF8.GetString(m.Data) == "IpConnect.local-guid");
		Assert.Empty(EngineLoop.Exceptions);
	}

	[Fact]
	public void BackFromTheEndOfTheMatchDropsTheConnection()
	{
		StartMatch(false);
		PlayPoints("PPPPPPPPPPP");
		string output = Harness.More("send PanelWin/Button_Back OnClick\nframes 1\n");

		Assert.Contains("Network: disconnected", output);
		Assert.Equal("Loading_Intermedio", Application.loadedLevelName);
		// Back leaves the match for the Loading_Intermedio level and destroys the Connection
		// object.
		Assert.Null(GameObject.Find("Connection"));
		Assert.Empty(EngineLoop.Exceptions);
	}
}
