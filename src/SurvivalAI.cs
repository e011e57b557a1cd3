/*
 * Runs the computer opponent in survival mode. RegistrarTiro marks a new incoming shot, and Update
 * waits for the ball to report its info. It then reads the predicted landing X and hit force, and
 * HitControl picks a shot type, force, target X and spin before contact. When the ball child
 * "Hija" enters the trigger in state 3, OnTriggerEnter sends the chosen shot to the ball, plays a
 * sound matched to the force and hands over the turn. At set hit counts it also raises the
 * difficulty and stats. activateMiniMode shrinks the character and sets Dificulty to 1, keeping
 * the old level in stoerdDificulty until revertMiniMode restores it after 15 hits or when
 * Control.Estado becomes 5.
 */
using UnityEngine;
using System.Collections;

public class SurvivalAI : MonoBehaviour {

	/// <summary>
	/// Found in Start. Its Estado value gates each behaviour here: shots are only returned in state
	/// 3, mini mode starts only in states 1 or 3, and state 5 undoes the shrink.
	/// </summary>
	private Estados Control;
	
	public BallMovWithWaypoint pelota;	
	public PuntosSurvival ScoreController;
	
	private GameObject Body;

    public GameState GState;

    #pragma warning disable 0414
    private PlayerState playerState1;

    private Transform serveHand;

    private MissionCenter missionCenter;

	/// <summary>
	/// Level used by the smash table in HitControl, which covers cases 1 to 10. Any other value,
	/// such as the default 0, leaves the smash chance at zero.
	/// </summary>
	public int Dificulty = 0;
	
	/// <summary>
	/// Level saved before mini mode. While shrunk, ajustarDificultad raises this value instead of
	/// Dificulty, so progress made during the shrink is kept when it is restored.
	/// </summary>
	private int stoerdDificulty = 0;
	private int shotType = 0;
	/// <summary>
	/// Each point adds 0.05 to the level-10 smash chance of 0.6; for example, 2 points give 0.7,
	/// and from about 8 points on every shot is a smash.
	/// </summary>
	private int extraDificulty = 0; //Is increased when cpu is reaches level 10
	private string currentCharacter;
	
	/// <summary>
	/// Predicted landing X of the incoming ball, taken from pelota.endPosX. calcularTargetX mode 1
	/// centres normal returns on it.
	/// </summary>
	private float FutureBallPosX = 0;
	private float RallyChance = 0;
	private float SmashChance = 0;
	private float AgilityChance = 0;
	private float spinDif = 0;
	/// <summary>
	/// Force chosen by HitControl. It is sent with plain returns and also chooses the hit sound.
	/// </summary>
	private float hitForceZ = 0;
	/// <summary>
	/// Holds the chosen target X. calcularTargetX also writes its unsigned smash band into it
	/// before choosing the sign.
	/// </summary>
	private float TargetX = 0;
	/// <summary>
	/// Signed side spin, applied 0.15 s after a return when spinShot is set.
	/// </summary>
	private float nextSpin = 0;
	
	private bool BallOnAir = false;
	public bool LimitedRally = false;
	/// <summary>
	/// Makes HitControl run only once per incoming shot. RegistrarTiro clears it, and so does the
	/// end of a return.
	/// </summary>
	private bool decisionTaken = false;
	private bool spinCalculated = false;
	private bool spinShot = false;
    private bool isShrink = false;
    

    public AudioClip hitHard;
    public AudioClip hitMiss;
    public AudioClip hitMid;
    public AudioClip hitSoft;
    public AudioClip fireStroke;
    public AudioClip shrinkOn; //Applies for Sensei and Evil Sensei
    public AudioClip shrinkOff;

	/// <summary>
	/// Agressive, OfSpin and Power each pick one of five tiers (up to 1, 2, 3, 4, 5) in the target,
	/// spin and force ranges. ajustarStat raises them by one, up to 5.
	/// </summary>
	public float Agressive = 1;
    public float OfSpin = 1;
    public float Power = 1;

    private float fuerzaZ = 2.6f;
    private int faseDeServ = 0;
    /// <summary>
    /// Passed to generarTargetShot on turn-changing returns. Lower values come from
    /// ajustarDificultad as the rally grows.
    /// </summary>
    private float hitTimeScale = 1.0f;
    /// <summary>
    /// Counts lobs in a row that keep the turn, so at most two happen before a turn-changing
    /// return.
    /// </summary>
    private int consecutiveLobs = 0;
    /// <summary>
    /// Hit count when mini mode last started; the shrink ends once 15 more hits have passed.
    /// </summary>
    private int hitsOnShrink = 0;
    Vector3 originalPos;

    //Achievement vars
    private GameCenterConnection gamecenterconnection;
    private GooglePlayAchievments gpAchievements; //As long as GooglePlay handles all achievements for this class
    /// <summary>
    /// True when Google Play reports the "fleatrainer" achievement as complete. The counter below
    /// is stored with EncryptedPlayerPrefs.
    /// </summary>
    private bool Uploadedfleatrainer = false;
    private int fleatrainer;

    /// <summary>
    /// Saves the mini mode use count so it carries over to later sessions.
    /// </summary>
    void OnDisable() {
        EncryptedPlayerPrefs.SetInt("fleatrainer", fleatrainer);
    }	
	void Start() {
        // Runs first so the achievement state and saved counter are loaded before any mini mode
        // use.
        CheckAchievementCompletion();
		Control = GameObject.Find("GameState").GetComponent<Estados>();

        currentCharacter = GState.GetCurrentCharacter();

        //Dificultad variable de partida para el evilsensei
        if (currentCharacter == "evilsensei") {
            Dificulty = 5;
            hitTimeScale = 0.9f;
            Power = 2;
            OfSpin = 2;
            Agressive = 2;
        }

		LimitedRally = false;
		
		Body = GameObject.FindWithTag("Character");
        // Body must carry the "Character" tag, because calcularTargetX and mini mode move and
        // scale it.
        originalPos = Body.transform.position;
		
		//Grr... esto es necesario para que reciba el ataque desde ParticleBall.cs
		playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");

        missionCenter = GameObject.Find("GameState").GetComponent<MissionCenter>();

	}
	
	// Just Called if game restarted
	public void ConnectToEnemy(){
		// Also called from calcularTargetX whenever Body is null.
		Body = GameObject.FindWithTag("Character");
	}
	
	void Update () {
		
		// Waits until the ball exposes its info, so HitControl sees the real landing point and
		// force of this shot.
		if(BallOnAir == true && decisionTaken == false && pelota.getInfo == true) {
			FutureBallPosX = pelota.endPosX();
            fuerzaZ = pelota.obtenerFuerzaHit();
			HitControl();
		}

        // Leaving mini mode because of state 5 skips the position reset that a revert by hits
        // does.
        if (isShrink == true && Control.Estado == 5) {
            revertMiniMode(false);
        }
	}
	
	public void RegistrarTiro()
	{
		// Resets the per-shot flags, so the next Update that finds the ball info ready makes one
		// fresh decision.
		BallOnAir = true;
		decisionTaken = false;
		spinCalculated = false;
	}
	
	/// <summary>
	/// Picks a smash or a normal shot. For example, at Dificulty 4 the chance is 0.15: r = 0.1
	/// gives shotType 3 with mode 2 force, target and spin, while r = 0.5 gives shotType 2 with
	/// mode 1. Force and target are computed before spin, because calcularSpin reads TargetX.
	/// </summary>
	void HitControl() {
        //De menor a mayor, Dificuldad de 1 a 10
        //5% 10% 10% 15% 20% 30% 35% 50% 55% 60%
        float ChanceToSmash = 0;
        switch (Dificulty) {
            case 1: ChanceToSmash = 0.05f; break;
            case 2: ChanceToSmash = 0.1f; break;
            case 3: ChanceToSmash = 0.1f; break;
            case 4: ChanceToSmash = 0.15f; break;
            case 5: ChanceToSmash = 0.2f; break;
            case 6: ChanceToSmash = 0.30f; break;
            case 7: ChanceToSmash = 0.35f; break;
            case 8: ChanceToSmash = 0.5f; break;
            case 9: ChanceToSmash = 0.55f; break;
            case 10: ChanceToSmash = 0.6f; break;
        }

        //Ascendente con cada nivel superior al 10
		if(Dificulty == 10) {
            ChanceToSmash += 0.05f*extraDificulty;
		}
		
		float r = Random.value;

        if (r <= ChanceToSmash)
        {
            //SMASH!
            shotType = 3;
            
            hitForceZ = calcularHitForce( 2);
            if (Control.Estado == 2) {
                hitForceZ = calcularHitForce( 2);
                r = Random.value;
                TargetX = calcularTargetX(2);
            } else {
                TargetX = calcularTargetX(2);
            }
            calcularSpin(2);
        }
        else
        {
            shotType = 2;
            hitForceZ = calcularHitForce(1);
            TargetX = calcularTargetX(1);
            calcularSpin(1);
        }
        decisionTaken = true;
	}

    private void playSound(float fuerza)
    {
        // Bands are checked from the top: 2.8 plays hitHard, 2.7 exactly and 2.5 play hitMid, 2.0
        // to 2.4 play hitSoft, and anything below 2.0 plays hitMiss.
        if (fuerza > 2.7)
        {
            GetComponent<AudioSource>().clip = hitHard;
            GetComponent<AudioSource>().Play();
        }
        else if (fuerza > 2.4)
        {
            GetComponent<AudioSource>().clip = hitMid;
            GetComponent<AudioSource>().Play();
        }
        else if (fuerza >= 2.0)
        {
            GetComponent<AudioSource>().clip = hitSoft;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = hitMiss;
            GetComponent<AudioSource>().Play();
        }
    }
	
	/******** GERENACION DE TIROS ********/
	void OnTriggerEnter(Collider other) {
		// Reacts only to the ball child while the ball is in play and the state is 3.
		if(other.name == "Hija" && pelota.isOut == false && Control.Estado == 3){
            // Needs either a non-zero z on the last bounce point or a contact above height 1.
            if (pelota.lastBouncePoint.z != 0 || other.transform.position.y > 1) {
                // A special smash return needs player focus above 0.5, a chosen smash and a 70%
                // roll. It goes to ±0.98 and triggers slow motion.
                if (playerState1.getFocus() > 0.5 && shotType == 3 && Random.value >= 0.3)
                {
                    int shotKind = 1; //Tipo de tiro que debe ejecutar en BallMovWithWaypoint
                    int turn = 1; //Debe devolver el turno al player1
                    if (shotType == 3)
                    {
                        // Aims at the side opposite the ball; for example, a ball at x 0.4 is sent
                        // to -0.98.
                        if (pelota.transform.position.x > 0)
                        {
                            pelota.generarTargetShot(shotKind, 2.7f, -0.98f, turn, hitTimeScale);
                        }
                        else
                        {
                            pelota.generarTargetShot(shotKind, 2.7f, 0.98f, turn, hitTimeScale);
                        }
                        
                    }
                    if (shotType == 2)
                    {
                        if (Random.value > 0.5f || Dificulty < 2)
                        {
                            pelota.generarTargetShot(shotKind, 2.5f, TargetX, turn, hitTimeScale);
                        }
                        else
                        {
                            pelota.generarTargetShot(shotKind, 2.5f + (Dificulty * 0.02f), TargetX, 2); //Sigue el turno
                        }                        
                    }
                    pelota.generarSlowMo(true);
                    playSound(hitForceZ);
                }
                else
                {
                    // A low ball, under 0.98, gets a fixed return at time scale 1 instead of the
                    // planned shot.
                    if (pelota.transform.position.y < 0.98f)
                    {
                        pelota.generarTargetShot(1, 2.5f + (Dificulty * 0.02f), TargetX, 2, 1f); //Sigue el turno
                    }
                    else if (shotType == 2 && Random.value > 0.85f)
                    { //Provocar el lob
                        // Needs an 80% roll, fewer than two lobs in a row and level 2 or higher.
                        if (Random.value < 0.8f && consecutiveLobs < 2 && Dificulty >= 2)
                        {
                            consecutiveLobs++;
                            pelota.generarTargetShot(1, 2.5f + (Dificulty * 0.02f), TargetX, 2); //Sigue el turno
                        }
                        else
                        {
                            consecutiveLobs = 0;
                            pelota.generarTargetShot(1, 2.5f + (Dificulty * 0.02f), TargetX, 1, hitTimeScale); //Cambia el turno
                        }
                    }
                    else
                    {
                        consecutiveLobs = 0;
                        pelota.generarTargetShot(1, hitForceZ, TargetX, 1, hitTimeScale); //Cambia el turno
                        // Started after generarTargetShot, so the delayed side spin applies to the
                        // ball already in flight.
                        if (spinShot == true)
                        {
                            StartCoroutine(SpinBall());
                            spinShot = false;
                        }
                    }
                    playSound(hitForceZ);
                }
                // Every return that passes the checks above hands over the turn.
                Control.cambiarTurno();
			
                decisionTaken = false;
                // Difficulty rises every 25 hits and a stat every 15. Hit 30 raises only a stat,
                // 50 only difficulty, and 75 both.
                int hitCount = ScoreController.getHitCount();
                if (hitCount % 25 == 0)
                {
                    ajustarDificultad(hitCount);
                }
                if (hitCount % 15 == 0)
                {
                    ajustarStat();
                }

                // For example, a shrink started at hit 40 ends on the return at hit 55.
                if (isShrink && (hitCount - hitsOnShrink) >= 15)
                {
                    revertMiniMode(true);
                }
                pelota.SpinMarker.deactivateMarker();
            }
		}
	}

    /// <summary>
    /// The 0.15 s delay lets the return launch before generarCpuSideSpin changes it.
    /// </summary>
    IEnumerator SpinBall()
    {
        yield return new WaitForSeconds(0.15f);
        pelota.generarCpuSideSpin(nextSpin);
        spinShot = false;
    }

	
	/// <summary>
	/// Mode 1 shifts the predicted landing point by a random offset. For example, Dificulty 5,
	/// Agressive 2 and a roll of 0.9 give an offset of 0.4 × 0.3 / 0.5 = 0.24, so a landing at 0.1
	/// gives 0.34, clamped to ±0.8. This mode returns straight away and skips the sign choice
	/// below.
	/// </summary>
	float calcularTargetX( int mode){
        float aggrSkill = Dificulty * 0.03f;
        float distX = 0;
        
        if (mode == 1)
        {
            distX = Random.value - 0.5f;
            float candidate = Mathf.Clamp(distX * ((Dificulty * 0.03f) * Agressive) / 0.5f + FutureBallPosX, -0.8f, 0.8f);
            return candidate;
        }
        else
        {
            // Higher levels push the roll toward wider bands. At Dificulty 10 it is 0.3 plus the
            // roll, so it tops 0.75 whenever the roll exceeds 0.45.
            distX = Mathf.Clamp01(aggrSkill + Random.value);

            //Barrera de angulos
            if (Agressive <= 1.0f)
            {
                if (distX < 0.8)
                {
                    TargetX = Random.Range(0.0f, 0.5f);
                }
                else
                {
                    TargetX = Random.Range(0.5f, 0.6f);
                }

            }
            else if (Agressive <= 2.0f)
            {
                if (distX > 0.75)
                {
                    TargetX = Random.Range(0.6f, 0.8f);
                }
                else if (distX > 0.5f)
                {
                    TargetX = Random.Range(0.3f, 0.7f);
                }
                else
                {
                    TargetX = Random.Range(0.0f, 0.5f);
                }
            }
            else if (Agressive <= 3.0f)
            {
                if (distX > 0.75)
                {
                    TargetX = Random.Range(0.7f, 0.85f);
                }
                else if (distX > 0.5f)
                {
                    TargetX = Random.Range(0.3f, 0.8f);
                }
                else
                {
                    TargetX = Random.Range(0.0f, 0.6f);
                }
            }
            else if (Agressive <= 4.0f)
            {
                if (distX < 0.5f)
                {
                    TargetX = Random.Range(0.3f, 0.8f);
                }
                else
                {
                    TargetX = Random.Range(0.75f, 0.85f);
                }
            }
            else if (Agressive <= 5.0f)
            {
                if (distX < 0.2)
                {
                    TargetX = Random.Range(0.2f, 0.8f);
                }
                else
                {
                    TargetX = Random.Range(0.8f, 0.9f);
                }
            }
        }

        if (Body == null)
        {
            ConnectToEnemy();
        }
        // With the body strictly between -1.2 and 1.2 in X, the side is a coin flip. Otherwise the
        // shot goes to the body's side, so a body at x -2 gets -TargetX.
        if (Body.transform.position.x < 1.2f) {
            if (Body.transform.position.x > -1.2f)
            {
                if (Random.value < 0.5f)
                {
                    return TargetX;
                }
                return -TargetX;
            }
        }

        if (Body.transform.position.x < 0)
        {
            return -TargetX;
        }
        
        return TargetX;
	}

	/// <summary>
	/// Mode 1 gives normal forces and mode 2 gives smash forces. Each range's lower bound rises
	/// with Dificulty and reaches the upper bound at level 10; for example, Power 1 in mode 1 gives
	/// 2.1 to 2.2 at level 5 and exactly 2.2 at level 10.
	/// </summary>
	float calcularHitForce(int mode) {
        float r = 0;
        float k = 0;

        if (mode == 1)
        {
            if (Power <= 1.0f)
            {
                k = Random.Range(2.0f + (Dificulty * 0.02f), 2.2f);
                return k;
            }
            else if (Power <= 2.0f)
            {
                k = Random.Range(2.0f + (Dificulty * 0.03f), 2.3f);
                return k;
            }
            else if (Power <= 3.0f)
            {
                k = Random.Range(2.1f + (Dificulty * 0.03f), 2.4f);
                return k;
            }
            else if (Power <= 4.0f)
            {
                k = Random.Range(2.2f + (Dificulty * 0.03f), 2.5f);
                return k;
            }
            else if (Power <= 5.0f)
            {
                k = Random.Range(2.3f + (Dificulty * 0.03f), 2.6f);
                return k;
            }
        }
        else {
            // Picks a heavier band for smashes: 20% of the time at Power 2, 15% at Power 4 and 35%
            // at Power 5.
            r = Random.value;
            if (Power <= 1.0f)
            {
                k = Random.Range(2.1f + (Dificulty * 0.04f), 2.5f);
                return k;
            }
            else if (Power <= 2.0f) {
                if (r < 0.8f)
                {
                    k = Random.Range(2.1f + (Dificulty * 0.04f), 2.5f);
                }
                else
                {
                    k = Random.Range(2.5f + (Dificulty * 0.02f), 2.7f);
                }                
                return k;
            }
            else if (Power <= 3.0f)
            {
                k = Random.Range(2.3f + (Dificulty * 0.04f), 2.7f);
                return k;
            }
            else if (Power <= 4.0f)
            {
                if (r < 0.85f)
                {
                    k = Random.Range(2.3f + (Dificulty * 0.04f), 2.7f);
                }
                else
                {
                    k = Random.Range(2.6f + (Dificulty * 0.03f), 2.9f);
                }
                return k;
            }
            else if (Power <= 5.0f)
            {
                if (r < 0.65f)
                {
                    k = Random.Range(2.3f + (Dificulty * 0.04f), 2.7f);
                }
                else
                {
                    k = Random.Range(2.6f + (Dificulty * 0.03f), 2.9f);
                }
                return k;
            }
        }
            
        return k;
    }
	
	/// <summary>
	/// Spin is only set from Dificulty 5. In mode 1 the threshold is 0.3 - 0.01·Dificulty -
	/// 0.01·OfSpin; at level 5 with OfSpin 1 that is 0.24, a 76% chance of a spin of 3 to 4 +
	/// OfSpin/2.
	/// </summary>
	void calcularSpin(int mode){
        if (Dificulty >= 5)
        {
            float r = Random.value;
            if (mode == 1)
            {
                if (r > 0.3f - Dificulty * 0.01 - OfSpin * 0.01)
                {
                    nextSpin = Random.Range(3f, 4f + (OfSpin/2));
                    // Targets past 0.7 get negative spin and targets past -0.7 get positive spin;
                    // the ones in between get a random sign.
                    if (TargetX > 0.7f)
                    {
                        nextSpin *= -1f;
                    }
                    else if (TargetX < -0.7f)
                    {
                        nextSpin *= 1f;
                    }
                    else if (Random.value < 0.5f)
                    {
                        nextSpin *= -1f;
                    }
                    spinShot = true;
                }
            }
            else
            {
                // Smash spin uses a threshold of 0.5; at level 10 with OfSpin 5 that is 0.35, a
                // 65% chance of a spin of 2.5 to 7.
                if (r > 0.5f - Dificulty * 0.01 - OfSpin * 0.01)
                {
                    // Wide targets get the extra OfSpin/2 range and a sign set by their side:
                    // negative toward positive X, positive toward negative X.
                    if (TargetX < -0.5f)
                    {
                        nextSpin = Random.Range(2.5f, 7f + (OfSpin/2));
                    }
                    else if (TargetX > 0.5f)
                    {
                        nextSpin = Random.Range(2.5f, 7f + (OfSpin / 2)) * -1;
                    }
                    else if (Random.value < 0.5f)
                    {
                        nextSpin = Random.Range(2.5f, 7f);
                    }
                    else {
                        nextSpin = Random.Range(2.5f, 7f) * -1;
                    }
                    
                    spinShot = true;
                }
            }            
        }
        else {
            // Below level 5 the next plain return carries no side spin.
            spinShot = false;
        }
    }

    //Si está equipado el objeto mini, el level ajustado es el anterior;
    void ajustarDificultad(int hitCount){
        // While shrunk, the stored level advances instead. For example, a stored 6 becomes 7 after
        // 25 hits, and revertMiniMode then restores 7.
        if (isShrink == false)
        {
            if (Dificulty < 10)
            {
                Dificulty++;
            }
            else
            {
                extraDificulty++;
            }
        }
        else {
            if (stoerdDificulty < 10)
            {
                stoerdDificulty++;
            }
            else
            {
                extraDificulty++;
            }
        }

        // This runs only at multiples of 25, so for sensei the time scale drops at 150, 200, 250
        // and so on. Other characters lose 0.1 every 25 hits, e.g. 1.0 to 0.9 at 25. It stops at
        // 0.1, as a scale of 0 or less gives the shots no flight time.
        if (currentCharacter == "sensei") {
            if (hitCount > 100 && hitCount % 50 == 0)
            {
                hitTimeScale = Mathf.Max(hitTimeScale - 0.1f, 0.1f);
            }
        }
        else {
            hitTimeScale = Mathf.Max(hitTimeScale - 0.1f, 0.1f);
        }
        
    }

    /// <summary>
    /// Works from Dificulty 4. Random.Range(1, 4) on ints gives 1, 2 or 3, and a stat that is
    /// already at 5 is left as it is for that round. OfSpin also needs Dificulty 5.
    /// </summary>
    void ajustarStat() {
        if (Dificulty >= 4) {
            int r = Random.Range(1, 4);
            switch (r)
            {
                case 1:
                    if (Agressive < 5.0f){
                        Agressive++;
                    } break;
                case 2:
                    if (Dificulty >= 5 && OfSpin < 5.0f) {
                        OfSpin++;
                    } break;
                case 3:
                    if (Power < 5.0f) {
                        Power++;
                    } break;
            }
        }
    }
    
    /*** ACTIVACION DE PODER ***/
    public void activateMiniMode()
    {
        // Mini mode is only available in states 1 and 3.
        if(Control.Estado == 3 || Control.Estado == 1) {
            // Each use adds to the achievement counter. It is reported while Google Play has not
            // marked it complete and the count is 50 or less.
            fleatrainer++;
            if (!Uploadedfleatrainer)
            {
                //Fail SafeGuard just to be sure
                if (fleatrainer <= 50)
                {
                    ReportAchievementAndroid("fleatrainer");
                }
            }

            // Saves the level only on the first shrink, so a second use does not overwrite the
            // saved 7 with the current 1.
            if (isShrink == false)
            {
                stoerdDificulty = Dificulty;
            }
            Dificulty = 1;
            

            // Moves the body 0.8 forward in z and scales it by 0.3 only when it is not already
            // small.
            if (isShrink == false)
            {
                Body.transform.position = new Vector3(Body.transform.position.x, Body.transform.position.y, Body.transform.position.z + 0.8f);
                iTween.ScaleBy(Body.gameObject, new Vector3(0.3f, 0.3f, 0.3f), 1f);
                GetComponent<AudioSource>().clip = shrinkOn;
                GetComponent<AudioSource>().Play();
            }
            isShrink = true;

            if (currentCharacter == "sensei")
            {
                missionCenter.ReportSenseiShrink(true, false);
            }
            else if (currentCharacter == "evilsensei")
            {
                missionCenter.ReportSenseiShrink(false, true);
            }

            //Para revertir a tamaño normal segun el número de hits del personaje
            hitsOnShrink = ScoreController.getHitCount();
        }
    }

    /// <summary>
    /// Scales back to an absolute size of 1. After a revert by hits, it also moves the body to y 0,
    /// z -3.5126 over 0.1 s.
    /// </summary>
    void revertMiniMode(bool byHits) {
        isShrink = false;
        Dificulty = stoerdDificulty;
        iTween.ScaleTo(Body.gameObject, new Vector3(1f, 1f, 1f), 1f);
        debugmostrar.mostrar("Reverted");
        GetComponent<AudioSource>().clip = shrinkOff;
        GetComponent<AudioSource>().Play();

        if (byHits)
        {
            iTween.MoveTo(Body, iTween.Hash("position", new Vector3(Body.transform.position.x, 0, -3.5126f), "easetype", "easeInQuad", "time", 0.1f));
        }
        missionCenter.ReportResetSenseiShrink();
    }

    public bool getShrink() {
        return isShrink;
    }

    private void ReportAchievementAndroid(string achievementName)
    {
        // The Unity object check skips reporting when the component is missing or destroyed.
        if (gpAchievements)
        {
            gpAchievements.ReportAchievement(achievementName);
        }
    }

    private void CheckAchievementCompletion()
    {
        // Requires a "GooglePlay" object with GooglePlayAchievments in the scene.
        gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
        Uploadedfleatrainer = gpAchievements.CheckAchievementCompletionProgress("fleatrainer");
        fleatrainer = EncryptedPlayerPrefs.GetInt("fleatrainer");
    }
}
