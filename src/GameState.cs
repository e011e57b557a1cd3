/*
 * Runs one match scene's camera sequence and its end-of-match bookkeeping. An intro camera
 * animation hands off to the main play camera, taunt cameras interrupt play, and an outro camera
 * plays when the match ends. Start gathers scene objects and their default positions. Update polls
 * skips, the end of a taunt, the music cue and the final-blow effect each frame, while FixedUpdate
 * and the online check watch the shared Estado value on the Estados component. Camera hand-offs go
 * through iTween moves whose oncomplete callbacks call SwitchCameraIntroMain or
 * SwitchCameraTauntMain by name. Tournament wins write cup and match progress to
 * EncryptedPlayerPrefs and drive SuspendMatch state so a match can resume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameState : MonoBehaviour {
	
	/// <summary>
	/// One-based taunt camera numbers, filled by FillTauntCameraList; LoadTauntCamera picks one and
	/// formats it to three digits to build the scene object names.
	/// </summary>
	private List<int> tauntCameraList;
	private Estados gameStateScript;
	private GameStateUI gameStateUIScript;
	private SurvivalUI survivalUI;
	private TutorialUI tutorialUI;
	private TournamentUI tournamentUI;
	private StageScript stageScript;
	private PaddleVisibility paddleVisibility;
	private FlurryCenter flurryCenter;
	private MATCenter hasOffersCenter;
	/// <summary>
	/// True only when a MobileAppTracker object was found at start; every use of hasOffersCenter
	/// checks it first.
	/// </summary>
	private bool hasOffersCenterInitialized = false;
	
	/// <summary>
	/// Taunt camera parents found by tag while they are still active. GameObject.Find cannot see
	/// inactive objects, so ActivateTauntCamera later searches this array by name instead.
	/// </summary>
	private GameObject[] tauntCameraParents; 
	/// <summary>
	/// iTween argument table for the intro-to-main camera move, built once in Start from
	/// mainCameraDefaultPosition.
	/// </summary>
	private Hashtable hashtableIntroMainCamera;
	private Hashtable hashtableTauntMainCamera;
	
	/// <summary>
	/// True while the main camera is shown; ActivateMainCamera sets it and DeactivateMainCamera
	/// clears it.
	/// </summary>
	public bool isMainCamera = true;
	private Vector3 introCameraDefaultPosition;
	private Vector3 introCameraTargetDefaultPosition;
	private Vector3 mainCameraDefaultPosition;
	private Vector3 mainCameraTargetDefaultPosition;
	/// <summary>
	/// Captured by DeactivateMainCamera (the camera's parent position, or the camera itself in
	/// survival) and used as the end point of the taunt camera's return move.
	/// </summary>
	private Vector3 mainCameraLastPosition;
	private Vector3 tauntCameraDefaultPosition;
	private Vector3 tauntCameraTargetDefaultPosition;
	private Vector3 outroCameraDefaultPosition;
	private Vector3 outroCameraTargetDefaultPosition;
	private Vector3 paddleDefaultPosition;
	
	/// <summary>
	/// Duration in seconds of the camera-target moves; SetInitialValues sets it to 1.0 at Start,
	/// replacing any value set in the Inspector.
	/// </summary>
	public float switchTime;
	
	private GameObject introCameraParent;
	private GameObject tauntCameraParent;
	private GameObject outroCameraParent;
	private GameObject introCameraTarget;
	private GameObject mainCameraTarget;
	private GameObject tauntCameraTarget;
	private GameObject outroCameraTarget;
	
	private GameObject player;
	private GameObject ball;
	private GameObject finalBlow;
	
	private Camera introCamera;
	private Camera mainCamera;
	private Camera tauntCamera;
	private Camera outroCamera;
	
	public bool isFirstServe;
	
	/// <summary>
	/// Part of the condition IntroCamUpdate checks before it hands the intro camera over to the
	/// main camera.
	/// </summary>
	private bool changeIntroCamera = true;
	/// <summary>
	/// Set when a taunt animation starts; while it is true, Update calls TauntCamUpdate every frame
	/// until the taunt finishes.
	/// </summary>
	private bool changeTauntCamera = false;
	public bool IsCelebrate = false;
	private bool isLament = false;
	private bool isEndOfGame = false;
	private bool isOutroWin = false;
	private bool isOutroLose = false;
	private bool changeToStageMusic = true;
	private bool isPaddlePowerActivated = false;
	private bool depletingFocus = false;
	private bool fillingFocus = false;
	public bool isRetry = false;
	public bool isNextMatch = false;
	private bool isSurvivalActive = false;
	private bool isTournamentActive = false;
	private bool isOutroSkip = false;
	private bool finalBlowActivated = false;
	
	private bool isIntroSkip = false;
	private bool isIntroFinished = false;
	
	private bool skipTutorial = false;
	
	public bool colliderOn;
	
	public bool aiWins = false;
	
	private float playerFocus;
	private float targetValueOfFocus;
	/// <summary>
	/// Countdown that starts at 2.0; SetTimer subtracts from it, ResetTimer restores 2.0, and
	/// SetTimerFinalPoint overwrites it.
	/// </summary>
	private float timer = 2.0f;
	
	private int tauntCameraRandom;
	private int tauntCameraAmount = 0;
	
	private bool isPaddlePowerPower = false;
	private bool isPaddleSpinPower2 = false;
	private bool isPaddleSpinPower = false;
	private bool isPaddleSizePower = false;
	
	private GameType currentGame;
	private int defaultCullingMask;
	
	private bool showMarkerChange = false;
	
	private NetSync netSync;
	
	/// <summary>
	/// readyChanged and auxChanged are latches that make CheckOnlineState act once per change of
	/// NetSync readiness; estadoAux holds the Estado value from before it was forced to 6.
	/// </summary>
	public bool readyChanged = false;
	public bool auxChanged = false;
	public int estadoAux;
	
	/// <summary>
	/// Stays true until NetSync first reports ready, which decides which states CheckOnlineState
	/// may interrupt.
	/// </summary>
	public bool firstTime = true;
	
	public bool isMainCameraReactivated = false;
	
	/// <summary>
	/// Set by LoadSuspendedMatch so that the next IntroCamSkip skips the intro without a click.
	/// </summary>
	private bool suspendedStart = false;

	/// <summary>
	/// Stops SaveProgress from running twice for the same tournament win.
	/// </summary>
	public bool isProgressSaved = false;
	
	/// <summary>
	/// Makes ReportStageCharacterPower report at most once per scene.
	/// </summary>
	bool isReportedToMissionCenter = false;


    /// <summary>
    /// Filled from the "paddle" and "paddle2" prefs by setPaddleAbility; P2 is set only in split
    /// games.
    /// </summary>
    public PaddleAbility P1PaddleAbility, P2PaddleAbility;

    private TrailRenderer paddleTrail;
	
	
	/// <summary>
	/// Gets the UI components in Awake so they exist before any Start, including this one's, uses
	/// them.
	/// </summary>
	void Awake () {
		
		gameStateUIScript = gameObject.GetComponent<GameStateUI>();
		survivalUI = gameObject.GetComponent<SurvivalUI>();
		
	}

	/// <summary>
	/// The order matters. SetInitialValues finds the player, ball, trail and currentGame, which
	/// MainCameraInitialValues and IntroCameraInitialValues need. The hashtable step then reads
	/// mainCameraDefaultPosition, which the main camera step records.
	/// </summary>
	void Start () {
		SetInitialValues();
		MainCameraInitialValues();
		IntroCameraInitialValues();
		HastableIntroMainCameraValues();
		// DontRequireReceiver keeps SendMessage from reporting an error when no component on this
		// object handles OnWindowOpen.
		SendMessage("OnWindowOpen", SendMessageOptions.DontRequireReceiver);
		
		// netSync is assigned only for online matches, and CheckOnlineState uses it only in that
		// mode.
		if(currentGame == GameType.onlinematch) {
			netSync = GameObject.Find("Network").GetComponent<NetSync>();
		}
		
		// Split games go straight from intro to main camera, without the iTween move.
		if(currentGame == GameType.split) {
			SwitchCameraIntroMain();
		}
		
		// Runs last because it writes to gameStateScript, which SetInitialValues assigns.
		LoadSuspendedMatch();
	}
	
	void FixedUpdate() {
		CheckState();
	}
	
	/// <summary>
	/// When the AI has won, suspend data is cleared and the state is saved as 0, so
	/// LoadSuspendedMatch (which resumes only on state 1) will not resume this match.
	/// </summary>
	void OnApplicationQuit() {
        if (aiWins)
        {
            SuspendMatch.ClearData();
            SuspendMatch.SaveSuspendState(0);
        }
	}
	
	/// <summary>
	/// IntroCamSkip runs before IntroCamUpdate, so a skip that stops the intro animation lets the
	/// hand-off happen in the same frame.
	/// </summary>
	void Update() {
		IntroCamSkip();
		IntroCamUpdate();
		OutroCamSkip();
		ChangeToStageMusic();
		ActivatePaddleColliderTrigger();
		DeactivateFinalBlow();
		CheckOnlineState();
	}
	/// <summary>
	/// Last Estado value logged by CheckState.
	/// </summary>
	int estadoAnterior;

    /// <summary>
    /// While NetSync is ready, the latches reset once and firstTime ends. While it is not ready,
    /// the current Estado is saved into estadoAux and Estado is forced to 6, once per drop.
    /// Example: Estado 3 and the connection drops after the first ready, so estadoAux becomes 3 and
    /// Estado becomes 6; later frames do nothing while auxChanged stays true. Before the first
    /// ready, only Estado 1 or 2 is interrupted. Estado is not restored here when readiness
    /// returns.
    /// </summary>
    private void CheckOnlineState() {
        if (currentGame == GameType.onlinematch) {
            if (netSync.IsReadyToPlay()) {
                if (!readyChanged) {
                    debugmostrar.mostrar("if !readyCHanged Cambio el estado a______________ "+estadoAux);
                    auxChanged = false;
                    readyChanged = true;
                    if(firstTime) {
                        firstTime = false;
                    }
                }
            } else {

                if(!firstTime) {
                    if (!auxChanged) {
                        debugmostrar.mostrar("Estado 6 sin first time");
                        estadoAux = gameStateScript.Estado;
                        gameStateScript.Estado = 6;
                        auxChanged = true;
                        readyChanged = false;
                    }
                } else {
                    if(gameStateScript.Estado == 1 || gameStateScript.Estado == 2) {
                        if (!auxChanged) {
                            debugmostrar.mostrar("Estado 6 en first time");
                            estadoAux = gameStateScript.Estado;
                            gameStateScript.Estado = 6;
                            auxChanged = true;
                            readyChanged = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only logs when Estado changes between physics steps; it does not alter the state.
    /// </summary>
    private void CheckState()
    {
        if (gameStateScript.Estado != estadoAnterior)
        {
            debugmostrar.mostrar("GameState - ESTADO anterior: " + estadoAnterior + "; ESTADO actual: " + gameStateScript.Estado);
            estadoAnterior = gameStateScript.Estado;
        }
    }
	
	#region Sets and Gets
	public bool IsEndOfGame {
		get { return isEndOfGame;}
		set { isEndOfGame = value;}
	}
	
	public bool IsLament {
		get { return isLament;}
		set { isLament = value;}
	}
	
	public bool IsOutroLose {
		get { return isOutroLose;}
		set { isOutroLose = value;}
	}
	
	public bool IsOutroWin {
		get { return isOutroWin;}
		set { isOutroWin = value;}
	}
	
	#endregion Sets and Gets
	
	/// <summary>
	/// The match counter is stored per cup under "currentmatch" plus the cup name. Example: cup
	/// "pandarean" at match 2 writes 3 to "currentmatchpandarean". Winning match 4 writes 5,
	/// unlocks the bonuses and the next cup, and hands SaveSuspendMatchAfterWin a 5 that it clamps
	/// to 4.
	/// </summary>
	private void SaveProgress() {
		string currentCup = EncryptedPlayerPrefs.GetString("currentcup");
		string match = "currentmatch" + currentCup;
		int currentMatch = EncryptedPlayerPrefs.GetInt(match);
		
		flurryCenter.SaveFirstWinAnalytics(currentCup, currentMatch);
		if(hasOffersCenterInitialized) {
			hasOffersCenter.MeasureLevelUpEvent("Match won at cup " + currentCup, currentMatch);
		}
		
		int nextMatch = currentMatch + 1;
		debugmostrar.mostrar("proximo match: "+nextMatch);
		EncryptedPlayerPrefs.SetInt(match, nextMatch);
		SaveSuspendMatchAfterWin(currentCup, nextMatch);
		
		if(currentMatch == 4) {
			UnlockCupBonuses(currentCup);
			UnlockNextCup(currentCup);
		}
		
		isProgressSaved = true;
	}
	
	/// <summary>
	/// Publishes a win story through the FacebookInit component, then sets the next cup's pref to 1
	/// along the chain mrtee, pandarean, twilight, q, singularity. Singularity, being last, sets
	/// nothing, and an unknown cup name also sets nothing.
	/// </summary>
	private void UnlockNextCup(string cup) {
		GameObject.Find("FacebookGO").GetComponent<FacebookInit>().PublishStory("win", "cup", cup);
		
		switch(cup) {
		
		case "mrtee":
			EncryptedPlayerPrefs.SetInt("pandarean", 1);
			break;
		case "pandarean":
			EncryptedPlayerPrefs.SetInt("twilight", 1);
			break;
		case "twilight":
			EncryptedPlayerPrefs.SetInt("q", 1);
			break;
		case "q":
			EncryptedPlayerPrefs.SetInt("singularity", 1);
			break;
		case "singularity":
			break;
			
		}
		
	
	}
	
	/// <summary>
	/// Only tournaments save here. The match handed to SuspendMatch is capped at 4, so a finished
	/// cup (5) resumes at its last match.
	/// </summary>
	private void SaveSuspendMatchAfterWin(string cup, int nextMatch) {
		if(currentGame == GameType.tournament) {
			int match;
			if(nextMatch > 4) {
				match = 4;
			} else {
				match = nextMatch;
			}
			GameObject.Find("Loader").GetComponent<SuspendMatch>().SaveAndSuspendAfterWin(cup, match);
		}
	}
	
	/// <summary>
	/// Each known cup sets its paddle's "locked" key to 1, which the inline comments describe as
	/// unlocking the button. unlockedPaddle and newPaddleAlert are written only the first time that
	/// key is still 0. Every known cup except singularity also sets a stage key. Analytics and the
	/// "endcup" flag run for any cup string, known or not.
	/// </summary>
	private void UnlockCupBonuses(string cup) {
		switch(cup) {
		
		case "mrtee": //desbloquea katanare y el gym
			if(EncryptedPlayerPrefs.GetInt("katanarelocked",0) == 0) {
				EncryptedPlayerPrefs.SetInt("katanarelocked", 1);//botón desbloqueado
				EncryptedPlayerPrefs.SetString("unlockedPaddle", "katanare");
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
			}
			EncryptedPlayerPrefs.SetInt("gymlocked", 1);
			break;
		case "pandarean"://desbloquea spoon y el garden
			if(EncryptedPlayerPrefs.GetInt("spoonlocked",0) == 0) {
				EncryptedPlayerPrefs.SetInt("spoonlocked", 1);//botón desbloqueado
				EncryptedPlayerPrefs.SetString("unlockedPaddle", "spoon");
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
			}
			EncryptedPlayerPrefs.SetInt("gardenlocked", 1);
			break;
		case "q"://desbloquea q y el lab
			if(EncryptedPlayerPrefs.GetInt("qlocked",0) == 0) {
				EncryptedPlayerPrefs.SetInt("qlocked", 1);//botón desbloqueado
				EncryptedPlayerPrefs.SetString("unlockedPaddle", "q");
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
			}
			EncryptedPlayerPrefs.SetInt("lablocked", 1);
			break;
		case "singularity"://desbloquea hacked
			if(EncryptedPlayerPrefs.GetInt("hackedlocked",0) == 0) {
				EncryptedPlayerPrefs.SetInt("hackedlocked", 1);//botón desbloqueado
				EncryptedPlayerPrefs.SetString("unlockedPaddle", "hacked");
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
			}
			break;
		case "twilight"://desbloquea slayer y el castle
			if(EncryptedPlayerPrefs.GetInt("slayerlocked",0) == 0) {
				EncryptedPlayerPrefs.SetInt("slayerlocked", 1);//botón desbloqueado
				EncryptedPlayerPrefs.SetString("unlockedPaddle", "slayer");
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
			}
			EncryptedPlayerPrefs.SetInt("castlelocked", 1);
			break;
		}
		flurryCenter.SaveWinCupAnalytics(cup);
		if(hasOffersCenterInitialized) {
			hasOffersCenter.MeasureLevelUpEvent("Cleared " + cup + " cup", 4);
		}
		EncryptedPlayerPrefs.SetInt("endcup", 1);
	}
	
	/// <summary>
	/// Resets the per-match flags and counters and finds the core scene objects by name. The
	/// renderers, trail and ball shadow start hidden and are shown again by ActivateMainCamera.
	/// </summary>
	private void SetInitialValues() {
		changeIntroCamera = true;
		IsCelebrate = false;
		isLament = false;
		isEndOfGame = false;
		changeToStageMusic = true;
		isPaddlePowerActivated = false;
		
		isNextMatch = false;
		isRetry = false;
		isSurvivalActive = false;
		isIntroSkip = false;
		isIntroFinished = false;
		aiWins = false;
		isPaddleSizePower = false;
		isPaddleSpinPower = false;
		isPaddlePowerPower = false;
		tauntCameraAmount = 0;
		timer = 2.0f;
		switchTime = 1.0f;
		tauntCameraList = new List<int>();
		player = GameObject.Find("Player1");
		ball = GameObject.Find("Ball");
		// The stored int is cast straight to GameType, so setPaddleAbility, which checks for
		// split, must come after this line.
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
    
        setPaddleAbility();

		gameStateScript = gameObject.GetComponent<Estados>();
		stageScript = GameObject.Find("Stage").GetComponent<StageScript>();
		// The player must have a child named "Paddle" carrying PaddleVisibility, and each of that
		// child's own children needs a Renderer for the loop below.
		paddleVisibility = player.transform.FindChild("Paddle").GetComponent<PaddleVisibility>();
		
		paddleDefaultPosition = player.transform.position;
		
		// Must run while the taunt cameras are still active, because FindGameObjectsWithTag
		// returns only active objects.
		FillTauntCameraList();
		
		foreach(Transform child in player.transform.FindChild("Paddle")) {
			child.gameObject.GetComponent<Renderer>().enabled = false;
		}
		// The paddle trail is found by the "trail" tag.
		paddleTrail = GameObject.FindGameObjectWithTag("trail").GetComponent<TrailRenderer>();
		paddleTrail.enabled = false;
		GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = false;
		
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		InitializeHasOffersCenter();
		SaveCharacter();
	}
	
	/// <summary>
	/// Copies the selected character pref into "mugshot".
	/// </summary>
	private void SaveCharacter() {
		string character = string.Empty;
		character = EncryptedPlayerPrefs.GetString("character");
		EncryptedPlayerPrefs.SetString("mugshot",character);
	}
	
	/// <summary>
	/// Records the default camera and target positions and the culling mask that
	/// RestoreMainCameraCullingMask puts back.
	/// </summary>
	private void MainCameraInitialValues() {
		mainCamera = GameObject.Find("Main Camera").transform.GetComponentInChildren<Camera>();
		mainCameraTarget = GameObject.Find("CameraTarget");
		
		mainCameraDefaultPosition = mainCamera.transform.position;
		mainCameraTargetDefaultPosition = mainCameraTarget.transform.position;
		defaultCullingMask = mainCamera.cullingMask;
	}
	
	/// <summary>
	/// Hides the main camera first so that only the intro view shows. This uses player, ball, trail
	/// and mainCamera, so the two earlier Start steps must have run.
	/// </summary>
	private void IntroCameraInitialValues() {
		DeactivateMainCamera();

		introCameraParent = GameObject.Find("CamIntroTest");
		introCameraTarget = GameObject.Find("CamIntroMrTee004.Target");
		introCamera = GameObject.Find("IntroCamera").GetComponent<Camera>();
		
		introCameraDefaultPosition = introCamera.transform.position;
		introCameraTargetDefaultPosition = introCameraTarget.transform.position;
	}
	
	/// <summary>
	/// Besides disabling the camera, it deactivates the intro parent and that parent's own parent.
	/// </summary>
	private void DeactivateIntroCamera() {
		introCamera.gameObject.active = false;
		introCamera.enabled = false;
		introCameraParent.SetActiveRecursively(false);
		introCameraParent.transform.parent.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Outside survival the camera's parent object is switched on; in survival only the camera
	/// object is. Outside split games, Estado and turno are set to saque only on the first
	/// activation. Split and online games set them on every later activation. Example: in a
	/// tournament the first call sets Estado to saque; the call after a taunt leaves Estado alone.
	/// </summary>
	public void ActivateMainCamera() {
        player.GetComponent<Collider>().isTrigger = true;
		debugmostrar.mostrar("ActivateMainCamera()");
		mainCamera.enabled = true;
		if(currentGame != GameType.survival) {
			mainCamera.transform.parent.gameObject.SetActiveRecursively(true);
		} else {
			mainCamera.gameObject.active = true;
		}
		
		ShowPause();
		
		foreach(Transform child in player.transform.FindChild("Paddle")) {
			child.gameObject.GetComponent<Renderer>().enabled = true;
		}
		// The trail is shown only when the "UI_Off" pref is 0, which is also its default.
		if(EncryptedPlayerPrefs.GetInt("UI_Off", 0) == 0) {
			paddleTrail.enabled = true;
		}
		
		ball.gameObject.GetComponent<Renderer>().enabled = true;
		ball.GetComponent<TrailRenderer>().enabled = true;
		
		GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = true;
		
		if(!isMainCameraReactivated && currentGame != GameType.split) {
			gameStateScript.turno 	   = gameStateScript.saque;
			gameStateScript.Estado 	   = gameStateScript.saque;
			estadoAux = gameStateScript.Estado;
			isMainCameraReactivated = true;
			debugmostrar.mostrar("Cambio estado desde ActivateMainCam");
		} else if(currentGame == GameType.split || currentGame == GameType.onlinematch) {
			gameStateScript.turno 	   = gameStateScript.saque;
			gameStateScript.Estado 	   = gameStateScript.saque;
			debugmostrar.mostrar("Cambio estado desde ActivateMainCam");
			estadoAux = gameStateScript.Estado;
		}
		
		// Online games reset the rematch acknowledgement and signal readiness to the peer on every
		// activation.
		if(currentGame == GameType.onlinematch) {
			netSync.RestoreRematchACK();
			netSync.WaitForReadyToPlay();
			netSync.ReadyToPlay();
		}
		isMainCamera = true;
		
		// Tournament matches mark the suspend state as 1 once play is under way, which
		// LoadSuspendedMatch checks.
		if( currentGame == GameType.tournament) {
			SuspendMatch.SaveSuspendState(1);
		}
		
		ReportStageCharacterPower();
	}
	
	/// <summary>
	/// Saves the camera's last position before disabling it, using the same parent-or-camera choice
	/// as ActivateMainCamera, and hides the paddle, trail, ball and shadow.
	/// </summary>
	public void DeactivateMainCamera() {
        player.GetComponent<Collider>().isTrigger = false;
		
		isMainCamera = false;

		HidePause();

		if(currentGame != GameType.survival) {
			mainCameraLastPosition = mainCamera.gameObject.transform.parent.position;
		} else {
			mainCameraLastPosition = mainCamera.gameObject.transform.position;
		}
		mainCamera.enabled = false;
		if(currentGame != GameType.survival) {
			mainCamera.transform.parent.gameObject.SetActiveRecursively(false);
		} else {
			mainCamera.gameObject.active = false;
		}
		
		foreach(Transform child in player.transform.FindChild("Paddle")) {
			child.gameObject.GetComponent<Renderer>().enabled = false;
		}
		paddleTrail.enabled = false;
		player.GetComponent<Collider>().isTrigger = false;
		colliderOn = false;
		
		GameObject.Find("BallShadow").GetComponent<Renderer>().enabled = false;
		
		ball.gameObject.GetComponent<Renderer>().enabled = false;
		ball.GetComponent<TrailRenderer>().enabled = false;
	}
	
	/// <summary>
	/// iTween calls the method named by "oncomplete" on "oncompletetarget" when the move ends, so
	/// renaming SwitchCameraIntroMain would stop the hand-off.
	/// </summary>
	private void HastableIntroMainCameraValues() {

		hashtableIntroMainCamera = new Hashtable();
		hashtableIntroMainCamera.Add("position", mainCameraDefaultPosition);
		hashtableIntroMainCamera.Add("time", 1.0f);
		hashtableIntroMainCamera.Add("oncomplete", "SwitchCameraIntroMain");
		hashtableIntroMainCamera.Add("oncompletetarget", this.gameObject);
		hashtableIntroMainCamera.Add("easetype", "easeOutQuad");
	}
	
	/// <summary>
	/// The intro target moves to the main target over switchTime while the camera moves over the
	/// fixed 1.0 s from the table, ending at the main camera's default position.
	/// </summary>
	private void MoveCameraIntroMain() {
		iTween.MoveTo(introCameraTarget, mainCameraTargetDefaultPosition, switchTime);
		iTween.MoveTo(introCamera.gameObject, hashtableIntroMainCamera);
	}
	
	/// <summary>
	/// Called by iTween at the end of MoveCameraIntroMain, or directly in split games.
	/// </summary>
	private void SwitchCameraIntroMain() {
		DeactivateIntroCamera();
		ActivateMainCamera();
	}
	
	
	
	/// <summary>
	/// Restores the positions recorded in IntroCameraInitialValues.
	/// </summary>
	private void ResetIntroCameraValues() {
		introCamera.transform.position = introCameraDefaultPosition;
		introCameraTarget.transform.position = introCameraTargetDefaultPosition;
	}
	
	
	/// <summary>
	/// Acts once, after the intro animation stops. Because &amp;&amp; binds tighter than ||, the
	/// test reads (changeIntroCamera and Estado 4) or split, so split games pass as soon as the
	/// animation stops.
	/// </summary>
	private void IntroCamUpdate() {
		if(!isIntroFinished) {
			
			if(!introCameraParent.GetComponent<Animation>().isPlaying) {
				if(changeIntroCamera == true && gameStateScript.Estado == 4 || currentGame == GameType.split) {
					
					gameStateUIScript.DeactivateIntroUI(false);

                    if (currentGame != GameType.split)
                    {
						MoveCameraIntroMain();
					} else {
						SwitchCameraIntroMain();
					}
					
					if(currentGame == GameType.survival)
					{
						SurvivalUiTutorialIntro();
					}
					
					
					if(currentGame == GameType.tutorial) {
						gameStateUIScript.DeactivateFocusUI();
						tutorialUI = gameObject.GetComponent<TutorialUI>();
						tutorialUI.ActivatePanel01UI();
						// The oncomplete of this ShakeScale calls ChangeToIntro on this object
						// when the tween ends.
						iTween.ShakeScale(gameObject, new Hashtable() {{"oncomplete", "ChangeToIntro"},{"oncompletetarget", this.gameObject}});
					}
					
					if(currentGame == GameType.tournament || currentGame == GameType.onlinematch) {
						gameStateUIScript.ActivateFocusUI();
						tournamentUI = gameObject.GetComponent<TournamentUI>();
						tournamentUI.ShowTournamentUI();
					}
					
					if(!isIntroSkip) {
                        changeIntroCamera = false;
					}
					
					
					
					isIntroFinished = true;
					stageScript.PlayIntroSticks();
					
					
				}
			}
		}
	}
	
	/// <summary>
	/// Stopping the animation lets TauntCamUpdate see it as not playing on its next call and start
	/// the move back to the main camera.
	/// </summary>
	public void TauntCamSkip() {
		tauntCameraParent.GetComponent<Animation>().Stop();

        if (currentGame == GameType.survival && !isSurvivalActive)
        {
			gameStateUIScript.ActivateFocusUI();
			survivalUI.ShowSurvivalUI();
		}
		if(currentGame == GameType.tutorial && !isSurvivalActive) {
			gameStateUIScript.DeactivateFocusUI();
		}
		if(currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
			if(!isTournamentActive) {
				gameStateUIScript.ActivateFocusUI();
				tournamentUI = gameObject.GetComponent<TournamentUI>();
				tournamentUI.ShowTournamentUI();
			}
		}
	}
	
	/// <summary>
	/// Shows the survival UI, sets Estado to 1 and brings in the store button with its "entra"
	/// iTweenEvent.
	/// </summary>
	public void ShowUIAfterSurvivalTutorial(){
		
		gameStateUIScript.ActivateFocusUI();
		survivalUI = gameObject.GetComponent<SurvivalUI>();
		survivalUI.ShowSurvivalUI();
		isSurvivalActive = true;
		gameStateScript.Estado = 1;

		
		GameObject.Find("StoreButton").SetActiveRecursively(true);
		iTweenEvent.GetEvent(GameObject.Find("StoreButton/Parent").gameObject, "entra").Play();
		
	}
	
	/// <summary>
	/// A "SurvivalTutorial" pref of 1 shows the survival UI; 0 hides it and plays the store
	/// button's "sale" event; any other value does nothing.
	/// </summary>
	void SurvivalUiTutorialSkip()
	{
		if (EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0)==1) {
			gameStateUIScript.ActivateFocusUI();
			survivalUI = gameObject.GetComponent<SurvivalUI>();
			survivalUI.ShowSurvivalUI();	
			isSurvivalActive = true;
		} 
		else if (EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0)==0) {
			gameStateUIScript.DeactivateFocusUI();				
			survivalUI.HideSurvivalUI();
			
			iTweenEvent.GetEvent(GameObject.Find("StoreButton/Parent").gameObject, "sale").Play();	
			
		}
		
		
	}
	
	/// <summary>
	/// With the tutorial not yet seen (pref 0), the tutorial prefab is loaded from Resources and
	/// added under the 2D UI anchor through NGUITools, and the survival UI is hidden.
	/// </summary>
	void SurvivalUiTutorialIntro()
	{
		if (EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0)==0) {
			
		GameObject Parent = GameObject.Find("UI Root (2D)/Camera/Anchor");
		NGUITools.AddChild(Parent, Resources.Load("TutorialSurvival/TutorialSurvival") as GameObject);
			
			gameStateUIScript.DeactivateFocusUI();				
			survivalUI.HideSurvivalUI();
			iTweenEvent.GetEvent(GameObject.Find("StoreButton/Parent").gameObject, "sale").Play();
			
		} 
		else if (EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0)==1) {
			gameStateUIScript.ActivateFocusUI();
			survivalUI.ShowSurvivalUI();
		}
	}
	
	/// <summary>
	/// Fires once per scene, on the first left click, at once in split games, or when a suspended
	/// match is resumed. Setting changeIntroCamera to true lets IntroCamUpdate's check pass when
	/// Estado is 4.
	/// </summary>
	private void IntroCamSkip() {
		if((!isIntroSkip && 
			Input.GetMouseButtonDown(0)) || 
			(!isIntroSkip && currentGame == GameType.split)|| 
			(!isIntroSkip && suspendedStart)) {
				
			introCameraParent.GetComponent<Animation>().Stop();

			gameStateUIScript.DeactivateIntroUI(true);
			changeIntroCamera = true;
			isIntroSkip = true;
			stageScript.StopIntroSound();
			suspendedStart = false;
			
			if(currentGame == GameType.survival && !isSurvivalActive)
			{
				SurvivalUiTutorialSkip();
			}
			
			if(currentGame == GameType.tutorial && !isSurvivalActive) {
				gameStateUIScript.DeactivateFocusUI();
				isSurvivalActive = true;
			}
			
			if(currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
				if(!isTournamentActive) {
					gameStateUIScript.ActivateFocusUI();
					tournamentUI = gameObject.GetComponent<TournamentUI>();
					tournamentUI.ShowTournamentUI();
					isTournamentActive = true;
                }


			}
		}
	}
	
	/// <summary>
	/// Skips the outro by moving the clip's time to its length and playing it, so the animation
	/// lands on its last frame; this is done once and never in online games.
	/// </summary>
	private void OutroCamSkip() {
		if(currentGame != GameType.onlinematch) {
			if(IsEndOfGame && !isOutroSkip && Input.GetMouseButtonDown(0)) {
				float anim;
				string animName;
				
				anim = outroCameraParent.GetComponent<Animation>().clip.length;	
				animName = outroCameraParent.GetComponent<Animation>().clip.name;
				outroCameraParent.GetComponent<Animation>()[animName].time = anim;
				
				outroCameraParent.GetComponent<Animation>().Play();
				isOutroSkip = true;
			}
		}
	}
	
	/// <summary>
	/// Example: three tagged parents give tauntCameraList [1, 2, 3] and tauntCameraAmount 3; then
	/// every parent is deactivated until a taunt needs it.
	/// </summary>
	private void FillTauntCameraList() {
		tauntCameraParents = GameObject.FindGameObjectsWithTag("TauntCam");
		tauntCameraAmount = tauntCameraParents.Length;
		
		for(int i = 0 ; i < tauntCameraAmount ; i++) {
			tauntCameraList.Add(i+1);
		}
		
		for(int i = 0 ; i < tauntCameraParents.Length ; i++) {
			tauntCameraParents[i].gameObject.SetActiveRecursively(false);
		}
		
	}
	
	/// <summary>
	/// The int overload of Random.Range excludes the upper bound, so the result is 0 to maxRange -
	/// 1, a valid list index.
	/// </summary>
	private int RandomSelectTauntCamera(int maxRange) {
		int random = UnityEngine.Random.Range(0, maxRange);
		return random;
	}
	
	/// <summary>
	/// Example: random index 1 picks number 2, giving "TauntCamera002", "CameraTaunt002.Target" and
	/// "CamTaunt002"; the scene objects must follow this naming.
	/// </summary>
	private void LoadTauntCamera() {
		debugmostrar.mostrar("LOAD TAUNT CAM");
        int random = RandomSelectTauntCamera(tauntCameraAmount);

		int selectedTauntCamera = tauntCameraList[random];
		string selectedTauntCameraString = selectedTauntCamera.ToString("000");
		string cameraName = "TauntCamera" + selectedTauntCameraString;
		string targetName = "CameraTaunt" + selectedTauntCameraString + ".Target";
		string parentName = "CamTaunt" + selectedTauntCameraString;
		
		SwitchCameraMainTaunt(cameraName, targetName, parentName);
	}
	
	/// <summary>
	/// The taunt camera is switched on before DeactivateMainCamera, which records
	/// mainCameraLastPosition for the later return move.
	/// </summary>
	private void SwitchCameraMainTaunt(string cameraName, string targetName, string parentName) {
		ActivateTauntCamera(cameraName, targetName, parentName);
		gameStateUIScript.ActivateTauntUI();
		DeactivateMainCamera();
		gameStateUIScript.DeactivateFocusUI();

		if(currentGame == GameType.tournament || currentGame == GameType.onlinematch) {
			tournamentUI = gameObject.GetComponent<TournamentUI>();
			tournamentUI.HideTournamentUI();
		}
		ActivateTauntAnimation();
	}
	
	/// <summary>
	/// Does nothing once the game has ended. The parent is located through the cached array because
	/// it is inactive, and only after it is activated can GameObject.Find locate the camera and
	/// target inside it. If no parent matches, tauntCameraParent keeps its earlier value.
	/// </summary>
	private void ActivateTauntCamera(string cameraName, string targetName, string parentName) {
        if (!isEndOfGame)
        {
			foreach(GameObject camera in tauntCameraParents) {
				if(camera.name == parentName) {
					tauntCameraParent = camera.gameObject;
					tauntCameraParent.SetActiveRecursively(true);
					break;
				}
			}
			tauntCamera = GameObject.Find(cameraName).GetComponent<Camera>();
			tauntCameraTarget = GameObject.Find(targetName);
			// Local positions are stored so DeactivateTauntCamera can undo the animation's
			// movement before the next taunt.
			tauntCameraDefaultPosition = tauntCamera.transform.localPosition;
			tauntCamera.enabled = true;
			tauntCameraTargetDefaultPosition = tauntCameraTarget.transform.localPosition;
			
			foreach(Transform child in player.transform.FindChild("Paddle")) {
				child.gameObject.GetComponent<Renderer>().enabled = false;
			}
			paddleTrail.enabled = false;
			
			ball.gameObject.GetComponent<Renderer>().enabled = false;
			ball.GetComponent<TrailRenderer>().enabled = false;
			gameStateScript.Estado = 4;
		}
	}
	
	/// <summary>
	/// Restores the taunt camera and target to their stored local positions, then shows the paddle,
	/// trail and ball again and resets the paddle through MouseMovement.
	/// </summary>
	private void DeactivateTauntCamera() {
		tauntCamera.enabled = false;
		tauntCamera.transform.localPosition = tauntCameraDefaultPosition;
		tauntCameraTarget.transform.localPosition = tauntCameraTargetDefaultPosition;
		tauntCameraParent.SetActiveRecursively(false);
		foreach(Transform child in player.transform.FindChild("Paddle")) {
			child.gameObject.GetComponent<Renderer>().enabled = true;
		}
		player.GetComponent<MouseMovement>().ResetPaddlePosition();
		if(EncryptedPlayerPrefs.GetInt("UI_Off", 0) == 0) {
			paddleTrail.enabled = true;
		}
		ball.gameObject.GetComponent<Renderer>().enabled = true;
		ball.GetComponent<TrailRenderer>().enabled = true;
	}
	
	/// <summary>
	/// Uses SetActive on the parents only, unlike the recursive calls used elsewhere.
	/// </summary>
	public void ActivateTauntCameraChildren() {
		for(int i = 0 ; i < tauntCameraParents.Length ; i ++) {
			tauntCameraParents[i].SetActive(true);
		}
	}
	
	private void ActivateTauntAnimation() {
		tauntCameraParent.GetComponent<Animation>().Play();
		changeTauntCamera = true;
	}
	
	/// <summary>
	/// Invoked by iTween when MoveCameraTauntMain finishes, then restores the focus and tournament
	/// UI hidden by SwitchCameraMainTaunt.
	/// </summary>
	private void SwitchCameraTauntMain() {
		DeactivateTauntCamera();
		ActivateMainCamera();
		gameStateUIScript.ActivateFocusUI();
		if(currentGame == GameType.tournament || currentGame == GameType.onlinematch) {
			tournamentUI = gameObject.GetComponent<TournamentUI>();
			tournamentUI.ShowTournamentUI();
		}
	}
	
	/// <summary>
	/// Clearing changeTauntCamera makes the return move start only once per taunt.
	/// </summary>
	private void TauntCamUpdate() {
		if(!tauntCameraParent.GetComponent<Animation>().isPlaying) {
			gameStateUIScript.DeactivateTauntUI();
			MoveCameraTauntMain();
			changeTauntCamera = false;
			gameStateUIScript.ShowPowerButtonUI();
		}
	}

    /// <summary>
    /// "celebrate" and "lament" take the same path, setting Estado to 4 and loading a random taunt
    /// camera; any other string is ignored.
    /// </summary>
    public void TriggerTauntCamera(string tauntType)
    {
		debugmostrar.mostrar("TRIGGER TAUNT CAMERA");
        if (tauntType == "celebrate")
        {
			gameStateScript.Estado = 4;
			LoadTauntCamera();
        }
		else if(tauntType == "lament")
		{
			gameStateScript.Estado = 4;
			LoadTauntCamera();
		}
    }
	
	/// <summary>
	/// The camera returns to the world position saved when the main camera was hidden, while its
	/// target moves to the main target's default.
	/// </summary>
	private void MoveCameraTauntMain() {
		iTween.MoveTo(tauntCameraTarget.gameObject, mainCameraTargetDefaultPosition, switchTime);
		iTween.MoveTo(tauntCamera.gameObject, new Hashtable() {{"position", mainCameraLastPosition},{"time", switchTime},{"oncomplete", "SwitchCameraTauntMain"},{"oncompletetarget", this.gameObject}});
	}
	
	public int ActualGameState() {
		return gameStateScript.Estado;
	}
	
	/// <summary>
	/// Transform.FindChild can reach the inactive "CamOutroMrTee" child, which must be activated
	/// before GameObject.Find can locate the outro camera and target inside it.
	/// </summary>
	private void OutroCameraValues() {
		GameObject outroCameras;
		
		outroCameras = GameObject.Find("OutroCameras");
		outroCameraParent = outroCameras.transform.FindChild("CamOutroMrTee").gameObject;
		outroCameraParent.gameObject.SetActiveRecursively(true);
		outroCamera = GameObject.Find("OutroCamera").GetComponent<Camera>();
		outroCameraTarget = GameObject.Find("CamOutroMrTee.Target");
		
		outroCameraDefaultPosition = outroCamera.transform.position;
		outroCameraTargetDefaultPosition = outroCameraTarget.transform.position;
	}
	
	/// <summary>
	/// Online matches get no outro camera, so outroCameraParent is assigned only here and only
	/// outside online games.
	/// </summary>
	public void ActivateOutroCamera() {
		if(currentGame != GameType.onlinematch) {
			OutroCameraValues();
			outroCamera.gameObject.SetActiveRecursively(true);
			outroCameraParent.GetComponent<Animation>().Play();
		}
	}
	
	/// <summary>
	/// Runs the survival outro, then moves the outro clip to its last frame so the camera lands at
	/// the end pose.
	/// </summary>
	public void ActivateFinishedOutroCamera() {
		IsEndOfGame = true;
		IsOutroWin = true;
		TriggerSurvivalOutro();
		float anim;
		string animName;
		
		anim = outroCameraParent.GetComponent<Animation>().clip.length;	
		animName = outroCameraParent.GetComponent<Animation>().clip.name;
		outroCameraParent.GetComponent<Animation>()[animName].time = anim;
		
		outroCameraParent.GetComponent<Animation>().Play();
	}
	
	public void DeactivateOutroCamera() {
		outroCamera.gameObject.SetActiveRecursively(false);
	}
	
    /// <summary>
    /// When the computer wins, a retry is offered and the lose UI is shown (plus player 2's win UI
    /// in split games). Otherwise the next match is offered, tournament progress is saved once, and
    /// the win UI is shown. When a taunt was active, its camera is restored first.
    /// </summary>
    public void TriggerOutroCamera(bool computerWin, bool tauntActivado)
    {
        if (computerWin)
        {
            gameStateScript.Estado = 4;
			IsEndOfGame = true;
			IsOutroWin = true;
			IsOutroLose = false;
			aiWins = true;
			isRetry = true;
			isNextMatch = false;
			
			CameraVisibilityOnlineMatch();
			
			if(tauntActivado) {
				DeactivateTauntCamera();
			}
			
			ActivateOutroCamera();
			gameStateUIScript.DeactivatePowerButtonUI();
			gameStateUIScript.ActivatePlayerLoseUI();

			if(currentGame == GameType.split) {
				gameStateUIScript.ActivatePlayerWinUI2();
			}
        }
        else if (!computerWin)
        {
            gameStateScript.Estado = 4;
			IsEndOfGame = true;
			IsOutroWin = false;
			IsOutroLose = true;
			aiWins = false;
			isRetry = false;
			isNextMatch = true;
			CameraVisibilityOnlineMatch();
			if(tauntActivado) {
				DeactivateTauntCamera();
			}
			ActivateOutroCamera();
			if(currentGame == GameType.tournament && !isProgressSaved) {
				SaveProgress();
			}
			gameStateUIScript.DeactivatePowerButtonUI();
			gameStateUIScript.ActivatePlayerWinUI();
			if(currentGame == GameType.split) {
				gameStateUIScript.ActivatePlayerLoseUI2();
			}
        }
    }
	
	/// <summary>
	/// Ends a survival run: Estado 4, retry offered, main camera hidden and the outro camera
	/// started.
	/// </summary>
	public void TriggerSurvivalOutro() {
		gameStateScript.Estado = 4;
		IsEndOfGame = true;
		IsOutroWin = true;
		IsOutroLose = false;
		isRetry = true;
		DeactivateMainCamera();
		ActivateOutroCamera();
	}
	
	/// <summary>
	/// Toggles the power marker UI only on changes: shown when Estado becomes 3, hidden when it
	/// leaves 3, with showMarkerChange remembering which was done last.
	/// </summary>
	private void ShowMarker() {
		if(showMarkerChange && gameStateScript.Estado == 3) {
			gameStateUIScript.ActivatePowerMakerUI();
			showMarkerChange =false;
		} else if(!showMarkerChange && gameStateScript.Estado != 3) {
			gameStateUIScript.DeactivatePowerMakerUI();
			showMarkerChange = true;
		}
	}
	
	/// <summary>
	/// Plays the stage music and gong the first time Estado reaches 3; the flag then stays false
	/// until SetInitialValues resets it.
	/// </summary>
	public void ChangeToStageMusic() {
		if(changeToStageMusic && gameStateScript.Estado == 3) {
			stageScript.PlayStageMusic();
			stageScript.PlayGongSound();
			changeToStageMusic = false;
		}
	}
	
	public void PlaystageMusic() {
		stageScript.PlayStageMusic();
	}
	
	/// <summary>
	/// Marks the paddle power as active and asks PaddleVisibility to grow the paddle.
	/// </summary>
	private void PaddlePower() {
		
		isPaddlePowerActivated = true;
		paddleVisibility.paddlePowerGrow();
	}
	
	public bool IsPaddlePowerPower {
		get { return isPaddlePowerPower;}
		set { isPaddlePowerPower = value;}
	}
	
	public bool IsPaddleSpinPower {
		get { return isPaddleSpinPower;}
		set { isPaddleSpinPower = value;}
	}
	
	public bool IsPaddleSpinPower2 {
		get { return isPaddleSpinPower2;}
		set { isPaddleSpinPower2 = value;}
	}
	
	public bool IsPaddleSizePower {
		get { return isPaddleSizePower;}
		set { isPaddleSizePower = value;}
	}
	
	/// <summary>
	/// Subtracts from the countdown rather than setting it: with timer 2.0, SetTimer(0.5) leaves
	/// 1.5.
	/// </summary>
	public void SetTimer(float time) {
		timer = timer - time;
	}
	
	public float GetTimer() {
		return timer;
	}
	
	public void ResetTimer() {
		timer = 2.0f;
	}
	
	/// <summary>
	/// Overwrites the countdown; ActivateFinalBlow passes the final-blow clip length.
	/// </summary>
	public void SetTimerFinalPoint(float endTime) {
	
		timer = endTime;
	}
	
	public bool IsRetry() {
		return isRetry;
	}
	
	public bool IsNextMatch() {
		return isNextMatch;
	}
	
	public void SetRetry(bool retry) {
		isRetry = retry;
	}
	
	public void SetNextMatch(bool nextMatch) {
		isNextMatch = nextMatch;
	}
	
	/// <summary>
	/// Requires ActivateOutroCamera to have run, since that is where outroCameraParent is assigned.
	/// </summary>
	public float GetOutroCameraAnimationLength() {
		return outroCameraParent.GetComponent<Animation>().clip.length;
	}
	
	public bool GetOutroSkip() {
		return isOutroSkip;
	}
	
	/// <summary>
	/// Only acts in Estado 1 or 3. The player collider becomes solid when colliderOn is true and
	/// the ball's z is at most 0.5; it becomes a trigger when colliderOn is false. With colliderOn
	/// true and z above 0.5 it is left as it is.
	/// </summary>
	private void DeactivateCollider() {
        if (gameStateScript.Estado == 1 || gameStateScript.Estado == 3)
        {
			if(ball.transform.position.z <= 0.5f && colliderOn) {
				player.GetComponent<Collider>().isTrigger = false;
			} else if(!colliderOn) {
				player.GetComponent<Collider>().isTrigger = true;
			}
        }
	}
	
	/// <summary>
	/// Only forwards to TauntCamUpdate while a taunt animation is in progress.
	/// </summary>
	private void ActivatePaddleColliderTrigger() {
        if (changeTauntCamera)
        {
			TauntCamUpdate();
        }
	}
	
	private void ShowPause() {
		gameStateUIScript.ShowPauseButtonUI();
	}
	
	private void HidePause() {
		gameStateUIScript.HidePauseButtonUI();
	}
	
	/// <summary>
	/// Survival saves the match coins and total coins through PuntosSurvival first; every mode then
	/// loads the "Loading_Intermedio" scene.
	/// </summary>
	public void SaveGameDataOnPause() {
	
		
		switch(currentGame) {
			case GameType.survival:
			gameObject.GetComponent<PuntosSurvival>().SaveMatchCoins();
			gameObject.GetComponent<PuntosSurvival>().SaveCoins();
			break;
		}
		Application.LoadLevel("Loading_Intermedio");
	}
	
	public GameType GetCurrentGame() {
		return currentGame;
	}
	
	public string GetCurrentCharacter() {
		return gameStateUIScript.GetCurrentCharacter();
	}
	
	/// <summary>
	/// Shows the ball's "finalBlow" child, sets the countdown to its clip length and spawns the
	/// sound prefab from Resources; DeactivateFinalBlow hides the effect once its animation stops.
	/// </summary>
	public void ActivateFinalBlow() {
		finalBlow = ball.transform.FindChild("finalBlow").gameObject;
		finalBlow.SetActiveRecursively(true);
		finalBlowActivated = true;
		
		float anim;
		string animName;
		
		anim = finalBlow.GetComponent<Animation>().clip.length;	
		animName = finalBlow.GetComponent<Animation>().clip.name;
		SetTimerFinalPoint(anim);
		GameObject finalBlowSound = (GameObject)Instantiate(Resources.Load("Sound/Survival_PelotaDead", typeof(GameObject)));
	}
	
	private void DeactivateFinalBlow() {
		if(finalBlowActivated) {
			if(!finalBlow.GetComponent<Animation>().isPlaying) {
				finalBlowActivated = false;
				finalBlow.SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// A culling mask of 0 renders no layers; RestoreMainCameraCullingMask puts back the mask
	/// captured in MainCameraInitialValues.
	/// </summary>
	public void DisableMainCameraCullingMask () {
		mainCamera.GetComponent<Camera>().cullingMask = 0;
	}
	
	public void RestoreMainCameraCullingMask() {
		mainCamera.GetComponent<Camera>().cullingMask = defaultCullingMask;
	}
	
	private void RotatePaddle() {
		
	}

    /// <summary>
    /// Si es que la partida estaba suspendida, la carga
    /// </summary>
    private void LoadSuspendedMatch()
    {
        // Runs only when the stored current game int is 1. The saved cup is lowercased before it
        // is compared with "currentcup", so its case does not matter.
        if (EncryptedPlayerPrefs.GetInt("currentgame") == 1)
        {
            SuspendMatch suspend = GetComponent<SuspendMatch>();
            // The Loader object's SuspendMatch replaces the one read from this object.
            suspend = GameObject.Find("Loader").GetComponent<SuspendMatch>();
            String cup;
            String suspendedCup = SuspendMatch.GetSuspendedCup();
            suspendedCup = suspendedCup.ToLower();
            cup = EncryptedPlayerPrefs.GetString("currentcup");

            if (suspend.GetSuspendState() == 1 && suspendedCup.Equals(cup))
            {
                // On first-load flag 0 the intro is auto-skipped through suspendedStart; on 1 the
                // flag is reset to 0 and the intro plays. Both set Estado and turno to saque.
                if (SuspendMatch.GetFirstSuspendLoad() == 0)
                {
                    suspendedStart = true;
                    gameStateScript.turno = gameStateScript.saque;
                    gameStateScript.Estado = gameStateScript.saque;
                    estadoAux = gameStateScript.Estado;
                }
                else if (SuspendMatch.GetFirstSuspendLoad() == 1)
                {
                    SuspendMatch.SetFirstSuspendLoad(0);
                    gameStateScript.turno = gameStateScript.saque;
                    gameStateScript.Estado = gameStateScript.saque;
                    estadoAux = gameStateScript.Estado;
                }
                
            }
            // The suspend state is set to 1 whether or not a match was resumed.
            SuspendMatch.SaveSuspendState(1);
        }
		
    }
    
    /// <summary>
    /// Survival only, once per scene: reports the gym visit, plus the "evilsensei" character and
    /// "frenzy" power when they are selected.
    /// </summary>
    private void ReportStageCharacterPower()
    {
        if (!isReportedToMissionCenter && currentGame == GameType.survival)
        {
            MissionCenter mc = GetComponent<MissionCenter>();
        
	        mc.ReportVisitGym();
	        
	        if(EncryptedPlayerPrefs.GetString("character") == "evilsensei")
	        {
	            mc.ReportEvilSensei(true);
	        }
	        if(EncryptedPlayerPrefs.GetString("power") == "frenzy")
	        {
	            mc.ReportMarkerFrenzy(true);
	        }
	        
	        isReportedToMissionCenter = true;
        }
    }

	//sets the current paddle ability
    private void setPaddleAbility()
    {
        switch (EncryptedPlayerPrefs.GetInt("paddle"))
        {
            case 0:
                P1PaddleAbility = PaddleAbility.none;
                break;
            case 1:
                P1PaddleAbility = PaddleAbility.coinChance;
                break;
            case 2:
                P1PaddleAbility = PaddleAbility.none;
                break;
            case 3:
                P1PaddleAbility = PaddleAbility.gadgetChance;
                break;
            case 4:
                P1PaddleAbility = PaddleAbility.energyBoost;
                GameObject.Find("Player1").SendMessage("energyBoost");
                break;
            case 5:
                P1PaddleAbility = PaddleAbility.teleport;
                break;
            case 6:
                P1PaddleAbility = PaddleAbility.deflection;
                break;
            case 7:
                P1PaddleAbility = PaddleAbility.stealth;
                break;
            case 8:
                P1PaddleAbility = PaddleAbility.itemMarkerChance;
                break;
            case 9:
                P1PaddleAbility = PaddleAbility.biggerMultiplierChance;
                break;
            case 10:
                P1PaddleAbility = PaddleAbility.moreMulplierTime;
                break;
            default:
                P1PaddleAbility = PaddleAbility.none;
                break;
        }
		

        // Player 2's ability is read from "paddle2" only in split games, with the same mapping.
        if (currentGame == GameType.split)
        {
            switch (EncryptedPlayerPrefs.GetInt("paddle2"))
            {
                case 0:
                    P2PaddleAbility = PaddleAbility.none;
                    break;
                case 1:
                    P2PaddleAbility = PaddleAbility.coinChance;
                    break;
                case 2:
                    P2PaddleAbility = PaddleAbility.none;
                    break;
                case 3:
                    P2PaddleAbility = PaddleAbility.gadgetChance;
                    break;
                case 4:
                    P2PaddleAbility = PaddleAbility.energyBoost;
                    GameObject.Find("Player2").SendMessage("energyBoost");
                    break;
                case 5:
                    P2PaddleAbility = PaddleAbility.teleport;
                    break;
                case 6:
                    P2PaddleAbility = PaddleAbility.deflection;
                    break;
                case 7:
                    P2PaddleAbility = PaddleAbility.stealth;
                    break;
                case 8:
                    P2PaddleAbility = PaddleAbility.itemMarkerChance;
                    break;
				case 9:
                	P2PaddleAbility = PaddleAbility.biggerMultiplierChance;
                	break;
            	case 10:
                	P2PaddleAbility = PaddleAbility.moreMulplierTime;
                	break;
                default:
                    P2PaddleAbility = PaddleAbility.none;
                    break;
            }
        }

    }
	
	/// <summary>
	/// A player win at match 4 or later clears the suspend state, resets that cup's counter to 1
	/// and marks the cup's paddle as available. A computer win only clears the suspend state, and a
	/// player win before match 4 changes nothing.
	/// </summary>
	public void SuspendFinalMatch(bool computerWins) {
		string cup = EncryptedPlayerPrefs.GetString("currentcup");
		string match = "currentmatch" + cup;
		int currentMatch = EncryptedPlayerPrefs.GetInt(match);
		if(!computerWins && currentMatch >= 4) {
			SuspendMatch.SaveSuspendState(0);
			EncryptedPlayerPrefs.SetInt(match, 1);
			switch(cup) {
				case "mrtee":
				if(EncryptedPlayerPrefs.GetInt("katanareAvailable",0) == 0) {
					EncryptedPlayerPrefs.SetInt("katanareAvailable", 1);
				}
				break;
				case "pandarean":
				if(EncryptedPlayerPrefs.GetInt("spoonAvailable",0) == 0) {
					EncryptedPlayerPrefs.SetInt("spoonAvailable", 1);
				}
				break;
				case "q":
				if(EncryptedPlayerPrefs.GetInt("qAvailable",0) == 0) {
					EncryptedPlayerPrefs.SetInt("qAvailable", 1);
				}
				break;
				case "singularity":
				if(EncryptedPlayerPrefs.GetInt("hackedAvailable",0) == 0) {
					EncryptedPlayerPrefs.SetInt("hackedAvailable", 1);
				}
				break;
				case "twilight":
				if(EncryptedPlayerPrefs.GetInt("slayerAvailable",0) == 0) {
					EncryptedPlayerPrefs.SetInt("slayerAvailable", 1);
				}
				break;
			}
		} else if(computerWins) {
			SuspendMatch.SaveSuspendState(0);
		}
	}
	
	/// <summary>
	/// GameObject.Find returns null when the tracker object is missing, so the flag stays false and
	/// MATCenter is never touched.
	/// </summary>
	private void InitializeHasOffersCenter() {
		if(GameObject.Find("MobileAppTracker")) {
			hasOffersCenter = GameObject.Find("MobileAppTracker").GetComponent<MATCenter>();
			hasOffersCenterInitialized = true;	
		}
	}
	
	/// <summary>
	/// Outside online games this simply hides the main camera. Online, the paddle loses its
	/// PaddleVisibility component and plays its "fadeinpaddle" and "minscalepaddle" events.
	/// </summary>
	private void CameraVisibilityOnlineMatch() {
		if(currentGame != GameType.onlinematch) {
			DeactivateMainCamera();
		}
		if(currentGame == GameType.onlinematch) {
			GameObject paddle = GameObject.Find("Player1/Paddle");
			Destroy(paddle.GetComponent<PaddleVisibility>());
			iTweenEvent.GetEvent(paddle, "fadeinpaddle").Play();
			iTweenEvent.GetEvent(paddle, "minscalepaddle").Play();
		}
	}
}
