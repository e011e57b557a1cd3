/*
 * Runs a step-by-step tutorial made of numbered UI panels, each opened by its own ActivatePanelNN
 * method. Each opening hides the earlier panel's "Anchor" child and can load "Chao" prefabs into
 * the new panel's "Window". It then resets the rally counter, sets the next shot on TutorialAI and
 * calls LetBallPass. Some panels only set a pending flag (directionOK, focusOK, lobOK, powerOK),
 * and the later panel opens on the next MoveOn call. The lower-case activate methods and the
 * iTween callbacks move the tutorial on from outside. Every scene reference is found by name in
 * Awake, so those objects must exist before this component wakes.
 */
using UnityEngine;
using System.Collections;

public class TutorialUI : MonoBehaviour
{
    private GameObject panelGreetings;
    private BallMovWithWaypoint ball;
    private Estados estados;
    private TutorialAI tutorialAI;
    private GameState gameState;
    private GameStateUI gameStateUI;

    public GameObject hackedTrail;
    public GameObject trainingTrail;

    public GameObject panel02;
    public GameObject panel03;
    public GameObject panel04;
    public GameObject panel05;
    public GameObject panel06;
    public GameObject panel07;
    public GameObject panel08;
    public GameObject panel09;
    public GameObject panel10;
    public GameObject panel11;
    public GameObject panel12;
    public GameObject panel13;
    public GameObject panel14;
    public GameObject panel15;
    public GameObject panel16;
    public GameObject panel17;
    public GameObject panel18;
    public GameObject panel19;
    public GameObject panel20;
    public GameObject panel21;
    public GameObject panel22;
    public GameObject panel23;
    public GameObject panel24;
    public GameObject panel25;
    public GameObject panel26;
    public GameObject panel27;
    public GameObject panel28;
    public GameObject panel29;

    public GameObject powerMarker;

    public GameObject panel28Messages;
    public UILocalize panel28Label;

    public GameObject panel29Messages;
    public UILocalize panel29Label;

    public UILocalize panel17Label;

    public GameObject senseiSmall;
    public GameObject paddleTraining;
    public GameObject paddleHacked;
    /// <summary>
    /// Child "Aros_BigPaddle" of Player1, found in Awake; it is switched on and grown when panel 07
    /// opens.
    /// </summary>
    private GameObject paddleEffect;

    public GameObject hitsLabelObject;
    public UILabel remainingHits;
    /// <summary>
    /// Shown in remainingHits; SetHitRally sets it and ChangeRemainingHits counts it down.
    /// </summary>
    int remainingHitsRally;

    /// <summary>
    /// Each ActivatePanelNN method checks its own flag and sets it on its first run, so repeated
    /// calls to that method do nothing.
    /// </summary>
    private bool panel02Activated = false;
    private bool panel03Activated = false;
    private bool panel04Activated = false;
    private bool panel05Activated = false;
    private bool panel06Activated = false;
    private bool panel07Activated = false;
    private bool panel08Activated = false;
    private bool panel09Activated = false;
    private bool panel10Activated = false;
    private bool panel11Activated = false;
    private bool panel12Activated = false;
    private bool panel13Activated = false;
    private bool panel14Activated = false;
    private bool panel15Activated = false;
    private bool panel16Activated = false;
    private bool panel17Activated = false;
    private bool panel18Activated = false;
    private bool panel19Activated = false;
    private bool panel20Activated = false;
    private bool panel21Activated = false;
    private bool panel22Activated = false;
    private bool panel23Activated = false;
    private bool panel24Activated = false;
    private bool panel25Activated = false;
    private bool panel26Activated = false;
    private bool panel27Activated = false;
    private bool panel28Activated = false;
    private bool panel29Activated = false;

    private bool changeToEventSpin;
    private int rallyHit;
    private int rallyDirection = 0;
    private int rallySpin = 0;
    private int rallyFocus = 0;
    private int rallyLob = 0;
    private int rallyPower = 0;

    /// <summary>
    /// Raised by ChangeRallyCount and zeroed by ResetRallyCount; MoveOn opens panel 04 once it
    /// reaches 1.
    /// </summary>
    private int rally = 0;
    /// <summary>
    /// rallyOK stays true after the first rally, so that MoveOn branch never runs again; the other
    /// OK flags are pending steps that MoveOn clears when it acts on them.
    /// </summary>
    private bool rallyOK = false;
    private bool directionOK = false;
    private bool spinOK = false;
    private bool focusOK = false;
    private bool lobOK = false;
    private bool powerOK = false;
    
    /// <summary>
    /// Set by ActivatedMarker, ChangeToFocus and ChangeToLob when each stage starts.
    /// </summary>
    private bool markerActive = false;
    private bool focusActive = false;
    private bool lobActive = false;

    //Played event en el switch de acciones CHAO
    public int actualEvent = 0;
    /// <summary>
    /// Values set in this class: 1 at panel 04, 2 through ChangeEvent after panel 07, 3 in
    /// ChangeToFocus, 4 in ChangeToLob, 5 at panel 21, 6 at panel 24.
    /// </summary>
    public int ActualEvent { get { return actualEvent; } set { actualEvent = value; } }

    //Control de delay para reiniciar estados
    private bool startDelay = false;

    //Control para restaurar model de paleta de la CPU
    private bool paddleRender = false;

    //Control de los modelos de paleta, el lastTurn y playerTurn son parte de la implementación obsoleta
    private int lastTurn;
    private bool playerTurn;

    //esta en falso por passante hasta que no le pegan
    private bool unlockEnergy = false;
    //Esto es para arreglar el bug del casting del player1 por el de arriba en lanzamientos en tutrial. Uno de los scripts castea a PlayerState y el otro a MouseMovement
    private PlayerState player;

    //Para la primera y unica condición de jugador necesito hacer más facil el servicio pero deberia hacerse más dificil el restringiendo los ejes
    private float minDistToSpinXOrig;
    /// <summary>
    /// Records "Basic" when panel 11 opens and "Full" when panel 26 opens.
    /// </summary>
    private FlurryCenter flurryCenter;

    static private System.Collections.Generic.Dictionary<string, int> rw;

    /// <summary>
    /// GameObject.Find returns null for a missing object, so any missing name or path makes the
    /// chained GetComponent or gameObject access throw. The greetings panel gets OnWindowOpen with
    /// DontRequireReceiver, so no error is raised if nothing handles it.
    /// </summary>
    void Awake()
    {
        panelGreetings = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_01Greetings").gameObject;
        panelGreetings.SendMessage("OnWindowOpen", SendMessageOptions.DontRequireReceiver);
        tutorialAI = GameObject.Find("Pared").GetComponent<TutorialAI>();
        ball = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
        estados = GameObject.Find("GameState").GetComponent<Estados>();
        gameState = GameObject.Find("GameState").GetComponent<GameState>();
        gameStateUI = GameObject.Find("GameState").GetComponent<GameStateUI>();
        actualEvent = 0;
        paddleEffect = GameObject.Find("Player1/Aros_BigPaddle").gameObject;
        player = GameObject.Find("Player1").GetComponent<PlayerState>();
        flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
    }

    // Use this for initialization
    void Start()
    {
        // The tutorial starts with the training paddle and trail; ActivatePanel07 later swaps in
        // the hacked ones.
        paddleHacked.GetComponent<Renderer>().enabled = false;
        hackedTrail.SetActive(false);
        trainingTrail.SetActive(true);
    }

    void Update()
    {
        // Estado 5 is the state that LetBallPass and ChangeToIntro set. Nothing resets
        // paddleRender, so the hacked paddle's renderer is switched off only the first time that
        // state is seen.
        if (estados.Estado == 5 && paddleRender == false)
        {
            paddleHacked.GetComponent<Renderer>().enabled = false;
            print("apaga paddle");
            paddleRender = true;
        }
    }

    //Llamo al panel de la Cabeza Negra en el switch de UnityEvent de la función de GoalZone del marker
    //en conjunto con el panel de Lob
    public void ActivatedMarker() {
        // Opens panel 24, then clears the AI's panel and let-it-pass flags and locks the marker's
        // tutorial gadgets again.
        ActivatePanel24();
        markerActive = true;
        tutorialAI.activatePanel = false;
        tutorialAI.letItPass = false;
        powerMarker.GetComponent<MarkerPower>().unlockTutGadgets = false;
    }

    //mover ball, activar panel y resetear rally
    public void MoveOn()
    {
        // The checks run in order and are not exclusive, so one call can open more than one panel
        // if several flags are set. For example, ActivatePanel06 sets directionOK, and the next
        // MoveOn opens panel 07 and clears the flag. After each branch the AI flags are cleared.
        if(rally >= 1 && !rallyOK)
        {
            ActivatePanel04();
            rallyOK = true;
            ResetRallyCount();
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
        if(directionOK)
        {
            ActivatePanel07();
            ResetRallyCount();
            directionOK = false;
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
        if(spinOK)
        {
            ActivatePanel11();
            ResetRallyCount();
            spinOK = false;
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
        if(focusOK)
        {
            ActivatePanel16();
            ResetRallyCount();
            focusOK = false;
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
        if(lobOK)
        {
            ActivatePanel19();
            ResetRallyCount();
            lobOK = false;
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
        if(powerOK)
        {
            ActivatePanel26();
            ResetRallyCount();
            powerOK = false;
            tutorialAI.activatePanel = false;
            tutorialAI.letItPass = false;
        }
    }

    public void ActivatePanel01UI()
    {
        // Re-opens the greetings panel with the hacked paddle hidden and the focus UI switched
        // off.
        paddleHacked.GetComponent<Renderer>().enabled = false;
        panelGreetings.SetActiveRecursively(true);
        gameStateUI.DeactivateFocusUI();
    }


    public void ActivatePanel03()
    {
        if (panel03Activated == false)
        {
            ResetRallyCount();
            // Only the earlier panel's "Anchor" child is switched off; FindChild returns null if
            // that child is missing, and the call would then throw.
            panel02.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel03.SetActiveRecursively(true);
            panel03Activated = true;
        }
    }

    private void ActivatePanel04()
    {
        if (panel04Activated == false)
        {
            ResetRallyCount();
            // Marks the pause that Delay counts down and that Fault clears.
            startDelay = true;
            panel03.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            senseiSmall.SetActiveRecursively(false);
            // The chao is parented before the recursive activation, so it is switched on together
            // with the panel.
            instantiateChao(panel04, "ChaoDirection");
            panel04.SetActiveRecursively(true);
            panel04Activated = true;
            LetBallPass();

            //actua igual a los eventos de unity
            ActualEvent = 1;
        }
    }

    public void ActivatePanel06()
    {
        if (panel06Activated == false)
        {
            ResetRallyCount();
            panel05.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel06.SetActiveRecursively(true);
            panel06Activated = true;
            tutorialAI.setNextShot(0);
            // Panel 07 is deferred: the next MoveOn call opens it.
            directionOK = true;
        }
    }

    public void ActivatePanel07()
    {
        if (panel07Activated == false)
        {
            // Saves the original minDistToSpinX and lowers it to 0.005 so spin is easier to
            // register during this stage; ActivatePanel29 writes the saved value back.
            minDistToSpinXOrig = GameObject.Find("Player1").GetComponent<MouseMovement>().minDistToSpinX;
            GameObject.Find("Player1").GetComponent<MouseMovement>().minDistToSpinX = 0.005f;
            ResetRallyCount();
            startDelay = true;
            panel06.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            // The chao for panel 08 is loaded here as well, ahead of that panel being shown.
            instantiateChao(panel07, "ChaoChangePaddle");
            instantiateChao(panel08, "ChaoSpin");
            panel07.SetActiveRecursively(true);
            panel07Activated = true;
            tutorialAI.setNextShot(0);
            // Swaps the player to the hacked paddle: tutorial paddle attributes, hacked model and
            // trail on, training model and trail off. The Paddle object is sent the new trail
            // through ChangePaddleTrail.
            GameObject.Find("Player1").GetComponent<MouseMovement>().TutorialPaddleAttributes();
            paddleHacked.SetActive(true);
            hackedTrail.SetActive(true);
            trainingTrail.name = "TrainingTrail";
            paddleTraining.SetActive(false);
            trainingTrail.SetActive(false);
            GameObject.Find("Player1/Paddle").SendMessage("ChangePaddleTrail", hackedTrail);
            paddleEffect.SetActiveRecursively(true);
            paddleEffect.GetComponent<BigPaddleEffect>().BigPaddleGrow();

            LetBallPass();
            // The shake works as a timer: after a 1.5 s delay, iTween calls ChangeEvent on this
            // object with 2 as its argument.
            iTween.ShakeScale(this.gameObject, iTween.Hash("oncomplete", "ChangeEvent", "oncompleteparams", 2, "oncompletetarget",
            this.gameObject, "delay", 1.5f));
            
        }
    }

    public void ActivatePanel10()
    {
        if (panel10Activated == false)
        {
            panel09.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel10.SetActiveRecursively(true);
            panel10Activated = true;
        }
    }

    public void ActivatePanel11()
    {
        if (panel11Activated == false)
        {
            // Logs the "Basic" tutorial analytics step before loading the three chaos for panels
            // 11 to 13.
            flurryCenter.SaveTutorialAnalytics("Basic");
            ResetRallyCount();
            startDelay = true;
            panel10.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            instantiateChao(panel11, "ChaoSecret");
            instantiateChao(panel12, "ChaoFocus");
            instantiateChao(panel13, "ChaoFocusBlast");
            panel11.SetActiveRecursively(true);
            panel11Activated = true;
            tutorialAI.setNextShot(0);

            LetBallPass();
            // After a 0.5 s delay, iTween calls ChangeToFocus, which starts the focus stage.
            iTween.ShakeScale(this.gameObject, iTween.Hash("oncomplete", "ChangeToFocus",
            "oncompletetarget", this.gameObject, "delay", 0.5f));
        }
    }

    public void ActivatePanel15()
    {
        if (panel15Activated == false)
        {
            panel14.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel15.SetActiveRecursively(true);
            panel15Activated = true;
            // Panel 16 is deferred to the next MoveOn call.
            focusOK = true;
        }
    }

    public void ActivatePanel16()
    {
        if (panel16Activated == false)
        {
            ResetRallyCount();
            startDelay = true;
            panel15.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            senseiSmall.SetActiveRecursively(false);
            instantiateChao(panel16, "ChaoLobTarget");
            panel16.SetActiveRecursively(true);
            panel16Activated = true;
            tutorialAI.setNextShot(0);
            LetBallPass();
            // After a 2.0 s delay, ChangeToLob starts the lob stage.
            iTween.ShakeScale(this.gameObject, iTween.Hash("oncomplete", "ChangeToLob",
                                "oncompletetarget", this.gameObject, "delay", 2.0f));
        }
    }

    public void ActivatePanel18()
    {
        if (panel18Activated == false)
        {
            ResetRallyCount();
            panel17.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel18.SetActiveRecursively(true);
            panel18Activated = true;
            tutorialAI.setNextShot(0);
            // Panel 19 is deferred to the next MoveOn call.
            lobOK = true;
        }
    }

    public void ActivatePanel19()
    {
        if (panel19Activated == false)
        {
            ResetRallyCount();
            startDelay = true;
            panel18.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            senseiSmall.SetActiveRecursively(false);
            instantiateChao(panel19, "ChaoEnergy");
            panel19.SetActiveRecursively(true);
            panel19Activated = true;
            tutorialAI.setNextShot(0);
            // Unlocks energy and calls sumarEnergy with 0.8f on the player so the energy stage can
            // begin.
            unlockEnergy = true;
            player.sumarEnergy(0.8f);
            
            LetBallPass();
        }
    }

    public void ActivatePanel21()
    {
        if (panel21Activated == false)
        {
            ResetRallyCount();
            startDelay = true;
            panel20.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            senseiSmall.SetActiveRecursively(false);
            instantiateChao(panel21, "ChaoAwesome");
            instantiateChao(panel22, "ChaoGadget");
            panel21.SetActiveRecursively(true);
            panel21Activated = true;
            tutorialAI.setNextShot(0);

            LetBallPass();

            // Sets event 5 and shows the power marker. The marker's tutorial gadgets are unlocked
            // through a lookup by name, "PowerMarker", not through the powerMarker field;
            // ActivatedMarker locks them again.
            ActualEvent = 5;
            powerMarker.SetActiveRecursively(true);
            GameObject.Find("PowerMarker").GetComponent<MarkerPower>().unlockTutGadgets = true;
        }
    }

    public void ActivatePanel24()
    {
        if (panel24Activated == false)
        {
            ResetRallyCount();
            panel23.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel24.SetActiveRecursively(true);
            panel24Activated = true;
            tutorialAI.setNextShot(0);
            ActualEvent = 6;
        }
    }

    public void ActivatePanel25()
    {
        if (panel25Activated == false)
        {
            ResetRallyCount();
            panel24.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            panel25.SetActiveRecursively(true);
            panel25Activated = true;
            tutorialAI.setNextShot(0);
            // Panel 26 is deferred to the next MoveOn call.
            powerOK = true;
        }
    }

    public void ActivatePanel26()
    {
        if (panel26Activated == false)
        {
            // The last stage: it logs "Full", hides the power marker and, unlike most panels, does
            // not reset the rally count.
            flurryCenter.SaveTutorialAnalytics("Full");
            startDelay = true;
            powerMarker.SetActiveRecursively(false);
            panel25.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            senseiSmall.SetActiveRecursively(false);
            instantiateChao(panel26, "ChaoPromise");
            instantiateChao(panel27, "ChaoReady");
            panel26.SetActiveRecursively(true);
            panel26Activated = true;
        }
    }

    public void ActivatePanel28()
    {
        if (panel28Activated == false)
        {
            ResetRallyCount();
            instantiateChao(panel28, "ChaoGreetings");
            panel28.SetActiveRecursively(true);
            panel28Activated = true;
        }
    }

    public void LocalizePanel28Messages(string distance)
    {
        // "mid", "near" and "far" each map to a localization key; any other string keeps the
        // initial empty key before Localize runs.
        string localizeKey = System.String.Empty;

        switch(distance)
        {
            case "mid":
                localizeKey = "TutForceMid";
                break;

            case "near":
                localizeKey = "TutForceNear";
                break;

            case "far":
                localizeKey = "TutForceFar";
                break;
                
        }
        panel28Label.key = localizeKey;
        panel28Label.Localize();
        // Only the "near" text is rescaled, by its ScaleLabel component.
        if(distance == "near")
            panel28Label.gameObject.GetComponent<ScaleLabel>().GetScaleValueFromKey(panel28Label.gameObject);
    }

    public void ActivatePanel29()
    {
        if (panel29Activated == false)
        {
            // Restores the spin threshold saved in ActivatePanel07.
            GameObject.Find("Player1").GetComponent<MouseMovement>().minDistToSpinX = minDistToSpinXOrig;
            ResetRallyCount();
            panel10.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
            instantiateChao(panel29, "ChaoLob");
            panel29.SetActiveRecursively(true);
            panel29Activated = true;
        }
    }

    public void LocalizePanel29Message()
    {
        panel29Label.key = "TutLobHit";
        panel29Label.Localize();
    }

    public void LocalizePanel17Message()
    {
        panel17Label.key = "TutSmashGreat";
        panel17Label.Localize();
    }

    private void LetBallPass()
    {
        // Marks the ball as out, switches it to physics mode 2 and sets Estado to 5, the state
        // that Update watches.
        ball.isOut = true;
        ball.setMyPhysics(2);
        estados.Estado = 5;
    }

    /// <summary>
    /// Works only while startDelay is set. While GetTimer is above zero it passes Time.deltaTime to
    /// SetTimer. Once the timer reaches zero or below, it lets the ball pass, resets the timer and
    /// clears the flag.
    /// </summary>
    private void Delay()
    {
        if (startDelay)
        {
            if (gameState.GetTimer() > 0)
            {
                gameState.SetTimer(Time.deltaTime);
            }
            else if (gameState.GetTimer() <= 0)
            {
                LetBallPass();
                gameState.ResetTimer();
                startDelay = false;
            }
        }
    }

    public void FaultDelay()
    {
        // Starting the coroutine by its string name also lets StopCoroutine("Fault") cancel it.
        StartCoroutine("Fault");
    }

    IEnumerator Fault()
    {
        // After 2 s the ball gets its defaults back and the state returns to Estado 1 with turno
        // 1. The timer is reset and any pending delay is dropped.
        yield return new WaitForSeconds(2.0f);
        ball.restoreDefaults();
        estados.Estado = 1;
        estados.turno = 1;
        gameState.ResetTimer();
        startDelay = false;
    }

    public void ChangeRallyCount()
    {
        // Passes the new count to debugmostrar.mostrar.
        rally += 1;
        debugmostrar.mostrar(rally);
    }

    private void ResetRallyCount()
    {
        rally = 0;
    }

    /// <summary>
    /// Called by name from the iTween shake in ActivatePanel07, with 2 as the value.
    /// </summary>
    private void ChangeEvent(int newEvent)
    {
        actualEvent = newEvent;
    }

    private void ChangeToLob()
    {
        // The ball child "Hija" is told tutorialHit 2 and the AI is given shot 2 for the lob
        // stage, with event 4.
        GameObject.Find("Hija").GetComponent<BallChild>().tutorialHit = 2;
        tutorialAI.setNextShot(2);
        ActualEvent = 4;
        lobActive = true;
    }

    private void ChangeToFocus()
    {
        // tutorialHit 1 and AI shot 4 set up the focus stage, with event 3.
        GameObject.Find("Hija").GetComponent<BallChild>().tutorialHit = 1;
        tutorialAI.setNextShot(4);
        ActualEvent = 3;
        focusActive = true;
    }
    
    //Change at new start to show powers tutorial
    public void ChangeToIntro()
    {
        // Puts the game into Estado 5, the same state that LetBallPass uses.
        estados.Estado = 5;

    }

    //Blocks scoreboard activation
    public void IlegalBounce()
    {
        // The illegal-bounce UI appears only when the ball is at a positive z.
        if(ball.transform.position.z > 0.0f)
        {
            gameStateUI.ActivateIllegalBounceUI();
        }
    }

    //Blocks scoreboard activation
    public void Net()
    {
        // The net UI appears only when the last bounce was at z exactly 0 and turno is 2.
        if(ball.lastBouncePoint.z == 0.0f && estados.turno == 2)
        {
            gameStateUI.ActivateNetUI();
        }
    }

    //Blocks scoreboard activation
    public void Obstruction()
    {
        if (estados.turno == 1)
        {
            gameStateUI.ActivateObstructionUI();
        }
    }

    //Blocks scoreboard activation
    public void Out()
    {
        // Every branch, including the final else, calls ActivateOutUI, so the out message appears
        // for any bounce point and turn.
        if (ball.lastBouncePoint.z < -0.01f)
        {
            gameStateUI.ActivateOutUI();
        }

        else if (ball.lastBouncePoint.z > 0.01f)
        {
            gameStateUI.ActivateOutUI();
        }

        else if (ball.lastBouncePoint.z == 0.0f && estados.turno == 2)
        {
            gameStateUI.ActivateOutUI();
        }
        else
            gameStateUI.ActivateOutUI();
    }

    //Las funciones que empiezan con activate son llamadas por el chao en el UnityEvent 
    public void activateDireccionPanel()
    {
        // Does the same as MoveOn's rally branch but without needing a counted rally.
        ActivatePanel04();
        rallyOK = true;
        ResetRallyCount();
        tutorialAI.activatePanel = false;
        tutorialAI.letItPass = false;
    }

    public void activateFuerzaPanel()
    {
        // Opens the force panel 28 and hides the anchors of panels 02 and 05 along with the small
        // sensei.
        ActivatePanel28();
        panel02.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        panel05.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        senseiSmall.SetActiveRecursively(false);
    }

    public void acitavteSpinPanel()
    {
        // Opens panel 07 and hides the panel 28 messages. Clearing directionOK keeps a later
        // MoveOn from taking the direction branch.
        ActivatePanel07();
        ResetRallyCount();
        panel28Messages.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        senseiSmall.SetActiveRecursively(false);
        directionOK = false;
    }

    public void activatePlayerLobPanel()
    {
        // Opens panel 29, which also restores the spin threshold, and hides panel 09 and the small
        // sensei.
        ActivatePanel29();
        panel09.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        senseiSmall.SetActiveRecursively(false);
    }

    public void activateFocusPanel()
    {
        // Opens panel 11, which starts the focus timer, and hides the panel 29 messages.
        ActivatePanel11();
        panel29Messages.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        senseiSmall.SetActiveRecursively(false);
    }

    public void activateCpuLobPanel()
    {
        ActivatePanel16();
        // Clearing focusOK keeps a later MoveOn from taking the focus branch.
        focusOK = false;
    }

    public void activatePowerPanel()
    {
        ActivatePanel19();
        // Opens the energy panel 19 and hides panels 02, 15 and 17, which may still be visible on
        // this path.
        panel02.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        panel15.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        panel17.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
    }

    public void activateGadgetPanel()
    {
        // Hides panel 02 before the gadget panel 21 opens.
        panel02.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        ActivatePanel21();
    }

    public void activateEndPanel()
    {
        // Hides panel 24 before the closing panel 26 opens.
        panel24.transform.FindChild("Anchor").gameObject.SetActiveRecursively(false);
        ActivatePanel26();
    }

    //Dinamicamente asigna un Chao al panel recibido por parámetro
    public void instantiateChao(GameObject panel, string chaoName)
    {
        // Loads the prefab "TutorialChao/" plus the name from Resources; if no prefab has that
        // name, Load returns null and Instantiate fails.
        GameObject chao = (GameObject)Object.Instantiate(Resources.Load("TutorialChao/" + chaoName, typeof(GameObject)));
        // Setting the parent keeps the world position, so the local position and scale are reset
        // to put the chao at the window's origin at unit scale.
        chao.transform.parent = panel.transform.FindChild("Window");
        chao.transform.localPosition = new Vector3(0, 0, 0);
        chao.transform.localScale = new Vector3(1, 1, 1);
    }

    public void HideHitsLabel()
    {
        // Plays the iTweenEvent named "Sale" on the hits label; ShowHitsLabel plays "Entra".
        iTweenEvent.GetEvent(hitsLabelObject, "Sale").Play();
    }

    public void ShowHitsLabel()
    {
        iTweenEvent.GetEvent(hitsLabelObject, "Entra").Play();
    }

    public void ChangeRemainingHits()
    {
        // The counter can go below zero, but the label is clamped. For example, 1 becomes 0 and
        // shows "0"; the next call makes -1 and still shows "0".
        remainingHitsRally--;
        if(remainingHitsRally >= 0)
        {
            remainingHits.text = remainingHitsRally.ToString();
        }

        else
        {
            remainingHits.text = 0.ToString();
        }
    }

    public void SetHitRally(int hits)
    {
        // Sets the counter and updates the label right away, so the label shows the new total
        // before any hit is counted.
        remainingHitsRally = hits;
        remainingHits.text = remainingHitsRally.ToString();
    }
}
