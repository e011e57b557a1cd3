/*
 * Drives the power roulette. On enable it picks a power number for the game type, hides the four
 * coloured buttons and spins the roulette with that power's roll tween. The numbers map to buttons
 * as 1 fire/timer, 2 big, 3 ice and 4 shrink. A click or Space calls SelectPowerToActivate. If the
 * spin is still running, it cuts the spin short. If ActivateButton has already marked the roll
 * finished, it plays the exit tweens. Either way the power is then applied through ActivatePower.
 * ShowLoadedPowerButton shows a given power without a random roll.
 */
using UnityEngine;
using System.Collections;

public class PowerButton : MonoBehaviour {

    public GameObject ruleta, CirculoAfuera, CirculoAdentro, Ring;

    /// <summary>
    /// The coloured button for the chosen power. It is set in OnEnable or ShowLoadedPowerButton and
    /// revealed by ActivateButton.
    /// </summary>
    private GameObject ButtonColor;

    public GameObject ButtonFire, ButtonBig, ButtonIce, ButtonShrink;

    public GameObject iconTimer;

    public GameObject PowerParent;

    /// <summary>
    /// Stops the tick from replaying until a collider has left the trigger.
    /// </summary>
    private bool Soundplayed;

    public GameObject audioTarget;

    /// <summary>
    /// Set by ActivateButton. It decides whether a selection interrupts the spin or plays the exit
    /// tweens.
    /// </summary>
    private bool ruletaFinished;

    /// <summary>
    /// Lets one roll apply its power only once, whether it is triggered by a click or by Space.
    /// </summary>
    private bool powerApplied;

    public AudioClip SoundTac, SoundSelec;

    private SurvivalUI estado;

    /// <summary>
    /// The chosen power, 1 to 4.
    /// </summary>
    private int power;

    private GameType currentGame;

    private MissionCenter missionCenter;
    /// <summary>
    /// True only in survival, the one mode where missionCenter is looked up. ActivatePower reports
    /// mission progress only when it is true.
    /// </summary>
    private bool reportMission;

    /// <summary>
    /// Space is accepted once per enable. Clicks are limited by powerApplied alone.
    /// </summary>
    private bool acceptKeyboardInputs;
    
    void Awake()
    {
        // Read in Awake so that OnEnable and Start, which run after it, already see the game type.
        currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
    }

    void Start()
    {

        if (currentGame == GameType.survival)
        {
            missionCenter = GameObject.Find("GameState").GetComponent<MissionCenter>();
            reportMission = true;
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


    void OnEnable()
    {



            // Undoes the timer load path, which hides the roulette graphic and shows the timer
            // icon.
            ruleta.GetComponent<Renderer>().enabled = true;

            iconTimer.active = false;

            estado = (SurvivalUI)GameObject.Find("GameState").GetComponent("SurvivalUI");                       

            acceptKeyboardInputs = true;

            // Random.Range with integers excludes the upper bound, so tournament draws 1 to 4.
            if (currentGame == GameType.tournament)
            {
                power = Random.Range(1, 5);
            }

            // The tutorial always rolls big paddle.
            if (currentGame == GameType.tutorial)
            {
                power = 2;
            }

            if (currentGame == GameType.survival)
            {
                // Survival draws 1 or 2 and maps them to big (2) or shrink (4), so this roll never
                // yields fire or ice.
                power = Random.Range(1, 3);
                switch (power)
                {
                    case 1:
                        power = 2;
                        break;
                    case 2:
                        power = 4;
                        break;
                }
            }           

            // Marks a power as pending on PowerParent until a selection clears it.
            PowerParent.GetComponent<PowerIsActive>().PowerActive();

            ruletaFinished = false;

            powerApplied = false;

            // Every button starts hidden, and only ButtonColor is shown later.
            ButtonFire.SetActiveRecursively(false);
            ButtonBig.SetActiveRecursively(false);
            ButtonIce.SetActiveRecursively(false);
            ButtonShrink.SetActiveRecursively(false);
            if (power == 1)
            {
                ButtonColor = ButtonFire;
            }
            if (power == 2)
            {
                ButtonColor = ButtonBig;
            }
            if (power == 3)
            {
                ButtonColor = ButtonIce;
            }
            if (power == 4)
            {
                ButtonColor = ButtonShrink;
            }            

            audioTarget.GetComponent<AudioSource>().clip = SoundTac;

            // Each roll tween is named for the power it lands on.
            if (power == 1)
            {
                iTweenEvent.GetEvent(ruleta, "ruletaRollFire").Play();
            }
            if (power == 2)
            {
                iTweenEvent.GetEvent(ruleta, "ruletaRollBig").Play();
            }
            if (power == 3)
            {
                iTweenEvent.GetEvent(ruleta, "ruletaRollIce").Play();
            }
            if (power == 4)
            {
                iTweenEvent.GetEvent(ruleta, "ruletaRollShrink").Play();
            }

            audioTarget.GetComponent<AudioSource>().clip = SoundTac;


    }

    void SelectPowerToActivate()
    {
        // Further presses are ignored until the next enable or ShowLoadedPowerButton call resets
        // the flag.
        if (powerApplied)
        {
            return;
        }
        powerApplied = true;

        // A press during the spin stops it and plays the select tween for the power already
        // chosen, so the outcome does not depend on timing.
        if (!ruletaFinished)
        {
            iTween.Stop(ruleta);

            PowerParent.GetComponent<PowerIsActive>().PowerInactive();

            if (power == 1)
            {


                iTweenEvent.GetEvent(ruleta, "SelectFire").Play();
                ActivatePower(1);
            }
            if (power == 2)
            {
                iTweenEvent.GetEvent(ruleta, "SelectBig").Play();
                ActivatePower(2);
            }
            if (power == 3)
            {
                iTweenEvent.GetEvent(ruleta, "SelectIce").Play();
                ActivatePower(3);
            }
            if (power == 4)
            {
                iTweenEvent.GetEvent(ruleta, "SelectShrink").Play();
                ActivatePower(4);
            }
        }

        // After the spin has finished, the button, both circles, the ring and the roulette scale
        // out, then the power applies.
        if (ruletaFinished)
        {
            iTweenEvent.GetEvent(ButtonColor, "ScaleSale").Play();
            iTweenEvent.GetEvent(CirculoAfuera, "ScaleUpSale").Play();
            iTweenEvent.GetEvent(CirculoAdentro, "ScaleUpSale").Play();
            iTweenEvent.GetEvent(Ring, "ScaleUpSale").Play();
            iTweenEvent.GetEvent(ruleta, "ScaleSale").Play();

            ActivatePower(power);

            PowerParent.GetComponent<PowerIsActive>().PowerInactive();

        }


        

    }

    void Update()
    {
        // The flag clears on the first press, so pressing Space again does nothing until the next
        // enable.
        if (Input.GetKeyDown(KeyCode.Space) && acceptKeyboardInputs)
        {
            acceptKeyboardInputs = false;
            SelectPowerToActivate();
        }
    }

    void OnClick()
    {
        SelectPowerToActivate();
    }

    /// <summary>
    /// Marks the roll finished and reveals the chosen button. ShowLoadedPowerButton names it as the
    /// oncomplete callback on this object.
    /// </summary>
    void ActivateButton()
    {
        ruletaFinished = true;
        ButtonColor.SetActiveRecursively(true);
        iTweenEvent.GetEvent(ButtonColor, "MoveBack").Play();
        iTweenEvent.GetEvent(ruleta, "SoundSelect").Play();
    }


    /// <summary>
    /// Reveals the button like ActivateButton but leaves ruletaFinished unchanged. It plays the
    /// roulette's WaitforExit tween instead of its SoundSelect tween.
    /// </summary>
    void ActivateButtonByClick()
    {

        ButtonColor.SetActiveRecursively(true);
        iTweenEvent.GetEvent(ButtonColor, "MoveBack").Play();
        iTweenEvent.GetEvent(ruleta, "WaitforExit").Play();

    }

    /// <summary>
    /// Plays the same exit tweens as a finished selection without applying any power.
    /// </summary>
    void ExitButtonByClick()
    {
        iTweenEvent.GetEvent(ButtonColor, "ScaleSale").Play();
        iTweenEvent.GetEvent(CirculoAfuera, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(CirculoAdentro, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(Ring, "ScaleUpSale").Play();
        iTweenEvent.GetEvent(ruleta, "ScaleSale").Play();


    }

    void Disable()
    {
        gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Applies a power by number, and the parameter hides the field of the same name. Power 3 gives
    /// Player1 an ice shot in tournament and shows the score frenzy UI in survival. In other game
    /// types power 3 does nothing.
    /// </summary>
    void ActivatePower(int power)
    {
        switch (power)
        {
            case 1:
                // The timer reset goes out as a message, so GameState handles it by method name.
                GameObject.Find("GameState").SendMessage("ShowTimerReset");
                if (reportMission)
                {
                    // Mission reports take four flags: fire sets the fourth and big paddle sets
                    // the second.
                    missionCenter.ReportSenseiItem(false, false, false, true);
                }
                break;
            case 2:
                BigPaddlePower();
                if (reportMission)
                {
                    missionCenter.ReportSenseiItem(false, true, false, false);
                }
                break;
            case 3:

                if (currentGame == GameType.tournament)
                {
                    MouseMovement player1 = GameObject.Find("Player1").GetComponent<MouseMovement>();
                    if (player1 != null)
                    {
                        player1.setIceShot();
                    }
                }

                if (currentGame == GameType.survival)
                {
                    estado = GameObject.Find("GameState").GetComponent<SurvivalUI>();
                    estado.ShowScoreFrenzyUI();
                }

                break;
            case 4:
                // Shrink calls activateMiniMode on the SurvivalAI of the object named Pared,
                // whatever the game type.
                GameObject.Find("Pared").GetComponent<SurvivalAI>().activateMiniMode();
                break;
        }
    }

    void BigPaddlePower()
    {
        PaddleVisibility paddle = GameObject.Find("Paddle").GetComponent<PaddleVisibility>();
        // Growing only when the paddle is not already powered stops a second big power from
        // stacking.
        if (!paddle.IsPaddlePowered)
        {
            paddle.IsPaddlePowered = true;
            paddle.paddlePowerGrow();
        }
    }

    /// <summary>
    /// Shows a power chosen elsewhere by setting power and ButtonColor directly and turning the
    /// roulette on x. Strings other than big, shrink and timer change nothing except resetting
    /// powerApplied.
    /// </summary>
    public void ShowLoadedPowerButton(string loadedPower)
    {
        powerApplied = false;
        switch (loadedPower)
        {
            case "big":
                power = 2;
                ButtonColor = ButtonBig;
                ruleta.GetComponent<Renderer>().enabled = true;
                iTween.RotateTo(ruleta, new Hashtable() { { "x", 180f }, { "time", .1f } });
                // The move has only a duration and a callback, so it acts as a one-second wait
                // before ActivateButton runs on this object.
                iTween.MoveTo(ruleta, new Hashtable() { { "time", 1f }, { "oncomplete", "ActivateButton" }, {"oncompletetarget", gameObject} });
                break;

            case "shrink":
                power = 4;
                ButtonColor = ButtonShrink;
                ruleta.GetComponent<Renderer>().enabled = true;
                iTween.RotateTo(ruleta, new Hashtable() { { "x", 90f }, { "time", .1f } });
                iTween.MoveTo(ruleta, new Hashtable() { { "time", 1f }, { "oncomplete", "ActivateButton" }, { "oncompletetarget", gameObject } });
                break;


            case "timer":

                power = 1;
                ButtonColor = ButtonFire;
                // Timer uses the fire button. It hides the roulette graphic and shows the timer
                // icon instead.
                iconTimer.active = true;
                ruleta.GetComponent<Renderer>().enabled = false;
                iTween.RotateTo(ruleta, new Hashtable() { { "x", 180f }, { "time", .1f } });
                iTween.MoveTo(ruleta, new Hashtable() { { "time", 1f }, { "oncomplete", "ActivateButton" }, { "oncompletetarget", gameObject } });
                
                break;

        }

    }
}
