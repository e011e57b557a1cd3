/*
 * Runs one gadget power-up button. A wheel rolls to pick a power, or a power is loaded from the
 * stash, and then the player confirms it with a click or the Space key. The matching game effect
 * is then applied. The field power carries the choice through every step: -1 means none, and 21 to
 * 24 and 30 are the five powers. Rolling, confirming, revealing and exiting are chained through
 * iTween completion callbacks and named iTween events, so the order of those callbacks decides the
 * state. Using the bomb re-arms the same button as the detonator, and a second confirmation fires
 * it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GadgetButton : MonoBehaviour 
{
    /// <summary>
    /// Wheel whose x rotation shows the selected power. Its named iTween events and its RotateTo
    /// completions drive the button's reveal and exit.
    /// </summary>
    public GameObject ruleta; 
    /// <summary>
    /// Button graphic for the current power, which the activate and exit methods show, scale up and
    /// scale out. OnEnable resets it to ButtonShrink, so it refers to a button before any power is
    /// chosen.
    /// </summary>
    GameObject ButtonColor;

    public GameObject CirculoAfuera, CirculoAdentro, Ring;
    
    public GameObject ButtonFire, ButtonBig, ButtonIce, ButtonShrink, ButtonDetonator; 

    public GameObject MultiballIndicator;

    BallMovWithWaypoint pelota;
	
	public PlayerState player1;
	public MouseMovement player1movement;

    public GameObject PowerParent;
  
    public GameObject audioTarget;

    /// <summary>
    /// Set by ActivatePower, and by Disable when it re-arms the button as the detonator. Cleared
    /// only in OnDisable.
    /// </summary>
    public bool powerIsBeingActivate;
    public StashButton StashBoton;
    
    /// <summary>
    /// Lets the tick sound play once per trigger entry. OnTriggerExit clears it, so a later entry
    /// can tick again.
    /// </summary>
    bool Soundplayed;
    
    /// <summary>
    /// True once the wheel has settled on a power. Only ActivateButton and ActivateButtonFast set
    /// it, and OnEnable clears it. SelectPowerToActivate branches on it.
    /// </summary>
    bool ruletaFinished;

    /// <summary>
    /// Set when the bomb is used, so that Disable re-arms this button as the detonator instead of
    /// hiding it. A detonation, Disable and lostPoint clear it.
    /// </summary>
    public bool detonatorActive;
    public bool isPlayer2;
    
    public AudioClip SoundTac, SoundSelec;   

    SurvivalUI estado;
    GameType currentGame;


    public bool initFromStash;
    /// <summary>
    /// Gate for the Space key. Update clears it before each selection, so one press confirms only
    /// once. OnEnable and the bomb branches set it again.
    /// </summary>
    bool acceptKeyboardInputs;
    string currmission1;
    string currmission2;
    string currmission3;
    bool listenForShrinkUse; 
    bool listenForBigUse;

    /// <summary>
    /// Selected power: -1 none, 21 bomb, 22 extension, 23 refill, 24 multiball, 30 detonator,
    /// following the name mapping in ActivateButtonFromStash.
    /// </summary>
    public int power;
    BonusUI bonus;
    PuntosScript puntos;
    NetworkGrading netGrading;
    /// <summary>
    /// Set while the detonator holds the button. While it is set, displayMultiballIndicator does
    /// nothing. ExitButtonByClick and a detonation clear it.
    /// </summary>
    bool isAnotherPowerButtonActive;

    static Dictionary<string, int> rz;
 
    /// <summary>
    /// Reads the game mode before Start runs and marks that no power is chosen yet.
    /// </summary>
    void Awake()
    {
        currentGame = (GameType) EncryptedPlayerPrefs.GetInt("currentgame");
        power = -1;
    }
    
    // Use this for initialization
	void Start () 
    {
        // Finds scene objects by name. netGrading is fetched only for online matches, and each use
        // of it below sits behind the same mode check.
        pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
        bonus = GameObject.Find("GameState").GetComponent<BonusUI>();
        puntos =GameObject.Find("GameState").GetComponent<PuntosScript>();
        player1movement = player1.gameObject.GetComponent<MouseMovement>();

        if (currentGame == GameType.onlinematch) {
            netGrading = GameObject.Find("GameState").GetComponent<NetworkGrading>();
        }


	}
	

     void OnTriggerEnter(Collider other)
     {
        if (!Soundplayed)
        {
            audioTarget.GetComponent<AudioSource>().PlayOneShot(SoundTac);
            Soundplayed = true;
        }
       
    }   

    void OnTriggerExit(Collider other)
    {
        Soundplayed = false;
    }

    /// <summary>
    /// Shows the multiball indicator unless the detonator holds the button. The slide-in delay is
    /// 4.2 s when called from the button and 3.0 s otherwise. The three particle systems under
    /// Gira's children 0, 1 and 2 are cleared so that particles left from an earlier showing do not
    /// appear.
    /// </summary>
    public void displayMultiballIndicator(bool isFromButton){
        if (!isAnotherPowerButtonActive){
            MultiballIndicator.SetActiveRecursively(true);

            if(isFromButton){
                iTweenEvent.GetEvent(MultiballIndicator,"stashInMove").delay=4.2f;
                iTweenEvent.GetEvent(MultiballIndicator,"stashInMove").Play();
            }else if(!isFromButton){
                iTweenEvent.GetEvent(MultiballIndicator,"stashInMove").delay=3.0f;
                iTweenEvent.GetEvent(MultiballIndicator,"stashInMove").Play();
            }

            iTweenEvent.GetEvent(MultiballIndicator.transform.GetChild(0).transform.GetChild(0).gameObject,"Scale").Play();
            iTweenEvent.GetEvent(MultiballIndicator.transform.Find("Multiball/RingTween/Gira").gameObject,"Entra").Play();
            ParticleSystem ps = MultiballIndicator.transform.Find("Multiball/RingTween/Gira").transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>();
            ps.Clear();
            ps = MultiballIndicator.transform.Find("Multiball/RingTween/Gira").transform.GetChild(1).transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>();
            ps.Clear();
            ps = MultiballIndicator.transform.Find("Multiball/RingTween/Gira").transform.GetChild(2).transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>();
            ps.Clear();

        }
    }

    /// <summary>
    /// Does nothing when the indicator is already inactive. Otherwise it also marks another power
    /// button active, which keeps displayMultiballIndicator blocked until that flag is cleared.
    /// </summary>
    void hideMultiballIndicator(){
        if(MultiballIndicator.activeSelf){
            iTweenEvent.GetEvent(MultiballIndicator, "stashOutMove").Play();
            MultiballIndicator.SetActive(false);
            isAnotherPowerButtonActive = true;
        }
    }

    /// <summary>
    /// Resets the button each time it is enabled: power is reported active, the wheel and all five
    /// buttons are hidden, and keyboard confirmation is re-enabled. The power field is not reset
    /// here; Awake, Disable and lostPoint do that.
    /// </summary>
    void OnEnable()
    { 
        PowerParent.GetComponent<PowerIsActive>().PowerActive();

        ruletaFinished = false;

        ButtonFire.SetActiveRecursively(false);
        ButtonBig.SetActiveRecursively(false);
	    ButtonIce.SetActiveRecursively(false);
        ButtonShrink.SetActiveRecursively(false);
        ButtonDetonator.SetActiveRecursively(false);

        ButtonColor = ButtonShrink;

        audioTarget.GetComponent<AudioSource>().clip = SoundTac;
        ruleta.SetActiveRecursively(false);       
        acceptKeyboardInputs = true;
    }


    /// <summary>
    /// Reveals the wheel and picks the power. Random.Range with int bounds excludes the upper
    /// bound, so outside the tutorial power is 21, 22, 23 or 24 with equal chance. The tutorial
    /// always gives multiball.
    /// </summary>
    public void InitFromMarker()
    {
        iTweenEvent.GetEvent(CirculoAfuera, "Scale").Play();
        iTweenEvent.GetEvent(CirculoAdentro, "Scale").Play();
        iTweenEvent.GetEvent(Ring, "Scale").Play();

        debugmostrar.mostrar("init from marker");
        ruleta.SetActiveRecursively(true);
        ruleta.GetComponent<Renderer>().enabled = true;
        iTweenEvent.GetEvent(ruleta, "Scale").Play();

        if( currentGame == GameType.tutorial ) {
            power = 24; //multi
        } else {
            power = UnityEngine.Random.Range(21, 25);

        }
        // The stash button gets the same power so that the two stay in step.
        StashBoton.power = power;

        // Each power picks its button and roll animation. The button pairs used here (22 with
        // ButtonIce, 23 with ButtonFire) match those in ActivateButtonFromStash.
        if( power == 21 )  {
            ButtonColor = ButtonShrink;
            iTweenEvent.GetEvent(ruleta, "ruletaRollShrink").Play();
        }

        if( power == 22 )  {
            ButtonColor = ButtonIce;
            iTweenEvent.GetEvent(ruleta, "ruletaRollFire").Play();
        }

        if( power == 23 ) {   
            ButtonColor = ButtonFire;
            iTweenEvent.GetEvent(ruleta, "ruletaRollIce").Play();
        }
        
        if( power == 24 ) {    
            ButtonColor = ButtonBig;
            iTweenEvent.GetEvent(ruleta, "ruletaRollBig").Play();
        }
               
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && acceptKeyboardInputs ) {            
            acceptKeyboardInputs = false;
            SelectPowerToActivate();
        }
    }

    /// <summary>
    /// Confirms the current power, from a click or from Space. If the wheel has not settled, the
    /// roll is stopped and each branch calls ActivatePower right after its Trigger method. If it
    /// has settled, the branch runs its Trigger method and one ActivatePower(power) at the end
    /// applies the effect. In the settled case with power -1 no branch matches, but
    /// ActivatePower(-1) still runs and only sets powerIsBeingActivate.
    /// </summary>
    void SelectPowerToActivate()
    {
        debugmostrar.mostrar("Click en boton de power");

        // Once a power is held the collider is turned off, so the button stops reacting to
        // overlaps until Disable re-enables it.
        if (power!=-1) {
            gameObject.transform.GetComponent<Collider>().enabled=false;
        }
  
        if (!ruletaFinished) {//si activas poder antes de que se detenga la ruleta!!			
            iTween.Stop(ruleta);
            PowerParent.GetComponent<PowerIsActive>().PowerInactive();

            //send report to the server!
            if (currentGame == GameType.onlinematch && power != 21) {
                // Bomb use (21) is not reported. Every other power, the detonator included, is
                // reported once per confirmation in online matches.
                netGrading.reportGadgetUseByPlayer();
            }

            if( power == 21 )  {
                // Keyboard input stays on for the bomb because the same button comes back as the
                // detonator and needs a second confirmation.
                acceptKeyboardInputs=true;
                TriggerBombPower();
                ActivatePower(21);
            }

            if( power == 22 )  {
                TriggerExtensionPower();
                ActivatePower(22);
            }

            if( power == 23 ) {
                TriggerRefillPower();
                ActivatePower(23);
            }

            if( power == 24 ) {                
                TriggerMultiballPower();
                ActivatePower(24);
            }

            if (power == 30)
            {
                // The detonator is the last step of the bomb chain, so keyboard confirmation stays
                // off.
                acceptKeyboardInputs = false;
                TriggerDetonator();
                ActivatePower(30);
            }


        }else if (ruletaFinished) {//si activas poder despues de que se detenga la ruleta!!
            
            if (currentGame == GameType.onlinematch && power != 21) {
                netGrading.reportGadgetUseByPlayer();
            }

            if (power == 21)
            {
                acceptKeyboardInputs = true;
                PowerParent.GetComponent<PowerIsActive>().PowerInactive();
                TriggerBombPower();
            }

            if (power == 22)
            {
                PowerParent.GetComponent<PowerIsActive>().PowerInactive();
                TriggerExtensionPower();
            }

            if (power == 23)
            {
                PowerParent.GetComponent<PowerIsActive>().PowerInactive();
                TriggerRefillPower();
            }

            if (power == 24)
            {
                PowerParent.GetComponent<PowerIsActive>().PowerInactive();
                TriggerMultiballPower();
            }

            if (power == 30)
            {
                acceptKeyboardInputs = false;
                TriggerDetonator();
            }            

			// Applies the effect for whichever power the branches above handled. For the
			// detonator, TriggerDetonator reports the power active and ActivatePower(30) then
			// reports it inactive.
			ActivatePower(power);
		}
		 
	}


    /// <summary>
    /// Turns the wheel to the bomb face in 0.1 s, then calls ActivateButtonByClick. eulerAngles.y
    /// lies in [0, 360), so any yaw of 0.1 degree or more picks 90 and a yaw near zero picks -270.
    /// </summary>
    void TriggerBombPower()
    {
        if (ruleta.transform.localRotation.eulerAngles.y >=0.1f ) {

            iTween.RotateTo( ruleta, new Hashtable{ {"x", 90f}, {"time", 0.1f}, {"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });
        
        } else {
            iTween.RotateTo( ruleta, new Hashtable{ {"x", -270f}, {"time", 0.1f}, {"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });
        
        }

        // Marks the bomb as placed so that Disable re-arms this button as the detonator.
        detonatorActive = true;
    }

    /// <summary>
    /// Reports the power active again and plays the exit tweens. The detonation itself happens in
    /// ActivatePower(30).
    /// </summary>
    void TriggerDetonator()
    {
        PowerParent.GetComponent<PowerIsActive>().PowerActive();
        ExitButtonByClick();
    }

     /// <summary>
     /// Works like TriggerBombPower but with iTween's default time: 360 when yawed, -180 otherwise.
     /// For every power, the angle pairs in these Trigger methods match those used in
     /// ActivateButtonFromStash.
     /// </summary>
     void TriggerExtensionPower()
    {
        if(ruleta.transform.localRotation.eulerAngles.y >=0.1f )  {

                iTween.RotateTo(ruleta, new Hashtable{ {"x", 360f},{"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });
        
        } else { 

                iTween.RotateTo( ruleta, new Hashtable{ {"x", -180f}, {"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });
        
        }

    }

    void TriggerRefillPower()
    {
        if (ruleta.transform.localRotation.eulerAngles.y >=0.1f ) {
            
            iTween.RotateTo( ruleta, new Hashtable{ {"x", 270f}, {"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });
        
        } else {
        
            iTween.RotateTo( ruleta , new Hashtable{ {"x", -90f}, {"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject}	});
        
        }

    }

    void TriggerMultiballPower() {
        if( ruleta.transform.localRotation.eulerAngles.y >=0.1f ) {

            iTween.RotateTo(ruleta, new Hashtable{ {"x", 180f},{"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} }); 

        } else {

            iTween.RotateTo(ruleta, new Hashtable{ {"x", -360f},{"oncomplete","ActivateButtonByClick"}, {"oncompletetarget", gameObject} });

        }
        
    }

    
     /// <summary>
     /// Click handler with the same effect as Space, but it neither checks nor clears
     /// acceptKeyboardInputs.
     /// </summary>
     void OnClick()
     {
        SelectPowerToActivate();
    }

    /// <summary>
    /// Drops any held power when a point is lost. The button stops reacting, and the detonator is
    /// disarmed so Disable will hide the button rather than re-arm it. With power -1,
    /// ActivateButtonByClick takes the non-bomb path and plays the wheel's WaitforExit event.
    /// </summary>
    public void lostPoint()
    {
        debugmostrar.mostrar("lost point????");
        power = -1;

        gameObject.transform.GetComponent<Collider>().enabled=false;

        detonatorActive = false;
        ActivateButtonByClick();
        PowerParent.GetComponent<PowerIsActive>().PowerInactive();

    }

    /// <summary>
    /// Reveal used after a full roll. It sets ruletaFinished so that a later confirmation takes the
    /// settled branch.
    /// </summary>
    void ActivateButton()
    {
        ruletaFinished = true;
        ButtonColor.SetActiveRecursively(true);
        iTweenEvent.GetEvent(ButtonColor, "ScaleUp").Play();
        iTweenEvent.GetEvent(ruleta, "SoundSelect").Play();  
    }

    /// <summary>
    /// The same reveal for stash loads, using an inline 0.5 s elastic scale instead of the ScaleUp
    /// event.
    /// </summary>
    void ActivateButtonFast()
    {
        ruletaFinished = true;
        ButtonColor.SetActiveRecursively(true);
        iTween.ScaleTo(ButtonColor, new Hashtable{ {"x", 1.0f},{"y", 1.0f},{"z", 1.0f}, {"time",0.5f}, {"easetype", "easeOutElastic"}});	
        iTweenEvent.GetEvent(ruleta, "SoundSelect").Play();  
    }

    /// <summary>
    /// Runs when a Trigger rotation completes. The bomb leaves after 0.5 s through
    /// ExitButtonByClickFast; every other power plays the wheel's WaitforExit event.
    /// </summary>
    void ActivateButtonByClick()
    {
        debugmostrar.mostrar("Activatebyclick");
        ButtonColor.SetActiveRecursively(true);

        iTweenEvent.GetEvent(ButtonColor, "ScaleUp").Play();

        if (power == 21){
            StartCoroutine("ExitButtonByClickFast");
        }else{        
            iTweenEvent.GetEvent(ruleta, "WaitforExit").Play();
        }
    }

    /// <summary>
    /// Loads a power from the stash by name: bomb, ext, cola, multi and Detonator map to 21, 22,
    /// 23, 24 and 30. Loading the power already held changes nothing. An unknown name only shows
    /// the wheel and hides the detonator button. The rotations here have no oncomplete, so
    /// ActivateButtonFast reveals the button at once.
    /// </summary>
    public void ActivateButtonFromStash(String loadedPower)
    { 
       
        ruleta.SetActiveRecursively(true);
        ruleta.GetComponent<Renderer>().enabled = true;
        
        // Hides a detonator left from an earlier bomb whenever another power is loaded.
        if (loadedPower != "Detonator") {
            ButtonDetonator.SetActiveRecursively(false);
        }

        switch( loadedPower ) { 
            case "bomb":
                if (power != 21) {

                    ButtonFire.SetActiveRecursively(false);
                    ButtonBig.SetActiveRecursively(false);
                    ButtonIce.SetActiveRecursively(false);
                    ButtonShrink.SetActiveRecursively(false);

                    ButtonColor=ButtonShrink;

                    power=21;
                
                    if (ruleta.transform.localRotation.eulerAngles.y >= 0.1f) {
                        iTween.RotateTo(ruleta, new Hashtable(){{"x", 90f }});
                    } else {
                         iTween.RotateTo(ruleta, new Hashtable(){{"x", -270f }});
                    }

                    ActivateButtonFast();
                
                }
            break;

	        case "ext":
                if (power != 22) {

                    ButtonFire.SetActiveRecursively(false);
                    ButtonBig.SetActiveRecursively(false);
                    ButtonIce.SetActiveRecursively(false);
                    ButtonShrink.SetActiveRecursively(false);

                    ButtonColor = ButtonIce;

                    power=22;

                    if (ruleta.transform.localRotation.eulerAngles.y >= 0.1f) {
                        iTween.RotateTo( ruleta, new Hashtable(){{"x", 360f }});//fuego second color en textura!
                    } else {
                        iTween.RotateTo( ruleta, new Hashtable(){{"x", -180f }});
                    }

                    ActivateButtonFast();

                }
            break;

            case "cola":

                if (power != 23){

                    ButtonFire.SetActiveRecursively(false);
                    ButtonBig.SetActiveRecursively(false);
                    ButtonIce.SetActiveRecursively(false);
                    ButtonShrink.SetActiveRecursively(false);

                    ButtonColor = ButtonFire;

                    power = 23;

                    if (ruleta.transform.localRotation.eulerAngles.y >= 0.1f) {
                        iTween.RotateTo( ruleta, new Hashtable(){{"x", 270f}});
                    } else {
                        iTween.RotateTo( ruleta, new Hashtable(){{"x", -90f }});
                    }

                    ActivateButtonFast();

                }
            break;

	        case "multi":
                if (power != 24){

                    ButtonFire.SetActiveRecursively(false);
                    ButtonBig.SetActiveRecursively(false);
                    ButtonIce.SetActiveRecursively(false);
                    ButtonShrink.SetActiveRecursively(false);

                    ButtonColor = ButtonBig;

                    power = 24;

                    if (ruleta.transform.localRotation.eulerAngles.y >= 0.1f) {
                        iTween.RotateTo( ruleta, new Hashtable(){{"x", 180f }});
                    } else {
                        iTween.RotateTo(ruleta, new Hashtable(){{"x", -360f }});
                    }

                    ActivateButtonFast();

                }
            break;
            
            case "Detonator":
                // The detonator has no wheel face, so the wheel renderer is hidden and the rings
                // are scaled directly. Marking another power button active and hiding the
                // multiball indicator keep the indicator from showing while the detonator is up.
                if (power != 30)
                {
                    ButtonFire.SetActiveRecursively(false);
                    ButtonBig.SetActiveRecursively(false);
                    ButtonIce.SetActiveRecursively(false);
                    ButtonShrink.SetActiveRecursively(false);

                    ButtonColor = ButtonDetonator;
                    ButtonColor.SetActiveRecursively(true);
                    
                    iTween.ScaleTo(Ring, new Hashtable{{"time", 1.0f}, {"x", 1.0f},{"y", 1.0f},{"z", 1.0f}  });
                    iTween.ScaleTo(CirculoAfuera, new Hashtable{{"time", 1.0f},{"x", 112.7583f},{"y", 149.2962f},{"z", 1.0f}, {"easetype", "easeOutElastic"}});
                    iTween.ScaleTo(CirculoAdentro, new Hashtable{{"time", 1.0f}, {"x", 108.2645f},{"y", 108.2645f},{"z", 1.0f}, {"easetype", "easeOutElastic"}});
                    
                    iTweenEvent.GetEvent(ButtonColor, "ScaleUp").Play();
                    ruleta.GetComponent<Renderer>().enabled = false;
                    power = 30;
                    isAnotherPowerButtonActive = true;
                    hideMultiballIndicator();

                }

                break;
        }
        // In split games the power is not copied to the stash button.
        if ( currentGame != GameType.split) {
            StashBoton.power = power;
        }
    }

    /// <summary>
    /// Plays the scale-out tweens for the button, rings and wheel, and lets the multiball indicator
    /// show again.
    /// </summary>
    public void ExitButtonByClick()
    {
        
        //animacion de que se quema el power up, para power de freeze!!
        debugmostrar.mostrar("ExitBUttonByClick");

        iTweenEvent.GetEvent(ButtonColor, "ScaleSale").Play(); //esto causa que aparezca por un segundo el power anterior al encender el nuevo
        iTweenEvent.GetEvent(CirculoAfuera, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(CirculoAdentro, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(Ring, "ScaleUpSale").Play();

        iTweenEvent.GetEvent(ruleta, "ScaleSale").Play();      
        isAnotherPowerButtonActive = false;
    }

    /// <summary>
    /// Started by name from ActivateButtonByClick. After 0.5 s it calls Disable, which re-arms the
    /// used bomb as the detonator.
    /// </summary>
    IEnumerator ExitButtonByClickFast() {
        yield return new WaitForSeconds(0.5f);
        debugmostrar.mostrar("ExitBUttonByClick");

        Disable();
    }
   
    /// <summary>
    /// Only the rings scale out; the button and wheel are left as they are.
    /// </summary>
    public void ExitByStash()
    {
        iTweenEvent.GetEvent(Ring, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(CirculoAfuera, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(CirculoAdentro, "ScaleUpSale").Play();
    }

    void OnDisable()
    {
        powerIsBeingActivate = false;
    }

    /// <summary>
    /// Ends the current power. If the bomb was used, the object stays active and is reloaded as the
    /// detonator with power 30. Otherwise it is deactivated, which runs OnDisable. The collider is
    /// re-enabled either way.
    /// </summary>
    void Disable()
    {
        // Cleared first so that the power != 30 check in ActivateButtonFromStash passes when
        // re-arming.
        power = -1;
        if ( detonatorActive ) {
            debugmostrar.mostrar("ACTIVO DETONADOR EN DISABLE");
            powerIsBeingActivate = true;
            detonatorActive = false;
            gameObject.transform.GetComponent<Collider>().enabled = true;
            gameObject.SetActive(true);
            ActivateButtonFromStash("Detonator");                
        } else {
            gameObject.transform.GetComponent<Collider>().enabled = true;
            gameObject.SetActive(false);
        }

    }
 
    /// <summary>
    /// Applies the game effect of a power. In survival games no case does anything, though
    /// powerIsBeingActivate is still set. The parameter hides the field of the same name.
    /// </summary>
    void ActivatePower(int power)
    {
        powerIsBeingActivate = true;

        switch( power ) { 

            // Arms the bomb on the ball for side 1 or 2, chosen from player1.isPlayer2. In online
            // matches the opponent is also notified.
            case 21: if ( currentGame != GameType.survival ) {
                        if ( !player1.isPlayer2 ) {
                            pelota.activateBomb(1);
                        } else {
                            pelota.activateBomb(2);
                        }
          
                        detonatorActive = true;

                        if (currentGame == GameType.onlinematch) {
                                        				
                            //enviar a red noticando que se activa bomba para el otro jugador
                            pelota.netSync.SendBombActivated();
                        }
          
                        debugmostrar.mostrar("Click Bombaaaaaaa");
                    }
       	            break;         
                
            // Split screen lights the extension for the side that used it. Other modes light the
            // first extension and, online, notify the opponent.
            case 22: if ( currentGame == GameType.split) {

                            if ( !player1.isPlayer2 ) {//encendido local player 1
                                debugmostrar.mostrar("Player 1 activa su extension de mesa");
                                GameObject.Find("GameState").GetComponent<PuntosScript>().activateLightExtension();
                            } else {
                                debugmostrar.mostrar("Player 2 activa su extension de mesa");
                                GameObject.Find("GameState").GetComponent<PuntosScript>().activateLightExtension2();
                            }

                        } else if (currentGame != GameType.survival) { //encendido local player 2 y player vs ai y online
                            GameObject.Find("GameState").GetComponent<PuntosScript>().activateLightExtension();
                            
                            if (currentGame == GameType.onlinematch) {
                                pelota.netSync.SendActivateExtensions();
                            }                          
                        }

                        break;
                
            // Split screen adds 1.0 to focus and energy and plays the refill effects for the side
            // given by this button's isPlayer2 field. Other modes always use player 1's effects,
            // send the refill when online and play the energy sound.
            case 23: if ( currentGame == GameType.split ) {
                            player1.sumarFocus(1.0f);
                            player1.sumarEnergy(1.0f);

                        if (!isPlayer2) {  //* encendido de effects local player 1
                           
                            bonus.bonusRefill();
                            GameObject p1_ref = GameObject.Find("FX/RefillFXP1");
                            p1_ref.SetActiveRecursively(true); 
                            p1_ref.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
                            p1_ref.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();

                        } else {  //* encendido de effects local player 2
                            bonus.bonusRefillP2();
                            GameObject p2_ref = GameObject.Find("FX/RefillFXP2");
                            p2_ref.SetActiveRecursively(true);
                            p2_ref.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
                            p2_ref.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();
                        }

                    } else if (currentGame != GameType.survival) {//* encendido de effects inetnet y pvai

                        bonus.bonusRefill();
                        player1.sumarFocus(1.0f);
                        player1.sumarEnergy(1.0f);
                        GameObject p1= GameObject.Find("FX/RefillFXP1");
                        p1.SetActiveRecursively(true);
                        p1.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
                        p1.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();

                        if (currentGame == GameType.onlinematch) {
                            //enviar a red noticando que se activa lave para el otro jugador
                            pelota.netSync.SendRefill();
                        }
                        PlayEnergySound();
                    }

       	            break;

            // Turns on multiball for player1 and shows the indicator with the 4.2 s delay used for
            // button calls.
            case 24:  if ( currentGame != GameType.survival) {
                    player1.GetComponent<MouseMovement>().setMultiball(true);
                    displayMultiballIndicator(true); 

                }
                break;

            // Detonation removes the bomb from the ball, plays the blast and detonates at the
            // ball's current z. Against the AI, both the AI and Player1 react. Online, Player1
            // reacts locally and the detonation is sent and applied to the remote player.
            // Otherwise only the side given by isPlayer2 reacts.
            case 30: if (currentGame != GameType.survival)
                {
                 debugmostrar.mostrar(" Click Detonadoooooor");
                    detonatorActive = false;

                    PowerParent.GetComponent<PowerIsActive>().PowerInactive();       

                    if ( !player1.isPlayer2 ) {
                        pelota.deactivateBomb(1);
                    }else{
                        pelota.deactivateBomb(2);
                    }


                    BombEffect();

                     
                    if (!GameObject.Find("Player2").GetComponent<PlayerState>().isHuman) {
                        GameObject.Find("Pared").GetComponent<AI>().detonateBall();
                        GameObject.Find("Player1").GetComponent<MouseMovement>().detonateBall(pelota.transform.position.z,1);
                    }else if (currentGame == GameType.onlinematch){

                        GameObject.Find("Player1").GetComponent<MouseMovement>().detonateBall(pelota.transform.position.z,1);
                        pelota.netSync.SendBombDetonate(pelota.transform.position.z);                 
                        GameObject.Find("Player2").GetComponent<RemotePlayer>().detonateBall(pelota.transform.position.z);
                    }else{

                        if(!isPlayer2){
                            GameObject.Find("Player1").GetComponent<MouseMovement>().detonateBall(pelota.transform.position.z,1);
                        }else if(isPlayer2){
                            GameObject.Find("Player2").GetComponent<MouseMovement>().detonateBall(pelota.transform.position.z,2);
                        }
                    }

                    // Lets the multiball indicator show again and clears the bomb state on
                    // player1.
                    isAnotherPowerButtonActive = false;
                    player1.IsBombActivePlayer(false);

                }

            break;              
        }
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so the blast is switched off only if it is
    /// still on from an earlier detonation. Reactivating the whole BombFX tree then turns it on
    /// afresh.
    /// </summary>
    void BombEffect()
    {
        if (GameObject.Find("BombFX/BombBlast")) {
            GameObject.Find("BombFX/BombBlast").gameObject.SetActiveRecursively(false);
        }
        GameObject.Find("BombFX").gameObject.SetActiveRecursively(true);
    }
    
    /// <summary>
    /// Creates a new instance of the energy drink sound prefab from Resources on each call.
    /// </summary>
    void PlayEnergySound()
    {
        GameObject SoundObjectDrink = (GameObject) Instantiate (Resources.Load("Sound/EnergyDrinkClip",typeof(GameObject)));
    }
    
}
