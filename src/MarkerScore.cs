/*
 * Runs a target marker cycle on one scene object. It waits a random interval, picks a marker kind
 * by weighted chance, places and animates that kind's marker set, and then reacts to a hit or a
 * timeout. Named iTween tweens drive the timing, and their oncomplete callbacks chain the steps:
 * NxtTimer calls MarkerIn, which runs SelectMarker and then MarkerActive; MkrTimer calls
 * MarkerOut, which after a 0.3-second tween calls CallNextMarker. The NextMarker flag hands
 * control back to Update, which starts the next wait once the flag is set. Hits arrive through
 * registrarHit and feed score multipliers, rewards, mission reports and streak counters in
 * PuntosSurvival and MissionCenter.
 */
using UnityEngine;
using System;
using System.Collections;

public class MarkerScore : MonoBehaviour
{
    /// <summary>
    /// Current marker set. SelectMarker rebinds Marker, MarkerTime and MarkerCenter to one kind's
    /// objects, and every animation, pause and hit step acts on whichever objects they hold at that
    /// moment.
    /// </summary>
    private GameObject Marker;
    private GameObject MarkerTime;
    private GameObject MarkerCenter;

    /// <summary>
    /// Per-kind objects, found by scene path in Start. Each kind has a root, a Marker_Time child
    /// and a Marker_centro child, and some kinds add a light or a coin animation.
    /// </summary>
    private GameObject Marker2x;
    private GameObject MarkerTime2x;
    private GameObject MarkerCenter2x;
    private GameObject Marker4x;
    private GameObject MarkerTime4x;
    private GameObject MarkerCenter4x;
    private GameObject Marker8x;
    private GameObject MarkerTime8x;
    private GameObject MarkerCenter8x;
    private GameObject MarkerFocus;
    private GameObject MarkerTimeFocus;
    private GameObject MarkerCenterFocus;
    private GameObject MarkerPower;
    private GameObject MarkerTimePower;
    private GameObject MarkerCenterPower;
    private GameObject MarkerPowerLight;
    private GameObject MarkerCoin;
    private GameObject MarkerTimeCoin;
    private GameObject MarkerCenterCoin;
    private GameObject MarkerCoinAnimation;
    private GameObject MarkerHoly;
    private GameObject MarkerTimeHoly;
    private GameObject MarkerCenterHoly;
    private GameObject MarkerHolyLight;
    private GameObject MarkerFrenzy;
    private GameObject MarkerTimeFrenzy;
    private GameObject MarkerCenterFrenzy;
    private GameObject MarkerTimeFrenzy2;
    private GameObject MarkerTimeFrenzy3;
    private GameObject MarkerTimeFrenzy4;
    private GameObject MarkerObject;
    private GameObject powerbutton;
    private PuntosSurvival SurvivalRules;
    private GameState Gamestate;
    private PlayerState playerState1;
    private MouseMovement playerMovement;
    private Estados gstate;

    /// <summary>
    /// Lifetime of the current marker in seconds. MarkerActive runs its timer tweens for
    /// MarkerDuration - 0.7 after a 1-second delay, so 4 gives 4.3 seconds on screen and the coin
    /// kind's 3.4 gives 3.7.
    /// </summary>
    private float MarkerDuration;
    /// <summary>
    /// Set by MarkerHit and cleared by MarkerActive and OnEnable. MarkerOut and CallNextMarker do
    /// nothing while it is true, so a hit marker is never counted as a miss.
    /// </summary>
    private bool wasHit;
    private float markerSelection;

    private AudioClip SoundEntra;
    public AudioClip SoundEntraNormal;
    public AudioClip SoundSale;
    private AudioClip SoundHit;
    public  AudioClip SoundHit2x;
    public AudioClip SoundHit4x;
    public AudioClip SoundHit8x;
    public AudioClip SoundMana;
    public AudioClip SoundHolyEntra;
    public AudioClip SoundHolyHit;

    /// <summary>
    /// When true, Start binds the ScoreFrenzy object set and Update always takes the short qmTime
    /// wait.
    /// </summary>
    public bool markerFrenzy;

    private float posX;
    private float posZ;

    private float bonusSpinHitThreshold;

    /// <summary>
    /// Scene objects whose local positions bound the random marker placement; MarkerActive reads
    /// them again each time a marker appears.
    /// </summary>
    private GameObject TopLefttRange;
    private GameObject BottomRightRange;

    private Vector3 topLeftRangePosition;
    private Vector3 bottomRightRangePosition;
    
    private bool giveExtraBall;
    private bool giveFocus;
    private float timeRangeMin = 1f;
    private float timeRangeMax = 3f;

    /// <summary>
    /// qmChance is the probability of the short wait of qmTime seconds, and qm holds the roll that
    /// Update compares against it.
    /// </summary>
    private float qmChance = 0.4f;
    private float qmTime = 0.3f;
    float qm = 0;
    private float nextMarkerTime;
    /// <summary>
    /// Handoff flag. When it is true, the next Update schedules one NxtTimer wait and clears the
    /// flag, so each time it is set only one wait starts.
    /// </summary>
    private bool NextMarker = true;
    private bool markerIsActive;
    private bool markerGettingOut;

    public GameObject Ball;
    private BallMovWithWaypoint ballMovement;

    private bool wasPaused;
    private bool wasResumed;

    public int statMarkersHit;
    private int statMarkerActive;
    /// <summary>
    /// Consecutive hits without a miss. MarkerHit increments it, and ResetMarkersRow zeroes it on a
    /// timeout in CallNextMarker or when the component is disabled.
    /// </summary>
    private int markersRow;
    private int powerMarkersHit;
    private int coinMarkersHit;
    private int holyMarkersHit;

    /// <summary>
    /// Each flag gates one achievement check in MarkerHit. The check clears its own flag when it
    /// unlocks, so each unlock is reported and saved once per time the flag is set.
    /// </summary>
    private bool listenforMarkerStreak1;
    private bool listenforMarkerStreak2;
    private bool listenforPowerHungry;
    private bool listenforVegas;
    private bool listenforBlessed;

    private BonusUI bonus;
    private MissionCenter missionCenter;

    private GameType currentGame;

    /// <summary>
    /// Kinds returned by SelectMarkerType; SelectMarker maps each one to its object set, sounds and
    /// duration.
    /// </summary>
    private enum SurvMarkerType
    {
        power,
        extraLife,
        focus,
        X2,
        X4,
        X8,
        coin
    }
   
	/// <summary>
	/// Binds scene references by path, then picks an initial marker kind so the current set is
	/// already bound before Update first pauses or resumes it. The non-frenzy block finds the
	/// ScoreMarker set and the frenzy block finds the ScoreFrenzy set; both fetch PlayerState from
	/// Player1. MissionCenter is fetched only for the survival game type, and every later use of it
	/// is guarded by the same check.
	/// </summary>
	void Start()
	{
        gstate = GameObject.Find("GameState").GetComponent<Estados>();
        ballMovement = Ball.gameObject.GetComponent<BallMovWithWaypoint>();
        bonus = gstate.GetComponent<BonusUI>();
        
        currentGame = (GameType) EncryptedPlayerPrefs.GetInt("currentgame");
       

        if (!markerFrenzy){
            Marker2x = GameObject.Find("ScoreMarker/Marker2x");
            MarkerTime2x = GameObject.Find("ScoreMarker/Marker2x/Marker_Time");
            MarkerCenter2x = GameObject.Find("ScoreMarker/Marker2x/Marker_centro");
            Marker4x = GameObject.Find("ScoreMarker/Marker4x");
            MarkerTime4x = GameObject.Find("ScoreMarker/Marker4x/Marker_Time");
            MarkerCenter4x = GameObject.Find("ScoreMarker/Marker4x/Marker_centro");
            Marker8x = GameObject.Find("ScoreMarker/Marker8x");
            MarkerTime8x = GameObject.Find("ScoreMarker/Marker8x/Marker_Time");
            MarkerCenter8x = GameObject.Find("ScoreMarker/Marker8x/Marker_centro");
            MarkerFocus = GameObject.Find("ScoreMarker/MarkerFocus");
            MarkerTimeFocus = GameObject.Find("ScoreMarker/MarkerFocus/Marker_Time");
            MarkerCenterFocus = GameObject.Find("ScoreMarker/MarkerFocus/Marker_centro");
            MarkerPower = GameObject.Find("ScoreMarker/MarkerPower");
            MarkerTimePower = GameObject.Find("ScoreMarker/MarkerPower/Marker_Time");
            MarkerCenterPower = GameObject.Find("ScoreMarker/MarkerPower/Marker_centro");
            MarkerPowerLight = GameObject.Find("ScoreMarker/MarkerPower/MarkerPowerLight");
            MarkerCoin = GameObject.Find("ScoreMarker/MarkerCoin");
            MarkerTimeCoin = GameObject.Find("ScoreMarker/MarkerCoin/Marker_Time");
            MarkerCenterCoin = GameObject.Find("ScoreMarker/MarkerCoin/Marker_centro");
            MarkerCoinAnimation = GameObject.Find("ScoreMarker/MarkerCoin/coin");

            MarkerHoly = GameObject.Find("ScoreMarker/MarkerHoly");
            MarkerTimeHoly = GameObject.Find("ScoreMarker/MarkerHoly/Marker_Time");
            MarkerCenterHoly = GameObject.Find("ScoreMarker/MarkerHoly/Marker_centro");
            MarkerHolyLight = GameObject.Find("ScoreMarker/MarkerHoly/MarkerHolyLight");

            MarkerFrenzy = GameObject.Find("ScoreMarker/MarkerFrenzy");
            MarkerTimeFrenzy = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_Time");
            MarkerCenterFrenzy = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_centro");
            MarkerTimeFrenzy2 = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_Time2");
            MarkerTimeFrenzy3 = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_Time3");
            MarkerTimeFrenzy4 = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_Time4");

           

            playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
        }
        playerMovement = (MouseMovement)GameObject.Find("Player1").GetComponent("MouseMovement");

        // Frenzy mode rebinds the same fields to the ScoreFrenzy copies, but the power light and
        // the power marker's second timer are still taken from the ScoreMarker set.
        if (markerFrenzy){
            Marker2x = GameObject.Find("ScoreFrenzy/Marker2x");
            MarkerTime2x = GameObject.Find("ScoreFrenzy/Marker2x/Marker_Time");
            MarkerCenter2x = GameObject.Find("ScoreFrenzy/Marker2x/Marker_centro");
            Marker4x = GameObject.Find("ScoreFrenzy/Marker4x");
            MarkerTime4x = GameObject.Find("ScoreFrenzy/Marker4x/Marker_Time");
            MarkerCenter4x = GameObject.Find("ScoreFrenzy/Marker4x/Marker_centro");
            Marker8x = GameObject.Find("ScoreFrenzy/Marker8x");
            MarkerTime8x = GameObject.Find("ScoreFrenzy/Marker8x/Marker_Time");
            MarkerCenter8x = GameObject.Find("ScoreFrenzy/Marker8x/Marker_centro");
            MarkerFocus = GameObject.Find("ScoreFrenzy/MarkerFocus");
            MarkerTimeFocus = GameObject.Find("ScoreFrenzy/MarkerFocus/Marker_Time");
            MarkerCenterFocus = GameObject.Find("ScoreFrenzy/MarkerFocus/Marker_centro");
            MarkerPower = GameObject.Find("ScoreFrenzy/MarkerPower");
            MarkerTimePower = GameObject.Find("ScoreFrenzy/MarkerPower/Marker_Time");
            MarkerCenterPower = GameObject.Find("ScoreFrenzy/MarkerPower/Marker_centro");
            MarkerPowerLight = GameObject.Find("ScoreMarker/MarkerPower/MarkerPowerLight");
            MarkerTimeFrenzy2 = GameObject.Find("ScoreMarker/MarkerFrenzy/Marker_Time2");
            MarkerCoin = GameObject.Find("ScoreFrenzy/MarkerCoin");
            MarkerTimeCoin = GameObject.Find("ScoreFrenzy/MarkerCoin/Marker_Time");
            MarkerCenterCoin = GameObject.Find("ScoreFrenzy/MarkerCoin/Marker_centro");
            MarkerCoinAnimation = GameObject.Find("ScoreFrenzy/MarkerCoin/coin");


            MarkerHoly = GameObject.Find("ScoreFrenzy/MarkerHoly");
            MarkerTimeHoly = GameObject.Find("ScoreFrenzy/MarkerHoly/Marker_Time");
            MarkerCenterHoly = GameObject.Find("ScoreFrenzy/MarkerHoly/Marker_centro");
            MarkerHolyLight = GameObject.Find("ScoreFrenzy/MarkerHoly/MarkerHolyLight");
            
            
            playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
        }



        
        MarkerDuration = 4;

        TopLefttRange = GameObject.Find("ScoreMarker/TopLeft_Range");
        BottomRightRange =GameObject.Find("ScoreMarker/BottomRight_Range");

        SurvivalRules = GameObject.Find("GameState").GetComponent<PuntosSurvival>();
        Gamestate = GameObject.Find("GameState").GetComponent<GameState>();

        if (currentGame == GameType.survival)
        {
            missionCenter = Gamestate.GetComponent<MissionCenter>();
        }


        MarkerObject = gameObject;
        powerbutton = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/PowerButton");

        SelectMarker();
    }

    /// <summary>
    /// Disabling counts as breaking the hit streak. It reports and clears markersRow, then stops
    /// this object's tweens and clears NextMarker, so no new marker is scheduled until OnEnable
    /// runs.
    /// </summary>
    void OnDisable()
    {
        if (currentGame == GameType.survival)
        {
            missionCenter.ReportResetMarkersRow();
        }
        ResetMarkersRow();
        Disable();
    }

    /// <summary>
    /// Restores the idle state so the first Update after enabling schedules a marker. Stopping
    /// tweens here, including those on child objects, discards any timer left running from before.
    /// </summary>
    void OnEnable()
    {
        wasHit = false;
        markerIsActive = false;
        NextMarker = true;
        MarkerDuration = 4;
        timeRangeMin = 1f;
        timeRangeMax = 3f;
        nextMarkerTime = 3f;
        iTween.Stop(gameObject, true);

    }

    void Disable()
    {
        iTween.Stop(gameObject, true);

        NextMarker = false;

    }

    private void ResetMarkersRow()
    {
        markersRow = 0;
    }

    /// <summary>
    /// Schedules the wait before the next marker, and keeps marker timers paused during bullet time
    /// or in any game state other than 3.
    /// </summary>
    void Update()
    {

        if (NextMarker) 
		{
            if (markerFrenzy)
            {
                qm = qmChance;
            }
            else
            {
                // Outside frenzy the roll is uniform between 0 and 1, so about 40% of waits take
                // the 0.3-second path; the rest use a wait length that depends on the hit count.
                qm = UnityEngine.Random.Range(0.0f, 1f);
            }
			if (qm <= qmChance) //qm=chance de marcador de pregunta tiempo actual->0
			{
                // This tween, named NxtTimer, is the wait itself. When it completes after qmTime
                // seconds it calls MarkerIn on this object, and MarkerOff stops it by that name.
                iTween.MoveTo(gameObject, new Hashtable { 
						{"x", 0}, 
						{"y", 0}, 
						{"z", 0}, 
						{"time", qmTime}, 
						{"oncomplete", "MarkerIn"}, 
						{"name", "NxtTimer"}, 
						{"oncompletetarget", gameObject}
                    });

                NextMarker = false;
            }
			else 
			{
                // Up to 100 hits the wait is drawn between 1 and 3 seconds; above 100 hits it is
                // drawn between 0.5 and 2 seconds.
                if (SurvivalRules.getHitCount() <= 100)
                {
                    timeRangeMin = 1f;
                    timeRangeMax = 3f;
                }
                else if (SurvivalRules.getHitCount() > 100)
                {
                    timeRangeMin = 0.5f;
                    timeRangeMax = 2f;
                }
                else if (SurvivalRules.getHitCount() > 150)
                {
                    timeRangeMin = 0.3f;
                   
                    timeRangeMax = 0.1f;
                }

                else if (SurvivalRules.getHitCount() > 200)
                {
                    timeRangeMin = 0.3f;

                    timeRangeMax = 0.4f;
                }
                // Example: with 120 hits, a draw of 1.25 makes the next marker appear 1.25 seconds
                // after this tween starts, plus any time it spends paused.
                nextMarkerTime = UnityEngine.Random.Range(timeRangeMin, timeRangeMax);
                iTween.MoveTo(gameObject, new Hashtable { 
						{"x", 0}, 
						{"y", 0}, 
						{"z", 0}, 
						{"time", nextMarkerTime},
						{"oncomplete", "MarkerIn"}, 
						{"name", "NxtTimer"}, 
						{"oncompletetarget", gameObject}
				});

                NextMarker = false;

            }

		}

        // && binds tighter than ||, so PauseTime runs on every frame while Estado is not 3, but on
        // bullet time only when the marker is not already paused. Resuming requires both that
        // bullet time is off and that the state is 3.
        if (!wasPaused && ballMovement.getBulletTime() || gstate.Estado != 3)
        {
            PauseTime();
        }

        if (wasPaused && !ballMovement.getBulletTime() && gstate.Estado == 3)
        {
            ResumeTime();
        }
	}

	/// <summary>
	/// Pauses the current marker's time move, this object's NxtTimer wait and every tween on
	/// MarkerCenter, including the MkrTimer lifetime, so a marker neither ages nor times out while
	/// paused.
	/// </summary>
	void PauseTime()
	{
        iTween.Pause(MarkerTime, "MoveTo");
        iTween.Pause(gameObject, "MoveTo");
        iTween.Pause(MarkerCenter, true);
        wasPaused = true;
    }

    /// <summary>
    /// Undoes PauseTime on the same three targets and clears wasPaused so Update can pause again
    /// later.
    /// </summary>
    void ResumeTime()
    {
        iTween.Resume(MarkerTime, "MoveTo");
        iTween.Resume(gameObject, "MoveTo");
        iTween.Resume(MarkerCenter, true);
        wasPaused = false;
    }

	/// <summary>
	/// Completion target of NxtTimer. The kind must be chosen before MarkerActive runs, because
	/// MarkerActive animates whichever set SelectMarker bound.
	/// </summary>
	void MarkerIn ()
	{
        SelectMarker();
		MarkerActive ();
	}

    /// <summary>
    /// Binds the current set, the hit and entry sounds and the lifetime for the drawn kind. Every
    /// case sets all six values, so nothing carries over from the previous kind; only the coin kind
    /// has a shorter lifetime, at 3.4 seconds.
    /// </summary>
    void SelectMarker()
    {
        switch (SelectMarkerType())
        {
            case SurvMarkerType.power:
                Marker = MarkerPower;
                MarkerTime = MarkerTimePower;
                MarkerCenter = MarkerCenterPower;
                SoundHit = SoundHit2x;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 4;
                break;
            case SurvMarkerType.coin:
                Marker = MarkerCoin;
                MarkerTime = MarkerTimeCoin;
                MarkerCenter = MarkerCenterCoin;
                SoundHit = SoundHit8x;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 3.4f;
                break;
            case SurvMarkerType.X2:
                Marker = Marker2x;
                MarkerTime = MarkerTime2x;
                MarkerCenter = MarkerCenter2x;
                SoundHit = SoundHit2x;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 4;
                break;
            case SurvMarkerType.X4:
                Marker = Marker4x;
                MarkerTime = MarkerTime4x;
                MarkerCenter = MarkerCenter4x;
                SoundHit = SoundHit4x;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 4;
                break;
            case SurvMarkerType.X8:
                Marker = Marker8x;
                MarkerTime = MarkerTime8x;
                MarkerCenter = MarkerCenter8x;
                SoundHit = SoundHit8x;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 4;
                break;
            case SurvMarkerType.focus:
                Marker = MarkerFocus;
                MarkerTime = MarkerTimeFocus;
                MarkerCenter = MarkerCenterFocus;
                SoundHit = SoundMana;
                SoundEntra = SoundEntraNormal;
                MarkerDuration = 4;
                break;
            case SurvMarkerType.extraLife:
                Marker = MarkerHoly;
                MarkerTime = MarkerTimeHoly;
                MarkerCenter = MarkerCenterHoly;
                SoundHit = SoundHolyHit;
                SoundEntra = SoundHolyEntra;
                MarkerDuration = 4;
                break;
        }
    }

	/// <summary>
	/// Shows the current marker. It places the marker at a random point between the range objects,
	/// plays its entry effects and sound, and starts the MkrTimer tween whose completion calls
	/// MarkerOut. statMarkerActive counts each appearance.
	/// </summary>
	void MarkerActive()
	{
        
        statMarkerActive += 1;
		markerIsActive = true;

        wasHit = false;
        markerGettingOut = false;

        // The bounds are stored in fields because ChangeRangeTrainingWheel redraws the position
        // from them.
        bottomRightRangePosition = BottomRightRange.transform.localPosition;
        topLeftRangePosition = TopLefttRange.transform.localPosition;

        // Range generator

        posX = UnityEngine.Random.Range(bottomRightRangePosition.x, topLeftRangePosition.x);
        posZ = UnityEngine.Random.Range(bottomRightRangePosition.z, topLeftRangePosition.z);

        // Must run after the first draw, which it may overwrite, and before the marker is moved to
        // posX and posZ.
        ChangeRangeTrainingWheel();

        // Marker Circle

        iTween.MoveTo(Marker, new Vector3(posX, 0.95f, posZ), 0f);
        // Together with the zero-time move just above, AlphaReset and the zero-time scale put the
        // marker at its new point, collapsed, before the Entra and MarkerActive events play.
        iTweenEvent.GetEvent(Marker, "AlphaReset").Play();
        iTween.ScaleTo(Marker, new Hashtable { 
			{"x", 0}, 
			{"y", 0}, 
			{"z", 0}, 
			{"time", 0}
		});

        // Brings the Wheel and Circle children back to full alpha after MarkerHit faded them to 0.
        ChangeColorTrainingWheel(Marker, 1f);


        iTweenEvent.GetEvent(Marker.transform.FindChild("Circle").gameObject, "Entra").Play();
        iTweenEvent.GetEvent(Marker, "MarkerActive").Play();

        Marker.GetComponent<AudioSource>().clip = SoundEntra;
        Marker.GetComponent<AudioSource>().Play();

        // Markertime

        MarkerTime.transform.localPosition = new Vector3(0f, 0f, 0f);
        iTweenEvent.GetEvent(MarkerTime, "RotateLoop").Play();
        iTweenEvent.GetEvent(MarkerTime, "TimeUp").Play();

        // The time indicator's move runs on the same schedule as the center shrink below, so both
        // finish together, MarkerDuration + 0.3 seconds after this call.
        iTween.MoveTo(MarkerTime, new Hashtable { 
			{"z", 0}, 
			{"time", MarkerDuration - 0.7f}, 
			{"islocal", true}, 
			{"delay", 1f}, 
			{"easetype", "easeInQuad"}
		});

        // Center Marker
        iTween.ScaleTo(MarkerCenter, new Hashtable { 
			{"x", 0.4358563f}, 
			{"y", 0.4358563f}, 
			{"z", 0.4358563f}, 
			{"time", 0.2}, 
			{"easetype", "spring"}
		});
        iTweenEvent.GetEvent(MarkerCenter, "SubeCentro").Play();

        // This shrink is the marker's lifetime timer. Example: MarkerDuration 4 gives a 3.3-second
        // shrink after a 1-second delay, so MarkerOut fires 4.3 seconds after the marker appears
        // unless MarkerHit stops MarkerCenter's tweens first. Its oncompletetarget is this object
        // because MarkerOut is defined here, not on MarkerCenter.
        iTween.ScaleTo(MarkerCenter, new Hashtable { 
			{"x", 0}, 
			{"y", 0}, 
			{"z", 0}, 
			{"time", MarkerDuration - 0.7f}, 
			{"delay", 1f}, 
			{"easetype", "easeInQuad"}, 
			{"oncomplete", "MarkerOut"}, 
			{"name", "MkrTimer"}, 
			{"oncompletetarget", MarkerObject}
		});

        if (Marker == MarkerHoly) 
        {
            iTweenEvent.GetEvent(MarkerHolyLight, "Entra").Play();
        }
        if (Marker == MarkerCoin) 
        {
            MarkerCoinAnimation.GetComponent<Animation>().Play("active");
        }
        if (Marker == MarkerPower)
        {
            iTweenEvent.GetEvent(MarkerPowerLight, "Entra").Play();
        }
        // For the power kind, a second timer indicator runs for the same length but starts 0.2
        // seconds later.
        if (Marker == MarkerPower)
        {

            iTween.MoveTo(MarkerTimeFrenzy2, new Hashtable { 
            {"z", 0}, 
            {"time", MarkerDuration - 0.7f}, 
            {"islocal", true}, 
            {"delay", 1.2f}, 
            {"easetype", "easeInQuad"}
        }); }
	}

    /// <summary>
    /// An absolute spin above bonusSpinHitThreshold starts the spin multiplier; otherwise a lob
    /// starts the lob multiplier. Spin wins when both apply, and neither bonus starts when neither
    /// applies.
    /// </summary>
    private void checkForSpinBonus()
    {
        debugmostrar.mostrar("EL SPIN HIT FUE DE : " + playerMovement.GetSpinHitValue());

        if (Mathf.Abs(playerMovement.GetSpinHitValue()) > bonusSpinHitThreshold)
        {
            SurvivalRules.startBonusSpinMultiplier();
        }
        else if (playerMovement.getLobShot())
        {
            SurvivalRules.startBonusLobMultiplier();
        }
    }
	/// <summary>
	/// Handles a hit only while a marker is active, and clears markerIsActive at once, so repeated
	/// hits on the same marker do nothing. Stopping MarkerCenter's tweens cancels MkrTimer, so
	/// MarkerOut never fires for a hit marker, and wasHit stops CallNextMarker from treating it as
	/// a miss.
	/// </summary>
	void MarkerHit()
	{
        if (markerIsActive)
        {
            checkForSpinBonus();
            wasHit = true;
            markerIsActive = false;

            iTween.Stop(MarkerCenter);
            iTweenEvent.GetEvent(Marker, "HitScale").Play();
            iTweenEvent.GetEvent(Marker, "HitFade").Play();
            ChangeColorTrainingWheel(Marker, 0f);

            Marker.GetComponent<AudioSource>().clip = SoundHit;
            Marker.GetComponent<AudioSource>().Play();

            ProfileData.SaveTargetHits();

            // The kind is identified by comparing object names, and the first match in this order
            // wins. Multiplier kinds raise the score multiplier by 2, 4 or 8. Item kinds instead
            // grant focus, an extra ball, the power button or coins, and reset the multiplier
            // time. In survival games each kind reports a different flag position to
            // MissionCenter.
            if (Marker.name == Marker2x.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(true, false, false, false, false, false, false);
                }
                SurvivalRules.IncreaseScoreMultiplier(2);
            }
            else if (Marker.name == Marker4x.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, true, false, false, false, false, false);
                }
                SurvivalRules.IncreaseScoreMultiplier(4);
            }
            else if (Marker.name == Marker8x.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, false, true, false, false, false, false);
                }
                SurvivalRules.IncreaseScoreMultiplier(8);
            }
            else if (Marker.name == MarkerFocus.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, false, false, false, false, false, true);
                }
                playerState1.setFocus(1);
                SurvivalRules.ResetMultiplierTime();
            }
            else if (Marker.name == MarkerHoly.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, false, false, false, true, false, false);
                }
                SurvivalRules.ExtraBall();
                SurvivalRules.ResetMultiplierTime();
                holyMarkersHit += 1;
            }
            else if (Marker.name == MarkerPower.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, false, false, false, false, true, false);
                }
                iTweenEvent.GetEvent(MarkerPowerLight, "HitScale").Play();
                powerbutton.SetActiveRecursively(true);
                SurvivalRules.ResetMultiplierTime();
                powerMarkersHit += 1;
            }
            else if (Marker.name == MarkerCoin.name)
            {
                if (currentGame == GameType.survival)
                {
                    missionCenter.ReportHitMarker(false, false, false, true, false, false, false);
                }
                bonus.bonusCoin();
                MarkerCoinAnimation.GetComponent<Animation>().CrossFade("Hit", 0.2f);
                SurvivalRules.AddCoins();
                SurvivalRules.ResetMultiplierTime();
                coinMarkersHit += 1;
            }

            statMarkersHit += 1;

            markersRow += 1;

            // Streak unlocks come at 10 and 50 consecutive hits. markersRow counts hits of every
            // kind and is reset only by a timeout or a disable.
            if (listenforMarkerStreak1 && markersRow >= 10)
            {
                SurvivalRules.MarkerStreak1Unlocked();
                EncryptedPlayerPrefs.SetInt("awesomestreak", 1);
                listenforMarkerStreak1 = false;
            }

            if (listenforMarkerStreak2 && markersRow >= 50)
            {
                SurvivalRules.MarkerStreak2Unlocked();
                EncryptedPlayerPrefs.SetInt("perfectstreak", 1);
                listenforMarkerStreak2 = false;
            }

            // The power, coin and holy counts are not reset anywhere in this class, so these
            // unlocks need 2, 4 and 2 hits of that kind over the component's lifetime.
            if (listenforPowerHungry && powerMarkersHit >= 2)
            {
                SurvivalRules.PowerHungryUnlocked();
                EncryptedPlayerPrefs.SetInt("powerhungry", 1);
                listenforPowerHungry = false;
            }

            if (listenforVegas && coinMarkersHit >= 4)
            {
                SurvivalRules.VegasUnlocked();
                EncryptedPlayerPrefs.SetInt("vegas", 1);
                listenforVegas = false;
            }

            if (listenforBlessed && holyMarkersHit >= 2)
            {
                SurvivalRules.BlessedUnlocked();
                EncryptedPlayerPrefs.SetInt("blessed", 1);
                listenforBlessed = false;
            }
        }
	}

	/// <summary>
	/// Timeout path, reached from MkrTimer. Only an unhit marker plays its exit, its exit sound and
	/// the holy light exit; it then waits on a 0.3-second scale tween with no target before
	/// CallNextMarker runs.
	/// </summary>
	public void MarkerOut()
	{
        if (!wasHit)
        {
            iTweenEvent.GetEvent(Marker, "MarkerOut").Play();
            iTween.ScaleTo(gameObject, new Hashtable { 
			{"time", 0.3f},
			{"oncomplete", "CallNextMarker"}, 
			{"oncompletetarget", gameObject}
		});
            markerGettingOut = true;
            SoundOut();
            if (Marker == MarkerHoly) {
                iTweenEvent.GetEvent(MarkerHolyLight, "Sale").Play();
            }
        }
	}

	// Sonido que suena cuando el marcador se va sin que le peguen
	void SoundOut ()
	{
		Marker.GetComponent<AudioSource>().clip = SoundSale;
		Marker.GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Public entry point for hit detection elsewhere. It only forwards to MarkerHit, which ignores
    /// the hit when no marker is active.
    /// </summary>
    public void registrarHit()
    {
        MarkerHit();
    }

    /// <summary>
    /// Forwards a bullseye to PuntosSurvival without touching any marker state.
    /// </summary>
    public void registrarBulleye()
    {
        SurvivalRules.registrarBullseye();
    }

	/// <summary>
	/// A timeout breaks the streak: this reports the reset in survival games, zeroes markersRow and
	/// hands control back to Update through NextMarker. After a hit, only MarkerDisable,
	/// CallOnMarker or OnEnable set NextMarker again.
	/// </summary>
	void CallNextMarker()
	{
        if (!wasHit)
        {
            if (currentGame == GameType.survival)
            {
                missionCenter.ReportResetMarkersRow();
            }
            ResetMarkersRow();
            markerIsActive = false;
            NextMarker = true;
        }
	}

    /// <summary>
    /// Hides the marker at once by zeroing its scale, with no exit effects, and lets Update
    /// schedule the next marker on its next frame.
    /// </summary>
    public void MarkerDisable()
    {
        Marker.transform.localScale = new Vector3(0f, 0f, 0f);
        markerIsActive = false;
        NextMarker = true;
    }

    /// <summary>
    /// Ends the current marker from outside with its exit effects, whatever state it is in. The
    /// exit sound plays only if the marker was still active, and the next marker is scheduled 0.3
    /// seconds later through CallOnMarker, regardless of wasHit.
    /// </summary>
    public void MarkerOff()
    {
        if (Marker != null)
            iTweenEvent.GetEvent(Marker, "MarkerOut").Play();

        if (markerIsActive)
        {
            SoundOut();
            markerGettingOut = true;
        }
        iTween.ScaleTo(gameObject, new Hashtable
		{
			{"time", 0.3f},
			{"oncomplete", "CallOnMarker"}, 
			{"oncompletetarget", gameObject}
		});
        
        // Stops the marker's lifetime, the wait for the next marker and the entry tween.
        iTween.StopByName(MarkerCenter, "MkrTimer");
        iTween.StopByName(gameObject, "NxtTimer");
        iTween.StopByName(Marker, "MarkerActive");

        if(Marker==MarkerHoly)
            iTweenEvent.GetEvent(MarkerHolyLight, "Sale").Play();

    }

    /// <summary>
    /// Unlike CallNextMarker, this neither checks wasHit nor resets the streak.
    /// </summary>
    void CallOnMarker()
    {
        markerIsActive = false;
        NextMarker = true;
    }

    /// <summary>
    /// Fades the marker's Wheel and Circle children to the given alpha over 0.2 seconds while
    /// keeping their current RGB. The marker must have both children, each with a UITexture.
    /// </summary>
    private void ChangeColorTrainingWheel(GameObject marker, float alpha)
    {
        // Get the objects inside marker object
        GameObject wheel = marker.transform.FindChild("Wheel").gameObject;
        GameObject circlemarker = marker.transform.FindChild("Circle").gameObject;


        // Get the UITexture components
        UITexture wheelComponents = wheel.gameObject.GetComponent<UITexture>();
        UITexture circlemarkerComponents = circlemarker.gameObject.GetComponent<UITexture>();
        
        TweenColor.Begin(wheel, 0.2f, new Color(wheelComponents.color.r, wheelComponents.color.g, wheelComponents.color.b, alpha));
        TweenColor.Begin(circlemarker, 0.2f, new Color(circlemarkerComponents.color.r, circlemarkerComponents.color.g, circlemarkerComponents.color.b, alpha));
    }

    /// <summary>
    /// When the training wheel is active and the current marker is the 2x kind, the position is
    /// redrawn with bounds offset by the wheel's added scale. For x it adds addedScale to the
    /// bottom-right bound and subtracts it from the top-left bound; for z it does the reverse.
    /// Example: bottom-right x 2, top-left x 8 and addedScale 1 draw x between 3 and 7.
    /// </summary>
    private void ChangeRangeTrainingWheel()
    {
        if (SurvivalRules.IsWheelActive() && Marker.name == Marker2x.name)
        {
            float addedScale = Marker.transform.FindChild("Wheel").GetComponent<TrainingWheels>().GetAddedScale();

            // Range generator
            posX = UnityEngine.Random.Range(bottomRightRangePosition.x + addedScale, topLeftRangePosition.x - addedScale);
            posZ = UnityEngine.Random.Range(bottomRightRangePosition.z - addedScale, topLeftRangePosition.z + addedScale);
        }
    }

    /// <summary>
    /// Sets seven weights from the ball count and focus bar, adjusts them for the paddle ability,
    /// then walks cumulative bands against a single uniform roll.
    /// </summary>
    private SurvMarkerType SelectMarkerType()
    {
        float power, coin, X2, X4, X8, focus, extraLife;

        // The combined case must be tested first, because either single condition below would also
        // match it.
        if (SurvivalRules.OneBallLeft() && SurvivalRules.IsLowFocusBar())
        {
            extraLife = 0.02f;
            power = 0.04f;
            coin = 0.34f;
            X2 = 0.20f;
            X4 = 0.1f;
            X8 = 0.20f;
            focus = 0.1f;

            if (Gamestate.P1PaddleAbility == PaddleAbility.coinChance)
            {
                power = 0.08f;
                X2 = 0.18f;
                X8 = 0.18f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.itemMarkerChance)
            {
                extraLife = 0.04f;
                X8 = 0.18f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.biggerMultiplierChance)
            {
                X4 = 0.15f;
                X8 = 0.15f;
            }
        }
        else if (SurvivalRules.IsLowFocusBar())
        {
            extraLife = 0.02f;
            power = 0.04f;
            coin = 0.34f;
            X2 = 0.20f;
            X4 = 0.1f;
            X8 = 0.30f;
            focus = 0.0f;

            if (Gamestate.P1PaddleAbility == PaddleAbility.coinChance)
            {
                power = 0.08f;
                X2 = 0.18f;
                X8 = 0.28f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.itemMarkerChance)
            {
                extraLife = 0.04f;
                X8 = 0.28f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.biggerMultiplierChance)
            {
                X4 = 0.15f;
                X8 = 0.25f;
            }
        }
        else if (SurvivalRules.OneBallLeft())
        {
            extraLife = 0.02f;
            power = 0.04f;
            coin = 0.44f;
            X2 = 0.20f;
            X4 = 0.1f;
            X8 = 0.00f;
            focus = 0.2f;

            if (Gamestate.P1PaddleAbility == PaddleAbility.coinChance)
            {
                power = 0.06f;
                coin = 0.42f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.itemMarkerChance)
            {
                extraLife = 0.04f;
                coin = 0.42f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.biggerMultiplierChance)
            {
                X4 = 0.12f;
                coin = 0.42f;
            }
        }
        else
        {
            extraLife = 0.02f;
            power = 0.04f;
            coin = 0.44f;
            X2 = 0.30f;
            X4 = 0.10f;
            X8 = 0.00f;
            focus = 0.0f;

            if (Gamestate.P1PaddleAbility == PaddleAbility.coinChance)
            {
                power = 0.08f;
                coin = 0.42f;
                X2 = 0.28f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.itemMarkerChance)
            {
                extraLife = 0.04f;
                coin = 0.42f;
            }
            else if (Gamestate.P1PaddleAbility == PaddleAbility.biggerMultiplierChance)
            {
                X4 = 0.19f;
                coin = 0.4f;
                X2 = 0.25f;
            }
        }
        float rnd = UnityEngine.Random.value;
        float total = 0f;
        // While the power is active or the training wheel is on, the extraLife weight is added to
        // power and set to zero, so the first band disappears and the second grows by the same
        // amount.
        if (powerbutton.GetComponent<PowerIsActive>().powerActive || SurvivalRules.IsWheelActive())
        {
            power += extraLife;
            extraLife = 0f;
        }
        // Example, default branch with no ability: the cumulative bounds are 0.02, 0.06, 0.50,
        // 0.80, 0.90, 0.90 and 0.90, so a roll of 0.3 returns X2, 0.7 returns X4 and 0.85 returns
        // X8.
        if (rnd < extraLife)
        {
            return SurvMarkerType.power;
        }

        total += extraLife;
        if (rnd < (power + total))
        {
            return SurvMarkerType.coin;
        }
        total += power;
        if (rnd < (coin + total))
        {
            return SurvMarkerType.X2;
        }
        total += coin;
        if (rnd < (X2 + total))
        {
            return SurvMarkerType.X4;
        }
        total += X2;
        if (rnd < (X4 + total))
        {
            return SurvMarkerType.X8;
        }
        total += X4;
        if (rnd < (X8 + total))
        {
            return SurvMarkerType.focus;
        }
        total += X8;
        if (rnd <= (focus + total))
        {
            return SurvMarkerType.extraLife;
        }
        // Rolls above the summed weights end here. In the default branch the weights sum to 0.90,
        // so rolls from 0.90 up return X2; the other three base branches sum to 1.00.
        return SurvMarkerType.X2;
    }
	
}
