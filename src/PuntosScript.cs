/*
 * Keeps the score of a two-sided paddle match in Unity and drives what happens between rallies.
 * Every point event (normalPoint, netPoint, outPoint, obstructionPoint, ilegalBouncePoint, the
 * remote calls and the debug keys) ends in sumarPuntosJugador or sumarPuntosOponente. Those two
 * only count a point while Control.Estado is 3, then set it to 5, clear active powers and raise
 * needDelay. Each frame, Update runs TerminarJuego to test the win rules and then Delay, which
 * calls ShowScore once the gameState timer runs down. ShowScore starts Restart, then CambioServ,
 * then ComprobarPuntosParaServicio, which hands over the serve. The same flow tracks each side's
 * light extension by hit count, and in tournaments it saves, restores and rewinds the match
 * through SuspendMatch and an in-memory checkpoint.
 */
using System.Collections;
using System;
using UnityEngine;
using UnityEngine.Serialization;
using System.Collections.Generic;


public class PuntosScript : MonoBehaviour {
	
	/// <summary>
	/// The winning score is 11 only while the other side is below matchpoint (10). Once both sides
	/// reach 10, TerminarJuego needs a 2-point lead, and the serve changes after every point.
	/// </summary>
	private int puntoGanar = 11;
	private int matchpoint = 10;
	/// <summary>
	/// PuntosParaServicio counts points since the last serve change. ComprobarPuntosParaServicio
	/// resets it to 0 when it swaps the server: after two points normally, or after one once both
	/// sides are at matchpoint or above.
	/// </summary>
	private int PuntosJugador, PuntosOponente, PuntosParaServicio;
	/// <summary>
	/// The counters hold hits made while each side's extension is out, and the max values come from
	/// skill level in Start. Once a counter reaches its max, CheckRallyLightExtensionP1 or
	/// CheckRallyLightExtensionP2 retracts that extension.
	/// </summary>
	public int rallyLightExtensionP1,rallyLightExtensionP2,maxrallyLightExtensionP1,maxrallyLightExtensionP2;
	private Estados Control;
    private BallMovWithWaypoint Pelota;
	private GameStateUI gameStateUI;
	private GameState gameState;
	private PlayerState playerState1,playerState2;
	private MarkerPower markerPower;
	private MouseMovement Player;
	private GameObject Player2; // solo para camp
	private NetSync netSync;
	private TournamentUI tournamentUI;

	public GameObject LightExtension,LightExtension2;
	/// <summary>
	/// Rally counts hits in the current volley and is reset in ShowScore, SkipPointCoroutines and
	/// SetRally. maxRally keeps the longest volley and is restored from suspended data.
	/// </summary>
	private int Rally,maxRally;

	// Estadisticas para penultimato score
	public int markerHits,markerMiss,Bulleyes,SpeedDemons;
	public float SpinAcum;


	/// <summary>
	/// Set once by TerminarJuego when a side wins. It stops Delay from showing the between-point
	/// score, stops ComprobarPuntosParaServicio from setting up a serve, and chooses the save path
	/// in OnApplicationQuit.
	/// </summary>
	bool juegoTerminado;
	/// <summary>
	/// needDelay is raised by a scored point and cleared by the restart coroutines. playerScored
	/// and enemyScored tell ShowScore which score UI and which taunt to use. tauntActivado allows
	/// one taunt camera per point.
	/// </summary>
	private bool tauntActivado,needDelay,enemyScored,playerScored,oponenteGana;
	
	// Powers
	private bool player1Power,player2Power;

	/// <summary>
	/// These flags track a 5-point lead. ActivarAnimacionCelebrateTaunt and
	/// ActivarAnimacionLamentTaunt set and swap them so a later tie can trigger one more taunt.
	/// </summary>
	private bool player1Paliza,player2Paliza,isPaliza;

	// boolean para saber cuando se debe desplegar la ui de score
	private bool isScoreActive,isTauntSkip,isCoroutineRestart,sendOutro;

	// light extension
	private bool LightExtensionOff, LightExtensionOffIA,LightExtensionP1Active,LightExtensionP2Active;

	//boolean para saber si algũn jugador esta en matchpoint
	private bool matchpointPlayer1,matchpointPlayer2,extraPoints;
	
	private GameType currentGame;
	private BonusUI bonus;
	public bool netLock = false;

	// Game Center & G+
	private GameCenterConnection gamecenterconnection;
	private GooglePlayAchievments gpAchievements;
	private bool Uploadedgotgrip,Uploadedflawlessvictory,Uploadedunstoppable;
	private int unstoppable;

	// Torneo suspendido
	private int[] serviceValues;
	private int state,serveTurn;
	private bool isServiceLoaded;
	/// <summary>
	/// Set to 1 when Start loads a suspended tournament match. ComprobarPuntosParaServicio uses it
	/// once to apply the saved server and then sets it back to 0.
	/// </summary>
	private int suspendedState;
	private bool saveAiVictory;

	/// <summary>
	/// Built by CreateCheckpoint after each point in a tournament, so it holds the score after that
	/// point. LoadCheckpoint reads it back.
	/// </summary>
	private Hashtable checkpoint;
	private bool isCheckpointSaved;

	private DebugMode debugMode;

    private static Dictionary<string, int> rp;

	/// <summary>
	/// While true, an online point is applied only on the server or when it arrives as a remote
	/// call.
	/// </summary>
	private bool isUsingServerPoints = true;

	/// <summary>
	/// Persists the unstoppable counter whenever this component is disabled.
	/// </summary>
	void OnDisable() {
		EncryptedPlayerPrefs.SetInt("unstoppable",unstoppable);
	}

	/// <summary>
	/// A finished match is passed to SuspendFinalMatch with its winner. A match still in progress
	/// goes through SaveMatchAfterPoint, which only saves in tournament mode.
	/// </summary>
	void OnApplicationQuit() {
    	if(juegoTerminado) {
    		gameState.SuspendFinalMatch(oponenteGana);
    	} else {
    		SaveMatchAfterPoint();
    	}

	}
    // Use this for initialization
	void Start () { 
		// Runs first so the achievement flags are known before any point is scored. It needs a
		// "GooglePlay" object in the scene.
		CheckAchievementCompletion();
		debugMode = GameObject.Find("DebugMode").GetComponent<DebugMode>();

		PuntosJugador = 0;
		PuntosOponente = 0;
		Control = GetComponent<Estados>();
		gameStateUI = gameObject.GetComponent("GameStateUI") as GameStateUI;
		bonus = GetComponent<BonusUI>();
		tournamentUI = gameObject.GetComponent("TournamentUI") as TournamentUI;
		gameState = gameObject.GetComponent("GameState") as GameState;
		Player2 = GameObject.Find("Player2");
		playerState1 = GameObject.Find("Player1").GetComponent("PlayerState") as PlayerState;
		playerState2 = Player2.GetComponent("PlayerState") as PlayerState;
		isTauntSkip = true;
		isCoroutineRestart = false;
		Player = GameObject.Find("Player1").GetComponent("MouseMovement") as MouseMovement;
		Pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
		sendOutro = false;
		juegoTerminado=false;
		player1Power=false;
		player2Power=false;
		player1Paliza=false;
		player2Paliza=false;
		isPaliza=false;
		matchpointPlayer1 = false;
		matchpointPlayer2 = false;
		extraPoints = false;
		netLock = false;
		// netSync is looked up only for online matches. Code that uses it (cambioServOnline, the
		// server relays) is reached only in that mode.
		currentGame = (GameType) EncryptedPlayerPrefs.GetInt("currentgame");
		if(currentGame == GameType.onlinematch) {
			netSync = GameObject.Find("Network").GetComponent("NetSync") as NetSync;
		}
		

		// Skill level 1 or lower gives 4 hits, level 2 gives 6 and level 3 gives 10. Any higher
		// level leaves the public field at its existing value. The same mapping applies to player
		// 2 below.
		if (playerState1.ExtensionSkillLvl <= 1) {
			maxrallyLightExtensionP1 = 4;
		} else if (playerState1.ExtensionSkillLvl == 2) {
			maxrallyLightExtensionP1 = 6;
		} else if (playerState1.ExtensionSkillLvl == 3) {
			maxrallyLightExtensionP1 = 10;
		}

		if (playerState2.ExtensionSkillLvl <= 1) {
			maxrallyLightExtensionP2 = 4;
		} else if (playerState2.ExtensionSkillLvl == 2) {
			maxrallyLightExtensionP2 = 6;
		} else if (playerState2.ExtensionSkillLvl == 3) {
			maxrallyLightExtensionP2 = 10;
		}

		rallyLightExtensionP1 = 0;
		rallyLightExtensionP2 = 0;

		// Must run after the component lookups above. SetSuspendedValues writes to gameStateUI,
		// and its RestartSuspend coroutine uses gameState and Player.
		LoadSuspendedData();

	}
	
	// Update is called once per frame
	void Update () {
		// isTauntSkip is false only right after SkipPointCoroutines. The next frame then ends any
		// taunt camera and puts the paddle and ball back to defaults.
		if(!isTauntSkip) {
			if(tauntActivado) {
				gameState.TauntCamSkip();
			}
			tauntActivado = false;
			isTauntSkip = true;
			Player.ResetPaddlePosition();
			Pelota.restoreDefaults();

		} else if(Input.GetMouseButtonDown(0) && isCoroutineRestart) {
			SkipPointCoroutines();
		}

		// deactivateLightExtension plays the clip backward. Once its time is back at 0, the
		// extension object is hidden and the pending flag is cleared.
		if (LightExtensionOff && LightExtension.GetComponent<Animation>()["LightExtensionComplete"].time == 0) {
			LightExtension.SetActiveRecursively(false);
			LightExtensionOff = false;
		}

		if (LightExtensionOffIA && LightExtension2.GetComponent<Animation>()["LightExtensionComplete"].time == 0) {
			LightExtension2.SetActiveRecursively(false);
			LightExtensionOffIA = false;
		}

		AddPointsPlayer();
		AddPointsOpponent();

		// Checked every frame, so the rally UI appears when the count is exactly 5 and is hidden
		// whenever it is 0.
		if (ObtenerRally() == 5) {
			gameStateUI.ShowRallyUI();
		}
		
		if (ObtenerRally() == 0) {
			gameStateUI.DeactivateRallyUI();
		}

		// TerminarJuego runs before Delay so a win set this frame keeps Delay from calling
		// ShowScore.
		TerminarJuego();
		Delay();
		
	}

	private void AddPointsPlayer() {
		// The debug key forces Estado 3 so the scoring guard passes, then writes back the previous
		// state. Because of that, the Estado 5 set by the scoring call does not stay.
		if (Input.GetKeyDown(KeyCode.Q) && !debugMode.debugModeOff) {
			int tempEstado = Control.Estado;
			Control.Estado = 3;
			sumarPuntosJugador(false);
			Control.Estado = tempEstado;
		}
	}

	/// <summary>
	/// Same as AddPointsPlayer, but the point goes to the opponent on the W key.
	/// </summary>
	private void AddPointsOpponent() {
		if (Input.GetKeyDown(KeyCode.W) && !debugMode.debugModeOff) {
			int tempEstado = Control.Estado;
			Control.Estado = 3;
			sumarPuntosOponente(false);
			Control.Estado = tempEstado;
		}
	}

	public bool getLightExtensionPlayer1() {
		return LightExtensionP1Active;
	}

	public bool getLightExtensionPlayer2() {
		return LightExtensionP2Active;
	}

	public int GetPuntosJugador()
	{
		return PuntosJugador;
	}
	
	public int GetPuntosOponente()
	{
		return PuntosOponente;
	}
	
	public void remotePlayerPoint()
	{
	    Debug.Log("Sumando Puntos al jugador por RPC");
	    Pelota.gameObject.GetComponentInChildren<BallChild>().ResetDisconnectTimer();
		sumarPuntosJugador(true);
	}
	public void remoteOponentPoint()
	{
        Debug.Log("Sumando Puntos al oponente por RPC");
	    Pelota.gameObject.GetComponentInChildren<BallChild>().ResetDisconnectTimer();
		sumarPuntosOponente(true);
	}
	private void sumarPuntosJugador(bool isRemoteCall)
	{
	    Pelota.gameObject.GetComponentInChildren<BallChild>().ResetDisconnectTimer();
        CheckRallyLightExtensionP1();
        CheckRallyLightExtensionP2();

	    // In an online match with server points on, a client ignores its own detections and waits
	    // for the server's remote call.
	    if (currentGame != GameType.onlinematch || !isUsingServerPoints || Network.isServer || isRemoteCall) {
			// Only state 3 accepts a point. Setting state 5 below makes a second detection for the
			// same volley fall into the else branch and be logged.
			if(Control.Estado == 3)
			{
				Pelota.getInfoHumano = false;
				PuntosJugador++;
				PuntosParaServicio++;
				
				// Esta variable es para determinar el conteo para game_5_scored_points
				ProfileData.SaveScoredPoint();

				if (currentGame == GameType.onlinematch) {
				    Pelota.deactivateSuperCampeonesUI();
				    // The server applies the point locally, then relays it by calling the
				    // oppositely named sumarPuntosOponente on netSync.
				    if(Network.isServer && isUsingServerPoints)
					    Pelota.netSync.sumarPuntosOponente();				    
				}
				tournamentUI.DeactivateSuperPowerUI(3);
				// Runs before the score UI update. It also records the tournament checkpoint with
				// the new score.
				ComprobarMatchpoint();
				gameStateUI.ChangeScorePlayer(PuntosJugador);
				gameState.IsLament = true;
				gameState.IsCelebrate = false;

				// The scorer's opponent loses its extension. Player 1's extension keeps running.
				if(LightExtensionP2Active) {
					Debug.Log("Extensiones AI/player2 desactivadas al hacer punto el jugador");
					deactivateLightExtension2();
				}

				Control.Estado = 5; // El volley termina
				Player.setSuperPower(false);

				// Desactivar el Smash Mode del jugador 2
				playerState2.resetFocus();
				// In split mode, player 1's remoteFocus is also zeroed, alongside player 2's focus
				// reset above.
				if (currentGame == GameType.split) {
					playerState1.remoteFocus = 0.0f;
				}

				// When player 2 is not human, three calls go to the AI component under "Pared",
				// including the total points played. Otherwise a human player 2's enlarged paddle
				// is ended, and its rallyBigPaddle is zeroed on the component that matches the
				// game mode.
				if(!playerState2.isHuman) { // Si es AI1 desactiva el power de la paleta y bomba, si es split diviertete
					GameObject.Find("Pared").GetComponentInChildren<AI>().EndPaddlePower();
					GameObject.Find("Pared").GetComponentInChildren<AI>().endBombPremature();
                    GameObject.Find("Pared").GetComponentInChildren<AI>().calcularPosicionSaque(PuntosJugador + PuntosOponente);
				}
				else if (GameObject.Find("Player2/Paddle").GetComponent<PaddleVisibility>().isPaddlePowerPlayer2) {
						GameObject.Find("Player2/Paddle").GetComponent<PaddleVisibility>().EndPaddlePower();
						
						if (currentGame == GameType.onlinematch) {
							Player2.GetComponent<RemotePlayer>().rallyBigPaddle = 0;
						}
						else if (currentGame == GameType.split) {
							Player2.GetComponent<MouseMovement>().rallyBigPaddle = 0;
						}
				}


				if (Pelota.isBombPlayer2) {
					Pelota.deactivateBomb(2);
                    if (currentGame == GameType.split)
                    {

                        debugmostrar.mostrar("Se desactiva el detonador del jugador 2");
                         GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/PowerButton/Anchor/Button").GetComponent<GadgetButton>().ExitButtonByClick(); //El remoto no tiene udi en linea
                       
                    }
				}


				playerState1.IsBombActiveAi(false);

				debugmostrar.mostrar("Punto para el jugador. J=" + PuntosJugador + " O=" + PuntosOponente);

				// Starts the between-point sequence: Delay waits on the gameState timer and then
				// calls ShowScore.
				needDelay=true;
				playerScored = true;
				enemyScored = false;
				
				if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSmashShot()) {
					Pelota.deactivateSuperSmashShot();
				}
				if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSpinShot()) {
					Pelota.deactivateSuperSpinShot(0);
				}
				if(currentGame == GameType.tournament) {
					GameObject.Find("Pared").SendMessage("playEmoteWindow");
				}
				playerState1.IsMultiballActiveAi(false);
				// Runs last so a tournament save captures the new score and the cleared power
				// state.
				SaveMatchAfterPoint();
				
			}
			else {
			    Debug.Log("Condicion de else en sumarPuntosJugador, estado = " + Control.Estado);
			}
	    }

	}
	private void sumarPuntosOponente(bool isRemoteCall)
	{
	    Pelota.gameObject.GetComponentInChildren<BallChild>().ResetDisconnectTimer();
        CheckRallyLightExtensionP1();
        CheckRallyLightExtensionP2();
        if (currentGame != GameType.onlinematch || !isUsingServerPoints || Network.isServer||isRemoteCall) {
			if(Control.Estado == 3)
			{
				Pelota.getInfoHumano = false;
				PuntosOponente++;
				PuntosParaServicio++;
				
				if (currentGame == GameType.onlinematch) {
				    Pelota.deactivateSuperCampeonesUI();
                    Pelota.deactivateSuperCampeones();
			        Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);
					if(Network.isServer && isUsingServerPoints)
					    Pelota.netSync.sumarPuntosJugador();
				}
				tournamentUI.DeactivateSuperPowerUI(3);
				ComprobarMatchpoint();
				gameStateUI.ChangeScoreCharacter(PuntosOponente);
				GameObject.Find("Player1/Paddle").GetComponent<PaddleVisibility>().EndPaddlePower();
				Control.Estado = 5; // El volley termina
				Player.setSuperPower(false);
				gameStateUI.DeactivatePowerMakerUI();
				gameState.IsCelebrate = true;
				gameState.IsLament = false;

				if(LightExtensionP1Active) {
					deactivateLightExtension();
				}

				if(!playerState2.isHuman) {
                    GameObject.Find("Pared").GetComponentInChildren<AI>().calcularPosicionSaque(PuntosJugador + PuntosOponente);
				}
				
				if (Pelota.isBombPlayer1) {
					Pelota.deactivateBomb(1);
					// The detonator button object may be absent, so it is looked up and
					// null-checked before closing it.
					GameObject detonador = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/PowerButton/Anchor/Button");
					if (detonador != null) {
						detonador.GetComponent<GadgetButton>().ExitButtonByClick();
					}
					debugmostrar.mostrar("Se desactiva el detonador del jugador 1");
					playerState1.IsBombActivePlayer(false);
				}
				
				debugmostrar.mostrar("Punto para el oponente. J=" + PuntosJugador + " O=" + PuntosOponente);
				
				// Ajustar el Smash Mode del jugador
				playerState1.resetFocus();
				// The opposing remoteFocus is zeroed in both split and online play here, whereas
				// the player's point zeroes it only in split.
				if (currentGame == GameType.split || currentGame == GameType.onlinematch) {
					playerState2.remoteFocus = 0.0f;
				}

				needDelay=true;
				enemyScored = true;
				playerScored = false;
				
				if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSmashShot()) {
					Pelota.deactivateSuperSmashShot();
				}
				if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSpinShot()) {
					Pelota.deactivateSuperSpinShot(0);
				}
				playerState1.IsMultiballActiveAi(false);
				SaveMatchAfterPoint();
		    
			}
			else {
				Debug.Log("Condicion de else en sumarPuntosOponente, estado = " + Control.Estado);
			}
	    }
	}

	public void ilegalBouncePoint()
	{
	    Pelota.deactivateSuperCampeonesUI();
	    Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);

        gameStateUI.ActivateIllegalBounceUI();

		if(Control.turno == 2) {
			sumarPuntosOponente(false);
		} else {
			sumarPuntosJugador(false);
		}
	}
	public void normalPoint()
	{
	    Pelota.deactivateSuperCampeonesUI();
	    Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);
		debugmostrar.mostrar("Normal Point");

		// Either branch chooses the same way: the ball past z 0 gives the opponent the point, and
		// behind it gives the player the point. A ball at exactly z 0, or a state other than 3,
		// awards nothing.
		if(Pelota.lastBouncePoint.z != 0) { // Si la pelota sale despues de botar en la propia cancha, es un winner del oponente
			if(Pelota.transform.position.z > 0 && Control.Estado == 3) {
				sumarPuntosOponente(false);
			}
			if(Pelota.transform.position.z < 0 && Control.Estado == 3) {
				sumarPuntosJugador(false);
			}
		} else {
			if(Pelota.transform.position.z > 0 && Control.Estado == 3) {
				sumarPuntosOponente(false);
			}
			if(Pelota.transform.position.z < 0 && Control.Estado == 3) {
				sumarPuntosJugador(false);
			}
		}

	}
	
	public void netPoint()
	{
	    Pelota.deactivateSuperCampeonesUI();
	    Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);
		//Function comprueba que no hubo ningun bote de la bola antes de terminar ningun volley
		if(Pelota.lastBouncePoint.z == 0f) {
		
			// Si el turno es del oponente es que que fue un punto del jugador si fue del jugador es punto del oponente
			if(Control.turno == 2) {
				sumarPuntosOponente(false);
		        debugmostrar.mostrar("net Player1\t");
			} else {
				debugmostrar.mostrar("net Player2\t");
				sumarPuntosJugador(false);
			}

			gameStateUI.ActivateNetUI();
		}
	}

	public void obstructionPoint()
	{
	    Pelota.deactivateSuperCampeonesUI();
	    Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);
		if(Control.turno == 1)
		{
			sumarPuntosOponente(false);
			gameStateUI.ActivateObstructionUI();
		}
		else
		{
			sumarPuntosJugador(false);
			gameStateUI.ActivateObstructionUI();
		}
	}

	public void outPoint()
	{
	    Pelota.deactivateSuperCampeonesUI();
	    Pelota.gameObject.GetComponentInChildren<BallChild>().setSuperCampeones(false);
		if(Control.turno == 1)
		{
			sumarPuntosJugador(false);
		}
		else if(Control.turno == 2)
		{
			sumarPuntosOponente(false);
		}
		gameStateUI.ActivateOutUI();
	}

	/// <summary>
	/// Skipped while the retract clip is already playing, so repeated calls during one retract do
	/// not restart it. The clip runs backward at speed 1.5 from 1.5 times its length, and Update
	/// hides the object when the time reaches 0.
	/// </summary>
	public void deactivateLightExtension() {
		if (!LightExtension.GetComponent<Animation>().IsPlaying("LightExtensionComplete")) {
			rallyLightExtensionP1 = 0;
			LightExtension.GetComponent<Animation>()["LightExtensionComplete"].speed = -1.5f;
			LightExtension.GetComponent<Animation>()["LightExtensionComplete"].time = LightExtension.GetComponent<Animation>()["LightExtensionComplete"].length * 1.5f;
			LightExtension.GetComponent<Animation>().Play("LightExtensionComplete");
			LightExtensionOff = true;
			print("Desactivadas ext p1");
			LightExtensionP1Active = false;
			playerState1.IsLightExtensionActivePlayer(false);
			ExtensionOutSound();
		}
	}

	/// <summary>
	/// Shows the extension and hides the ball-side pieces until startExtension turns them on. That
	/// can be now, or deferred to the next serve through Control.checkForLightExtensionActi.
	/// </summary>
	public void activateLightExtension() {
		ExtensionInSound();
		LightExtensionOff = false;
		rallyLightExtensionP1 = 0;
		LightExtension.SetActiveRecursively(true);
		Pelota.LightExtensionLeft.SetActive(false);
		Pelota.LightExtensionRight.SetActive(false);
		LightExtension.GetComponent<Animation>()["ComeOut"].speed = 1;
		LightExtension.GetComponent<Animation>().Play("ComeOut");
		startExtension(false);	
	}

	public void deactivateLightExtension2() {
		if (!LightExtension2.GetComponent<Animation>().IsPlaying("LightExtensionComplete")) {
			rallyLightExtensionP2 = 0;
			LightExtension2.GetComponent<Animation>()["LightExtensionComplete"].speed = -1.5f;
			LightExtension2.GetComponent<Animation>()["LightExtensionComplete"].time = LightExtension2.GetComponent<Animation>()["LightExtensionComplete"].length * 1.5f;
			LightExtension2.GetComponent<Animation>().Play("LightExtensionComplete");
			LightExtensionOffIA = true;
			print("Desactivadas ext p2");
			LightExtensionP2Active = false;
			playerState1.IsLightExtensionActiveAi(false);
			ExtensionOutSound();
		}
	}
	
	/// <summary>
	/// Player 2 version of activateLightExtension. It uses LightExtension2, the ball's second pair
	/// of pieces and the AI-side pending flag.
	/// </summary>
	public void activateLightExtension2() {
		ExtensionInSound();
		LightExtensionOffIA = false;
		rallyLightExtensionP2 = 0;
		LightExtension2.SetActiveRecursively(true);
		Pelota.LightExtensionLeft2.SetActive(false);
		Pelota.LightExtensionRight2.SetActive(false);
		LightExtension2.GetComponent<Animation>()["ComeOut"].speed = 1;
		LightExtension2.GetComponent<Animation>().Play("ComeOut");
		startExtension(false);
	}
	
	/// <summary>
	/// Activates immediately only in states 1 or 2, or when forced. Otherwise it sets a flag that
	/// ComprobarPuntosParaServicio honours at the next serve. Both sides are handled in one call,
	/// based on which extension objects are active.
	/// </summary>
	public void startExtension(bool startNow) {
		if (Control.Estado == 1 || Control.Estado == 2 || startNow) {
			if (LightExtension.active) {
				LightExtension.GetComponent<Animation>()["ActivateExtensionLight"].speed = 1;
				LightExtension.GetComponent<Animation>().CrossFadeQueued("ActivateExtensionLight");
				Pelota.LightExtensionLeft.SetActive(true);
				Pelota.LightExtensionRight.SetActive(true);
				debugmostrar.mostrar("Activadas ext p1");
				LightExtensionP1Active = true;
			}
			if (LightExtension2.active) {
				LightExtension2.GetComponent<Animation>()["ActivateExtensionLight"].speed = 1;
				LightExtension2.GetComponent<Animation>().CrossFadeQueued("ActivateExtensionLight");
				Pelota.LightExtensionLeft2.SetActive(true);
				Pelota.LightExtensionRight2.SetActive(true);
				debugmostrar.mostrar("Activadas ext p2");
				LightExtensionP2Active = true;
			}
		} else {
			Control.checkForLightExtensionActi = true;
		}
	}
	

	private void ExtensionInSound() {
		// Spawns a new instance of the Resources prefab on every call.
		GameObject source = (GameObject)Instantiate(Resources.Load("Sound/ExtensionInClip", typeof(GameObject)));
	}

	private void ExtensionOutSound() {
		GameObject source = (GameObject)Instantiate(Resources.Load("Sound/ExtensionOutClip", typeof(GameObject)));
		// The out sound instance is started explicitly with no delay.
		source.GetComponent<AudioSource>().PlayDelayed(0f);
	}

	/// <summary>
	/// Called per hit. On turno 1 it counts a hit for player 1's extension and then checks player
	/// 2's counter, and the other turno does the reverse. For example, with a max of 4, the third
	/// hit leaves 4 − 3 = 1 and sends the "Play" warning message. The fourth hit reaches 4, and the
	/// retract happens at the next check.
	/// </summary>
	public void UpdateLightExtensionRallies() {
		if (Control.turno == 1) {
			if (LightExtension.active) {
				debugmostrar.mostrar("Pre golpe Turno: " + Control.turno + " Rally extension 1 :" + rallyLightExtensionP1);
				rallyLightExtensionP1++;
				if (maxrallyLightExtensionP1 - rallyLightExtensionP1 <= 1) {
					LightExtension.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
				}
				debugmostrar.mostrar("Post golpe Turno: " + Control.turno + " Rally extension 1 :" + rallyLightExtensionP1);
			}
			CheckRallyLightExtensionP2();
		} else {
			if (LightExtension2.active) {
				debugmostrar.mostrar("Pre golpe Turno: " + Control.turno + " Rally extension Jugador 2 :" + rallyLightExtensionP2);
				rallyLightExtensionP2++;
				if (maxrallyLightExtensionP2 - rallyLightExtensionP2 <= 1) {
					LightExtension2.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
				}
				debugmostrar.mostrar("Post golpe Turno: " + Control.turno + " Rally extension 2 :" + rallyLightExtensionP2);
			}
			CheckRallyLightExtensionP1();
		}

	}

	private void CheckRallyLightExtensionP1() {
		if (LightExtension.active) {
			// Retracts once the counter reaches the max. It zeroes the counter here as well,
			// because deactivateLightExtension skips its own reset while the retract clip is
			// already playing.
			if (rallyLightExtensionP1 >= maxrallyLightExtensionP1) {
         		debugmostrar.mostrar("SE DESACTIVAN LAS EXTENSIONES DEL JUGADOR 1 POR LLEVAR : " + rallyLightExtensionP1);
				deactivateLightExtension();
				rallyLightExtensionP1 = 0;
			}
		}
	}
	private void CheckRallyLightExtensionP2() {
		if (LightExtension2.active) {
			if (rallyLightExtensionP2 >= maxrallyLightExtensionP2) {
			Debug.Log("SE DESACTIVAN LAS EXTENSIONES DEL JUGADOR 2 POR LLEVAR : " + rallyLightExtensionP2);
				deactivateLightExtension2();
				rallyLightExtensionP2 = 0;
			}
		}
	}

	/// <summary>
	/// Player 1 maps to player1Power and any other value to player2Power. The taunt methods read
	/// these flags, and ShowScore clears both.
	/// </summary>
	public void PlayerPowerActivate(int player) {
		if(player == 1) {
			player1Power = true; // Player Bar aumenta
		} else {
			player2Power=true; // ai parede
		}
	}
	
	public void PlayerPowerDeactivate(int player) {
		if(player == 1) {
			player1Power = false;
		} else {
			player2Power=false;
		}
	}
	
	public void SumarRally()
	{
		Rally++;
		
		// The score UI only shows rally counts above 5. The achievement fires when a volley
		// reaches exactly 25 hits, if it was not already completed at Start.
		if(Rally > maxRally)
		{
			maxRally = Rally;

		}
		
		if(Rally > 5)
		{
			gameStateUI.ChangeRallyPoints(Rally);
		}
		
		
		if (Rally == 25 && !Uploadedgotgrip) { // Achievement de Got Grip
			ReportAchievementAndroid("gotgrip");
			EncryptedPlayerPrefs.SetInt("gotgrip",1);
		}
	}
	
	public int ObtenerRally()
	{
		return Rally;
	}
	
	public int ObtenerMaxRally()
	{
		return maxRally;
	}
	
	public int GetPuntosParaServicio() {
		return PuntosParaServicio;
	}

	public void SetPuntosParaServicio(int puntosServicio) {
		PuntosParaServicio = puntosServicio;
	}
	
	private void Delay() {
		// While a point is pending and the timer is above 0.4, the frame time is passed to
		// SetTimer and the score display is armed. The first frame with the timer at or below 0.4
		// calls ShowScore once, unless the match is over.
		if(needDelay && gameState.GetTimer() > 0.4f) 
		{
			// Durante el delay el gameState timer no deberia correr, esto podria afectar el win animation
			gameState.SetTimer(Time.deltaTime);
		
			isScoreActive = true;
		}
		else if(gameState.GetTimer() <= 0.4f && isScoreActive && !juegoTerminado)
		{
			isScoreActive = false;
			ShowScore();
		}
	}

	/// <summary>
	/// After 1 second it queues the serve change with a 3-second wait. The point flags and timer
	/// are cleared right away, not after CambioServ finishes.
	/// </summary>
	IEnumerator Restart() {
		isCoroutineRestart = true; // marca que hay que esperar la corutina del restart
		yield return new WaitForSeconds(1.0f);
		StartCoroutine("CambioServ", 3.0f);
		needDelay = false; 
		enemyScored = false;
		playerScored = false;
		gameState.ResetTimer();
		Player.ResetPaddlePosition();
		
	}

	/// <summary>
	/// Same as Restart, but with longer waits: 1.5 seconds, then a 4-second serve change.
	/// </summary>
	IEnumerator RestartServiceRewind() {
		isCoroutineRestart = true; // marca que hay que esperar la corutina del restart
		yield return new WaitForSeconds(1.5f);
		StartCoroutine("CambioServ", 4.0f);
		needDelay = false; 
		enemyScored = false;
		playerScored = false;
		gameState.ResetTimer();
		Player.ResetPaddlePosition();
	}

	void ComprobarPuntosParaServicio()
	{
	    debugmostrar.mostrar("ComprobarPuntosParaServicio");
		if(!juegoTerminado)
		{
			// At deuce (both sides at 10 or more), any point since the last change swaps the
			// server. For example, at 10-10 with a stored saque of 1, PuntosParaServicio 1 gives
			// saque, turno and Estado 2.
			if(PuntosJugador >= matchpoint &&
			   PuntosOponente >= matchpoint)
			{
				
				if(PuntosParaServicio > 0)
				{
				    Pelota.restoreDefaults();
					PuntosParaServicio = 0;
					if(Control.saque == 1)
					{
						Control.Estado = 2;
						Control.turno = 2;
						Control.saque = 2;
					}
					else if(Control.saque == 2)
					{
						Control.Estado = 1;
						Control.turno = 1;
						Control.saque = 1;
					}
					gameStateUI.ActivateServeUI();
				}
				
			}
			else if(PuntosJugador <= matchpoint ||
			        PuntosOponente <= matchpoint)
			{
				
				if(PuntosParaServicio > 1)
				{
					PuntosParaServicio = 0;
					if(Control.saque == 1)
					{
					    Pelota.restoreDefaults();
						Control.Estado = 2;
						Control.turno = 2;
						Control.saque = 2;
					}
					else if(Control.saque == 2)
					{
					    Pelota.restoreDefaults();
						Control.Estado = 1;
						Control.turno = 1;
						Control.saque = 1;
					}
					debugmostrar.mostrar("Cambio estado para servicio con serve change" + Control.Estado);
					gameStateUI.ActivateServeUI();
				}
				else {
					// After loading a suspended match, the saved server replaces saque and the
					// serve UI is shown if the total is even. The block below then runs as well,
					// because suspendedState is now 0.
					if(suspendedState == 1) {
						Control.saque = serviceValues[0];
						Control.Estado = Control.saque;
						Control.turno = Control.saque;
						ShowServeUISuspendRewind();
						suspendedState = 0;
						SuspendMatch.ClearServiceSuspendValues();
					} 
					
					if (suspendedState == 0) {
						Control.Estado = Control.saque;
						Control.turno = Control.saque;
						debugmostrar.mostrar("Cambio estado para servicio" + Control.Estado);
					}
				}
				
			}
			
			// A total of 2 marks the first serve. More than 2 clears the flag, and totals of 0 or
			// 1 leave it unchanged.
			if(PuntosOponente+PuntosJugador == 2) {
				gameState.isFirstServe = true;
			}
			else if (PuntosOponente+PuntosJugador > 2) {
				gameState.isFirstServe = false;
			}

			// Applies an extension activation that startExtension put off because no serve was in
			// progress.
			if(Control.checkForLightExtensionActi) {
				startExtension(true);
				Control.checkForLightExtensionActi = false;
			}
			
		}
	}

    /// <summary>
    /// Clears any active ball power before the serve. Offline it runs the serve logic here, while
    /// online cambioServOnline decides whether this side acts. Clearing isCoroutineRestart at the
    /// end stops click-skips.
    /// </summary>
    IEnumerator CambioServ(float tiempo)
    {
		debugmostrar.mostrar("Ejecutandose cambio de servicio con " + tiempo + " segundos...");
        yield return new WaitForSeconds(tiempo);
        
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSmashShot()) {
			Pelota.deactivateSuperSmashShot();
		}
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSpinShot()) {
			Pelota.deactivateSuperSpinShot(0);
		}
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getMultiBall()) {
			Pelota.deactivateMultiBall();
		}

		tauntActivado = false;
        if(currentGame != GameType.onlinematch)
		{
			ComprobarPuntosParaServicio();
	       	Pelota.restoreDefaults();
		}
		else
		{
            cambioServOnline();
		}
		isCoroutineRestart = false;
		debugmostrar.mostrar("Termino el cambio de servicio con " + tiempo + " segundos...");
    }
	
	private void ActivarAnimacionCelebrateTaunt()
	{
		debugmostrar.mostrar("ACTIVAR ANIMACION CELEBRATE TAUNT");
                    
        // When a 5-point lead was recorded and the score is now tied, the taunt flag moves to
        // player 1 and isPaliza clears. That pending player1Paliza can then fire one more
        // celebrate taunt, which consumes it.
        if(isPaliza && PuntosJugador == PuntosOponente) {
        	player2Paliza = false;
        	player1Paliza = true;
        	isPaliza = false;
        }

		// Fires on a rally longer than 15, player 2's power, an opponent lead of exactly 5, or a
		// pending player1Paliza. tauntActivado allows only one taunt per point.
		if(Rally > 15 || player2Power || PuntosOponente == PuntosJugador + 5 || player1Paliza)
		{
			if(!tauntActivado)
			{
				if(PuntosOponente == PuntosJugador + 5) {
					player2Paliza = true;
					isPaliza = true;
				} else if(player1Paliza) {
					player1Paliza = false;
				}
				gameState.TriggerTauntCamera("celebrate");
				gameStateUI.HidePowerButtonUI();
				tauntActivado = true;
			}
		}
	}
	private void ActivarAnimacionLamentTaunt()
	{
		debugmostrar.mostrar("ACTIVAR ANIMACION LAMENT TAUNT");
        // Mirror of the celebrate rule: a recorded 5-point lead followed by a tie moves the taunt
        // flag to player 2.
        if(isPaliza && PuntosJugador == PuntosOponente) {
        	player1Paliza = false;
        	player2Paliza = true;
        	isPaliza = false;
        }

		// Same triggers as the celebrate taunt, but for player 1's side: rally over 15, player 1's
		// power, a player lead of exactly 5, or a pending player2Paliza.
		if(Rally > 15 || player1Power || PuntosJugador == PuntosOponente + 5 || player2Paliza)
		{
			if(!tauntActivado)
			{
				if(PuntosJugador == PuntosOponente + 5) {
					player1Paliza = true;
					isPaliza = true;
				} else if(player2Paliza) {
					player2Paliza = false;
				}
				gameState.TriggerTauntCamera("lament");
				gameStateUI.HidePowerButtonUI();
				tauntActivado = true;
			}
		}
	}

	void TerminarJuego() {

 		// After a win, frame time keeps going to SetTimer while the timer is positive. Once it
 		// drops below 0, the outro camera is triggered once, with tournament coins saved first.
 		if (juegoTerminado && gameState.GetTimer() > 0) {
        	gameState.SetTimer(Time.deltaTime);
        	sendOutro = true;
        } else if (gameState.GetTimer() < 0 && sendOutro) {
        	if(currentGame == GameType.tournament) {
        		playerState1.SaveMatchCoins();
        		playerState1.SaveCoins();
        	}
        	
        	gameState.TriggerOutroCamera(oponenteGana, tauntActivado);
        	sendOutro = false;
        }


		int difPuntos = Mathf.Abs(PuntosOponente - PuntosJugador); // Difencia entre los puntos, para el unstoppable

		// The direct win needs exactly 11 with the other side below 10, so 11-9 wins. A score of
		// 11-10 falls into the deuce branch, where a lead of exactly 2 wins, such as 12-10.
		if (PuntosJugador == puntoGanar && PuntosOponente < matchpoint) { // El jugador ganó
			oponenteGana = false;
			Control.Estado = 4; // Estado de terminar el juego
			if (!juegoTerminado) {
				juegoTerminado = true;
		
				// The flawless achievement needs a tournament win at 11-0. The unstoppable
				// achievement needs a winning margin of 8 or more, for example 11-3.
				if (!Uploadedflawlessvictory && currentGame == GameType.tournament
					&& PuntosJugador == 11 && PuntosOponente == 0												
				) {
					ReportAchievementAndroid("flawlessvictory");
					EncryptedPlayerPrefs.SetInt("flawlessvictory",1);
				}
				
				if (currentGame == GameType.tournament && difPuntos >= 8 && !Uploadedunstoppable) {
					ReportAchievementAndroid("unstoppable");
				}
			}

		} else if (PuntosOponente == puntoGanar && PuntosJugador < matchpoint) { // El oponente ganó
			oponenteGana = true;
			Control.Estado = 4; // Estado de terminar el juego
			if (!juegoTerminado) {
				juegoTerminado = true;
			}

		} else if (PuntosOponente >= matchpoint && PuntosJugador >= matchpoint) {
			extraPoints = true;
			if (difPuntos == 2 && PuntosOponente > PuntosJugador) { // Oponente gano
				oponenteGana = true;
				Control.Estado = 4; // Estado de terminar el juego
				if (!juegoTerminado) {
					juegoTerminado = true;
				}
			} else if (difPuntos == 2 && PuntosJugador > PuntosOponente) { // Jugador gano
				oponenteGana = false;
				Control.Estado = 4; // Estado de terminar el juego
				if (!juegoTerminado) {
					juegoTerminado = true;
				}
			}
		}
		
		// The first frame in which the opponent is the winner resets the tournament suspend state
		// to 0, once per component instance.
		if(oponenteGana && !saveAiVictory) {
			SuspendMatch.SaveSuspendState(0);
			saveAiVictory = true;
		}
	}
	
	// Comprueba si el punto que se le asigna a algũn jugador corresponde al matchpoint 
	void ComprobarMatchpoint() {
		// The checkpoint is taken first, with the score that already includes this point.
		int difPuntos = Mathf.Abs(PuntosOponente - PuntosJugador); // Difencia entre los puntos
		
		CreateCheckpoint();

		// Below deuce, the leader reaching exactly 10 is on matchpoint, as at 10-7. At deuce, a
		// 1-point lead is matchpoint, as at 11-10. The flags are only set here, and ShowScore
		// clears them after showing the UI.
		if (PuntosJugador <= matchpoint && PuntosOponente <= matchpoint) {
			if (PuntosJugador > PuntosOponente && PuntosJugador == matchpoint) {
                matchpointPlayer1=true;
			} else if (PuntosJugador < PuntosOponente && PuntosOponente == matchpoint) {
                matchpointPlayer2=true;
			}
		} else if (PuntosOponente >= matchpoint && PuntosJugador >= matchpoint) {
			if (difPuntos == 1 && PuntosOponente > PuntosJugador) {
                matchpointPlayer2=true;
			}  else if (difPuntos == 1 && PuntosOponente < PuntosJugador) {
                matchpointPlayer1=true;
			}
		}
	}
	//estadisticas para penultimato score
	public void registrarMarker(bool hit) {
	     // Each marker result counts toward the hit ratio in markerHitsAverage and is restored
	     // from suspended grading data.
	     if(hit){
	        markerHits++;
	     }else {
	        markerMiss++;
	     }
	}
	public void registrarMarkerBulleye () {
	    Bulleyes++;
	}
	public void registrarSpeedDemon() {
	    SpeedDemons++;
	}
	public void registrarSpin ( float cant) {
	    SpinAcum += cant;
	}
	public float markerHitsAverage () {
        // Three hits and one miss give 0.75. With no markers registered, the float division 0/0
        // gives NaN.
        float promedio= markerHits/ (float)(markerHits+markerMiss);
	    return promedio;
	}
	public int BonusCount () {
	    return bonus.totalP1Bonus();
	}
	public float obtenerSpinAcum () {
	    return SpinAcum;
	}
	
	public void SetRally()
	{
		Rally = 0;
	}
	
	public bool gameIsStarting()
	{
	    // True only at 0-0. Restored suspended scores make it false.
	    if(PuntosJugador == 0 && PuntosOponente == 0) {
	        return true;
		}
	    
	    return false;
	}
	
	void ShowScore()
	{
		// Ball powers and bonus displays are cleared before the score UI appears.
		GetComponent<BonusUI>().hideAllBonuses();
		GetComponent<BonusUI>().canShowBonus = false;
		Pelota.removeSuperPower();
		Pelota.deactivateSuperCampeones();
		if(!juegoTerminado) {
			gameStateUI.ActivateTauntUI();
		}

		if(matchpointPlayer2) {
			gameStateUI.ActivateMatchpointUICharacter();
			matchpointPlayer2 = false;
		}
		
		if(matchpointPlayer1) {
			gameStateUI.ActivateMatchpointUIPlayer();	
         	matchpointPlayer1 = false;
			}

		// Shows the score UI. In tournaments it also picks the lament taunt when the player scored
		// and the celebrate taunt when the opponent scored.
		gameStateUI.ActivateScoreUI( playerScored);
		if(currentGame == GameType.tournament) {
			if(playerScored)
			{
				ActivarAnimacionLamentTaunt();
			} else if(enemyScored) {
				ActivarAnimacionCelebrateTaunt();
			}
		}
		// Rally and the power flags are cleared only after the taunt checks, which read them.
		// Running this earlier would block the long-rally and power taunts.
		Rally = 0;
		
		player1Power = false; 
		player2Power=false;

		StartCoroutine("Restart");
	}
	
	private void LoadSuspendedData() {
		// Only tournament play, stored as game type 1, restores suspended data.
		if(EncryptedPlayerPrefs.GetInt("currentgame") == 1) { // Si el juego es un torneo
    		SuspendMatch suspendedSaveFile;
			suspendedSaveFile = GetComponent<SuspendMatch>();
			suspendedSaveFile = GameObject.Find("Loader").GetComponent<SuspendMatch>();
			string cup;
			
			string suspendedCup = SuspendMatch.GetSuspendedCup();
			suspendedCup = suspendedCup.ToLower();
			
			cup = EncryptedPlayerPrefs.GetString("currentcup");
			
			// Restores the match only if the saved state is 1, the saved cup (lowercased) equals
			// the current cup, and this is the first suspended load.
			if(suspendedSaveFile.GetSuspendState() == 1 && suspendedCup.Equals(cup) && SuspendMatch.GetFirstSuspendLoad() == 0) {
				suspendedState = suspendedSaveFile.GetSuspendState();
				int[] scoreValues;
				scoreValues = suspendedSaveFile.LoadMatchScoreValues();
				float[] gradingValues;
				gradingValues = suspendedSaveFile.LoadMatchGradingValues();
				int[] serviceValues;
				serviceValues = suspendedSaveFile.LoadMatchServeValues();
				
				SetSuspendedValues(scoreValues, gradingValues, serviceValues);
			}
		}
	}

	private void SetSuspendedValues(int[] score, float[] grading, int[] service) {
		int[] scoreValues = score;
		float[] gradingValues = grading;
		int[] serviceValues = service;
		
		// The score array holds player points, opponent points and points since the serve change,
		// in that order. The grading array holds maxRally, bullseyes, marker hits, marker misses,
		// speed demons and spin, in that order.
		PuntosJugador = scoreValues[0];
		PuntosOponente = scoreValues[1];
		SetPuntosParaServicio(scoreValues[2]);
		gameStateUI.ChangeScorePlayer(PuntosJugador);
		gameStateUI.ChangeScoreCharacter(PuntosOponente);
		gameStateUI.suspendScoreChange(PuntosJugador, PuntosOponente);
		
		maxRally = (int) gradingValues[0];
		Bulleyes = (int) gradingValues[1];
		markerHits = (int) gradingValues[2];
		markerMiss = (int) gradingValues[3];
		SpeedDemons = (int) gradingValues[4];
		SpinAcum = gradingValues[5];
		
		rallyLightExtensionP1 = SuspendMatch.GetSuspendedRallyExtPlayer();
		rallyLightExtensionP2 = SuspendMatch.GetSuspendedRallyExtAi();
		
		// Kept for ComprobarPuntosParaServicio, which reads index 0 as the server to restore.
		this.serviceValues = serviceValues;
		
		gameStateUI.ActivateScoreUI(true);
		StartCoroutine("RestartSuspend");
	}
	
	IEnumerator RestartSuspend()
	{
		// Uses short waits (0.5 seconds, then a 0.5-second serve change) and afterwards forces
		// startExtension, so any extension object already active gets its ball-side pieces back.
		isCoroutineRestart = true; // marca que hay que esperar la corutina del restart
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("CambioServ", 0.5f);
		needDelay = false; 
		enemyScored = false;
		playerScored = false;
		gameState.ResetTimer();
		Player.ResetPaddlePosition();

		startExtension(true);
	}
	
	void SaveMatchAfterPoint() {
		// Saves only in tournament mode, and every save goes through the SuspendMatch component on
		// "Loader".
		if(currentGame == GameType.tournament) {
			GameObject.Find("Loader").GetComponent<SuspendMatch>().SaveAndSuspend();
		}
	}
	
	public void ShowServeUISuspendRewind() {
		// Shows the serve UI only when the total is even: 4-2 shows it and 4-3 does not.
		if((PuntosOponente + PuntosJugador) % 2 == 0) {
			gameStateUI.ActivateServeUI();
		}
	}
	
	public bool IsMatchpointPlayer2() {
		debugmostrar.mostrar("Es matchpoint AI");
		return matchpointPlayer2;
	}

	private void CreateCheckpoint() {
		// Outside tournaments the checkpoint is not replaced. It stores the "Enemy" object found
		// at that moment, so LoadCheckpoint can re-enable it.
		if(currentGame == GameType.tournament) {
			debugmostrar.mostrar("creando checkpoint...");
			checkpoint = new Hashtable() {
				{"puntosPlayer", PuntosJugador},
				{"puntosAI", PuntosOponente},
				{"saque", Control.saque},
				{"bomb", playerState1.BombCantidad},
				{"extension", playerState1.ExtensionCantidad},
				{"multiBall", playerState1.MultiCantidad},
				{"refill", playerState1.RefilCantidad},
				{"enemy", GameObject.Find("Enemy")}
			};
		}
	}
	
	public void LoadCheckpoint() {
		// The opponent's stored points are reduced by one, so a checkpoint taken at 7-11 loads as
		// 7-10. This method does not update the score UI; ShowScoreUIRewind is the method that
		// does.
		PuntosJugador = (int) checkpoint["puntosPlayer"];
		PuntosOponente = (int) checkpoint["puntosAI"] - 1;
		playerState1.BombCantidad = (int) checkpoint["bomb"];
		playerState1.ExtensionCantidad = (int) checkpoint["extension"];
		playerState1.MultiCantidad = (int) checkpoint["multiBall"];
		playerState1.RefilCantidad = (int) checkpoint["refill"];
		juegoTerminado = false;
		isCheckpointSaved = false;
		enemyScored = false;
		playerScored = false;
		GameObject enemy = (GameObject) checkpoint["enemy"];
		// The enemy is re-enabled, "Rostizados" is hidden, and the animation clamp is reset so
		// play can resume after the rewind.
		enemy.SetActiveRecursively(true);
		GameObject.Find("Rostizados").SetActive(false);
		CharacterRestart(enemy);
		SaveMatchAfterPoint();
	}

	private void CharacterRestart(GameObject character) {
		string currentCharacter = gameState.GetCurrentCharacter();
		// The current character id picks which controller component resets its clamp: six ids use
		// CharControllerCenter and two use CharControllerMove. Any other id does nothing.
		switch(currentCharacter) {
			case "mrtee":
			case "yoko":
			case "yu":
			case "drq":
			case "feyfey":
			case "ken":
				character.GetComponent<CharControllerCenter>().ResetAnimationClamp();
				break;

			case "slay":
			case "hal":
				character.GetComponent<CharControllerMove>().ResetAnimationClamp();
				break;
		}
	}
	
	public void ShowScoreUIRewind() {
		// Pushes the current score to the UI, saves it, and runs the normal Restart sequence.
		gameStateUI.ChangeScorePlayer(PuntosJugador);
		gameStateUI.ChangeScoreCharacter(PuntosOponente);
		gameStateUI.suspendScoreChange(PuntosJugador, PuntosOponente);
		gameStateUI.ActivateScoreUI(true);
		SaveMatchAfterPoint();
		StartCoroutine("Restart");
	}
	
	private void SkipPointCoroutines() {
		debugmostrar.mostrar("Iniciando skip de corutinas de puntos...");
		// StopAllCoroutines cuts Restart or CambioServ short mid-wait, so their cleanup is
		// repeated directly here. isTauntSkip false makes the next Update end the taunt camera.
		StopAllCoroutines();
		Pelota.restoreDefaults();
		isCoroutineRestart = true; // marca que hay que esperar la corutina del restart
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSmashShot()) {
			Pelota.deactivateSuperSmashShot();
		}
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getSuperSpinShot()) {
			Pelota.deactivateSuperSpinShot(0);
		}
		if(Pelota.gameObject.GetComponentInChildren<BallChild>().getMultiBall()) {
			Pelota.deactivateMultiBall();
		}
		isCoroutineRestart = false;
		needDelay = false; 
		enemyScored = false;
		playerScored = false;
		gameState.ResetTimer();
		Player.ResetPaddlePosition();
		Rally = 0;
		isTauntSkip = false;
		// Offline, the ball, trail and shadow renderers are turned back on before the serve logic.
		// Online, cambioServOnline decides whether this side acts.
		if(currentGame != GameType.onlinematch) {
		Pelota.gameObject.GetComponent<Renderer>().enabled = true;
		Pelota.GetComponent<TrailRenderer>().enabled= true;
		GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
		ComprobarPuntosParaServicio();
        }
        else
        {
           cambioServOnline();
        }
	}
	
	public void remoteActivateService() {
		// Runs when the serve change arrives from the network. It turns the ball's visuals back on
		// and applies the local serve logic.
		print("Serv remoto");
		Pelota.gameObject.GetComponent<Renderer>().enabled = true;
		Pelota.GetComponent<TrailRenderer>().enabled= true;
		GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
		ComprobarPuntosParaServicio();
	}

	private void cambioServOnline()
	{
        // Online, only one side runs the serve logic and sends the ready message. At deuce that is
        // the side with saque 1 after any point. Below deuce it is the side with saque 1 once two
        // points have passed, and otherwise the side with saque 2.
        if(PuntosJugador >= matchpoint && PuntosOponente >= matchpoint)
		{
			if(PuntosParaServicio > 0 && Control.saque == 1)
			{
				Pelota.gameObject.GetComponent<Renderer>().enabled = true;
				Pelota.GetComponent<TrailRenderer>().enabled= true;
				GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
				ComprobarPuntosParaServicio();
				netSync.sendReadyToServ();
				print ("Cambio saque y envio el rpc, deuce serve change");
			}
		}
		else if(PuntosJugador <= matchpoint ||PuntosOponente <= matchpoint)
		{
			if(PuntosParaServicio > 1)
			{
				if(Control.saque == 1) {
					Pelota.gameObject.GetComponent<Renderer>().enabled = true;
					Pelota.GetComponent<TrailRenderer>().enabled= true;
					GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
					ComprobarPuntosParaServicio();
					netSync.sendReadyToServ();
					print ("Cambio saque y envio el rpc, serve change puntos para servicio > 1");
				}
			}
			else 
			{
				if(Control.saque == 2)
				{
					Pelota.gameObject.GetComponent<Renderer>().enabled = true;
					Pelota.GetComponent<TrailRenderer>().enabled= true;
					GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
					ComprobarPuntosParaServicio();
					netSync.sendReadyToServ();
					print ("Cambio saque y envio el rpc, cambio puntos para servicio <= 1");
				}
			}
		}
	}

	// Aqui están las funciones relacionadas a las achievements 
	private void ReportAchievementAndroid (string achievementName) {

		// The check uses UnityEngine.Object's bool conversion, so a missing or destroyed
		// achievements component skips the report.
		if (gpAchievements) {
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	private void CheckAchievementCompletion() {
		// Reads the three completion states once at Start. The scoring code uses them to avoid
		// reporting an achievement again.
		gpAchievements = GameObject.Find("GooglePlay").GetComponent("GooglePlayAchievments") as GooglePlayAchievments;
		
		Uploadedgotgrip = gpAchievements.CheckAchievementCompletionProgress ("gotgrip");
		Uploadedflawlessvictory = gpAchievements.CheckAchievementCompletionProgress ("flawlessvictory");
		Uploadedunstoppable = gpAchievements.CheckAchievementCompletionProgress ("unstoppable");
		unstoppable = EncryptedPlayerPrefs.GetInt("unstoppable");

	}

	private void WinMatch() {
		 // Five or more touches set the player's points to 11. TerminarJuego then ends the match
		 // if the opponent is below 10.
		 if (Input.touchCount >= 5) {
	     	PuntosJugador = puntoGanar;
		}
	}


}
