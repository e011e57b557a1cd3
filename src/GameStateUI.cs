/*
 * Runs the in-match HUD and the end-of-match screens of a paddle game, and changes its behavior by
 * the game mode read from encrypted prefs in Awake. Awake sets the mode and the opponent's display
 * name. Start then finds the panels by scene name or path, and most other methods assume Start has
 * run and found the panels its mode needs. A point is shown in two steps: ChangeScorePlayer or
 * ChangeScoreCharacter stores the number and plays a sound, then ActivateScoreUI starts an iTween
 * punch whose onstart callback writes the stored numbers into the labels. The win and lose
 * handlers update persistent counters and profile stats, report online results, and open either
 * the tournament roulette (when the player has coins) or the win/lose panel; the playerWon flag
 * they set is read later by ActivateWinLoseFromRuleta. In split mode most show/hide calls are
 * repeated on the second player's panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GameStateUI : MonoBehaviour {

    // Variables que contienen los paneles de cada estado
    private GameObject panelUI;
    /// <summary>
    /// Second player's HUD panel. Start assigns it only in split mode, and every method here that
    /// touches it first checks for split.
    /// </summary>
    private GameObject panelUI2;
    private GameObject panelWinLose;
    private GameObject panelWinLose2;
    /// <summary>
    /// Split-mode root of the shared camera's anchor. The split end handlers hide its PanelUIShared
    /// and show its PanelWin.
    /// </summary>
    private GameObject panelShared;
    private GameObject scoreUI;
    private GameObject scoreUI2;
    private GameObject rallyUI;
    private GameObject introUI;
    private GameObject introUI2;
    private GameObject serveUI;
    private GameObject powerButtonUI;
    /// <summary>
    /// Child "Anchor" of the power button, found in Start; ActivatePowerButtonRewind reactivates it
    /// together with the button.
    /// </summary>
    private GameObject powerButtonAnchor;
    private GameObject pauseUI;
    private GameObject powerMarker;
    /// <summary>
    /// Match-point labels above each side. They are looked up only for tournament, online and
    /// split, so in other modes they stay null.
    /// </summary>
    private GameObject matchPlayer;
    private GameObject matchCharacter;

    //Variables que contienen referencias a GameObjects de la UI
    public GameObject inputBlocker;
    public GameObject nextMatch; //Boton de siguiente partida de torneo
    public GameObject scoreMarker;
    public GameObject scoreSound;
    public GameObject focusColor;
    public UISlider focusBar;
    public GameObject focusColor2;
	public UISlider focusBar2;
	public GameObject rallyNumber;
    public GameObject rallyNumber2;
    
    // Variables que contienen los sonidos que emiten los elementos de la UI
    public AudioClip scoreEnter;
    public AudioClip scoreExit;
    public AudioClip playerPoint;
    public AudioClip characterPoint;
    public AudioClip serveChange;
       
    // Variables que contienen referencias a etiquetas de la UI y Scripts asociados a elementos de la UI
    private UILabel playerScoreLabel;
    private UILabel characterScoreLabel;
    private UILabel rallyLabel;
    private UILocalize nextMatchLabel;

    // Variables lógicas de la clase
    private bool isCelebrate;
    private bool isLament;
    private bool playerWon; //Independiente a isCelebrate, si el jugador gano spawnea pantalla de ruleta, si perdió la pantalla de eleccion de personaje
	/// <summary>
	/// Latch so the survival store button plays its entry tween only the first time ActivateFocusUI
	/// runs on this component.
	/// </summary>
	private bool activateStore;

	//Variables de scoring del juego
    private int p1score;
    /// <summary>
    /// p1score and p2score hold the last values given to the ChangeScore methods. They reach the
    /// labels only when showScoreChange or showScoreChange2 runs.
    /// </summary>
    private int p2score;
	/// <summary>
	/// Read once in Awake and never changed afterward. It decides which fields Start fills in, so
	/// fields that are not looked up for the current mode stay null.
	/// </summary>
	private GameType currentGame;
    /// <summary>
    /// Opponent display name. Awake loads it from prefs and maps it to a display name; in an online
    /// match Start replaces it with the trimmed opponent alias.
    /// </summary>
    private string currentCharacter;
	private Vector3 powerButtonScale; //Variable que contiene la escala de la UI para restaurarla

	
	//Libreria de estadisticas
	private FlurryCenter flurryCenter;
	
	/// <summary>
	/// Set only when a "Connection" object supplies Play Games data; otherwise it stays null from
	/// Start.
	/// </summary>
	private GooglePlayMatchMake matchManager;

    private static Dictionary<string, int> pn;

    // Use this for initialization
    void Awake() {
		// The mode is stored as an int and cast straight to GameType, so the stored value has to
		// match the enum's numbering.
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
        // Online matches skip the stored character. currentCharacter stays null until Start fills
        // it from the opponent's name; a switch on a null string matches no case, so
        // LoadedCharacterName leaves it null.
        if (currentGame != GameType.onlinematch) {
            currentCharacter = EncryptedPlayerPrefs.GetString("character");
        }
        // Runs in Awake so the display name is already resolved before any Start method asks for
        // it through GetCurrentCharacter.
        LoadedCharacterName();
    }
    
    void Start() {
        panelUI = GameObject.Find("PanelUI");
		// GetComponent is called straight on the Find result, so a scene without a "Flurry" object
		// throws here.
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();

		matchManager = null;
        
        
        // Split-only lookups use full hierarchy paths, so the P2 objects are told apart from the
        // P1 objects that share the same child names.
        if (currentGame == GameType.split) {            
            panelUI2 = GameObject.Find("PanelUIP2");
            scoreUI2 = GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Score");
            pauseUI = GameObject.Find("UI Root (2D) Shared/Camera/Anchor/PanelUIShared/PauseButton");
            panelWinLose2 = GameObject.Find("UI Root (2D)P2/CameraP2/Anchor");
            panelShared = GameObject.Find("UI Root (2D) Shared/Camera/Anchor");
            introUI2 = panelUI2.transform.FindChild("Intro").gameObject;
        }

        // Found in every mode; DeactivateIntroUI relies on it and on its AudioSource.
        introUI = panelUI.transform.FindChild("Intro").gameObject;
        // In split the pause button belongs to the shared panel, assigned above, so only the other
        // modes take it from panelUI.
        if (currentGame != GameType.split) {
            pauseUI = panelUI.transform.FindChild("PauseButton").gameObject;
        }
		
		// The score, rally, serve, power-button and match-point objects exist only for these three
		// modes. In survival and tutorial these fields stay null.
		if (currentGame == GameType.tournament ||  currentGame == GameType.onlinematch || currentGame == GameType.split) {
			powerMarker = GameObject.Find("PowerMarker");
			scoreUI = panelUI.transform.FindChild("Score").gameObject;
			rallyUI = panelUI.transform.FindChild("Rally").gameObject;
			serveUI = panelUI.transform.FindChild("ServeChange").gameObject;
			powerButtonUI = panelUI.transform.FindChild("PowerButton").gameObject;
			powerButtonAnchor = powerButtonUI.transform.FindChild("Anchor").gameObject;
			
			matchPlayer = panelUI.transform.FindChild("Matchpoint_Label_P1").gameObject;
			matchCharacter = panelUI.transform.FindChild("Matchpoint_Label_P2").gameObject;
			panelWinLose = GameObject.Find("UI Root (2D)/Camera/Anchor");
			
			// Saves the authored scale, because HidePowerButtonUI shrinks the button to zero and
			// ShowPowerButtonUI restores this value.
			powerButtonScale = powerButtonUI.transform.localScale;
			
			// rallyNumber is assigned in the inspector; rallyLabel is its UILabel and
			// ChangeRallyPoints writes into it.
			rallyLabel = (UILabel)rallyNumber.GetComponent("UILabel");

            // Outside split, the player's label shows the Play Games name (cut by TrimAlias) when
            // signed in and a "Connection" object exists. Otherwise it gets the localized default
            // name through LocalizePlayerName.
            if (currentGame != GameType.split) {
                // Conexion con PlayGamesPlatform y LocalizePlayerName
                if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {
                    if (GameObject.Find("Connection")) {
                        matchManager = GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>();
                        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Player_Label").gameObject.GetComponent<UILabel>().text = TrimAlias(matchManager.PlayerName);
                    } else {
                        LocalizePlayerName();
                    }
                } else {
                    LocalizePlayerName();
                }
            }
			//Conexion con PlayGamesPlatform y ChangeCharacterName si antes es una online match
			if (currentGame == GameType.onlinematch) {
				// In an online match the opponent's alias becomes currentCharacter, replacing the
				// null left by Awake, so score labels and win/lose screens show the remote
				// player's name.
				matchManager = GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>();
				currentCharacter = TrimAlias(matchManager.OpponentName);
			}
		}
        // Both flags start false on each scene load.
        isCelebrate = false;
        isLament = false;
    }

    public void DeactivateIntroUI(bool skip) {
        // Without skip, the intro closes only once its AudioSource has stopped; while it is still
        // playing the call does nothing, so the caller has to call again later. Tournament intros
        // close through IntroManager.IntroOff rather than being switched off directly.
        if(!introUI.GetComponent<AudioSource>().isPlaying && skip == false) {
            if (currentGame == GameType.tournament) {
            introUI.GetComponent<IntroManager>().IntroOff();
            } else {
                introUI.SetActiveRecursively(false);
            }
            if(currentGame == GameType.split) {
                introUI2.SetActiveRecursively(false);
            }
        }
        else if(skip == true) {
            introUI.SetActiveRecursively(false);
            if(currentGame == GameType.split) {
                introUI2.SetActiveRecursively(false);
            }
            ActivateFocusUI();
        }
    }

    /// <summary>
    /// Hands out the intro object found in Start, or null if Start has not run yet.
    /// </summary>
    public GameObject GetIntroUI() {
        return introUI;
    }

    // Regresa al jugador sin la ruleta 
    public void ActivatePlayerLoseUI() {
        //Deactivate Rally Marker
        DeactivateRallyUI();
        
        //Incrementar contador de derrotas para el jugador1
        EncryptedPlayerPrefs.SetInt("p1LossCount" , EncryptedPlayerPrefs.GetInt("p1LossCount" , 0) + 1);

        //Añadir derrota, solo si es tourney o onlinematch
       if(currentGame == GameType.onlinematch || currentGame == GameType.tournament)
       {
           // p1LossCount above grows in every mode, but profile game losses are counted only for
           // online and tournament.
           ProfileData.SaveGamesLost();
       } 
       
        
        // Deactivate tournament Score
        gameObject.GetComponent<TournamentUI>().HideTournamentUI();
        
        // Cuando pierda una online match reportar al servidor y mostrar win/lose
        if (currentGame == GameType.onlinematch) {
            // The online defeat is reported before any panel changes.
            gameObject.GetComponent<NetworkGrading>().ReportDefeat();
        }
        
		
		//Muestra el panel de lose solo si no es un torneo, sino muestra el panel de la ruleta
        if (currentGame == GameType.tournament
		    && GameObject.Find("Player1").GetComponent<PlayerState>().GetCoins() >= 1) {
            // A tournament loss with at least one coin opens the roulette instead of the lose
            // panel. The result is shown later by ActivateWinLoseFromRuleta.
            panelUI.SetActive(false);
            gameObject.GetComponent<TournamentUI>().ShowRoulette();
            GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
        } else {
            panelUI.SetActive(false);
			// The lose panel path is used for every other mode and for tournament players with
			// zero coins.
			panelWinLose.transform.FindChild("PanelLose").gameObject.SetActiveRecursively(true);
            UILabel labelLose = GameObject.Find("LoseScore").GetComponent<UILabel>();
            int pickedScore = gameObject.GetComponent<PuntosScript>().GetPuntosJugador();
			// The score reads player first, then opponent; for example 7 and 11 give "7/11".
			labelLose.text = pickedScore.ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();
			string pickedCharacter = currentCharacter;
            string oldCharacter = pickedCharacter;

			if (currentGame == GameType.tournament) {
				//Desactiva el rewind porque ya perdiste la partida que querias rehacer, solo continuar
				panelWinLose.transform.FindChild("PanelLose/Rewind").gameObject.SetActive(false);
                //Activa continuar
                panelWinLose.transform.FindChild("PanelLose/Continue").gameObject.SetActive(true);
                // Personaje al que se le pierde
                currentCharacter = pickedCharacter;
                // Rival_Label shows the opponent's display name held in currentCharacter.
                GameObject.Find("Rival_Label").GetComponent<UILabel>().text = pickedCharacter;

                currentCharacter = oldCharacter;
                GameObject.Find("Rival_Label").GetComponent<UILabel>().text = currentCharacter;

				//Analytics, Mandar flurrySaveLOSEMatchAnalytics();
				flurryCenter.SaveLoseMatchAnalytics(EncryptedPlayerPrefs.GetInt("currentmatch"), EncryptedPlayerPrefs.GetString("currentcup"));
			}

            //Showing Stash, Ads and Flipping Coin for Online MatchGame
            OnlineMatchEndgameScreen();
        }
        
        // After a short delay, this may unlock the base paddle in online mode; see
        // UnlockSportPaddle.
        StartCoroutine(UnlockOnlinePaddle());
    }
    
    /// <summary>
    /// Second-player loss in split mode. It uses panelWinLose2 and panelShared, which only Start's
    /// split branch assigns.
    /// </summary>
    public void ActivatePlayerLoseUI2() {   
        if (currentGame == GameType.split) {
            panelUI2.SetActive(false);
            GameObject.Find("Sprite (splitPause)").SetActive(false);
        }
        // Separate loss counter for player two, kept in the same encrypted prefs as the player-one
        // counters.
        EncryptedPlayerPrefs.SetInt("p2LossCount" , EncryptedPlayerPrefs.GetInt("p2LossCount" , 0) + 1);
        panelWinLose2.transform.FindChild("PanelLose").gameObject.SetActiveRecursively(true);
        
        //Deactivate Rally Marker
        DeactivateRallyUI();
        
        // Hides the shared in-game HUD and shows the shared PanelWin over both halves.
        panelShared.transform.FindChild("PanelUIShared").gameObject.SetActiveRecursively(false);
        panelShared.transform.FindChild("PanelWin").gameObject.SetActiveRecursively(true);
        // LoseScore2 uses the same order as the player-one screens: player-one points, then
        // opponent points.
        UILabel labelLose = GameObject.Find("LoseScore2").GetComponent<UILabel>();
        labelLose.text = gameObject.GetComponent<PuntosScript>().GetPuntosJugador().ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();
    }
    
    //Muestra la pantalla de Win/Lose cuando regresa la ruleta
    public void ActivateWinLoseFromRuleta() {
        // Read once, so both branches below use the same match index.
        int currentMatch = EncryptedPlayerPrefs.GetInt("currentmatch");

        // playerWon starts false and is set true only by the win handlers, so after a loss the
        // lose branch runs.
        if (playerWon) {
            panelWinLose.transform.FindChild("PanelWin").gameObject.SetActiveRecursively(true);
            UILabel labelWin = GameObject.Find("WinScore").GetComponent<UILabel>();
            labelWin.text = gameObject.GetComponent<PuntosScript>().GetPuntosJugador().ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();
            
            // From match index 4 on, the next-match button is relabeled with the "Tour_Continue"
            // key. For example, currentmatch 3 keeps the default text and 4 switches it.
            if (currentMatch >= 4) {
                nextMatchLabel = nextMatch.GetComponent<UILocalize>();
                nextMatchLabel.key = "Tour_Continue";
                nextMatchLabel.Localize();
            }

            //Deactivate RallyUI
            DeactivateRallyUI();

            //Showing Stash, Ads and Flipping Coin for Online MatchGame
            OnlineMatchEndgameScreen();
        }
        
        else {
			// This lose path always hides Rewind and shows Continue, whatever the mode.
			panelWinLose.transform.FindChild("PanelLose").gameObject.SetActive(true);
			//Desactiva el rewind porque ya perdiste la partida que querias rehacer, solo continuar
			panelWinLose.transform.FindChild("PanelLose/Rewind").gameObject.SetActive(false);
            //Activa continuar
            panelWinLose.transform.FindChild("PanelLose/Continue").gameObject.SetActive(true);
			UILabel labelLose = GameObject.Find("LoseScore").GetComponent<UILabel>();
            labelLose.text = gameObject.GetComponent<PuntosScript>().GetPuntosJugador().ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();

            if (currentGame == GameType.tournament) {
                string pickedCharacter = currentCharacter;
                // Rival_Label shows the opponent's display name held in currentCharacter.
                GameObject.Find("Rival_Label").GetComponent<UILabel>().text = pickedCharacter;
                string oldCharacter = pickedCharacter;

                // Personaje al que se le pierde
                currentCharacter = pickedCharacter;
                GameObject.Find("Rival_Label").GetComponent<UILabel>().text = pickedCharacter;

                currentCharacter = oldCharacter;
                GameObject.Find("Rival_Label").GetComponent<UILabel>().text = currentCharacter;

                //Analytics, Mandar flurrySaveLOSEMatchAnalytics();
                flurryCenter.SaveLoseMatchAnalytics(EncryptedPlayerPrefs.GetInt("currentmatch"), EncryptedPlayerPrefs.GetString("currentcup"));

                // Only tournaments reach this check, and the next-match relabel again starts from
                // match index 4.
                if (currentMatch >= 4 && currentGame == GameType.tournament) {
                    nextMatchLabel = nextMatch.GetComponent<UILocalize>();
                    nextMatchLabel.key = "Tour_Continue";
                    nextMatchLabel.Localize();
                }
            }
            //Deactivate RallyUI
            DeactivateRallyUI();

            //Showing Stash, Ads and Flipping Coin for Online MatchGame
            OnlineMatchEndgameScreen();
        }
    }
    
    public void ActivatePlayerWinUI() {
        // Logs to the console; the print calls in this method trace which branch ran.
        print("Activate player win ui");
        //Indica al iniciar ruleta si abre la ruleta o ventana de derrota
        playerWon = true;

        //Incrementar contador de victorias para el jugador1 SINGLEGAME
        EncryptedPlayerPrefs.SetInt("p1WinCount" , EncryptedPlayerPrefs.GetInt("p1WinCount" , 0) + 1);

        //Añadir victoria, solo si OnlineMatch o tourney
        if(currentGame == GameType.onlinematch || currentGame == GameType.tournament)
        {
            // Profile wins are counted only in online and tournament, while p1WinCount above grows
            // in every mode.
            ProfileData.SaveGamesWon();
        }
        // The win counter has just been raised, so the branch depends on p1LossCount: while it is
        // zero the streak is saved, and once any loss has been counted the streak is finalized
        // instead.
        if(currentGame == GameType.onlinematch)
        {
            //Online, guarda futuras victorias consecutivas o resta consecutivas por victoria
            if(EncryptedPlayerPrefs.GetInt("p1WinCount", 0) >= 0 && EncryptedPlayerPrefs.GetInt("p1LossCount", 0) == 0)
            {
                ProfileData.SaveOnlineStreak();
            }
            else if(EncryptedPlayerPrefs.GetInt("p1WinCount", 0) >= 0 && EncryptedPlayerPrefs.GetInt("p1LossCount", 0) !=0)
            {
                ProfileData.FinalOnlineStreak();
            }
        }
        // Check if not last match for showing next match button for tourney
        int currentMatch = EncryptedPlayerPrefs.GetInt("currentmatch");
        
        //Deactivate Rally Marker
        DeactivateRallyUI();
        print("deactivate RallyUI Passed");

        // Deactivate tournament Score
        gameObject.GetComponent<TournamentUI>().HideTournamentUI();
        
        // Cuando gane una online match reportar al servidor y mostrar win/lose
        if (currentGame == GameType.onlinematch) {
            gameObject.GetComponent<NetworkGrading>().ReportWin();
        }
        
		
		//Muestra el panel de win/lose solo si no es un torneo, sino muestra el panel de la ruleta
        if (currentGame == GameType.tournament 
		    && GameObject.Find("Player1").GetComponent<PlayerState>().GetCoins() >= 1) {
            
            panelUI.SetActive(false);
            gameObject.GetComponent<TournamentUI>().ShowRoulette();
            GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
            print("Activa ruleta");

            // If the next-match button is already visible, the roulette panel is hidden and the
            // button is relabeled with "Tour_Continue".
            if (currentMatch >= 4 && currentGame == GameType.tournament) {
                print("Busca nextMatch");
                if (nextMatch.activeInHierarchy) {
                    //Vars que aparecen al ganar (winscreen dentro de la ruleta
                    gameObject.GetComponent<TournamentUI>().HidePanelRuletaUI();
                    print("Esconde la ruleta");
                    nextMatchLabel = nextMatch.GetComponent<UILocalize>();
                    nextMatchLabel.key = "Tour_Continue";
                    nextMatchLabel.Localize();
                }
            }
        } else {
            // The win panel path is used for every other mode and for tournament players with no
            // coins.
            panelUI.SetActive(false);
            panelWinLose.transform.FindChild("PanelWin").gameObject.SetActiveRecursively(true);
            // WinScore uses the same "player/opponent" order as the lose labels.
            GameObject.Find("WinScore").GetComponent<UILabel>().text = gameObject.GetComponent<PuntosScript>().GetPuntosJugador().ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();
            
            print("Sin Ruleta");
            if (currentMatch >= 4 && currentGame == GameType.tournament) {
                print("Busca nextMatch");
                if (nextMatch.activeInHierarchy) {
                    nextMatchLabel = nextMatch.GetComponent<UILocalize>();
                    nextMatchLabel.key = "Tour_Continue";
                    nextMatchLabel.Localize();
                }
            }

            //Showing Stash, Ads and Flipping Coin for Online MatchGame
            OnlineMatchEndgameScreen();
        }

        // Same delayed paddle unlock check as in the lose handler.
        StartCoroutine(UnlockOnlinePaddle());
		
    }
    
    /// <summary>
    /// Second-player win in split mode. It sets playerWon like the player-one handler, so a later
    /// ActivateWinLoseFromRuleta would take its win branch.
    /// </summary>
    public void ActivatePlayerWinUI2() {
		playerWon = true;
        //Incrementar contador de victorias para el jugador2
        EncryptedPlayerPrefs.SetInt("p2WinCount" , EncryptedPlayerPrefs.GetInt("p2WinCount" , 0) + 1);

        // Deactivate tournament Score
        gameObject.GetComponent<TournamentUI>().HideTournamentUI();
        
        //Deactivate Rally Marker
        DeactivateRallyUI();
		// Shows player two's win panel and the shared PanelWin, and hides the shared HUD.
		panelWinLose2.transform.FindChild("PanelWin").gameObject.SetActiveRecursively(true);
        panelShared.transform.FindChild("PanelUIShared").gameObject.SetActiveRecursively(false);
        panelShared.transform.FindChild("PanelWin").gameObject.SetActiveRecursively(true);
        UILabel labelWin = GameObject.Find("WinScore2").GetComponent<UILabel>();
        labelWin.text = gameObject.GetComponent<PuntosScript>().GetPuntosJugador().ToString() + "/" + gameObject.GetComponent<PuntosScript>().GetPuntosOponente().ToString();

        // The P2 panel and the split pause sprite are hidden last, after the labels are filled in.
        if (currentGame == GameType.split) {
            panelUI2.SetActive(false);
            GameObject.Find("Sprite (splitPause)").SetActive(false);
        }
    }

    public void ShowPauseButtonUI() {
        // In split this toggles the shared pause button; in other modes it toggles the one under
        // panelUI.
        pauseUI.SetActiveRecursively(true);
    }
    
    public void HidePauseButtonUI() {
        pauseUI.SetActiveRecursively(false);
    }
    
    public void ActivateTauntUI() {
        // Found by name on each call, so the Taunt child must exist under panelUI.
        panelUI.transform.FindChild("Taunt").gameObject.SetActiveRecursively(true);
    }
    
    public void DeactivateTauntUI() {
        panelUI.transform.FindChild("Taunt").gameObject.SetActiveRecursively(false);
    }

	//Show bar
    public void ActivateFocusUI() {

	    // In survival only, the store button's parent is shown and its "entra" tween is played the
	    // first time; the activateStore latch stops repeats.
	    if(!activateStore && currentGame == GameType.survival) {
	        activateStore = true;
	        GameObject.Find("StoreButton").transform.FindChild("Parent").gameObject.SetActiveRecursively(true);
	        iTweenEvent.GetEvent(GameObject.Find("StoreButton/Parent").gameObject, "entra").Play();
	    }

        // Tournament, online, split and tutorial use the focus bar nested in the energy widget and
        // also show the tournament HUD. Other modes use a plain "Focus" child.
        if (currentGame == GameType.tournament ||  currentGame == GameType.onlinematch || currentGame == GameType.split || currentGame == GameType.tutorial) {
			panelUI.transform.FindChild("Energy/Anchor/EnergyTween/Focus").gameObject.SetActiveRecursively(true);
            // ShowTournamentUI here matches the HideTournamentUI call in DeactivateFocusUI.
            gameObject.GetComponent<TournamentUI>().ShowTournamentUI();

        } else {
            panelUI.transform.FindChild("Focus").gameObject.SetActiveRecursively(true);

        }
    }

    public void DeactivateFocusUI() {
        if (currentGame == GameType.tournament ||  currentGame == GameType.onlinematch || currentGame == GameType.split || currentGame == GameType.tutorial)
		{
			// Mirrors ActivateFocusUI, so the same mode decides which focus object is hidden.
			panelUI.transform.FindChild("Energy/Anchor/EnergyTween/Focus").gameObject.SetActiveRecursively(false);
            gameObject.GetComponent<TournamentUI>().HideTournamentUI();
        }
        else
		{
            panelUI.transform.FindChild("Focus").gameObject.SetActiveRecursively(false);
        }
    }

    //Focus of player 1
    public void setFocus(float cant) {
        // The value goes straight to the inspector-assigned slider for player one.
        focusBar.sliderValue = cant;
    }
    //focus of player 2
    public void setFocus2(float cant) {
        focusBar2.sliderValue = cant;
    }

    // Focus for platyer 1
    public void addFocus() {
        // Tints player one's focus color toward green over one second; subFocus uses red and
        // inactiveFocus uses white with the same timing.
        TweenColor.Begin(focusColor, 1f, new Color(0f, 1f, 0f));
    }
    // Focus for player 2
    public void addFocus2() {
        // Same tween as addFocus, on player two's focus color.
        TweenColor.Begin(focusColor2, 1f, new Color(0f, 1f, 0f));
    }

    public void subFocus() {
        TweenColor.Begin(focusColor, 1f, new Color(1f, 0f, 0f));
    }

    public void subFocus2() {
        TweenColor.Begin(focusColor2, 1f, new Color(1f, 0f, 0f));
    }

    public void inactiveFocus() {
        TweenColor.Begin(focusColor, 1f, new Color(1f, 1f, 1f));
    }

    public void inactiveFocus2() {
        TweenColor.Begin(focusColor2, 1f, new Color(1f, 1f, 1f));
    }

    //Enciende la UI de score y cambia la cantidad dependiendo de quien sea el booleano


    public void ActivateScoreUI(bool playerScore) {
        // Does nothing outside tournament, online and split, where scoreUI is not assigned.
        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
            scoreUI.SetActiveRecursively(true);

            GameObject characterLabel = scoreUI.transform.FindChild("Anchor2/ScorePlayer2/Mrtee_Label").gameObject;
            
            // In single-screen modes the opponent label shows the character name. In split it is
            // localized to the "Split_OpponentScore" key instead.
            if (currentGame != GameType.split) {
                characterScoreLabel = (UILabel)characterLabel.GetComponent("UILabel");
                characterScoreLabel.text = currentCharacter;
            }

            if (currentGame == GameType.split) {
                UILocalize characterLabelLocalize = (UILocalize)characterLabel.GetComponent("UILocalize");
                characterLabelLocalize.key = "Split_OpponentScore";
                characterLabelLocalize.Localize();
            }

            GameObject scoreLabel;

            //Score player1

            if (playerScore) {
                // The player's label is found by an absolute name path each time it is needed.
                scoreLabel = GameObject.Find("PanelUI/Score/Anchor1/ScorePlayer1/Score_Label");
                
                // iTween punch arguments: scale amount 50 on each axis, a 1-second delay, and an
                // onstart callback that calls showScoreChange on this object by name. The labels
                // therefore change when the punch starts, about one second after this call, not at
                // once.
                Hashtable argsPlayer = new Hashtable();
                argsPlayer.Add("amount", new Vector3(50, 50, 50));
                argsPlayer.Add("delay", 1.0f);
                argsPlayer.Add("onstart", "showScoreChange");
                argsPlayer.Add("onstarttarget", gameObject);
                
                iTween.PunchScale(scoreLabel, argsPlayer);
            } else {
                // When the opponent scores, the Anchor2 label is punched with the same arguments.
                scoreLabel = GameObject.Find("PanelUI/Score/Anchor2/ScorePlayer2/Score_Label");
                
                Hashtable args = new Hashtable();
                args.Add("amount", new Vector3(50, 50, 50));
                args.Add("delay", 1.0f);
                args.Add("onstart", "showScoreChange");
                args.Add("onstarttarget", gameObject);
                
                iTween.PunchScale(scoreLabel, args);
            }

            if (currentGame == GameType.split) {
                // In split the same point is also animated on player two's screen.
                ActivateScoreUI2(playerScore);
            }
        }
    }
    
    /// <summary>
    /// Player two's screen shows the sides swapped: Anchor1 is player two and Anchor2 is player
    /// one. So a player-one point (playerScore true) punches the Anchor2 label there.
    /// </summary>
    private void ActivateScoreUI2(bool playerScore) {
        scoreUI2.SetActiveRecursively(true);

        GameObject characterLabel = scoreUI2.transform.FindChild("Anchor2/ScorePlayer2/Mrtee_Label").gameObject;
        
        if (currentGame != GameType.split) {
            characterScoreLabel = (UILabel)characterLabel.GetComponent("UILabel");
            characterScoreLabel.text = currentCharacter;
        }

        // Localizes the opponent label on the P2 screen, matching what ActivateScoreUI does on
        // player one's screen.
        if (currentGame == GameType.split) {
            UILocalize characterLabelLocalize = (UILocalize)characterLabel.GetComponent("UILocalize");
            characterLabelLocalize.key = "Split_OpponentScore";
            characterLabelLocalize.Localize();
        }

        GameObject scoreLabel;
        
        //Score player1
        if (playerScore) {
            scoreLabel = GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Score/Anchor2/ScorePlayer2/Score_Label");
            
            Hashtable argsPlayer = new Hashtable();
            argsPlayer.Add("amount", new Vector3(50, 50, 50));
            argsPlayer.Add("delay", 1.0f);
            // Its onstart callback is showScoreChange2, which writes the scores in swapped order
            // to match this layout.
            argsPlayer.Add("onstart", "showScoreChange2");
            argsPlayer.Add("onstarttarget", gameObject);

            iTween.PunchScale(scoreLabel, argsPlayer);
        } else {
            scoreLabel = GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Score/Anchor1/ScorePlayer1/Score_Label");

            Hashtable args = new Hashtable();
            args.Add("amount", new Vector3(50, 50, 50));
            args.Add("delay", 1.0f);
            args.Add("onstart", "showScoreChange2");
            args.Add("onstarttarget", gameObject);

            iTween.PunchScale(scoreLabel, args);
        }
    }

    public void DeactivateScoreUI() {

        //Bonus UI: permite que se muestre el bono
        gameObject.GetComponent<BonusUI>().canShowBonus = true;
        
        scoreUI.SetActiveRecursively(false);
        
        // Also clears both match-point labels and the taunt, so none of them stay on screen after
        // the score goes away.
        DeactivateMatchpointUIPlayer();
        DeactivateMatchpointUICharacter();
        DeactivateTauntUI();

        if (currentGame == GameType.split) {
            scoreUI2.SetActiveRecursively(false);
        }
    }

    public void SetCharacterName() {
        // Writes the character name into the opponent score label ahead of time and then hides the
        // label and the whole Score object, so the name is already set when the score is shown.
        GameObject characterLabel = panelUI.transform.FindChild("Score/Anchor2/ScorePlayer2/Mrtee_Label").gameObject;
        characterScoreLabel = (UILabel)characterLabel.GetComponent("UILabel");
        characterScoreLabel.text = currentCharacter;
        characterLabel.SetActiveRecursively(false);

        panelUI.transform.FindChild("Score").gameObject.SetActiveRecursively(false);
    }
    
    //El texto encima de cada person (Match point...)
    public void ActivateMatchpointUIPlayer() {
        // matchPlayer and matchCharacter are assigned only for tournament, online and split.
        matchPlayer.SetActiveRecursively(true);
    }
    
    public void ActivateMatchpointUICharacter() {
        matchCharacter.SetActiveRecursively(true);
    }

    public void DeactivateMatchpointUIPlayer() {
        matchPlayer.SetActiveRecursively(false);
    }
    
    public void DeactivateMatchpointUICharacter() {
        matchCharacter.SetActiveRecursively(false);
    }
    
    //Actualiza el UILabel con el score del jugador
    public void ChangeScorePlayer(int point) {
        // Only stores the value and starts the sound. The label changes later, when the iTween
        // onstart from ActivateScoreUI runs showScoreChange.
        p1score = point;
        
        GameObject scorePlayer = scoreUI.transform.FindChild("Anchor1/ScorePlayer1").gameObject;
        
        // The coroutine waits 0.2 s before playing the point sound.
        StartCoroutine(PlayerScoreSound(scorePlayer));
    }
    
    /// <summary>
    /// Private, but iTween calls it by name through onstart from ActivateScoreUI, so renaming it
    /// breaks the score update.
    /// </summary>
    private void showScoreChange() {  

        // Online matches also refresh both rank levels each time the score labels change.
        if (currentGame == GameType.onlinematch) {
             calcularNivel();
        }
        
        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Score_Label").gameObject.GetComponent<UILabel>().text = p1score.ToString();
        scoreUI.transform.FindChild("Anchor2/ScorePlayer2/Score_Label").gameObject.GetComponent<UILabel>().text = p2score.ToString();
    }
    
    /// <summary>
    /// Writes the given numbers directly and does not update p1score or p2score. A later
    /// showScoreChange shows the stored values again.
    /// </summary>
    public void suspendScoreChange(int scorePlayer, int scoreAi) {

        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Score_Label").gameObject.GetComponent<UILabel>().text = scorePlayer.ToString();
        scoreUI.transform.FindChild("Anchor2/ScorePlayer2/Score_Label").gameObject.GetComponent<UILabel>().text = scoreAi.ToString();
    }

    /// <summary>
    /// Player two's screen: p2score goes into Anchor1 and p1score into Anchor2, matching the layout
    /// used in ActivateScoreUI2.
    /// </summary>
    private void showScoreChange2() { 
        scoreUI2.transform.FindChild("Anchor1/ScorePlayer1/Score_Label").gameObject.GetComponent<UILabel>().text = p2score.ToString();
        scoreUI2.transform.FindChild("Anchor2/ScorePlayer2/Score_Label").gameObject.GetComponent<UILabel>().text = p1score.ToString();
    }
        
    //Actualiza el UILabel con el score de la IA
    public void ChangeScoreCharacter(int point) {
        // Same flow as ChangeScorePlayer: store the value now, update the label later through the
        // tween callback.
        p2score = point;
        GameObject scorePlayer = scoreUI.transform.FindChild("Anchor2/ScorePlayer2").gameObject;
        StartCoroutine(CharacterScoreSound(scorePlayer));
    }

    public void EnterScoreSound() {
        // The score popup's AudioSource is enabled here before the clip is assigned and played.
        scoreUI.GetComponent<AudioSource>().enabled = true;
        scoreUI.GetComponent<AudioSource>().clip = scoreEnter;
        scoreUI.GetComponent<AudioSource>().Play();
    }

    public void ExitScoreSound() {
        scoreUI.GetComponent<AudioSource>().clip = scoreExit;
        scoreUI.GetComponent<AudioSource>().Play();

        // The source is disabled only if it is not playing right after Play is called.
        if (scoreUI.GetComponent<AudioSource>().isPlaying == false) {
            scoreUI.GetComponent<AudioSource>().enabled = false;
        }
    }

    private IEnumerator PlayerScoreSound(GameObject scorePlayer) {
        // Enables the shared score AudioSource and sets the player-point clip.
        scoreSound.GetComponent<AudioSource>().enabled = true;
        scoreSound.GetComponent<AudioSource>().clip = playerPoint;
        
        // After the 0.2 s wait, the clip plays only if the source is idle, so a point sound that
        // is still playing is not restarted.
        yield return new WaitForSeconds(0.2f);

        if (scoreSound.GetComponent<AudioSource>().isPlaying == false) {
            scoreSound.GetComponent<AudioSource>().Play();
        }
    }

    private IEnumerator CharacterScoreSound(GameObject scoreCharacter) {
        // Same as PlayerScoreSound, but with the character-point clip.
        scoreSound.GetComponent<AudioSource>().enabled = true;
        scoreSound.GetComponent<AudioSource>().clip = characterPoint;

        yield return new WaitForSeconds(0.2f);

        if (scoreSound.GetComponent<AudioSource>().isPlaying == false) {
            scoreSound.GetComponent<AudioSource>().Play();
        }
    }

    //Cuenta de rallys

    public void ShowRallyUI() { 
        // Shows the rally counter in the modes that have one and sets its label text to "5".
        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
            ActivateRallyUI();
            rallyLabel.text = "5";
        }
    }

    // Enciende la UI con el golpe donde el jugador ayudó a crear el rally
    public void ActivateRallyUI(){
       
        // rallyUI exists only in these modes; split also shows the copy under player two's panel.
        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
            rallyUI.SetActiveRecursively(true);
        }
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Rally").gameObject.SetActiveRecursively(true);
        }
    }

    
    // Apaga la UI con el rally
    public void DeactivateRallyUI() {
        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
			// The win and lose handlers call this in every mode, so rallyUI is checked for null as
			// well as the mode.
			if (rallyUI != null) { 
            	rallyUI.SetActiveRecursively(false);
			}
        }
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Rally").gameObject.SetActiveRecursively(false);
        }
    }
    
    // Cambia el contador del rally
    public void ChangeRallyPoints(int rally) {
       
        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
            // The label is set before the "Punch" tween plays, so the animation shows the new
            // number.
            rallyLabel.text = rally.ToString();
            iTweenEvent.GetEvent(rallyNumber, "Punch").Play();
            
            if (currentGame == GameType.split) {
                // In split, player two's rally label gets the same number and animation.
                rallyNumber2.gameObject.GetComponent<UILabel>().text = rally.ToString();
                iTweenEvent.GetEvent(rallyNumber2, "Punch").Play();
            }
        }
    }

    //Muestra el out
    public void ActivateOutUI() {
        // Shows the "Out" banner on every panel that exists, adding player two's panel in split;
        // the Net, ServeChange and IllegalBounce methods below follow the same pattern.
        panelUI.transform.FindChild("Out").gameObject.SetActiveRecursively(true);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Out").gameObject.SetActiveRecursively(true);
        }
    }

    //Esconde el out
    public void DeactivateOutUI() {
        // Hides what ActivateOutUI showed, on the same panels.
        panelUI.transform.FindChild("Out").gameObject.SetActiveRecursively(false);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Out").gameObject.SetActiveRecursively(false);
        }
    }

    //Muestra que se pego en la net
    public void ActivateNetUI() {
        // Same pattern for the "Net" banner.
        panelUI.transform.FindChild("Net").gameObject.SetActiveRecursively(true);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Net").gameObject.SetActiveRecursively(true);
        }
    }

    //Esconde que se pego en la net
    public void DeactivateNetUI() {
        // Hides what ActivateNetUI showed.
        panelUI.transform.FindChild("Net").gameObject.SetActiveRecursively(false);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Net").gameObject.SetActiveRecursively(false);
        }
    }

	//Indicador de fuerza tipo golf que aparece encima del personaje en tournament, split y toda IA
    public void ActivatePowerMakerUI(){
		// powerMarker is looked up only in these modes, so other modes skip the call.
		if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
			powerMarker.SetActiveRecursively(true);
		}
	}

    public void DeactivatePowerMakerUI(){
		if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split) {
			// Turning a marker off goes through its own MarkerOff. Survival uses the inspector's
			// scoreMarker, and tutorial does nothing.
			powerMarker.GetComponent<MarkerPower>().MarkerOff();
		} else if (currentGame == GameType.survival){
			scoreMarker.GetComponent<MarkerScore>().MarkerOff();
		}
	}

    //Muestra el mensaje de cambio de servicio
    public void ActivateServeUI() {
        // Shows the serve-change banner on player one's panel and, in split, on player two's.
        panelUI.transform.FindChild("ServeChange").gameObject.SetActiveRecursively(true);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("ServeChange").gameObject.SetActiveRecursively(true);
        }
    }
    
    //Esconde el mensaje de cambio de servicio
    public void DeactivateServeUI() {
        // Hides what ActivateServeUI showed.
        panelUI.transform.FindChild("ServeChange").gameObject.SetActiveRecursively(false);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("ServeChange").gameObject.SetActiveRecursively(false);
        }
    }

    public void EnterServeSound() {
        // serveUI is assigned only in tournament, online and split.
        serveUI.GetComponent<AudioSource>().enabled = true;
        serveUI.GetComponent<AudioSource>().clip = serveChange;
        serveUI.GetComponent<AudioSource>().Play();
    }

    public void ActivateIllegalBounceUI() {
        // Same show pattern for the illegal-bounce banner.
        panelUI.transform.FindChild("IllegalBounce").gameObject.SetActiveRecursively(true);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("IllegalBounce").gameObject.SetActiveRecursively(true);
        }
    }

    public void DeactivateIllegalBounceUI() {
        // Hides what ActivateIllegalBounceUI showed.
        panelUI.transform.FindChild("IllegalBounce").gameObject.SetActiveRecursively(false);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("IllegalBounce").gameObject.SetActiveRecursively(false);
        }
    }

    public void ActivateSenseiTip (string tip) {
        // tip is a localization key. The steps run in order: set the key, localize the text, let
        // ScalePrefabLabel set the label scale from that key, then play the "Entra" entry tween.
        panelUI.transform.FindChild("InGameTip").gameObject.SetActiveRecursively(true);
        panelUI.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<UILocalize>().key = tip;
        panelUI.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<UILocalize>().Localize();
        panelUI.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<ScalePrefabLabel>().GetScaleValueFromKey();
        iTweenEvent.GetEvent(panelUI.transform.FindChild("InGameTip/SenseiTip").gameObject, "Entra").Play();

        if (currentGame == GameType.split) {
            // In split, player two's panel gets the same tip in the same order.
            panelUI2.transform.FindChild("InGameTip").gameObject.SetActiveRecursively(true);
            panelUI2.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<UILocalize>().key = tip;
            panelUI2.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<UILocalize>().Localize();
            panelUI2.transform.FindChild("InGameTip/SenseiTip/Label").GetComponent<ScalePrefabLabel>().GetScaleValueFromKey();
            iTweenEvent.GetEvent(panelUI2.transform.FindChild("InGameTip/SenseiTip").gameObject, "Entra").Play();
        }
    }

    public void ActivateObstructionUI() {
        panelUI.transform.FindChild("Obstruction").gameObject.SetActiveRecursively(true);
        
        // Outside split the obstruction tip is shown every time. In split it is shown only when
        // the GameState object's Estados.turno equals 2.
        if (currentGame != GameType.split) { //Si no es split siempre se activa el tip de s.senseigochi
            ActivateSenseiTip("InGameTip_Obs");
        } else if (currentGame == GameType.split && GameObject.Find("GameState").GetComponent<Estados>().turno == 2) {
			ActivateSenseiTip("InGameTip_Obs");
		}
        
        
        // The obstruction banner itself is shown on both panels in split, even when the tip is
        // not.
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Obstruction").gameObject.SetActiveRecursively(true);
        }
    }

    public void DeactivateObstructionUI() {
        panelUI.transform.FindChild("Obstruction").gameObject.SetActiveRecursively(false);
        
        if (currentGame == GameType.split) {
            panelUI2.transform.FindChild("Obstruction").gameObject.SetActiveRecursively(false);
        }
    }

    //Powerbutton que encima del personaje, se usan rayos en lugar de colliders
    // Colliders con la UI al 0% de escala no funcionan bien.

     public void HidePowerButtonUI(){
		// Shrinks the button to zero scale instead of deactivating it.
		powerButtonUI.transform.localScale = new Vector3(0, 0, 0);

		// If "Anchor/Button" is missing, FindChild returns null and reading .gameObject throws a
		// NullReferenceException. It is caught and printed, so hiding by scale still takes effect.
		try {
			GameObject powerButtonCollider = powerButtonUI.transform.FindChild("Anchor/Button").gameObject;
            powerButtonCollider.GetComponent<Collider>().enabled = false;
		} catch (NullReferenceException nre) {
            print(nre);
        }
	}
	
	public void ShowPowerButtonUI(){
		// Restores the scale saved in Start, so it assumes Start found the power button.
		powerButtonUI.transform.localScale = powerButtonScale;
		
		try {
			GameObject powerButtonCollider = powerButtonUI.transform.FindChild("Anchor/Button").gameObject;
            // The collider is re-enabled only if this component itself is enabled. A missing child
            // is ignored silently here.
            powerButtonCollider.GetComponent<Collider>().enabled = this.enabled;
		} catch (NullReferenceException) {
        }
    }

    public void DeactivatePowerButtonUI() {
        // Unlike HidePowerButtonUI, this deactivates the whole object tree;
        // ActivatePowerButtonRewind turns it back on.
        powerButtonUI.SetActiveRecursively(false);
    }

    /// <summary>
    /// Maps stored character keys to display names. Keys without a case, and null in online mode,
    /// are left unchanged, and split mode keeps the stored key as it is.
    /// </summary>
    void LoadedCharacterName() {
        // Cuando se esta en split no regresa ningun nombre
        if (currentGame == GameType.split) {
            
        } else {
            switch (currentCharacter) {
                case "mrtee":
                    currentCharacter = "Don Calderon";
                    break;
                case "feyfey":
                    currentCharacter = "Fey Fey";
                    break;
                case "slay":
                    currentCharacter = "Slay";
                    break;
                case "drq":
                    currentCharacter = "Dr. Q";
                    break;
                case "yu":
                    currentCharacter = "Yuno";
                    break;
                case "yoko":
                    currentCharacter = "Boyito";
                    break;
                case "hal":
                    currentCharacter = "H4L";
                    break;
                case "ken":
                    currentCharacter = "Vlad";
                    break;
            }
        }
    }

    //Regresa el nombre del personaje
    public string GetCurrentCharacter() {
        // Returns the display name from Awake, or the online opponent alias once Start has run.
        return currentCharacter;
    }

    /// <summary>
    /// Level = rank / 10000 + 1, capped at 999. Integer division truncates before FloorToInt: 25000
    /// gives 2 + 1 = 3; 0 gives 1; 9990000 gives 1000 and is capped to 999; -15000 truncates to -1
    /// and gives 0.
    /// </summary>
    public void calcularNivel() {

        //NIVELES:
        int playerLvl = Mathf.FloorToInt(EncryptedPlayerPrefs.GetInt("playerranking", 0)/ 10000) + 1;
        int opponentLvl = Mathf.FloorToInt(EncryptedPlayerPrefs.GetInt("opponentranking", 0)/ 10000) + 1;

        if(playerLvl > 999) {
            playerLvl = 999;
        }
        if (opponentLvl > 999) {
            opponentLvl = 999;
        }

        // The levels are written into scoreUI's level labels, so this needs the score panel looked
        // up in Start.
        scoreUI.transform.FindChild("Anchor2/ScorePlayer2/OpponentLvl/Lvl").GetComponent<UILabel>().text = opponentLvl.ToString();
        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/PlayerLvl/Lvl").GetComponent<UILabel>().text = playerLvl.ToString();
    }

    /// <summary>
    /// In online mode only, and only while "baselocked" is 0, this runs once. It sets the flag to
    /// 1, records "base" as the unlocked paddle, raises the new-paddle alert and loads the
    /// Unlocks_Survival scene on top of the current one.
    /// </summary>
    private void UnlockSportPaddle() {
        if (currentGame == GameType.onlinematch && EncryptedPlayerPrefs.GetInt("baselocked", 0) == 0) {
            EncryptedPlayerPrefs.SetInt("baselocked", 1);
            EncryptedPlayerPrefs.SetString("unlockedPaddle", "base");
            EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
            Application.LoadLevelAdditive("Unlocks_Survival");
        }
    }    
    
    /// <summary>
    /// Waits 0.1 s before the unlock check, after the win/lose screen has been set up in the same
    /// call.
    /// </summary>
    private IEnumerator UnlockOnlinePaddle() {
        yield return new WaitForSeconds(0.1f);
        UnlockSportPaddle();
    }

    /// <summary>
    /// Reactivates the button and its anchor after DeactivatePowerButtonUI.
    /// </summary>
    private void ActivatePowerButtonRewind() {
        powerButtonUI.SetActive(true);
        powerButtonAnchor.SetActive(true);
    }

    private void LocalizePlayerName() {
        // Adds a UILocalize to the player label and sets its key to "Tour_Name", so the label
        // shows the localized default name.
        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Player_Label").gameObject.AddComponent<UILocalize>();
        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Player_Label").gameObject.GetComponent<UILocalize>().key = "Tour_Name";
        scoreUI.transform.FindChild("Anchor1/ScorePlayer1/Player_Label").gameObject.GetComponent<UILocalize>().Localize();
    }
    
    /// <summary>
    /// Names longer than 17 characters are cut to their first 17 plus "...", so a 20-character
    /// alias becomes 20 characters with an ellipsis, and a name of exactly 17 is left as is. A null
    /// name throws when Length is read.
    /// </summary>
    private string TrimAlias(string name) {
        string alias;
        int length = name.Length;
        
        if (length > 17) {
            alias = name.Substring(0, 17) + "...";
        } else {
            alias = name;
        }

        return alias;
    }
    
    private void OnlineMatchEndgameScreen() {
        // Online only: expands the stash button's panel and turns on the inspector-assigned input
        // blocker.
        if (currentGame == GameType.onlinematch) {
            GameObject stashButton = GameObject.Find("XDRetraibleEnd/Parent/Button_Stash");
            stashButton.GetComponent<SenseiStash>().ampliarStash();
            inputBlocker.SetActive(true);
        }
    }
}
