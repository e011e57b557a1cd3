/*
 * Turns trigger contacts of a ball's child collider into rally rules: hits, table bounces, net,
 * out-of-area and floor contacts, each chosen by the other collider's name. Results are written
 * onto the parent BallMovWithWaypoint (isOut, isTableTouch, lastBouncePoint, physics mode) and
 * reported to the scoring component for the game type read in Awake: PuntosScript, PuntosSurvival,
 * TutorialUI/TutorialState, and netSync in online matches. padre.isOut is the shared guard that
 * stops a rally from being scored twice. Start must run before any trigger, because it caches the
 * stage sounds, BonusUI and ExtensionFX. The class also holds superpower flags for the parent and
 * an online disconnect countdown.
 */
using UnityEngine;
using System.Collections;



public class BallChild : MonoBehaviour
{
    public BallMovWithWaypoint padre; //referencia a su padre
    public int tutorialHit;

    private StageScript Stage;
    private AudioClip FloorBounce;
    private AudioClip TableBounce;
    private AudioClip Net;
    public AudioClip LightExtensionBounce;
    /// <summary>
    /// Read for Estado and turno; turno 1 or 2 decides which sign of z counts as the correct side
    /// for a bounce.
    /// </summary>
    public Estados Control;
    bool isFireShot;
    bool isSuperSmashShot;
    bool isSuperSpinShot;
    /// <summary>
    /// Cleared through setSuperCampeones whenever an out, normal point or floor contact ends the
    /// rally outside online play.
    /// </summary>
    public bool isSuperCampeones;
    bool isMultiBall;
    public bool isIceShot;
    Transform padreTransform;
    GameType currentGame;
    /// <summary>
    /// Set only by the online illegal-bounce branch and cleared by the tutorial panel step; exposed
    /// through IsTableHit.
    /// </summary>
    bool isTableHit;
    bool isReticulaActive;
    bool tutorialPanelActivated;
    bool tutorialFocusActivated;
    bool tutorialLobActivated;
    bool tutorialPowerActivated;
    private TutorialUI tutorialUI;
    private TutorialState tutorialState;
    /// <summary>
    /// Outside online play these two flags stop repeated hit triggers from the same side; every
    /// point-ending branch clears both.
    /// </summary>
    bool player1Hit;
    bool player2Hit;
    bool isPaused;
    BonusUI bonus;
    /// <summary>
    /// Set on the first light-extension bounce so its effect plays once; this class never clears
    /// it.
    /// </summary>
    public bool rebote;


    /// <summary>
    /// Looked up only outside survival; holds the ring effect shown on a light-extension bounce.
    /// </summary>
    GameObject ExtensionFX;

    

    void Awake()
    {
        // The game type drives every scoring branch below. Tutorial components are looked up only
        // in tutorial mode, so tutorialUI and tutorialState stay null in other modes.
        currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
        if (currentGame == GameType.tutorial)
        {
            tutorialUI = GameObject.Find("GameState").GetComponent<TutorialUI>();
            tutorialState = GameObject.Find("GameState").GetComponent<TutorialState>();
        }
    }

    //asigna todo lo necesario para reconocer el tipo de juego
    void Start()
    {
        // Start relies on scene objects named Stage and GameState; the Net clip is later played
        // through the net's own AudioSource.
        Stage = GameObject.Find("Stage").GetComponent<StageScript>();
        FloorBounce = Stage.FloorBounce;
        TableBounce = Stage.TableBounce;
        Net = Stage.Net;
        padreTransform = padre.transform;
        isReticulaActive = false;
        player1Hit = false;
        bonus = GameObject.Find("GameState").GetComponent<BonusUI>();

        //Si no estás en el juego survival asigna lo siguiente (si no no, porque no hay IlegalBounce u otros efectos en Survival)

        if (currentGame != GameType.survival)
        {
            ExtensionFX = GameObject.FindGameObjectWithTag("ExtensionFX");
        }

    }

    /// <summary>
    /// Runs after an illegal bounce in the tutorial. It shows the illegal-bounce message after one
    /// second, then after another second returns to state 1, turn 1 and restores the parent's
    /// defaults. It is started by its name, so renaming it breaks the StartCoroutine call.
    /// </summary>
    IEnumerator TutorialWait()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("GameState").GetComponent<TutorialUI>().IlegalBounce();
        yield return new WaitForSeconds(1f);
        Control.Estado = 1;
        Control.turno = 1;
        padre.restoreDefaults();
    }

    /// <summary>
    /// Same reset as TutorialWait after one second, without a message, because the net branch shows
    /// its own Net message first.
    /// </summary>
    IEnumerator TutorialNetWait()
    {
        yield return new WaitForSeconds(1f);
        Control.Estado = 1;
        Control.turno = 1;
        padre.restoreDefaults();
    }


    /// <summary>
    /// iTween calls this by name through oncomplete on this GameObject when the ring scale tween
    /// ends, hiding the effect again.
    /// </summary>
    void DeactivateExtensionFX()
    {
        ExtensionFX.SetActiveRecursively(false);
    }

    //////////////////////trigger de la pelota//////////////////////
    void OnTriggerEnter(Collider other)
    {
        // Contacts are handled only in state 3 and while not paused; in every other state all
        // triggers are ignored.
        if (Control.Estado == 3 && !isPaused)
        {

            //Tutorial
            if (currentGame == GameType.tutorial && !tutorialPanelActivated && tutorialUI.ActualEvent == TutorialDialogs.missile)
            {
                // Opens tutorial panel 03 once, on the first contact during the missile step; the
                // flag stops later contacts from reopening it.
                tutorialUI.ActivatePanel03();
                tutorialPanelActivated = true;
                isTableHit = false;
            }


            // Side limits end the rally and are skipped while a super campeones hit is in
            // progress.
            if (!padre.hittingSuperCampeones)
            {
                if (other.name == "PlayerLimit" || other.name == "OponentLimit")
                {
                    debugmostrar.mostrar("Caso player limit y opponent limit de ballchild.");
                    // Physics mode 1 is set with isOut on every point-ending path. Online, only
                    // the side whose turno is 1 sends the point through netSync.
                    padre.isOut = true;
                    padre.setMyPhysics(1);
                    if (currentGame == GameType.onlinematch && Control.turno == 1)
                    {
                        debugmostrar.mostrar("cante punto local y voy a enviar");
                        padre.netSync.normalPointSendNoHit();
                    }
                    if (currentGame == GameType.tutorial)
                    {
                        tutorialState.reportRallyEnd();
                    }
                }
            }


            if (currentGame == GameType.onlinematch)
            {
                if (other.name == "Player1")
                {
                    // With multi ball, only the collider of the ball that BallCloneScript marks as
                    // real clears isTableTouch. That is the Hija child when WhoIsReal() is true,
                    // or the clone whose index realBall() returns: 1 for BallClone2, 0 for
                    // BallClone.
                    if (padre.isMultiBall)
                    {
                        if (padre.myClone.GetComponent<BallCloneScript>().WhoIsReal() && this.name == "Hija"||
                            (padre.myClone.GetComponent<BallCloneScript>().realBall() == 1 && this.transform.parent.name == "BallClone2")||
                            (padre.myClone.GetComponent<BallCloneScript>().realBall() == 0 && this.transform.parent.name == "BallClone"))
                        {
                            //si esto es la real entonces soy yo y tengo que desactivar el isTableTouch
                            debugmostrar.mostrar("I hit the ball so I make isTableTouch false");
                            padre.isTableTouch = false;
                        }
                    }
                    else
                    {
                        if (padre.transform.position.z > 0)
                        {
                            //si el trigger fue detectado del lado del personaje contrario entonces este
                            //fue el que la golpeo, y aquí
                            //tengo que desactivar el isTableTouch
                            debugmostrar.mostrar("I hit the ball so I make isTableTouch false");
                            padre.isTableTouch = false;
                        }
                    }

                }
                
            }
            else
            {
                // A Pared or Player2 contact counts like Player2. The side is taken from the
                // parent's z, not from the collider: z>0 records player1Hit and z<0 records
                // player2Hit, and the other flag is cleared. For example, a Player1 contact at z=2
                // sets player1Hit, so further Player1 contacts are ignored until a hit on the
                // other side or a point clears it. At exactly z=0 nothing is recorded. Each
                // accepted hit clears isTableTouch, which the OutsideArea test relies on.
                if (((other.name == "Player1") && !player1Hit) || ((other.name == "Pared" || other.name == "Player2") && !player2Hit))
                {
                    if (padre.transform.position.z > 0) //si la pelota está de nuestro lado asumimos que del lado del otro player hubo toque
                    {
                        player1Hit = true;
                        padre.isTableTouch = false;
                        player2Hit = false;
                    }
                    else if (padre.transform.position.z < 0) //lo mismo de arriba pero si está de nuestro lado asumimos que del lado del otro player no hubo toque
                    {
                        player2Hit = true;
                        padre.isTableTouch = false;
                        player1Hit = false;
                    }
                }
            }
            
            

            //trigger que detecta si la pelota sale del área de juego horizontalmente y se la anota al jugador que falló.
            if (other.name == "OutsideArea" && !padre.isTableTouch && !padre.isObstruct && !padre.hittingSuperCampeones && this.name == "Hija")
            {
                // This branch handles a ball leaving the area with isTableTouch false, so no legal
                // bounce since the last hit. Only the Hija child scores, and the isOut check keeps
                // it to one point per rally.
                if (!padre.isOut)
                {
                    Debug.Log("OutsideArea, Caso out point de ball child1. " + transform.parent.name);
                    // Active abilities are cleared before scoring: stealth is switched off through
                    // the parent, while teleport and deflection are just reset to none.
                    if(currentGame != GameType.onlinematch)padre.deactivateSuperCampeonesUI();
                    if (padre.padAbilityShot == PaddleAbility.stealth) padre.deactivateStealthShot();
                    if (padre.padAbilityShot == PaddleAbility.teleport || padre.padAbilityShot == PaddleAbility.deflection) padre.padAbilityShot = PaddleAbility.none;

                    setSuperCampeones(false);
                    // Tournament and split score this as an out through PuntosScript.outPoint.
                    if (currentGame == GameType.tournament || currentGame == GameType.split)
                    {
                        padre.isOut = true;
                        padre.setMyPhysics(1);
                        player1Hit = false;
                        player2Hit = false;
                        GameObject.Find("GameState").GetComponent<PuntosScript>().outPoint();

                    }
                    if (currentGame == GameType.survival)
                    {
                        
                        padre.setMyPhysics(1);
                        player1Hit = false;
                        player2Hit = false;
                        if (!padre.isOut)
                        {
                            GameObject.Find("GameState").GetComponent<PuntosSurvival>().OutPointSurvival();
                            padre.isOut = true;
                        }
                       
                        
                    }

                    if (currentGame == GameType.tutorial)
                    {
                        padre.isOut = true;
                        padre.setMyPhysics(1);
                        player1Hit = false;
                        player2Hit = false;
                        tutorialState.reportRallyEnd();
                        GameObject.Find("GameState").GetComponent<TutorialUI>().Out();
                    }
                    // Online, only the peer whose turno is 2 scores the out and sends it with
                    // outSendHit. With turno 1 this branch changes nothing on the parent.
                    if (currentGame == GameType.onlinematch && Control.turno == 2)
                    {
                        Debug.Log("OutsideArea, turno 2, punto por out");
                        padre.isOut = true;
                        padre.setMyPhysics(1);
                        GameObject.Find("GameState").GetComponent<PuntosScript>().outPoint();
                        padre.netSync.outSendHit();
                    }
                }
            }

            

            else if (other.name == "OutsideArea" && padre.willBounceOnTable && !padre.isObstruct && !padre.hittingSuperCampeones && this.name == "Hija")
            {
                // Reached only when the first OutsideArea test fails, for example after a legal
                // bounce set isTableTouch, while the trajectory is still flagged as bouncing on
                // the table. It is scored as a normal point instead of an out.
                Debug.Log("OutsideArea BallChild, normal point. Entro en la condicion del ball child de la OutsideArea");
                if (!padre.isOut)
                {
                    padre.isOut = true;
                    padre.setMyPhysics(1);
                    if (currentGame != GameType.onlinematch)padre.deactivateSuperCampeonesUI();
                    setSuperCampeones(false);
                    debugmostrar.mostrar("Caso Normal Point de ball child2.");

                    player1Hit = false;
                    player2Hit = false;
                    // normalPoint runs in tournament and split, and online only when turno is 1,
                    // which also sends it through netSync. Survival and tutorial react only when
                    // turno is 2.
                    if (currentGame == GameType.tournament || (currentGame == GameType.onlinematch && Control.turno == 1) || currentGame == GameType.split)
                    {
                        GameObject.Find("GameState").GetComponent<PuntosScript>().normalPoint();
                        if (currentGame == GameType.onlinematch)
                        {
                            Debug.Log("OutsideArea BallChild, normal point, turno 1, cante punto local y voy a enviar");
                            padre.netSync.normalPointSendNoHit();
                        }
                    }
                        
                    if (Control.turno == 2 && currentGame == GameType.survival)
                    {
                        GameObject.Find("GameState").GetComponent<PuntosSurvival>().OutPointSurvival();
                    }

                    if (Control.turno == 2 && currentGame == GameType.tutorial)
                    {
                        GameObject.Find("GameState").GetComponent<TutorialUI>().Out();
                    }
                }
            }

            //Si hubo NET
            else if (other.name == "Net" && !padre.isMultiBall && !padre.isSuperCampeones && this.name == "Hija" && !padre.isObstruct && !padre.wasTargetShot && !padre.isNetPass)
            {
                // The net branch skips multi ball, super campeones, obstructed, target-shot and
                // net-pass balls. Below y 1.3 the ball counts as hitting the net, and the net
                // sound and physics mode 3 apply outside survival, or in survival only when turno
                // is 2.
                if (padre.transform.position.y < 1.3f)//esta es la parte central de la red
                {

                    // tutorial logic
                    if (currentGame == GameType.tutorial)
                    {
                        tutorialState.reportRallyEnd();
                    }

                    // surv logic
                    if (currentGame != GameType.survival)
                    {
                        padre.setMyPhysics(3);
                        other.GetComponent<AudioSource>().PlayOneShot(Net);
                    }
                    else if (Control.turno == 2)
                    {
                        padre.setMyPhysics(3);
                        other.GetComponent<AudioSource>().PlayOneShot(Net);
                    }
                    debugmostrar.mostrar("Entro en el caso de net del ballchild");

                    // Reset de superpoderes por NET
                    if (padre.isMultiBall)
                    {
                        padre.deactivateMultiBall();
                    }

                    // Scoring happens only while the ball is not yet out. Online, the point and
                    // the NetHit message are issued whatever the turno.
                    if (!padre.isOut)
                    {
                        player1Hit = false;
                        player2Hit = false;
                        if (currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split)
                        {
                            padre.isOut = true;
                            GameObject.Find("GameState").GetComponent<PuntosScript>().netPoint();
                            if (currentGame == GameType.onlinematch)
                            {
                                padre.netSync.NetHit();
                            }
                        }

                        if (currentGame == GameType.survival && Control.turno == 2)
                        {
                            padre.isOut = true;
                            GameObject.Find("GameState").GetComponent<PuntosSurvival>().NetPointSurvival();
                        }
                        
                        if (currentGame == GameType.tutorial)
                        {
                            padre.isOut = true;
                            GameObject.Find("GameState").GetComponent<TutorialUI>().Net();
                            // The tutorial resets play one second later through TutorialNetWait,
                            // started by name.
                            StartCoroutine("TutorialNetWait");
                        }
                    }
                }
            }

            // Table handling runs only on a child whose parent is named Ball, so children of
            // BallClone and BallClone2 skip it.
            if (this.transform.parent.name == "Ball")
            {
                //Si toca la pelota la mesa o los bloques Box093 y Box094 (los que cubren la zona del centro cercana a la red)
                if (other.name == "TriggerTable" ||  other.name == "Box093" || other.name == "Box094")
                {
                    debugmostrar.mostrar("se hizo trigger con la mesa en la pos: z="+this.transform.position.z+" . pos x:"+this.transform.position.x);
                    if(currentGame == GameType.tutorial) 
                    {
                        GameObject.Find("GameState").GetComponent<TutorialState>().reportBallBounce();
                    }

                    // Ability effects fire on table contact. Online they apply only for turno 1
                    // with z >= 0 or turno 2 with z <= 0.
                    if (currentGame != GameType.onlinematch ||
                        (currentGame == GameType.onlinematch && Control.turno == 1 && this.transform.position.z >= 0) ||
                        (currentGame == GameType.onlinematch && Control.turno == 2 && this.transform.position.z <= 0))
                    {
                        if (padre.padAbilityShot == PaddleAbility.stealth)
                        {
                            debugmostrar.mostrar("Desactivo Stealth");
                            padre.deactivateStealthShot();
                        }
                        else if (padre.padAbilityShot == PaddleAbility.teleport)
                        {
                            debugmostrar.mostrar("---------------Activo Teleport");
                            padre.activateTeleportShot();
                        }
                        else if (padre.padAbilityShot == PaddleAbility.deflection)
                        {
                            debugmostrar.mostrar("Activo Deflect");
                            padre.ActivateDeflectFX();
                        }
                    }

                    // On multi ball, a table contact by the Hija child removes the clone still in
                    // the air.
                    if (this.name == "Hija" && padre.isMultiBall)
                    {
                        padre.deactivateCloneOnAir();
                    }

                    //si el padre es la pelota 
                    if (this.transform.parent.name == "Ball" && !padre.getIsServe())
                    {
                        // si la pelota rebotó dos veces en un mismo lado
                        if ((Control.turno == 1 && padre.lastBouncePoint.z > 0) || (Control.turno == 2 && padre.lastBouncePoint.z < 0))
                        {
                            // Skipped after a light-extension hit and for the Box093/Box094
                            // triggers. Online play only logs the double bounce.
                            if (!padre.lightextensionhitted && other.name == "TriggerTable")
                            {
                                if (currentGame != GameType.onlinematch)
                                {
                                    debugmostrar.mostrar("Reboto 2 veces en la mesa:" + padre.Control.turno + " Estado is:" + padre.Control.Estado + " LBP.z:" + padre.lastBouncePoint.z);
                                    if (currentGame == GameType.tournament || currentGame == GameType.split)
                                    {
                                        player1Hit = false;
                                        player2Hit = false;
                                        GameObject.Find("GameState").GetComponent<PuntosScript>().normalPoint();
                                    }
                                    if (currentGame == GameType.survival)
                                    {
                                        GameObject.Find("GameState").GetComponent<PuntosSurvival>().IlegalBouncePointSurvival();
                                    }
                                    padre.isOut = true;
                                    padre.setMyPhysics(1);

                                    //tutorial
                                    if (currentGame == GameType.tutorial)
                                    {
                                        GameObject.Find("GameState").GetComponent<TutorialUI>().IlegalBounce();
                                        padre.restoreDefaults();
                                        // The tutorial resets to state 1, turn 1 at once, without
                                        // the delay used for the wrong-side case.
                                        Control.Estado = 1;
                                        Control.turno = 1;
                                    }
                                }
                                else
                                {
                                    Debug.LogWarning("Reboto 2 veces en la mesa:" + padre.Control.turno + " Estado is:" + padre.Control.Estado + " LBP.z:" + padre.lastBouncePoint.z+"pero estamos en online =D");
                                }
                            }
                        }
                    }

                    // Si el rebote ocurrió en el lado erroneo
                    if (((Control.turno == 1 && padre.transform.position.z < 0 && !padre.getIsServe()) ||
                        (Control.turno == 2 && padre.transform.position.z > 0 && !padre.getIsServe())) &&
                        !padre.isOut && !padre.isObstruct && this.transform.parent.name == "Ball")
                    {
                        // Wrong side means turno 1 bouncing at z<0 or turno 2 at z>0, outside a
                        // serve and while the ball is live. Box093/Box094 contacts never score
                        // here. Online, only turno 2 with z>0 scores the illegal bounce, sends it
                        // with IllegalBounceSendHit and sets isTableHit.
                        debugmostrar.mostrar("// Si el impacto ocurrio del lado de la cancha incorrecto de acuerdo con el turno y la pelota sigue en juego.");
                        if (currentGame == GameType.onlinematch && Control.turno == 2 && padre.transform.position.z > 0 && (other.name != "Box093" && other.name != "Box094"))
                        {
                            isTableHit = true;
                            debugmostrar.mostrar("Entro en el caso normal del illegal bounce. turno is:" + padre.Control.turno + " Estado is:" + padre.Control.Estado + " LBP.z:" + padre.lastBouncePoint.z);
                            player1Hit = false;
                            player2Hit = false;
                            GameObject.Find("GameState").GetComponent<PuntosScript>().ilegalBouncePoint();


                            padre.netSync.IllegalBounceSendHit();
                            padre.isOut = true;
                            padre.setMyPhysics(1);
                        }

                        else if(currentGame != GameType.onlinematch && (other.name != "Box093" && other.name != "Box094"))
                        {
                            debugmostrar.mostrar("Illegal bounce ISSERVE IS FALSE");
                            player1Hit = false;
                            player2Hit = false;
                            if (currentGame == GameType.tournament || currentGame == GameType.split)
                            {
                                GameObject.Find("GameState").GetComponent<PuntosScript>().ilegalBouncePoint();
                            }
                            if (currentGame == GameType.survival)
                            {
                                GameObject.Find("GameState").GetComponent<PuntosSurvival>().IlegalBouncePointSurvival();
                            }

                            padre.isOut = true;
                            // isPupusito keeps the current physics mode, although isOut is still
                            // set.
                            if (!padre.isPupusito)padre.setMyPhysics(1);
                            

                            ////activar tutorial event
                            if (currentGame == GameType.tutorial)
                            {
                                // In the tutorial the reset is delayed through TutorialWait,
                                // started by name.
                                StartCoroutine("TutorialWait");
                            }
                        }
                    }
                    else //rebote del lado correcto de la cancha de pingpong en el turno asocioados a cada player
                    {
                        // Reached on the correct side, during a serve, or when the ball is already
                        // out or obstructed; it acts only while the ball is not out.
                        debugmostrar.mostrar("El rebote es legal: padre.isOut = " + padre.isOut);
                        if (!padre.isOut)
                        {
                            debugmostrar.mostrar("La pelota reboto en la posicion: z=" + padre.lastBouncePoint + " is on the table:"+ padre.isOnTheTable(padre.transform.position)+" isServe: "+padre.getIsServe()+ "(Caso legal bounce de ball child).");
                            //activamos la reticula en este punto si está en la mesa
                            if(padre.willBounceOnTable)
                            {
                                // The reticula is activated only when the trajectory is flagged to
                                // bounce on the table.
                                padre.activateReticula();
                                isReticulaActive = true;
                                //esto lo hicimos para que el caso del saque no tenga la bola picada guardada pues debe picar después de haber sacado
                                if (!padre.getIsServe())
                                {
                                    debugmostrar.mostrar("pica en el golpe normal");
                                    padre.lastBouncePoint = padre.transform.position;
                                    padre.isTableTouch = true;
                                }
                                else
                                {
                                    // During a serve the bounce is stored only for turno 1 with
                                    // z>0 or turno 2 with z<0. Other serve bounces leave
                                    // lastBouncePoint and isTableTouch unchanged.
                                    if (padre.getIsServe() && padre.transform.position.z > 0 && Control.turno == 1)
                                    {
                                        debugmostrar.mostrar("pica bien el saque de player2");
                                        padre.lastBouncePoint = padre.transform.position;
                                        padre.isTableTouch = true;
                                    }
                                    if (padre.getIsServe() && padre.transform.position.z < 0 && Control.turno == 2)
                                    {
                                        debugmostrar.mostrar("pica bien el saque de player1");
                                        padre.lastBouncePoint = padre.transform.position;
                                        padre.isTableTouch = true;
                                    }
                                }

                                //En el survival esto sirve para desactivar el "Sensei" hasta que no se consuma un turno 
                                //si no le das lo pones en evento como no le pegaste

                                if (currentGame == GameType.survival && padre.getSenseiEvent())
                                {  
                                    // A pending sensei event turns this legal bounce into a miss:
                                    // the ball is marked out and SenseiMiss is reported.
                                    padre.isOut = true;
                                    GameObject.Find("GameState").GetComponent<PuntosSurvival>().SenseiMiss();
                                    padre.triggerSenseiEventTween();

                                }
                                
                                if(!rebote && padre.lightextensionhitted) //Coloque esta línea para que solo se ejecute el reboto especial una vez.
                                {
                                    rebote = true;

                                    //Efectos visuales y sonido
                                   
                                        PlayExtensionFXSound();
                                        // The ring is placed at this child's position and reset to
                                        // full opacity before the scale and fade tweens start.
                                        ExtensionFX.SetActiveRecursively(true);
                                        ExtensionFX.transform.position = this.transform.position;
                                        ExtensionFX.transform.FindChild("Ring").GetComponent<UITexture>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                                    
                                    iTween.ScaleFrom(ExtensionFX.transform.FindChild("Ring").gameObject, new Hashtable() {
                                        {"scale", new Vector3(0, 0, 0)},
                                        {"time", 1.0f},
                                        {"easetype", "easeOutExpo"},
                                        {"oncomplete", "DeactivateExtensionFX"},
                                        {"oncompletetarget", this.gameObject}
                                    });
                                    TweenColor.Begin(ExtensionFX.transform.FindChild("Ring").gameObject, 1f, new Color(1.0f, 1.0f, 1.0f, 0.0f));
                                    // The ring is mirrored on x when the bounce is at negative x,
                                    // and restored to normal scale otherwise.
                                    if (ExtensionFX.transform.position.x < 0)
                                    {
                                        ExtensionFX.transform.localScale = new Vector3(-1, 1, 1);
                                    }
                                    else ExtensionFX.transform.localScale = new Vector3(1, 1, 1);


                                    //bonus event
                                    if (Control.turno == 2)
                                    {
                                        bonus.bonusExtension();
                                    }
                                     else if (currentGame == GameType.split)
                                    {
                                        bonus.bonusExtensionP2();
                                    }

                                    // On this one bounce the light-extension clip replaces the
                                    // normal table sound.
                                    this.GetComponent<AudioSource>().clip = LightExtensionBounce;
                                    this.GetComponent<AudioSource>().Play();
                                }
                                else
                                {
                                    this.GetComponent<AudioSource>().clip = TableBounce;
                                    this.GetComponent<AudioSource>().Play();
                                }
                              
                                debugmostrar.mostrar("La pelota reboto en la posicion: z=" + padre.lastBouncePoint + "(Caso legal bounce de ball child)." + "La trayectoria rebota?:" + padre.willBounceOnTable);
                            }
                            else if(this.transform.parent.name == "Ball" && !padre.isSuperCampeones)
                            {
                                // With lastBouncePoint zeroed, neither z>0 nor z<0 holds in the
                                // double-bounce check, so the next table contact is not taken as a
                                // second bounce.
                                debugmostrar.mostrar("va a ser out");
                                //Si no va a rebotar en la mesa entonces resetea el valor del ultimo rebote en la mesa a 0 
                                padre.lastBouncePoint = new Vector3(0f, 0f, 0f);
                            }
                        }
                        
                    }
                }

            }

            //Floor
            if (other.name == "TriggerFloor" && !padre.hittingSuperCampeones)
            {
                Debug.Log("TriggerFloor Ballchild, Entro en el caso del piso del ballchild");
                if (currentGame == GameType.onlinematch)
                {
                    // Online, a floor contact starts the 25-second countdown run from Update;
                    // ResetDisconnectTimer stops it.
                    ActivateDisconnectTimer();
                }
                this.GetComponent<AudioSource>().clip = TableBounce;
                this.GetComponent<AudioSource>().Play();
                padre.isFloorTouch = true;
                if (currentGame == GameType.tutorial)
                {
                    Control.Estado = 1;
                    Control.turno = 1;
                    padre.restoreDefaults();
                }
                // These checks query the first BallChild that GetComponentInChildren finds under
                // the parent, which can be a different child than this one.
                if (padre.GetComponentInChildren<BallChild>().getSuperSmashShot())//esto fue puesto por una respuesta del ball child, aqui está correcto el le mando al padre que desactive el superpoder y te desactivo a ti
                {
                    padre.deactivateSuperSmashShot();
                }
                if (padre.GetComponentInChildren<BallChild>().getSuperSpinShot())//esto fue puesto por una respuesta del ball child, aqui está correcto el le mando al padre que desactive el superpoder y te desactivo a ti
                {
                    padre.deactivateSuperSpinShot(SupeSpinAtr.none);
                }
                if (padre.GetComponentInChildren<BallChild>().getSuperCampeones() && currentGame != GameType.onlinematch)
                {
                    padre.deactivateSuperCampeones();
                    padre.deactivateSuperCampeonesUI();
                    setSuperCampeones(false);
                }
                // Floor contacts score only in tournament and survival.
                if (currentGame == GameType.tournament)
                {
                    GameObject.Find("GameState").GetComponent<PuntosScript>().normalPoint();
                }
                if (currentGame == GameType.survival)
                {
                    GameObject.Find("GameState").GetComponent<PuntosSurvival>().NormalPointSurvival();
                }
                
            }

        }
    }

    public void setFireShot()
    {
        isFireShot = true;
    }

    public void setIceShot()
    {
        isIceShot = true;
    }

    /// <summary>
    /// Read-once: returns true a single time after setIceShot and clears the flag, so a second call
    /// returns false until it is set again.
    /// </summary>
    public bool getIceShot()
    {
        if (isIceShot)
        {
            isIceShot = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Read-once like getIceShot: setFireShot, then getFireShot gives true, and the next call gives
    /// false.
    /// </summary>
    public bool getFireShot()
    {
        if (isFireShot)
        {
            isFireShot = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Plain flag accessors; the floor branch reads them to tell the parent which superpowers to
    /// switch off.
    /// </summary>
    public void setSuperSmashShot(bool activar)
    {
        isSuperSmashShot = activar;
    }

    public bool getSuperSmashShot()
    {
        return isSuperSmashShot;
    }

    public void setMultiBall(bool activar)
    {
        isMultiBall = activar;
    }

    public bool getMultiBall()
    {
        return isMultiBall;
    }

    public void setSuperSpinShot(bool activar)
    {
        isSuperSpinShot = activar;

    }

    public bool getSuperSpinShot()
    {
        return isSuperSpinShot;
    }

    public void setSuperCampeones(bool activar)
    {
        isSuperCampeones = activar;

    }

    public bool getSuperCampeones()
    {
        debugmostrar.mostrar("ES SUPER CAMPEONES :" + isSuperCampeones);
        return isSuperCampeones;
    }

    /// <summary>
    /// Only hit values 1 and 2 are reported as focus hits; any other value is ignored.
    /// </summary>
    public void ActivateTutorialEvent(int hit)
    {
        if (hit == 1 || hit == 2)
        {
            GameObject.Find("GameState").GetComponent<TutorialState>().reportFocusHit();
        }
    }

    public bool IsTableHit
    {
        get { return isTableHit; }
        set { isTableHit = value; }
    }

    /// <summary>
    /// Plays through the AudioSource of the scene object named Net.
    /// </summary>
    public void playNetSound()
    {
        GameObject.Find("Net").GetComponent<AudioSource>().PlayOneShot(Net);
    }

    /// <summary>
    /// While paused, OnTriggerEnter ignores every contact.
    /// </summary>
    public void Pause()
    {
        isPaused = true;
    }

    public void Resume()
    {
        isPaused = false;
    }

    //Coroutine que espera el tiempo indicado para lanzar la animación de la bola pasa red
    //y activa el shockwave de la red
    public IEnumerator setNetPassAnimation(float delay)
    {
        // Must be run with StartCoroutine. After the delay it fires the shockwave and net sound,
        // plays the net animation only if the parent allows it, and in survival reports the pass
        // to MissionCenter.
        yield return new WaitForSeconds(delay);
        padre.activateNetShockwave();
        GameObject.Find("Net").GetComponent<AudioSource>().PlayOneShot(Net);
        if (padre.GetAnimateInNetPass())
        {
            padre.SetTriggerNetAnimation(true);
        }
        if (currentGame == GameType.survival)
        {
            GameObject.Find("GameState").GetComponent<MissionCenter>().ReportNetPass();
        }
    }

    void PlayExtensionFXSound()
    {
        // Spawns the ExtensionBounce prefab loaded from Resources; the spawned object is not kept.
        GameObject o = (GameObject)Instantiate(Resources.Load("Sound/ExtensionBounce", typeof(GameObject)));
    }

    /// <summary>
    /// Seconds left before the unstable-connection notice; 25 is also the value
    /// ResetDisconnectTimer restores.
    /// </summary>
    private float disconnectTimer = 25.0f;
    private bool activateDisconnectTimer = false;


    void Update()
    {
        if (activateDisconnectTimer)
        {
            DisconnectFromMatchTimer();
        }
    }

    private void DisconnectFromMatchTimer()
    {
        // Counts down by frame time. At zero or below it sends ShowInfoUnstableConnection to the
        // Connection object every frame until ResetDisconnectTimer runs. At 50 fps the 25 seconds
        // last about 1250 frames.
        if (disconnectTimer > 0) { disconnectTimer -= Time.deltaTime; }
        else if (disconnectTimer <= 0)
        {
            GameObject.Find("Connection").SendMessage("ShowInfoUnstableConnection");
        }
    }

    private void ActivateDisconnectTimer()
    {
        Debug.Log("Timer para desconexion activado");
        activateDisconnectTimer = true;
    }

    public void ResetDisconnectTimer()
    {
        Debug.Log("Timer para desconexion desactivado");
        activateDisconnectTimer = false;
        disconnectTimer = 25.0f;
    }
}
