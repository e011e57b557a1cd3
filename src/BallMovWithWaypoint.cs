/*
 * Moves the game ball along waypoint paths played by iTween, and hands it to Rigidbody physics
 * when a rally breaks down. Public generar* methods record a shot's force, direction and type,
 * then raise needToStop plus one request flag. On the next Update the tween is stopped and the
 * matching builder runs: shoot, ServeShot, CpuServeShot, LobShot, TargetShot, TargetShotLob, or a
 * spin, speed or slow-motion rewrite. The builder fills waypoints, trims a copy into path and
 * stores path and time in the shared data table. A later Update in Estado 3 starts iTween.MoveTo
 * with that table, and its oncomplete calls checkOut.
 */
using UnityEngine;
using System.Collections;

public class BallMovWithWaypoint : MonoBehaviour {

	/// <summary>
	/// Colliders that widen the table for isOnTheTable. The pair without a suffix bounds x when
	/// player 1's light extension is on and turno is 2. The pair ending in 2 is used when player
	/// 2's extension is on and turno is 1. Past those x bounds a landing counts as off the table.
	/// </summary>
	public GameObject LightExtensionRight;
	public GameObject LightExtensionLeft;
	public GameObject LightExtensionRight2;
	public GameObject LightExtensionLeft2;

	private int STEEPS_BEFORE_DRAG;
	/// <summary>
	/// INITIAL_DRAG_Z is copied into newDargZ by restoreDefaults before each shot. newDargZ is the
	/// coefficient of the squared-time term that slows z in shoot and TargetShot, so raising it
	/// shortens drives.
	/// </summary>
	private float INITIAL_DRAG_Z = 3f;
	public float drag = 7.1f;
	public float newDargZ = 3f;
	
	/// <summary>
	/// POWER_MULTI_Z scales ivz and POWER_MULTI_X scales sideways force in generarSideSpin and
	/// spinControl. MIN_SPEED_Z is the smallest z advance shoot allows per step, so a heavily
	/// dragged drive still creeps forward 0.072 per step instead of stopping or reversing.
	/// </summary>
	private float POWER_MULTI_X = 1;
	private float POWER_MULTI_Z = 1.48f;
	private float MIN_SPEED_Z = 0.072f;
	
	/// <summary>
	/// POWER_MULTI_Y scales ivy in shoot, TargetShot and the extra-spin rebuild. MAX_SPEED_Y caps
	/// the rise that TargetShot derives from contact height.
	/// </summary>
	private float POWER_MULTI_Y = 0.65f;
	private float MAX_SPEED_Y = 0.05f;
	
	/// <summary>
	/// Base of TargetShot's topspin tiers: multiplied by 1.1, 1, 0.8 or 0.4 it gives 0.385, 0.35,
	/// 0.28 or 0.14 depending on force.
	/// </summary>
	private float TOPSPIN_MULTI = .35f;
	
	/// <summary>
	/// Number of simulation steps per shot and the length of waypoints and path. With timeDiv at
	/// 0.02, a full 150-step path lasts 3 seconds times the active time scale. It is static, so
	/// every instance of this class shares it.
	/// </summary>
	private static int cantWaypoint = 150;
	
	private float SPIN_DECAY_VALUE = 15f;

	//NetPass variables and settings
	private int NET_PASS_POINT;
	private float NETPASS_MAX_Y = 1.31f;
	private float NETPASS_MIN_Y = 1.29f;
	private float NETPASS_MAX_Z = 0.196f;
	private float NETPASS_MIN_Z = -0.226f;
	/// <summary>
	/// NETPASS_CHANCE is the probability used by calculateNetPassChances. The two NET_PASS_VZ
	/// values replace ivz once a path crosses the net over the table, so the ball crawls over it.
	/// In tournament games shoot picks the smaller one 15% of the time.
	/// </summary>
	private float NETPASS_CHANCE = 0.25f;
	private const float NET_PASS_VZ_PARA_TODOS = 0.035f;
	private const float NET_PASS_VZ_PARA_GRANDES = 0.018f;
	/// <summary>
	/// isNextShotNetPass is armed before a shot. The path builder turns it into isNetPass at the
	/// step where z changes sign above the table, and from that step z advances at the fixed slow
	/// speed.
	/// </summary>
	private bool isNextShotNetPass = false;
	public bool isNetPass = false;
	/// <summary>
	/// Set when shoot picks the slower tournament net-pass speed; read and cleared through
	/// GetAnimateInNetPass and SetAnimateInNetPass.
	/// </summary>
	private bool animateInNetPass = false;
	private bool triggerNetAnimation = false;

	private bool showDebugLine = false;

	bool needStartExtension = false;
	public bool lightextensionhitted = false;

	/// <summary>
	/// Half-length of the table along z. shoot, ServeShot and LobShot use it to record
	/// pointOfFutureBounce. A drop to table height at |z| beyond it marks a drive that needs
	/// needExtraSpin to land.
	/// </summary>
	private float TABLE_MAX_Z = 1.9f;
	
	/// <summary>
	/// Seconds per waypoint step. It is static and shared, and restoreDefaults writes 0.02 back.
	/// Path durations are computed as point count × timeDiv × time scale, so 100 points at scale
	/// 1.5 last 3 s.
	/// </summary>
	private static float timeDiv = 0.02f;
	
	/// <summary>
	/// Half-width of the table, read from the TriggerTable collider in Start and in
	/// reloadTableBounds. An x beyond ±boundTableX is off the table unless a light extension covers
	/// it.
	/// </summary>
	public float boundTableX;
	/// <summary>
	/// Shot state shared by every builder. ivz is the per-step z speed (force / 13 or / 22), ivy
	/// the per-step rise, ivx the x drift and sideSpin the sideways acceleration used by the spin
	/// passes. Start divides the inspector values of ivy and ivz by 10.
	/// </summary>
	private float sideSpin;
	public float ivz;
	public float ivy;
	private float ivx;
	/// <summary>
	/// Time since the last launch or bounce. Each y step subtracts terms in airTime squared, so
	/// setting it back to timeDiv at a bounce restarts the arc. cpt, further down, counts time
	/// since the hit for the z slowdown and is not reset at bounces.
	/// </summary>
	private float airTime;
	/// <summary>
	/// Values held between the request and the next Update: nextSpeed goes to speedDemonControl,
	/// nextSideSpin to the spin controls.
	/// </summary>
	private float nextSpeed;
	private float nextSideSpin;
	/// <summary>
	/// x where the path meets the table. Builders set it at their simulated landing, and
	/// isFocusShot and the deflection bend read it.
	/// </summary>
	public float posXFocus;
	private float topSpin = 1f;
	/// <summary>
	/// Travel direction along z: -1 toward negative z, 1 toward positive z. findNextPoint and every
	/// exit check branch on it.
	/// </summary>
	private int dir = -1;
	private float cpt = timeDiv;
	/// <summary>
	/// Multiplier on path duration, so a larger value means a slower ball. It is set from force
	/// (1.5, 1.3 or 1), to 1.6 for lobs, 0.6 for super smash, 0.85 for super spin, 6.5 or 3 for
	/// slow motion and 20 for the sensei replay.
	/// </summary>
	public float myTimeScale = 3f;
	private float mass = 0.5f;
	private float isFocusRange = 1.6f;
	public float LOB_TIME_SCALE = 1.8f;
	
	public bool isPupusito = false;
	public bool isMoving = false;
	/// <summary>
	/// Request flags consumed by Update. A generar* method sets one of needToShoot,
	/// needToTargetShoot, needSpin, needRemoteSpin, needSpeedDemon or needSlowMo together with
	/// needToStop. Update then runs the matching builder and clears both.
	/// </summary>
	private bool needToStop = false;
	private bool needSpeedDemon = false;
	private bool needSpin = false;
	private bool needToShoot = false;
	private bool needRemoteSpin = false;
	public bool isOut = false;
	public bool isObstruct = false;
	public bool isFloorTouch = false;
	public bool isTableTouch = false;
	public bool willBounceOnTable = false;
	private bool moveBallOnServe = true;
	
	/// <summary>
	/// iTween argument table reused for every flight. Builders replace its path and time keys;
	/// Start adds easetype, looptype and the checkOut oncomplete callback. A stale path stays in it
	/// until the next builder runs.
	/// </summary>
	private Hashtable data = new Hashtable();
	private Vector3[] aux = new Vector3[3];
	
	public GameObject myClone;
	public GameObject FX;
	private GameObject bomb;
	private GameObject focusFX;
	public GameObject flashAlpha;
	private Vector3 agregar;
	/// <summary>
	/// Last step index whose z is still short of TABLE_MAX_Z. The extra-spin branches of the spin
	/// controls turn it into the time at which the ball must reach y 1.
	/// </summary>
	private int pointOfFutureBounce;
	
	/// <summary>
	/// Seconds from the hit to about three steps before the expected bounce. StopOnLag waits this
	/// long before pausing.
	/// </summary>
	private float timeToBounce;
	
	/// <summary>
	/// Point count of the flight now loaded into data. obtenerTiempoHit multiplies it by timeDiv
	/// and myTimeScale to predict arrival.
	/// </summary>
	public int pointsOfPath = 0;
	
	public Estados Control;
	private PlayerState playerState1;
	private PlayerState playerState2;
	
	/// <summary>
	/// Zeroed by the shot entry points. FixedUpdate's super-power stop needs it positive on player
	/// 1's side, or negative for player 2 in split.
	/// </summary>
	public Vector3 lastBouncePoint;
	
	/// <summary>
	/// Code of the pending shot. Under needToShoot, 1 runs a serve or shoot and any other value
	/// runs LobShot. Under needToTargetShoot, 1, 3 and 7 run TargetShot (or CpuServeShot in a serve
	/// state) and others run TargetShotLob. The value 5 marks a lob for the reticle and for bounce
	/// height.
	/// </summary>
	private int shotType = 0;
	private GameType currentgame;
	
	private GameObject BallShadow;
	private BallChild Hija;
	
	/// <summary>
	/// Last step whose y is in (0.8, 1]. spinControl treats it as the impact index that its x bend
	/// and time mapping aim at.
	/// </summary>
	private int bounceStep;

	public PaddleAbility padAbilityShot = PaddleAbility.none;

	public float TargetX = 0;

	public ShotTypes currentShotType = ShotTypes.normal;
	/// <summary>
	/// Selects the x rewrite in the spin controls: 1 is a straight angle, 2 and 3 a decaying curve,
	/// 4 a straight drift plus curve mapped to time.
	/// </summary>
	private int spinType;
	
	/// <summary>
	/// Where the ball was when a spin was requested. spinControl starts its rewrite at the first
	/// waypoint past this point. The remote variant receives it from the network.
	/// </summary>
	private Vector3 ballPrevSpinPosition = new Vector3();
	
	private Vector3 PuntoDeSalida;
	
	private float ReboteY;
	private int cant = 0;
	
	//debugs
	public bool endOfMoving = false;
	
	private int bounceCount;
	
	private BonusUI bonus;
	
	/// <summary>
	/// waypoints is the full buffer every builder writes. path is what iTween follows, usually a
	/// trimmed copy. When no exit was found, shoot and LobShot assign waypoints itself to path, and
	/// then both names refer to one array.
	/// </summary>
	private Vector3[] waypoints = new Vector3[cantWaypoint];
	public Vector3[] path = new Vector3[cantWaypoint];
	
	public AudioClip fireTrail;
	public AudioClip slowMotion;
	public AudioClip IceTrail;
	public AudioClip FreezeHit;
	public AudioClip multiballClip;
	
	/// <summary>
	/// Contact point and first waypoint of the next build. The default is the player 1 serve spot
	/// that Update holds the ball at in Estado 1.
	/// </summary>
	public Vector3 posAtImpact = new Vector3(0f, 1.3f, 2f);
	/// <summary>
	/// Previous simulated point. Every path step adds its per-step change to this value, so it must
	/// be reset to the start point before each pass.
	/// </summary>
	private Vector3 lastClacPos = new Vector3(0f, 1.3f, 2f);
	
	public GameState gState;
	public BallReticula Reticula;
	public GameObject Player;
	public GameObject Player2;
	public GameObject waitingAnimation;

	
	private GameObject SuperPowerGO;
	
	private Transform myTransform;
	public BallSpinMarker SpinMarker;
	
	private float previousZEnd;
	
	private AI theAI;
	
	public NetSync netSync;
	
	public bool readyToServ = true;
	public bool getInfo = true;
	public bool getInfoHumano = false;
	private bool isFocusSpacebar = false;
	
	private PuntosScript puntosScript;
	
	//debugs
	public bool firstTime;
	
	public bool isSmashShot = false;
	public bool isSuperCampeones = false;
	private bool isSuperSmashShot = false;

	public bool secondWaypointLocal = false;
	public bool secondWaypointRemote = false;
    
    public bool spinCounter = false;
	
	/// <summary>
	/// Raised by StopOnLag and cleared by remoteSpinControl when the remote spin arrives. While it
	/// is set, Update leaves waitingAnimation as it is instead of hiding it.
	/// </summary>
	private bool mustStopOnLag = false;

	private bool isSuperSpinShot = false;
	public bool timeForSuperPower = false;

	public bool isSuperPowerPlayer1 = false;
	public bool isSuperPowerPlayer2 = false;
	
	public bool isBombPlayer1 = false;
	public bool isBombPlayer2 = false;
	
	public bool superPowerUIPlayer1 = false;
	public bool superPowerUIPlayer2 = false;

	public bool hittingSuperCampeones = false;

	public float timeToHitSuperCampeones = 3f;

	public bool isMultiBall = false;
	private bool multiBallOK = false;
	private bool specialMultiballOn = false;
	private bool HighLvlMultiball = false;
	private bool multiBallIsGonnaHit = false;
	private bool shotWithMultiBall = false;
	private bool isMultiballActive = false;
	
	public bool stoppedBallOnPower = false;
	
	private bool isFireShot = false;
	private bool isIceShot = false;
	public bool getSpin = false; //Debug ball spin tweens
	private bool needSlowMo = false;
	private bool inBulletTime = false;
	
	private bool needToTargetShoot = false;
	
	private bool superSpinAwarded = false;
	
	private bool nextSlowMo = false;
	
	public bool SuperSmashSlowMo = false;

	private bool isFreezeShot = false;

	private bool usingFocus = false;
	private bool isReticulaActive = false;
	
	private bool needExtraSpin = false;
	
	public bool senseiEvent = false;
	
	private GameCenterConnection gamecenterconnection;
	private GooglePlayAchievments gpAchievements;
	private bool Uploadedsenseimissed = false;
	private bool Uploadedthechosenone = false;
	private int thechosenone = 0;
	
	/// <summary>
	/// Length of the pause in teleportShot. obtenerTiempoHit adds it to the arrival time of a
	/// teleporting shot so both stay in step.
	/// </summary>
	private float teleportTime = 0.8f;

	private GameObject SuperCampAnim;

	//AntibugControl
	private bool isAntiBugMode = false;
	
	private float mfTime = timeDiv;
	
	/// <summary>
	/// Countdown of the survival watchdog in Update. setMyPhysics arms isAntiBugMode; if Estado
	/// then stays 3 for 4 seconds, the rally is forced back to a serve.
	/// </summary>
	private float bugTimeLeft = 4f;
	
	public bool isServe = false;
	
	public bool wasTargetShot = false;
	
	/// <summary>
	/// Chance that a first bounce within 0.03 of a side edge raises senseiEvent. spinControl lowers
	/// it to 0.5 after the first event in survival.
	/// </summary>
	private float randomSenseiEvent = 0.7f;

	private bool canBallSoundEffectsBePlayed = false;

	private bool isNewDirImplement = true;
	
	private bool letsSpinPlayer1 = false;
	private bool letsSpinPlayer2 = false;
	
	//Items
	public bool usingTurboMode = false;
	public bool usingSlowMode = false;
	
	private bool isFinalCurve = false;
	
	/// <summary>
	/// Turbo shortens path times to 0.8× (1 − 0.2) and slow mode lengthens them to 1.3× (1 + 0.3)
	/// in getTurboTimeScale. Slow mode applies only while turno is 1.
	/// </summary>
	public float TurboModeValue = 0.2f;
	public float SlowModeValue = 0.3f;
	
	
	private RaycastPlaneController planeController;
	
	private bool usingPlaneController = true;
	
	private GameObject superSmashCharge;
	
	
	// ########## CODE ##########
	
	private System.Collections.IEnumerator RestoreTimeSmash ()
	{
		// After the 0.35 s hold started by activateSuperSmashShot, clearing SuperSmashSlowMo lets
		// Update's Estado 3 block start the stored tween again. The shockwave and fire-trail aim
		// are fired here so they coincide with the release.
		yield return new WaitForSeconds (0.35f);
		SuperSmashSlowMo = false;
		activateSuperSmashShockwave();
		if (Control.Estado == 3)
		{
			transform.FindChild("FireTrail").SendMessage("InitiateLookAt", SendMessageOptions.DontRequireReceiver);
		}
		canBallSoundEffectsBePlayed = true;
	}
	private float fixedServPosX;
	
	/// <summary>
	/// Serve x used in Estado 1 when moveBallOnServe is false. Update clamps it to ±0.95 before
	/// placing the ball.
	/// </summary>
	public float FixedServPosX{
		get{
			return fixedServPosX;
		}
		set{
			fixedServPosX = value;
		}
	}
	void Start () 
	{	
		// Start caches scene objects by name, and later steps read earlier ones: restoreDefaults
		// and the builders rely on Hija, bonus, planeController and the waypoint seed set here. In
		// survival or tutorial some Find calls are skipped, which leaves theAI, SuperCampAnim or
		// bomb unset in those modes.
		CheckAchievementCompletion();
		
		BallShadow = GameObject.Find("BallShadow");
		
		changeTrailColor(1,2);
		
		currentgame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
		
		//GO CHECK ON EXTRA POWERS
		if (currentgame == GameType.tournament && EncryptedPlayerPrefs.GetInt("Turbo",0) > 0)
		{
			usingTurboMode = true;
			changeTrailColor(2, 1);
		}
		if (currentgame == GameType.split && EncryptedPlayerPrefs.GetInt("splitturbo",0) > 0)
		{
			usingTurboMode = true;
			changeTrailColor(2, 1);
		}
		
		if (name == "Ball")
		{
			Hija = transform.FindChild("Hija").GetComponent<BallChild>();
		}
			
		bonus = gState.GetComponent<BonusUI>();

		myTransform = transform;
		
		// Inspector values are divided by 10 here, so 2 entered there becomes 0.2 per step, the
		// same scale generarDisparo gives force 2.6.
		ivy = ivy / 10;
		ivz = ivz / 10;
		
		// Seeds index 0 with the serve spot so the first gizmo drawing and any early findNextPoint
		// have a start point.
		waypoints[0] = lastClacPos;
		path[0] = lastClacPos;
		
		// Every MoveTo built from data is linear and calls checkOut when it ends, which is how a
		// finished flight reaches setMyPhysics.
		data.Add("easetype", "linear");
		data.Add("looptype", "None");
		data.Add("oncomplete", "checkOut");
		
		// Table half-width comes from the collider bounds, so resizing the table object changes
		// every on-table test. reloadTableBounds repeats this read.
		boundTableX = GameObject.Find("CollisionPlane/TriggerTable").GetComponent<Collider>().bounds.max.x;
		
		playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
		
		isFloorTouch = false;
		isTableTouch = false;
		previousZEnd = 0;
		
		if (currentgame != GameType.onlinematch && currentgame != GameType.split && currentgame != GameType.tutorial){
			theAI = (AI)GameObject.Find("Pared").GetComponent("AI");
		}
		if (currentgame != GameType.survival)
		{
			Player2 = GameObject.Find("Player2");
			playerState2 = Player2.GetComponent<PlayerState>();
		}
		
		puntosScript = GameObject.Find("GameState").GetComponent<PuntosScript>();
		letsSpinPlayer1 = false;
		letsSpinPlayer2 = false;
		if(currentgame != GameType.survival && currentgame != GameType.tutorial){
			SuperCampAnim = GameObject.Find ("FX/UltraSmashFX/SmashAnim");
		}	
		focusFX = GameObject.FindWithTag ("FocusFX");
		firstTime = false;
		if(currentgame != GameType.survival){
			bomb = transform.FindChild("Bomb").gameObject;
		}		
		if (name == "Ball") 
		{
			// Only the object named Ball runs the warm-up toggles. Hija is likewise fetched only
			// for that name, so other instances must not reach code that uses Hija.
			StartCoroutine ("Initialize");	
		}
		if (usingPlaneController == true)
		{
			planeController = GameObject.Find("Plane").GetComponent<RaycastPlaneController>();
		}

		InitializeSuperSmashCharge();

	}
	
	private IEnumerator Initialize()
	{
		// Runs one frame after Start so that other objects have started. Each power is switched on
		// and off once while canBallSoundEffectsBePlayed mutes their sounds, leaving FireTrail,
		// the clones and the power flags in their off state. Between the toggles the ball is
		// parked at y 2.5, and sound is re-enabled one frame later.
		canBallSoundEffectsBePlayed = false;
		yield return null;
		debugmostrar.mostrar("INICIALIZOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO PELOTA");
		if (currentgame != GameType.survival)
		{
			activateSuperSmashShot(1);
			deactivateSuperSmashShot();
			transform.position = new Vector3(0f, 2.5f, 0f);
			activateMultiBall(1);
			deactivateMultiBall();
			transform.FindChild("FireTrail").localRotation = new Quaternion(0, 0, 0, 0);
		}
		yield return null;
		canBallSoundEffectsBePlayed = true;
	}
	

	void FixedUpdate()
	{
		// Super spin stop. For player 1 the ball must have bounced on the positive-z half, then be
		// more than 0.8 past that bounce, short of z 4 and between y 1 and 1.7. Once it is, the
		// tween is frozen and the power is spent. Offline this also needs player 2 not to hold the
		// power. Online the stop point is sent and player 2's stop comes from netSync; split
		// mirrors the test on negative z.
		if (currentgame != GameType.onlinematch && currentgame != GameType.split)
		{	
			//Godmode
			if(isSuperPowerPlayer1 && !isSuperPowerPlayer2 && Control.turno==1 && lastBouncePoint.z > 0 && lastBouncePoint.z !=0)
			{
				if (transform.position.z > lastBouncePoint.z + 0.8f )
				{
					if(transform.position.z < 4f)
					{
						if(transform.position.y>=1f)
						{
							if(transform.position.y <= 1.7f)
							{
								iTween.Stop(gameObject);
								isMoving = false;
								isSuperPowerPlayer1 = false;
								superPowerUIPlayer1 = true;
								bonus.bonusSuperSpin();
							}
						}
					}
				}
			}
		}
		else if(currentgame == GameType.onlinematch)
		{	
			//Godmode Local
			if(isSuperPowerPlayer1 && Control.turno==1 && lastBouncePoint.z > 0 && lastBouncePoint.z !=0)
			{
				if (transform.position.z > lastBouncePoint.z + 0.8f )
				{
					if(transform.position.z < 4f)
					{
						if(transform.position.y>=1f)
						{
							if(transform.position.y <= 1.7f)
							{
								iTween.Stop(gameObject);
								isMoving = false;
								netSync.SendSuperSpinStopped(transform.position);
								bonus.bonusSuperSpin();
								isSuperPowerPlayer1 = false;
								superPowerUIPlayer1 = true;
							}
						}
					}
				}
				
			}
			//GodMode Remoto
			if(isSuperPowerPlayer2 && Control.turno == 2 && netSync.HitHasToStop())
			{	
				debugmostrar.mostrar("Se detiene la pelota por superSpin en el lado del player 2");
				iTween.Stop(gameObject);
				isMoving = false;
				isSuperPowerPlayer2 = false;
				superPowerUIPlayer2 = true;
			}
		}
		else if (currentgame == GameType.split)
		{	
			//Godmode Jugador 1
			if(isSuperPowerPlayer1 && Control.turno == 1 && lastBouncePoint.z > 0 && lastBouncePoint.z !=0)
			{
				if (transform.position.z > lastBouncePoint.z + 0.8f )
				{
					if(transform.position.z < 4f)
					{
						if(transform.position.y>=1f)
						{
							if(transform.position.y <= 1.7f)
							{
								debugmostrar.mostrar("Se detiene la pelota en en el lado del player 1");
								iTween.Stop(gameObject);
								isMoving = false;
								isSuperPowerPlayer1 = false;
								superPowerUIPlayer1 = true;
								bonus.bonusSuperSpin();
								// Recorded so that the Estado 3 block in Update, which runs after
								// this stop, does not award the split bonus a second time.
								superSpinAwarded = true;
							}
						}
					}
				}	
			}
			//Godmode Jugador 2
			if(isSuperPowerPlayer2 && Control.turno == 2 && lastBouncePoint.z < 0 && lastBouncePoint.z !=0)
			{
				if (transform.position.z < lastBouncePoint.z - 0.8f )
				{
					if(transform.position.z > -4f)
					{
						if(transform.position.y>=1f)
						{
							if(transform.position.y <= 1.7f)
							{
							debugmostrar.mostrar("Se detiene la pelota en en el lado del player 2");
								iTween.Stop(gameObject);
								isMoving = false;
								isSuperPowerPlayer2 = false;
								superPowerUIPlayer2 = true;
								bonus.bonusSuperSpinP2();
								superSpinAwarded = true;
							}
						}
					}
				}
				
			}
		}
	}
	

	
	void OnEnable()
	{
		// Each enable parks the ball far below the table, out of view until a serve state or a
		// builder places it.
		transform.position = new Vector3(0, -50, 0);
	}
	
	/// <summary>
	/// Order inside Update matters. The needToStop block runs before the slow-motion trigger, so
	/// slow motion armed this frame is applied on the next one. Requests raised by other scripts
	/// during a frame are handled the following frame. The tween itself only starts in the Estado 3
	/// block, after the builder has filled data.
	/// </summary>
	void Update()
	{	
		//BOMBAAAA
		if(isBombPlayer1 || isBombPlayer2)
		{
			// Keeps the bomb's visibility matched to the ball's renderer, so hiding the ball for
			// stealth or multiball also hides the bomb. The sound plays only when it switches on.
			if(GetComponent<Renderer>().enabled == true && bomb.active==false)
			{
				debugmostrar.mostrar("Enciendo la bomba");
				bomb.gameObject.SetActiveRecursively(true);
				bomb.GetComponent<Animation>().Play();
				PlayBombActiveSound();
			}
			else if(GetComponent<Renderer>().enabled == false && bomb.active==true)
			{
				debugmostrar.mostrar("Apago bomb");
				bomb.SetActiveRecursively(false);
			}
		}
		
		if (isMultiBall == true && isMultiballActive == true)
		{
			// Multiball clones are dropped as the ball nears the receiver: at the net for levels 1
			// and 2, at z ±1.8 for level 3. turno 1 reads playerState2's level and turno 2 reads
			// playerState1's. Hija's collider is re-enabled once the ball is 0.3 past the net.
			if (Control.turno == 1)
			{
				if (transform.position.z > 0.3f)
				{
					transform.FindChild("Hija").GetComponent<Collider>().enabled = true;
				}
				if (playerState2.MultiSkillLvl == 1)
				{
					if (transform.position.z > 0)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}
				}
				else if (playerState2.MultiSkillLvl == 2)
				{
					if (transform.position.z > 0)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}
				}
				else if (playerState2.MultiSkillLvl == 3)
				{
					if (transform.position.z > 1.8f)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}				
				}
			}
			else if (Control.turno == 2)
			{
				if (transform.position.z < -0.3f)
				{
					transform.FindChild("Hija").GetComponent<Collider>().enabled = true;
				}
				if (playerState1.MultiSkillLvl == 1)
				{
					if (transform.position.z < 0)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}
				}
				else if (playerState1.MultiSkillLvl == 2)
				{
					if (transform.position.z < 0)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}
				}
				else if (playerState1.MultiSkillLvl == 3)
				{
					if (transform.position.z < -1.8f)
					{
						isMultiballActive = false;
						deactivateFalseClones();
					}				
				}
			}
		}
		
		if (needToStop)
		{
			// Stopping first lets the builder place the ball with PutOnPath without the old tween
			// moving it. Each branch below fills data and sets isMoving, and the tween starts in
			// the Estado 3 block.
			iTween.Stop(gameObject);
			isMoving = false;
			
			if (needToShoot)
			{
				// shotType 1 is a drive. Offline, Estado 1, or Estado 2 in split, makes it a
				// serve; online both serve states do. Any other shotType here comes from
				// generarLob and runs LobShot.
				if (shotType == 1)
				{
					if (currentgame != GameType.onlinematch)
					{
						if (Control.Estado == 1 || currentgame == GameType.split && Control.Estado == 2)
						{
							ServeShot();
						}
						else
						{
							shoot(0);
						}
					}
					else
					{
						if (Control.Estado == 1 || Control.Estado == 2)
						{
							debugmostrar.mostrar("ONLINE: Registro ServeShot en Pos:" + posAtImpact);
							
							ServeShot();
							
							//LAG CONTROL
							if (Control.turno == 1)
							{
								Debug.Log("Control de LAG");
								StartCoroutine(StopOnLag());
								
							}
						}
						else
						{
							debugmostrar.mostrar("ONLINE: Registro Shoot en Pos:" + posAtImpact);
							
							shoot(0);
							
							//LAG CONTROL
							if (Control.turno == 1)
							{
								Debug.Log("Control de LAG");
								StartCoroutine(StopOnLag());
								
							}
						}
					}
				}
				else
				{
					LobShot();
					//LAG CONTROL
					if (currentgame == GameType.onlinematch)
					{
						if (Control.turno == 1)
						{
							Debug.Log("Control de LAG");
							StartCoroutine(StopOnLag());
							
						}
					}
				}

				
				needToShoot = false;
			}
			
			if (needToTargetShoot)
			{	
				debugmostrar.mostrar("NEED TO TARGET SHOT WITH ST: "+shotType +"y el estado es: "+ Control.Estado) ;
				// Types 1, 3 and 7 follow the flat target path, using CpuServeShot while a serve
				// state is still set. Every other type uses TargetShotLob.
				if (shotType == 1 || shotType == 3 || shotType == 7)
				{
					debugmostrar.mostrar("NEED TO TARGET SHOT 2 WITH ST: "+shotType +"y el estado es: "+ Control.Estado) ;
					if(Control.Estado == 2 || Control.Estado == 1)
					{
						CpuServeShot();
						debugmostrar.mostrar("TARGET SHOT DE PC");
					}
					else
					{
						debugmostrar.mostrar("TARGET SHOT DEL JUGADOR O COMPUTADOR");
						TargetShot();
					}
				}
				else
				{
					TargetShotLob();
				}

				needToTargetShoot = false;
			}
			
			
			
			if (needSpeedDemon)
			{
				speedDemonControl(nextSpeed);
				needSpeedDemon = false;
				isMoving = true;
			}
			
			if (needSpin)
			{
				// turno 2, and every spin in online or split, uses spinControl. Single-player
				// spins with turno 1 use cpuSpinControl, which drops a spin that would land off
				// the table.
				if (Control.turno == 2)
				{
					spinControl(nextSideSpin);	
				}
				else if(currentgame == GameType.onlinematch || currentgame == GameType.split)
				{
					spinControl(nextSideSpin);	
				}
				else
				{
					cpuSpinControl(nextSideSpin);
				}
				needSpin = false;
				isMoving = true;
			}
			
			if (needRemoteSpin)
			{
				remoteSpinControl(nextSideSpin);
				needRemoteSpin = false;
				isMoving = true;
			}
			
			if (needSlowMo)
			{
				slowMoControl();
				needSlowMo = false;
				isMoving = true;
			}
		
			
			needToStop = false;
		}
		
		
		// Slow motion armed by generarSlowMo waits until the ball crosses z 0 into positive z with
		// turno 1, or into negative z with turno 2. The scale is 6.5 for drives and 3 otherwise.
		// Because the needToStop block already ran this frame, slowMoControl runs on the next
		// Update.
		if (nextSlowMo)
		{
			if (transform.position.z > 0 && Control.turno == 1 )
			{
				debugmostrar.mostrar("SlowMoPelota nativo con shotType = " + shotType);
				
				if (shotType == 1)
				{
					myTimeScale = 6.5f;
				}
				else
				{
					myTimeScale = 3f;
				}
				
				inBulletTime = true;
				needSlowMo = true;
				needToStop = true;
				nextSlowMo = false;
			}
		}
		if (nextSlowMo && Control.turno == 2 )
		{
			if (transform.position.z < 0 )
			{
				debugmostrar.mostrar("SlowMoPelota remoto con shotType = " + shotType);
				
				if (shotType == 1)
				{
					myTimeScale = 6.5f;
				}
				else
				{
					myTimeScale = 3.0f;	
				}
				
				inBulletTime = true;
				needSlowMo = true;
				needToStop = true;
				nextSlowMo = false;
			}
		}
		
		// While the reticle is shown and the ball falls between y 1.4 and 2.9 (and it is not a
		// shotType 5 lob), the reticle turns red, the dynamic plane rises and a smash is marked.
		// Below y 0.8 the reticle is hidden and the mark cleared.
		if (isReticulaActive)
		{
			if(transform.position.y < 2.9f)
			{
				if (transform.position.y > 1.4f && GetComponent<Rigidbody>().velocity.y < 0 && shotType != 5)
				{
					Reticula.VolverRoja();
					if (usingPlaneController == true)
					{
						planeController.activateDynamicPlane();
					}
					
					if (isMultiBall == true)
					{
						GameObject.Find("BallClone").transform.FindChild("Reticula").GetComponent<BallReticula>().VolverRoja();
						GameObject.Find("BallClone2").transform.FindChild("Reticula").GetComponent<BallReticula>().VolverRoja();
					}
					isSmashShot = true;
				}
			}
			if(transform.position.y < .8f)
			{
				Reticula.ResetColor();
				Reticula.gameObject.SetActiveRecursively(false);
				isReticulaActive = false;
				debugmostrar.mostrar("UPDATE < .8 APAGA RETICULA");
				isSmashShot = false;
			}
		}
		
		// In Estado 3 a pending super power freezes the ball once. stoppedBallOnPower stops this
		// branch from repeating, and ApagarSuperPower clears the flags a frame later. Otherwise a
		// built path is started with MoveTo. Offline isMoving is then cleared so the tween starts
		// once per build, and the kinematic test keeps a ball already under physics from being
		// pulled back onto a path.
		if (Control.Estado == 3)
		{
			if (currentgame == GameType.onlinematch)
			{
				netSync.RestartEarlyACKS();
			}
		
			if (timeForSuperPower == true && stoppedBallOnPower == false)
			{
				if (isSuperCampeones == false)
				{
					iTween.Stop(gameObject);
				}
				stoppedBallOnPower = true;
				
				
				if(currentgame != GameType.split)
				{
					if (Control.turno == 1 && superPowerUIPlayer2 == false)
					{

						superPowerUIPlayer2 = true;	
						debugmostrar.mostrar("(super spin, update):Se activara la interfaz de player 2, desactivara la de player 1, y emepezara la coroutine de golpear");
						
						superPowerUIPlayer1 = false;
					}
					else if (Control.turno == 2 && superPowerUIPlayer1 == false)
					{
						superPowerUIPlayer1 = true;
						
						bonus.bonusSuperSpin();
						debugmostrar.mostrar("(super spin, update):Se activara la interfaz de player 1, desactivara la de player 2, y emepezara la coroutine de golpear");
						
						
						superPowerUIPlayer2 = false;
					}
				}
				else
				{
					// In split the bonus goes to the side opposite turno unless FixedUpdate
					// already awarded it for this stop; that award is consumed here.
					if(superSpinAwarded == false)
					{
						if (Control.turno == 2)
						{
							bonus.bonusSuperSpin();
						}
						else
						{
							bonus.bonusSuperSpinP2();
						}
					}
					else
					{
						superSpinAwarded = false;
					}
					
					superPowerUIPlayer1 = true;
					superPowerUIPlayer2 = true;
				}
				StartCoroutine("ApagarSuperPower");
			}
			else if (currentgame != GameType.onlinematch && (isMoving == true && GetComponent<Rigidbody>().isKinematic == true && timeForSuperPower == false && hittingSuperCampeones == false && stoppedBallOnPower == false && SuperSmashSlowMo == false))
			{	
				iTween.MoveTo(gameObject, data);
				debugmostrar.mostrar("itweeeeeeeeeeeeeeeeeeeeenn");
				isMoving = false;
				
			}
			//Pupuvolea handler online
			else if (currentgame == GameType.onlinematch && isMoving == true && isPupusito == false && timeForSuperPower == false && stoppedBallOnPower == false && SuperSmashSlowMo == false && hittingSuperCampeones == false)
			{
				iTween.MoveTo(gameObject, data);
				
			}
		}
		
		// In serve states the ball follows the server's paddle x, clamped to ±0.95, at height 1.3.
		// It is held at z 2 in Estado 1 and at z −2 in Estado 2, using the remote position online
		// and Player2 in split. Online, firstTime makes readiness be sent once per serve, and
		// Estado 5 rearms it.
		if (Control.Estado == 1)
		{
			if (moveBallOnServe == true)
			{
				transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x, -0.95f, 0.95f), 1.3f, 2f);
			}
			else
			{
				transform.position = new Vector3(Mathf.Clamp(FixedServPosX, -0.95f, 0.95f), 1.3f, 2f);
			}
			
			if (currentgame == GameType.onlinematch)
			{
				if(firstTime == false && name == "Ball")
				{
					debugmostrar.mostrar("Estoy listo? desde estado 1");
					netSync.WaitForReadyToPlay();
					netSync.ReadyToPlay();
					firstTime = true;
				}
			}
		}
		else if (Control.Estado == 2)
		{
			if (currentgame == GameType.onlinematch)
			{
				transform.position = new Vector3(Mathf.Clamp(netSync.GetPlayer2Position().x, -0.95f, 0.95f), 1.3f, -2f);
				
			}
			
			if (currentgame == GameType.onlinematch)
			{
				if(firstTime == false && name == "Ball")
				{
					debugmostrar.mostrar("Estoy listo? desde estado 2");
					netSync.WaitForReadyToPlay();
					netSync.ReadyToPlay();
					firstTime = true;
				}
			}
			
			if (currentgame == GameType.split)
			{
				transform.position = new Vector3(Mathf.Clamp(Player2.transform.position.x, -0.95f, 0.95f), 1.3f, -2f);
			}
			
		}
		if (currentgame == GameType.onlinematch && Control.Estado == 5)
		{
			firstTime = false;
		}
		// Online, once the remote path has arrived and reports a focus shot, player 1 pays 0.5
		// focus and slow motion is armed for the ball's crossing.
		if (currentgame == GameType.onlinematch && Control.Estado != 5 && Control.Estado != 1)
		{
			if (Control.turno == 1 && netSync.RemotePathRecieved())
			{
				debugmostrar.mostrar("Entro en la condicion en la que puedo preguntar por el focus");
				
				if (netSync.getWillBeFocus() == true)
				{
					playerState1.restarFocus(0.5f);
					
					debugmostrar.mostrar("Cambio elnextSlowMo para el focus");
					generarSlowMo(true);
				} 
			}
		}
		
		if(currentgame == GameType.onlinematch)
		{
			if (Control.Estado == 6)
			{
				waitingAnimation.SetActiveRecursively(true);
			}
			else if (mustStopOnLag == false)
			{
				waitingAnimation.SetActiveRecursively(false);
			}
		}
		
		// Online or split, a lob (shotType 5) shows its reticle in Estado 3 once it is above y 0.8
		// and has crossed into the half it is heading to.
		if (currentgame == GameType.onlinematch || currentgame == GameType.split)
		{
			if (shotType == 5 && isReticulaActive == false)
			{
				if (transform.position.y > 0.8f && Control.Estado == 3)
				{
					if (dir < 0)
					{
						if (transform.position.z < 0)
						{
							activateReticula();
						}					
					}
					if (dir > 0)
					{
						if (transform.position.z > 0)
						{
							activateReticula();
						}
					}
				}
			}
		}
		
		// Survival watchdog. If Estado leaves 3 the countdown is reset. Otherwise, after 4 seconds
		// it forces Estado 1 and turno 1 and restores defaults, so a ball stuck under physics does
		// not stall the game.
		if (isAntiBugMode == true && currentgame == GameType.survival)
		{
			if (Control.Estado != 3)
			{
				isAntiBugMode = false;
				bugTimeLeft = 4f;
			}
			bugTimeLeft = bugTimeLeft - Time.deltaTime;
			if (bugTimeLeft <= 0)
			{
				Control.Estado = 1;
				Control.turno = 1;
				restoreDefaults();
				isAntiBugMode = false;
				bugTimeLeft = 4f;
			}
		}
	}
	
	IEnumerator ApagarSuperPower()
	{
		// Runs one frame after Update starts it, then clears the freeze flags so the super-power
		// branch in Update can fire again on the next power, and turns on the SpinTrail ring.
		yield return null;
		inBulletTime = false;
		timeForSuperPower = false;
		stoppedBallOnPower = false;
		GameObject.Find("SpinTrail").GetComponent<WindTrail>().ActivateAro();
	}
	
	IEnumerator HitSuperCampeonesTime(int nDir)
	{
		// Holds the ball still for timeToHitSuperCampeones seconds, 3 by default.
		// lostSuperCampeones stops this coroutine by name if the receiver fails inside that
		// window. At the end, isSuperCampeones false sends back an ordinary type 1 target shot of
		// force 2.5 toward x 0. True sends a type 9 special, which generarSpecialShoot turns into
		// a type 7 target shot.
		debugmostrar.mostrar("Inicio de la corrutina del super campeones");
		hittingSuperCampeones = true;
		iTween.Stop(gameObject);
		yield return new WaitForSeconds(timeToHitSuperCampeones);
		transform.FindChild("Hija").GetComponent<BallChild>().setSuperCampeones(false);
		// These flags are also set by generarTargetShot. Raising them here makes the next Update
		// build the return even on paths where that call takes the physics branch.
		needToTargetShoot = true;
		needToStop = true;
		if (isSuperCampeones == false)
		{
			debugmostrar.mostrar("DEVOLUCION DE SUPERCAMPEONES CON TIRO ORDINARIO");
			deactivateSuperCampeonesUI();
			generarTargetShot(nDir, 2.5f, 0, 1);
			if (currentgame == GameType.onlinematch)
			{
				netSync.HitBall(2.5f,8,false,PaddleAbility.none);
			}
			
			if (currentgame == GameType.tournament)
			{
				getInfoHumano = true;
			}
			UltraSmashWinSound();
		}
		else if (isSuperCampeones == true)
		{
			debugmostrar.mostrar("DEVOLUCION DE SUPER CAMPEONES CON SUPER CAMPEONES");
			isSuperPowerPlayer2 = false;
			deactivateSuperPowerPlayer1();
			deactivateSuperCampeonesUI();
			generarSpecialShoot(nDir, 2.5f, 0, 9);
			if (currentgame == GameType.onlinematch)
			{
				netSync.HitBall(2.5f,9,false,PaddleAbility.none);
			}
			
			getInfoHumano = true;
			UltraSmashWinSound();
			UltraSmashHitSound();
			UltraSmashPitchSound();
		}
		// Online the result is sent one frame after the hit message, so the remote side receives
		// the hit first.
		if (currentgame == GameType.onlinematch)
		{
			yield return null;
			netSync.SuperCampeonesResultSender(true);
		}
		debugmostrar.mostrar("GANASTE SUPER CAMPEONES!");
		hittingSuperCampeones = false;
		if (isSuperCampeones == false)
		{
			superPowerUIPlayer1 = false;
			if (currentgame == GameType.onlinematch || currentgame == GameType.split)
			{
				superPowerUIPlayer2 = false;
			}
		}
		
		if (currentgame == GameType.onlinematch && playerState2.GetComponent<RemotePlayer>().hittingsupercampeones == true)
		{
			playerState2.GetComponent<RemotePlayer>().hittingsupercampeones = false;
		}
	}
	
	public void lostSuperCampeones()
	{
		// The receiver lost the super campeones exchange. setMyPhysics(6) throws the ball up and
		// toward the side it is on and scores a normal point, then the turn changes. The animation
		// plays its return clip, fades over 0.75 s and then shrinks to zero.
		StopCoroutine("HitSuperCampeonesTime");
		deactivateSuperCampeonesUI();
		transform.FindChild("Hija").GetComponent<BallChild>().setSuperCampeones(false);
		hittingSuperCampeones = false;
		superPowerUIPlayer1 = false;
		timeForSuperPower = false;
		if (currentgame == GameType.split)
		{
			superPowerUIPlayer2 = false;
		}
		
		myTimeScale = 1;
		setMyPhysics(6);
		
		Control.cambiarTurno();
		
		SuperCampAnim.transform.localScale = new Vector3(1, 1, 1);
		SuperCampAnim.GetComponent<Animation>().CrossFade("return",0.5f);
		iTween.FadeTo(SuperCampAnim, iTween.Hash ("alpha", 0f, "time", 0.75f, "easetype", "linear"));
		iTween.ScaleTo(SuperCampAnim, iTween.Hash("scale",new Vector3(0f,0f,0f), "delay", 0.75f, "time", 0.2f, "easetype", "linear"));
		UltraSmashLoseSound();
	}
	
	
	/// <summary>
	/// Dispatches a power shot by type: 1 fire, 2 ice, 3 super smash, 4 super spin, 5 multiball, 7
	/// and 9 super campeones. Multiball, from type 5 or the flag set by setShotWithMultiBall,
	/// becomes a type 1 target shot; type 9 becomes a type 7 target shot. Everything else is an
	/// ordinary drive through generarDisparo. The multiball flag is consumed at the end.
	/// </summary>
	public void generarSpecialShoot(int nDir, float fuerzaZ, float fuerzaX, int type)
	{
		if (myTimeScale != 1)
		{
			myTimeScale = 1;
			GetComponent<TrailRenderer>().time = 0.2f;
		}
		
		if (shotWithMultiBall == true || type == 5)
		{
			activateMultiBall(nDir);
			if (currentgame == GameType.tournament || currentgame == GameType.onlinematch)
			{
				GameObject.Find("GameState").GetComponent<TournamentUI>().HideMultiballIndicator();
			}
			if (currentgame == GameType.split)
			{
				GameObject.Find("GameState").GetComponent<TournamentUI>().HideMultiballIndicatorPlayer2();
			}
		}
		
		if (type == 1)
		{
			isFireShot = true;
			
			GameObject.Find("Ball").GetComponentInChildren<BallChild>().setFireShot();
			transform.FindChild("FireTrail").gameObject.SetActiveRecursively(true);
			
			GetComponent<AudioSource>().clip = fireTrail;
			GetComponent<AudioSource>().Play();
		}
		if (type == 2)
		{
			isIceShot = true;
			
			GameObject.Find("Ball").GetComponentInChildren<BallChild>().setIceShot();
			transform.FindChild("SendIce").gameObject.SetActiveRecursively(true);
			
			GetComponent<AudioSource>().clip = IceTrail;
			GetComponent<AudioSource>().Play();
		}
		if (type == 3)
		{
			activateSuperSmashShot(nDir);
		}
		if (type == 4)
		{
			timeForSuperPower = true;
			isSuperSpinShot = true;
		}
		// timeForSuperPower is only raised when super campeones was not already active, so
		// returning a super campeones shot does not trigger another freeze.
		if (type == 7 || type == 9)
		{	
			if (isSuperCampeones == false)
			{
				timeForSuperPower = true;
			}
			isSuperCampeones = true;
			GameObject.Find("Hija").GetComponent<BallChild>().setSuperCampeones(true);
			activateSuperCampeones();
			debugmostrar.mostrar("SUPER CAMPEONES ACTIVADO!");
		}
		
		if(shotWithMultiBall || type == 5)
		{
			// Time scale from force for multiball: 2.3 gives 1.5, 2.38 gives 1.3 and 2.6 gives 1.
			// This is the same table generarDisparo uses.
			if(fuerzaZ <= 2.35f)
			{
				myTimeScale = 1.5f;
			}
			else if(fuerzaZ <= 2.4f)
			{
				myTimeScale = 1.3f;
			}
			else
			{	
				myTimeScale = 1;
			}
			debugmostrar.mostrar("Target shot de multiball");
			generarTargetShot(nDir, fuerzaZ, 0, 1);
		}
		else if(type == 9)
		{
			generarTargetShot(nDir, fuerzaZ, 0, 7);
		}
		else
		{
			generarDisparo(nDir, fuerzaZ, fuerzaX);
		}
		
		
		
		currentShotType = ShotTypes.normal;
		shotWithMultiBall = false;
	}
	
	public void setShotWithMultiBall(bool estado)
	{
		shotWithMultiBall = estado;
	}
	
	public void starthittingSuperCampeones(int nDir)
	{
		// The local side runs the timed return. starthittingSuperCampeonesRemoto below only
		// freezes the ball and leaves the outcome to network messages.
		hittingSuperCampeones = true;
		StartCoroutine("HitSuperCampeonesTime", nDir);
	}
	
	public void starthittingSuperCampeonesRemoto(int nDir)
	{
		hittingSuperCampeones = true;
		iTween.Stop(gameObject);
	}
	
	public void restoreDefaults()
	{
		// Clears per-shot state before a new path is built: spin, drag, time scale, net-pass and
		// bounce flags, reticle, spin marker and plane. A ball left under physics goes back to
		// kinematic without gravity, and the net collider that setMyPhysics(3) may have disabled
		// is turned back on. Most generar methods call this, so anything they set earlier must be
		// a field it does not touch.
		debugmostrar.mostrar("Restore defaults");
		isPupusito = false;
		multiBallOK = false;
		isFloorTouch = false;
		isTableTouch = false;
		willBounceOnTable = false;
		wasTargetShot = false;
		posXFocus = 0f;
		
		topSpin = 1f;
		
		sideSpin = 0f;
		drag = 7.1f;
		
		// The trail time is only reset when the scale was changed, such as by slow motion's 0.5.
		if (myTimeScale != 1)
		{
			myTimeScale = 1;
			GetComponent<TrailRenderer>().time = 0.2f;
		}
		
		timeDiv = 0.02f;
		airTime = 0;
		cpt = timeDiv;
		readyToServ = false;
		spinType = 1;
		
		isFinalCurve = false;
		
		senseiEvent = false;
		secondWaypointLocal = false;
		secondWaypointRemote = false;
		
		if (GetComponent<Rigidbody>().isKinematic == false)
		{
			GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("Net/NetChild").GetComponent<BoxCollider>().enabled = true;
		}
		isOut = false;
		GetComponent<Rigidbody>().useGravity = false;
		data["easetype"] = "linear";
		
		// Hija is fetched only on the object named Ball, so this line expects to run on that
		// object.
		Hija.rebote = false;
		
		lightextensionhitted = false;
		
		newDargZ = INITIAL_DRAG_Z;
		
		if (inBulletTime == true)
		{
			inBulletTime = false;
		}
		
		if (isReticulaActive == true)
		{
			Reticula.ResetColor();
			Reticula.gameObject.SetActiveRecursively(false);
			debugmostrar.mostrar("RESTORE DEFAULTS APAGA RETICULA");
			isReticulaActive = false;
		}
		
		if (usingFocus == true)
		{
			usingFocus = false;
		}
		
		// Turbo keeps its colored trail across shots; otherwise the default color is restored.
		if (usingTurboMode == true)
		{
			changeTrailColor(2, 1);
		}
		else
		{
			changeTrailColor(1,0);
		}
		
		SpinMarker.deactivateMarker();
		
		if (isAntiBugMode == true)
		{
			isAntiBugMode = false;
			bugTimeLeft = 4f;
		}
		
		if (usingPlaneController == true)
		{
			planeController.returnToNormal();
		}
	}

	public void ResetSmash()
	{
		isSmashShot = false;
	}
	private void shoot(float XTarget)
	{
		// Builds a drive over 150 steps of timeDiv. z is slowed by a squared-time drag term, y
		// falls by terms in airTime squared, and x stays at the contact x until a spin pass bends
		// it. No table bounce is simulated here; spinControl adds one when a final curve is
		// requested. The path stops at the first step past the far bound, and pointOfFutureBounce,
		// bounceStep and needExtraSpin are recorded for later rewrites.
		float gravityOfSim;
		
		int done;
		done = 1;
		bool needToBreak;
		needToBreak = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		int i;
		
		float topSpinRange = 0.25f;
		
		float RezagoZ = 0f;
		
		// Rise from force. Force 2.6 gives 0.0452 + (0.3 / 0.3) × 0.008 = 0.0532; force 2.3 gives
		// 0.0452. A pending net pass lowers the base to 0.038 so the ball stays lower.
		if (isNextShotNetPass == false)
		{
			ivy = ((0.0452f) + ((((ivz * 13) - 2.3f) / .3f) * .008f));
		}
		else
		{
			ivy = ((0.038f) + ((((ivz * 13) - 2.3f) / .3f) * .008f));
		}
		
		// Adds 0.4 × (ivy − 0.55) / 0.15 to the topspin range, clamped between 0 and 0.4.
		topSpinRange += Mathf.Clamp01(ivy - 0.55f) / 0.15f * 0.4f;
		
		// For forces under 2.4, a contact farther back raises the arc and the topspin. |z| 2 maps
		// to 0 and |z| 3.5 to 1, so |z| 2.75 adds 0.02 to ivy and 0.175 to the range. Unless it is
		// a net pass, the force also drops by 0.05 (0.05 / 13 on ivz) and RezagoZ lowers the drag
		// coefficient by 1.
		if ((ivz * 13) < 2.4f)
		{
			float timeModParameter = (Mathf.Clamp(Mathf.Abs(posAtImpact.z), 2.0f, 3.5f) - 2.0f) / 1.5f;
			
			ivy += 0.040f * timeModParameter;
			topSpinRange += 0.35f * timeModParameter;
			
			if (!isNextShotNetPass)
			{
				ivz -= 0.0038461538f;
				RezagoZ = 1f;
			}
		}
		// Topspin falls off with contact depth. With range 0.25 and |z| 2.25, it is 0.65 / 1.3 ×
		// 0.25 = 0.125; at |z| 2.9 or more it reaches the 0.001 floor.
		topSpin = Mathf.Clamp((2.9f -  Mathf.Abs(posAtImpact.z))/1.3f*topSpinRange, 0.001f, topSpinRange);
			
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			// With STEEPS_BEFORE_DRAG at its default 0, drag grows from the first step. Example:
			// newDargZ 3 and cpt 0.2 give 0.12, so a step of 0.2 × 1.48 = 0.296 shrinks to 0.176.
			gravityOfSim = (newDargZ - RezagoZ) * Mathf.Pow(Mathf.Clamp((cpt - timeDiv * STEEPS_BEFORE_DRAG), 0f, float.PositiveInfinity), 2f);
			
			if (dir > 0)
			{
				// For dir 1 each step is at least MIN_SPEED_Z forward. The dir −1 branch mirrors
				// this with a ceiling of −MIN_SPEED_Z.
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz * POWER_MULTI_Z - gravityOfSim) * dir, MIN_SPEED_Z, float.PositiveInfinity);
			
				
				if (agregar.z < TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			else
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz * POWER_MULTI_Z - gravityOfSim) * dir, Mathf.NegativeInfinity, -MIN_SPEED_Z);
			

				
				if (agregar.z > -TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			
			// Once the net pass has started, drag is ignored and z moves by the fixed slow ivz, at
			// least 0.01 per step.
			if (isNetPass)
			{
				if (dir > 0)
				{
					agregar.z = lastClacPos.z + Mathf.Clamp(ivz * POWER_MULTI_Z * dir , 0.01f, float.PositiveInfinity);
				
				}
				else
				{
					agregar.z = lastClacPos.z + Mathf.Clamp(ivz * POWER_MULTI_Z * dir , Mathf.NegativeInfinity, -0.01f);
				

				}
			}
			
			agregar.x = posAtImpact.x;
			// Per-step y change: rise minus gravity and topspin terms in airTime squared. With ivy
			// 0.0532 (0.0346 after × 0.65) and topSpin 0.125, the first step at airTime 0.02 adds
			// about 0.0344.
			agregar.y = lastClacPos.y + (ivy * POWER_MULTI_Y - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
			
			if (isNextShotNetPass)
			{
				// A sign change of z between steps marks the net crossing. If that point is over
				// the table, the net pass starts there: Hija's animation is scheduled (i + 2)
				// steps ahead, ivz drops to the slow speed, and the arc restarts with rise 0.035
				// and no topspin.
				if (lastClacPos.z * agregar.z < 0 && isNetPass == false)
				{
					if (isOnTheTable(agregar) == true)
					{
						isNetPass = true;
						isNextShotNetPass = false;
						NET_PASS_POINT = i;
						StartCoroutine(Hija.setNetPassAnimation((i + 2) * timeDiv));
						if (currentgame == GameType.survival)
						{
							ivz = NET_PASS_VZ_PARA_TODOS;
						}
						else if (currentgame == GameType.tournament)
						{
							if(Random.value < 0.15f){
								ivz = NET_PASS_VZ_PARA_GRANDES;
								animateInNetPass = true;
							}else{
								ivz = NET_PASS_VZ_PARA_TODOS;
							}
						}
						else
						{
							ivz = NET_PASS_VZ_PARA_TODOS;
						}
						ivy = 0.035f;
						
						topSpin = 0;
						airTime = 0;
					}
				}
			}
			
			// Exit bounds: online, z below −4 or y below −2; elsewhere z below −3; for dir 1, z
			// above 4. done keeps the first exit step, and later steps are still simulated but
			// trimmed away.
			if (currentgame == GameType.onlinematch)
			{
				if(agregar.z < -4f || agregar.y < -2f)
				{
					if (needToBreak == false && dir == -1)
					{	
						done = i;
						needToBreak = true;
					}
				}
			}
			else
			{
				if (agregar.z < -3f && needToBreak == false && dir == -1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			if (agregar.z > 4f && needToBreak == false && dir == 1)
			{	
				done = i;
				needToBreak = true;
			}
			
			if (agregar.y > 0.8f && agregar.y <= 1f)
			{
				bounceStep = i;
			}
			cpt = cpt + timeDiv;
			airTime = airTime + timeDiv;
			
			// A drop to table height beyond the table end means the drive would land long.
			// needExtraSpin makes the next spin rewrite recompute topspin so that the ball comes
			// down at pointOfFutureBounce instead.
			if (((agregar.y > 0.8f && agregar.y <= 1f)) && Mathf.Abs(agregar.z) > TABLE_MAX_Z && needExtraSpin == false)
			{
				if (isNetPass == false)
				{
					debugmostrar.mostrar("Spin ajustado");
					needExtraSpin = true;
				}
			}
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		// done below 2 means the path never left bounds within 150 steps, so the whole buffer is
		// played. Super smash skips the turbo factor so its 0.6 scale is used as is.
		if (done < 2)
		{
			
			data.Remove("path");
			path = waypoints;
			data.Add("path", path);
			
			data.Remove("time");
			if(isSuperSmashShot == false)
			{
				data.Add("time", (cantWaypoint * timeDiv * getTurboTimeScale(myTimeScale)));
			}
			else
			{
				data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			}
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			if(isSuperSmashShot == false)
			{
				data.Add("time", (done * timeDiv * getTurboTimeScale(myTimeScale)));
			}
			else
			{
				data.Add("time", (done*timeDiv*myTimeScale));
			}
		}
		// PutOnPath with 0 places the ball at waypoints[0], the contact point, before Update
		// starts the tween.
		iTween.PutOnPath(gameObject, waypoints, 0);
		Debug.Log("ItweenPlay");
		// Example: bounceStep 40 at scale 1.5 gives 37 × 0.02 × 1.5 = 1.11 s for StopOnLag.
		timeToBounce = (bounceStep - 3) * timeDiv * myTimeScale;
		

		

		
		previousZEnd = endPosZ();
		
		isMoving = true;
		
		// A drive always leaves the serve states for Estado 3. shoot never sets isServe, so a
		// drive made in Estado 3 clears the flag left by the previous serve.
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
		}
		
		if (Control.Estado == 3 && isServe == true)
		{
			isServe = false;
		}
	}

	IEnumerator StopOnLag()
	{
		// The pause happens only if mustStopOnLag is still set when the wait ends.
		// remoteSpinControl clears it when the opponent's spin arrives in time.
		mustStopOnLag = true;
		
		yield return new WaitForSeconds(timeToBounce);
		if (mustStopOnLag == true)
		{
			Debug.Log ("STOP ON LAG");
			waitingAnimation.SetActiveRecursively(true);
			iTween.Pause(gameObject);
		}
	}
	
	private void ServeShot()
	{
		// Builds a serve: z moves by a constant ivz each step (at least 0.1), y starts downward at
		// −0.15 with topspin 2. The first time y enters (0.8, 1] on the half the ball was struck
		// from, it is pinned to 1 and relaunched with rise 0.085, z speed 0.15 and airTime 0. That
		// is the serve's own-side bounce.
		debugmostrar.mostrar("Serve Normal");
		int done;
		done = 1;
		bool needToBreak;
		needToBreak = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact;
		
		ivy = -0.15f;
		topSpin = 2f;
		int i;
		
		float YPowerMulti = POWER_MULTI_Y;
		
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			if (dir > 0)
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0f * cpt) * dir, 0.1f, float.PositiveInfinity);
			
				
				if (agregar.z < TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			else
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0f * cpt) * dir, Mathf.NegativeInfinity, -0.1f);
				
				
				if (agregar.z > -TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			
			
			agregar.y = lastClacPos.y + (ivy * YPowerMulti - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
			agregar.x = posAtImpact.x;
			
			// For dir −1 only needToBreak is set and done stays 1, so such a serve takes the fixed
			// 60-point branch below; dir 1 records done at its exit.
			if (currentgame == GameType.onlinematch)
			{
				if(agregar.z < -4f || agregar.y < -2f)
				{
					if (needToBreak == false && dir == -1)
					{	
						needToBreak = true;
					}
				}
			}
			else
			{
				if (agregar.z < -2.8f || agregar.y < 0)
				{
					if (needToBreak == false && dir == -1)
					{	
						needToBreak = true;
					}
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			cpt = cpt + timeDiv;
			airTime = airTime + timeDiv;
			
			if (dir < 0)
			{
				if (agregar.y > 0.8f && agregar.y <= 1f && agregar.z >= 0)
				{
					posXFocus = agregar.x;
					
					agregar.y = 1f;
					ivy = 0.085f;
					ivz = 0.15f;
					airTime = 0;
				}
			}
			else
			{
				if (agregar.y > 0.8f && agregar.y <= 1f && agregar.z <= 0)
				{
					posXFocus = agregar.x;
					
					agregar.y = 1f;
					ivy = 0.085f;
					ivz = 0.15f;
					airTime = 0;
					
				}
			}
			
			if (agregar.y > 0.8f && agregar.y <= 1f)
			{
				bounceStep = i;
			}
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		if (done < 2) 
		{	
			data.Remove("path");
			// A serve without a recorded exit is cut to its first 60 points, 1.2 s times the
			// turbo-adjusted scale.
			path = new Vector3[60];
			for (int i2 = 0; i2 != 60; i2++)
			{
				path[i2] = waypoints[i2];
			}
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (60 * timeDiv * getTurboTimeScale(myTimeScale)));
			pointsOfPath = 60;
			
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			data.Add("time", (done * timeDiv * getTurboTimeScale(myTimeScale)));
		}
		
		iTween.PutOnPath(gameObject, waypoints, 0);
		debugmostrar.mostrar("ItweenPLay serveshot");
		
		timeToBounce = (bounceStep - 3) * timeDiv * myTimeScale;
		
		previousZEnd = endPosZ();
		
		isMoving = true;
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
			isServe = true;
		}
		if (Control.Estado == 2)
		{
			debugmostrar.mostrar("El estado era 2 y debo cambiar a 3");
			Control.Estado = 3;
			isServe = true;
		}
	}
	
	private void CpuServeShot()
	{
		// Builds a flat aimed shot, also used for serves from target requests. z slows by 0.09 per
		// second of cpt, with at least 0.1 per step, and topspin only acts after the net is
		// crossed. At y 1 on the hitter's half the ball is pinned with rise 0.085. On the far half
		// over the table it bounces with rise 0.05 and no topspin, and bounceDone keeps the last
		// such landing.
		debugmostrar.mostrar("Serve CPU");
		isObstruct = false;
		int done;
		done = 1;
		int bounceDone = 1;
		bool needToBreak;
		needToBreak = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact; 
		
		// Serve states and online use a steeper start (rise −0.08, topspin 2.3) than other target
		// shots (−0.03, 1.8).
		if (Control.Estado == 1 || currentgame == GameType.onlinematch)
		{
			ivy = -0.08f;
			topSpin = 2.3f;
		}
		else
		{
			ivy = -0.03f;
			topSpin = 1.8f;
		}
		
		int i;
		
		for ( i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			if (dir > 0)
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0.09f * cpt) * dir, 0.1f, float.PositiveInfinity);
			}
			else
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0.09f * cpt) * dir, -500f, -0.1f);
			}
			
			if ((dir > 0 && lastClacPos.z >= 0) || (dir < 0 && lastClacPos.z <= 0))
			{
				agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
			}
			else
			{
				agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
			}
			
			if (agregar.z < -2.8f || agregar.y < 0)
			{
				if (needToBreak == false && dir == -1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			cpt += timeDiv;
			airTime += timeDiv;
			
			if (agregar.y <= 1f)
			{
				if (dir > 0)
				{
					if (agregar.z <= 0)
					{
						agregar.y = 1;
						ivy = 0.085f;
					}
					else if (agregar.z >= 0 && isOnTheTable(agregar) == true)
					{
						airTime = timeDiv;
						ivy = 0.05f;
						topSpin = 0f;
						
						agregar.y = 1;
						
						bounceDone = i;
						willBounceOnTable = true;
						
						posXFocus = agregar.x;
					}
				}
				else if (dir < 0)
				{
					if (agregar.z >= 0)
					{
						agregar.y = 1;
						ivy = 0.085f;
					}
					else if (agregar.z <= 0 && isOnTheTable(agregar) == true)
					{
						airTime = timeDiv;
						ivy = 0.05f;
						topSpin = 0f;
						agregar.y = 1;
						bounceDone = i;
						willBounceOnTable = true;
						
						posXFocus = agregar.x;
					}
				}
			}
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		debugmostrar.mostrar("Tx="+TargetX);
		// x drift that reaches TargetX at bounceDone. TargetX 0.6 from contact x 0 with bounceDone
		// 50 gives 0.012 per step. The drift then continues at the same rate past the bounce.
		ivx = (TargetX - posAtImpact.x) / bounceDone;
		
		
		
		lastClacPos = posAtImpact;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = waypoints[i];
			
			agregar.x = lastClacPos.x + ivx;
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
			
			if (agregar.z < -2.8f || agregar.y < 0)
			{
				if (needToBreak == false && dir == -1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			cpt = cpt + timeDiv;
		}
		
		ivx = (TargetX - posAtImpact.x) / bounceDone;
	
		lastClacPos = posAtImpact;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = waypoints[i];
			
			agregar.x = lastClacPos.x + ivx;
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
			
			if (agregar.z < -2.8f || agregar.y < 0)
			{
				if (needToBreak == false && dir == -1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			cpt = cpt + timeDiv;
		}
		
		if (done < 2) 
		{	
			data.Remove("path");
			data.Add("path", waypoints);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint * timeDiv * getTurboTimeScale(myTimeScale)));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			data.Add("time", (done * timeDiv * getTurboTimeScale(myTimeScale)));
		}
		iTween.PutOnPath(GameObject.Find("Ball"), waypoints, 0);
		isMoving = true;
		
		if (transform.position.z > 0)
		{
			getInfo = true;
		}
		
		if (isServe == true && Control.Estado == 3)
		{
			isServe = false;
		}
		
		// Leaving a serve state marks the shot as a serve; getInfoHumano is only raised for Estado
		// 1.
		if (Control.Estado == 1)
		{
			getInfoHumano = true;
			Control.Estado = 3;
			isServe = true;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
			isServe = true;
		}
	}
	
	private void LobShot()
	{	
		
		topSpin = 0; 
		int done;
		done = 1;
		bool needToBreak;
		needToBreak = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		posAtImpact.y = Mathf.Clamp(posAtImpact.y, 1.1f, 10f);
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact;
		
		int i;
		
		ivy = 0.09f;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			if (dir > 0)
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0.08f * cpt) * dir, 0.06f, float.PositiveInfinity);
				
				
				if (agregar.z < TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			else
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0.08f * cpt) * dir, -100f, -0.06f);
				
				
				if (agregar.z > -TABLE_MAX_Z)
				{	
					pointOfFutureBounce = i;
				}
			}
			
			agregar.x = posAtImpact.x;
			agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
			
			if (gState.GetCurrentGame() == GameType.onlinematch)
			{
				
				if(agregar.z < -4f || agregar.y < -2f)
				{
					if (needToBreak == false && dir == -1)
					{	
						needToBreak = true;
					}
				}
			}
			else
			{
				if (agregar.z < -2.8f || agregar.y < 0)
				{
					if (needToBreak == false && dir == -1)
					{	
						needToBreak = true;
					}
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			cpt += timeDiv;
			airTime += timeDiv;
			
			if (((agregar.y > 0.8f && agregar.y <= 1f)) && Mathf.Abs(agregar.z) > TABLE_MAX_Z && needExtraSpin == false)
			{
				needExtraSpin = true;
			}
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		if (done < 2) 
		{	
			myTimeScale = 1.6f;
			
			data.Remove("path");
			path = waypoints;
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint*timeDiv*myTimeScale));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			myTimeScale = 1.6f;
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			data.Add("time", (done*timeDiv*myTimeScale));
		}
		
		iTween.PutOnPath(gameObject, waypoints, 0);
		
		timeToBounce = (bounceStep + 5) * timeDiv * myTimeScale;
		
		previousZEnd = endPosZ();
		
		isMoving = true;
		
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
		}
		
		if (Control.Estado == 3 && isServe == true)
		{
			isServe = false;
		}
		LobShotSound();
	}
	
	#region targetShot
	private void TargetShot()
	{
		// Builds an aimed shot. z is dragged as in shoot, ivy comes from contact height, topspin
		// from force tiers, and table bounces are simulated. A second pass adds x so the path
		// reaches TargetX at the first step where y drops to 1 (done2). Paddle abilities change x
		// after that landing: light extension and deflection reverse the drift, and teleport moves
		// the rest of the path sideways and along z.
		wasTargetShot = true;
		isNetPass = false;
		
		if (isMultiBall == true)
		{
			TargetX = 0;
		}
		
		if (shotType == 7)
		{
			isSuperCampeones = true;
			GameObject.Find("Hija").GetComponent<BallChild>().setSuperCampeones(true);
			debugmostrar.mostrar("SUPER CAMPEONES ACTIVADO!");
		}
		debugmostrar.mostrar("TargetShot hacia X:" + TargetX);
		float gravityOfSim;
		int done;
		done = 1;
		bool needToBreak;
		needToBreak = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		// Raising a low contact to 1.15 keeps the start above the table surface that the bounce
		// test checks at y 1.
		posAtImpact.y = Mathf.Clamp(posAtImpact.y, 1.15f, 100000f);
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact;
		
		int i;
		
		float POWER_MULTI_Z = this.POWER_MULTI_Z;
		bool ChangeRundum = false;
		float CurveAux = 0f;
		int done2=1;
		
		// Rise from contact height: y 1.25 gives 0.35 / 9.5 ≈ 0.0368, y 1.6 or more gives 0, and
		// the 1.15 floor gives at most about 0.047, under the 0.05 cap.
		ivy = Mathf.Clamp((1.6f - posAtImpact.y)/9.5f, 0.0f, MAX_SPEED_Y);
		
		//calculo de topspins preparatorios para bajar curva falta
		if((ivz * 13) >=2.87f){
			// Topspin tiers by force: 2.87 or more gives 0.385, above 2.7 gives 0.35, above 2.3
			// gives 0.28, otherwise 0.14 plus 0.009 of extra rise.
			topSpin = 1.1f * TOPSPIN_MULTI;
		}else if((ivz * 13) >2.7f){
			topSpin = 1f * TOPSPIN_MULTI;
		}else if((ivz * 13) >2.3f){
			topSpin = 0.8f * TOPSPIN_MULTI;
		}else {
			topSpin =0.4f * TOPSPIN_MULTI;
			ivy+=0.009f;
		}
		
		// A contact deeper than |z| 2.7 adds 0.02 speed and 0.01 rise. Otherwise, in multiball
		// against a human or in split, a receiver within 2 of the net gets topspin 5, which drops
		// the path sharply.
		if(Mathf.Abs(posAtImpact.z)>2.7f){
			ivz+=0.02f;
			ivy+=0.01f;
		}else if(isMultiBall){
			if(currentgame == GameType.split ||(
			  currentgame != GameType.split && playerState2.isHuman)){
				if((Control.turno == 2 && posAtImpact.z <= 2) || (Control.turno == 1 && posAtImpact.z >= -2)){
					debugmostrar.mostrar("TOPSPIN DE LA MUERTE");
					topSpin = 5f;
				}
			}
		}
		
		for ( i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			gravityOfSim = newDargZ * Mathf.Pow(Mathf.Clamp((cpt - timeDiv * STEEPS_BEFORE_DRAG), 0f, float.PositiveInfinity), 2f);
			
			if (dir > 0)
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz * POWER_MULTI_Z - gravityOfSim) * dir, 0.1f, float.PositiveInfinity);
			}
			else
			{
				agregar.z = lastClacPos.z + Mathf.Clamp((ivz * POWER_MULTI_Z - gravityOfSim) * dir, Mathf.NegativeInfinity, -0.1f);
			}
			
			agregar.y = lastClacPos.y + (ivy * POWER_MULTI_Y - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
			
			if (isNetPass)
			{
				if (dir > 0)
				{
					agregar.z = lastClacPos.z + Mathf.Clamp(ivz * POWER_MULTI_Z* dir , 0.01f, float.PositiveInfinity);
					
				}
				else
				{
					agregar.z = lastClacPos.z + Mathf.Clamp(ivz * POWER_MULTI_Z * dir , Mathf.NegativeInfinity, -0.01f);
					
				}
			}
			
			if (isNextShotNetPass)
			{
				if (lastClacPos.z * agregar.z < 0 && isNetPass == false)
				{
					if (isOnTheTable(agregar) == true)
					{
						isNetPass = true;
						isNextShotNetPass = false;
						NET_PASS_POINT = i;
						StartCoroutine(Hija.setNetPassAnimation((i + 1) * timeDiv));
						if (currentgame == GameType.tournament)
						{
							ivz = 0.03f;
						}
						else
						{
							ivz = NET_PASS_VZ_PARA_TODOS;
						}
						ivy = 0.035f;
						
						topSpin = 0;
						airTime = 0;
					}
				}
			}
			
			if (currentgame == GameType.tournament)
			{
				if (agregar.z < -2.7f || agregar.y < 0)
				{
					if (needToBreak == false && dir == -1)
					{	
						done = i;
						needToBreak = true;
						debugmostrar.mostrar("TERMINE EN ZZZZZZZZZZZZZZZZZZZZZZ dir-1");
					}
				}
			}
			else
			{
				if (agregar.z < -4f || agregar.y < 0)
				{
					if (needToBreak == false && dir == -1)
					{	
						done = i;
						needToBreak = true;
						debugmostrar.mostrar("TERMINE EN ZZZZZZZZZZZZZZZZZZZZZZ dir-1");
					}
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
					debugmostrar.mostrar("TERMINE EN ZZZZZZZZZZZZZZZZZZZZZZ dir 1");
				}
			}
			
			cpt = cpt + timeDiv;
			airTime = airTime + timeDiv;
			
			// Any step at or below y 1 over the table bounces with rise 0.05, except shotType 3,
			// which flies through. done2 keeps the first such step whether or not it is over the
			// table, and that step is where x aims.
			if (agregar.y <= 1f)
			{
				if(isOnTheTable(agregar)){
					debugmostrar.mostrar("EL SHOT DEL DEMONIO ES: "+ shotType);
					if(shotType != 3){
						
						airTime = timeDiv;
						ivy = 0.05f;
						topSpin = 0f;
				
						agregar.y = 1;
						
						debugmostrar.mostrar("REBOTARE");
						
						willBounceOnTable = true;
						
						posXFocus = agregar.x;
					}
				}
				if (done2 == 1)
				{
					done2 = i;
				}
			}
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		// Example: TargetX 0.6 from contact x −0.2 with done2 40 gives 0.02 per step.
		ivx = (TargetX - posAtImpact.x) / done2;
		
		
		lastClacPos = posAtImpact;
		
		
		float altZ = 0;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = waypoints[i];
			
			if (!ChangeRundum)
			{
				agregar.x = lastClacPos.x + ivx;
			}
			else
			{
				agregar.x = posAtImpact.x + CurveAux + i*ivx;
				agregar.z+=altZ;
				// After a teleport z is shifted by altZ, and done tracks the last step whose
				// shifted z is still below 4.01.
				if (agregar.z < 4.01f)
				{
					done = i;
				}
			}
			
			// With player 2's light extension on and a target beyond the table edge, the drift
			// after the landing reverses at 1.25× (halved for a net pass), so the ball rebounds
			// toward the center.
			if (willBounceOnTable == true && i == done2 && puntosScript.getLightExtensionPlayer2())
			{
				if (TargetX > boundTableX || TargetX < -boundTableX)
				{
					lightextensionhitted = true;
					debugmostrar.mostrar("Rebote de la muerteeee");
					ivx = ivx * -1.25f;
					if (isNetPass == true)
					{
						ivx = ivx / 2f;
					}
				}
			}
			
			if (willBounceOnTable == true && i == done2 && padAbilityShot == PaddleAbility.deflection)
			{
				ivx = ivx * -1.5f;
			}
			
			// Teleport jump chosen from the rally count. Rally 13 gives Mod 3 and 0.65; 3 is odd
			// and from x 0.2, 0.2 − 0.65 ≥ −0.95, so the jump becomes −0.65. Rally 12 gives 0.45;
			// from x 0.6, 0.6 + 0.45 ≥ 0.95, so it becomes −0.45. Later steps are x0 + CurveAux +
			// i × ivx.
			if (!ChangeRundum && padAbilityShot == PaddleAbility.teleport && willBounceOnTable && i == done2)
			{
				int Mod = puntosScript.ObtenerRally() % 10;
				if(Mod == 1 || Mod == 4 || Mod == 7)
				{
					CurveAux = 0.85f;
				}
				else if (Mod == 2 || Mod == 5 || Mod == 8)
				{
					CurveAux = 0.45f;
				}
				else
				{
					CurveAux = 0.65f;
				}
				if(Mod % 2 != 0){
					if(agregar.x - CurveAux >= -0.95f){
						CurveAux *= -1;
					}
				}
				else if (agregar.x + CurveAux >= 0.95f)
				{
					CurveAux *= -1;
				}
				
				
				if(dir > 0){
					// The z jump is −0.25 for dir 1 and +0.25 for dir −1, plus a further term from
					// the product of the two scores, clamped to 0–99 before dividing by 100.
					altZ = -0.25f - 1 * ((Mathf.Clamp( puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
				}else{
					altZ = 0.25f + 1 * ((Mathf.Clamp(puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
				}
				ChangeRundum = true;
				currentShotType = ShotTypes.teleporting;
				activatePortals(agregar, new Vector3(agregar.x + CurveAux, agregar.y, agregar.z + altZ));
			}
			
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
			
			cpt = cpt + timeDiv;
		}
		
		if (done < 2) 
		{	
			data.Remove("path");
			data.Add("path", waypoints);
			
			data.Remove("time");
			if(isSuperSmashShot == false)
			{
				data.Add("time", (cantWaypoint * timeDiv * getTurboTimeScale(myTimeScale)));
			}
			else
			{
				data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			}
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			if(isSuperSmashShot == false)
			{
				data.Add("time", (done * timeDiv * getTurboTimeScale(myTimeScale)));
			}
			else
			{
				data.Add("time", (done * timeDiv * myTimeScale));
			}
			
		}
		
		iTween.PutOnPath(GameObject.Find("Ball"), waypoints, 0);
		isMoving = true;
		
		if (transform.position.z > 0)
		{
			getInfo = true;
			getInfoHumano = true;
		}
		
		if (isServe == true && Control.Estado == 3)
		{
			isServe = false;
		}
		
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
			isServe = true;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
			isServe = true;
		}
		// The spin passes raise getSpin themselves; here it is only raised for turno 2.
		if (Control.turno == 2)
		{
			getSpin = true;
		}
		
		if (padAbilityShot == PaddleAbility.deflection)
		{
			currentShotType = ShotTypes.deflection;
		}
	}
	
	private void TargetShotLob()
	{
		// Builds an aimed lob: rise 0.09 with gravity only. Only the first on-table landing
		// bounces, again with rise 0.09, and not at all for shotType 4. bounceDone is the first
		// step at or below y 1.05, and x drifts linearly to reach TargetX there.
		int done;
		done = 1;
		int bounceDone = 1;
		bool needToBreak;
		needToBreak = false;
		
		willBounceOnTable = false;
		
		cpt = timeDiv;
		airTime = timeDiv;
		
		posAtImpact.y = Mathf.Clamp(posAtImpact.y, 1.1f, 100000f);
		waypoints[0] = posAtImpact;
		lastClacPos = posAtImpact;
		
		ivy = 0.09f;
		
		int i;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = new Vector3();
			
			agregar.z = lastClacPos.z + Mathf.Clamp((ivz - 0.08f * cpt) * dir, 0.04f, float.PositiveInfinity);
			agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
			
			cpt = cpt + timeDiv;
			airTime = airTime + timeDiv;
			
			if (agregar.y <= 1.05f)
			{
				if (isOnTheTable(agregar) && willBounceOnTable == false && shotType != 4)
				{
					airTime = timeDiv;
					ivy = 0.09f;
					agregar.y = 1;
					willBounceOnTable = true;
					debugmostrar.mostrar("REBOTARE");
					
					posXFocus = agregar.x;
				}
				if (bounceDone == 1)
				{
					bounceDone = i;
				}
			}
			waypoints[i] = agregar;
			lastClacPos = agregar;
		}
		
		ivx = (TargetX - posAtImpact.x) / bounceDone;
		debugmostrar.mostrar("ToB="+ bounceDone);
		lastClacPos = posAtImpact;
		
		for (i = 1; i < cantWaypoint; i++)
		{
			agregar = waypoints[i];
			
			agregar.x = lastClacPos.x + ivx;
			
			waypoints[i] = agregar;
			lastClacPos = agregar;
			
			if (agregar.z < -2.8f || agregar.y < 0)
			{
				if (needToBreak == false && dir == -1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (needToBreak == false && dir == 1)
				{	
					done = i;
					needToBreak = true;
				}
			}
			cpt = cpt + timeDiv;
		}
		
		
		if (done < 2) 	
		{	
			data.Remove("path");
			data.Add("path", waypoints);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[done];
			for (int i2 = 0; i2 != done; i2++)
			{
				path[i2] = waypoints[i2];
			}
			
			data.Remove("path");
			data.Add("path", path);
			pointsOfPath = done;
			
			data.Remove("time");
			// Time scale in the trimmed case: freeze shot, or player 1 holding the super power
			// without player 2, gives 2.5; a table bounce gives LOB_TIME_SCALE, 1.8 by default;
			// otherwise 1.5. The untrimmed case keeps the current scale.
			if(isFreezeShot == true || (isSuperPowerPlayer1 == true && isSuperPowerPlayer2 == false))
			{
				myTimeScale = 2.5f;
			}
			else if(willBounceOnTable == true)
			{
				myTimeScale = LOB_TIME_SCALE;
			}
			else
			{
				myTimeScale = 1.5f;
			}
			data.Add("time", (done * timeDiv * myTimeScale));
		}
		iTween.PutOnPath(GameObject.Find("Ball"), waypoints, 0);
		isMoving = true;
		
		if (transform.position.z > 0)
		{
			getInfo = true;
		}
		
		if (isServe == true && Control.Estado == 3)
		{
			isServe = false;
		}
		
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
			isServe = true;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
			isServe = true;
		}
	}
	#endregion
	
	#region powers
	public void activateBomb(int player)
	{
		// The clone script mirrors the bomb flag only while multiball is on; activateMultiBall
		// copies both flags again when clones appear.
		if (player == 1)
		{
			isBombPlayer1 = true;
			if (isMultiBall)
			{
				myClone.GetComponent<BallCloneScript>().isBombPlayer(1, true);
			}
		}
		if (player == 2)
		{
			isBombPlayer2 = true;
			if (isMultiBall)
			{
				myClone.GetComponent<BallCloneScript>().isBombPlayer(2, true);
			}
		}
	}
	
	public void deactivateBomb(int player)
	{
		if (player == 1)
		{
			isBombPlayer1 = false;
			if (isMultiBall)
			{
				myClone.GetComponent<BallCloneScript>().isBombPlayer(1, false);
			}
		}
		
		if (player == 2)
		{
			isBombPlayer2 = false;
			if (isMultiBall)
			{
				myClone.GetComponent<BallCloneScript>().isBombPlayer(2, false);
			}
		}
		// The bomb object is hidden only when neither player still holds a bomb.
		if (isBombPlayer1 == false && isBombPlayer2 == false)
		{
			transform.FindChild("Bomb").gameObject.SetActiveRecursively(false);
		}
	}
	
	public bool BombStatus()
	{
		return transform.FindChild("Bomb").gameObject.active;
	}
	
	public void deactivateSuperSmashShot()
	{
		// Stops and rewinds the smash head and shrinks FireTrail to zero scale, so a later
		// activateSuperSmashShot must scale it back to 1 through ActivateSmashHeadRed or
		// ActivateSmashHeadBlue.
		debugmostrar.mostrar("DEACTIVATE SUPER SMASH");
		isSuperSmashShot = false;
		transform.FindChild("FireTrail").GetComponent<ParticleSystem>().Stop(true);
		GameObject.Find("Hija").GetComponent<BallChild>().setSuperSmashShot(false);
		(transform.FindChild("FireTrail/Heads/SmashHead").GetComponent<Animation>()).Stop ("shoot");
		(transform.FindChild("FireTrail/Heads/SmashHead").GetComponent<Animation>()).Rewind ("shoot");
		transform.FindChild("FireTrail").localScale = new Vector3(0, 0, 0);
		transform.FindChild("FireTrail").SendMessage("ResetIsLookingAtTarget", SendMessageOptions.DontRequireReceiver);
		
		DeactivateSuperSmashCharge();
		ActivateSuperSmashParticles(false);
		SuperSmashReceivedSound();
	}
	
	public void activateSuperSmashShot(int dir)
	{
		
		// dir −1 reads playerState1's energy level and dir 1 reads playerState2's. At level 2 or
		// lower the ball is held for 0.35 s with SuperSmashSlowMo and gets the blue head. Above 2
		// it leaves at once with the shockwave and the red head. myTimeScale 0.6 speeds the
		// flight, and shoot and TargetShot skip the turbo factor while isSuperSmashShot is set.
		debugmostrar.mostrar ("ACTIVATE SUPER SMASH");
		if (EncryptedPlayerPrefs.GetInt("UI_Off",0) == 0)
		{
			StartCoroutine("ActivatePowFx");
		}

		if((dir == -1 && playerState1.EnergySkillLvl <= 2) || (dir == 1 && playerState2.EnergySkillLvl <= 2))
		{
			iTween.Stop(gameObject);
			SuperSmashSlowMo = true;

			SuperSmashChargeSound();
			StartCoroutine("RestoreTimeSmash");
		}
		else
		{
			SuperSmashSentSound();
			activateSuperSmashShockwave();
			
			transform.FindChild("FireTrail").SendMessage("InitiateLookAt", SendMessageOptions.DontRequireReceiver);
		}
		
		
		// The trail is offset 4.656 behind the ball along z: positive local z when it travels
		// toward negative z, negative otherwise.
		if(dir == -1)
		{					
			transform.FindChild("FireTrail").localRotation = new Quaternion(0, 0, 0, 0);
			transform.FindChild("FireTrail").localPosition = new Vector3(0, 0, 4.656f);
			transform.FindChild("FireTrail/Voltea").localRotation = new Quaternion(0, 0, 0, 0);
		}
		else
		{
			transform.FindChild("FireTrail").localPosition = new Vector3(0, 0, -4.656f);
			transform.FindChild("FireTrail/Voltea").localRotation = new Quaternion(0, 0, 0, 0);
		}
		
		if ((dir == -1 && playerState1.EnergySkillLvl > 2) || (dir == 1 && playerState2.EnergySkillLvl > 2))
		{
			ActivateSmashHeadRed();
		}
		else
		{
			ActivateSmashHeadBlue();
		}
		
		isSuperSmashShot = true;
		myTimeScale = 0.6f;
		GameObject.Find("Hija").GetComponent<BallChild>().setSuperSmashShot(true);

		ActivateSuperSmashCharge();
		
		ActivateSuperSmashParticles(true);
		
		if (isMultiBall)
		{
			GameObject.Find("BallClone").transform.FindChild("FireTrail").gameObject.SetActiveRecursively(true);
			GameObject.Find("BallClone/FireTrail").GetComponentInChildren<ParticleSystem>().Play();
			GameObject.Find("BallClone2").transform.FindChild("FireTrail").gameObject.SetActiveRecursively(true);
			GameObject.Find("BallClone2/FireTrail").GetComponentInChildren<ParticleSystem>().Play();
		}
	}
	
	private void ActivateSmashHeadRed()
	{
		// Only one head is visible at a time: the chosen one is scaled to 3 and the other to zero.
		transform.FindChild("FireTrail").localScale = new Vector3(1, 1, 1);
		transform.FindChild("FireTrail").GetComponent<ParticleSystem>().Play(true);
		transform.FindChild("FireTrail/Heads/SmashHeadRed").localScale = new Vector3(3, 3, 3);
		transform.FindChild("FireTrail/Heads/SmashHead").localScale = Vector3.zero;
		(transform.FindChild("FireTrail/Heads/SmashHeadRed").GetComponent<Animation>()).Play ("shoot");
	}
	
	private void ActivateSmashHeadBlue()
	{
		transform.FindChild("FireTrail").localScale = new Vector3(1, 1, 1);
		transform.FindChild("FireTrail").GetComponent<ParticleSystem>().Play(true);
		transform.FindChild("FireTrail/Heads/SmashHead").localScale = new Vector3(3, 3, 3);
		transform.FindChild("FireTrail/Heads/SmashHeadRed").localScale = Vector3.zero;
		(transform.FindChild("FireTrail/Heads/SmashHead").GetComponent<Animation>()).Play ("shoot");
	}
	
	public void activateMultiBall(int dir)
	{
		// Copies both players' bomb flags to the clone script and activates it with the hitter's
		// multiball level: dir −1 is player 1, dir 1 player 2. Level 1 or lower sets
		// specialMultiballOn and higher levels set HighLvlMultiball. The ball's shadow is hidden
		// while clones fly, and needToReset is only set for player 1's activation.
		if(currentgame == GameType.tutorial){
			GameObject.Find("GameState").GetComponent<TutorialState>().reportGadget();
		}
		
		isMultiballActive = true;
		if (isBombPlayer1 == true)
		{
			myClone.GetComponent<BallCloneScript>().isBombPlayer(1, true);
		}
		else if (isBombPlayer1 == false)
		{
			myClone.GetComponent<BallCloneScript>().isBombPlayer(1, false);
		}
		
		if (isBombPlayer2 == true)
		{
			myClone.GetComponent<BallCloneScript>().isBombPlayer(2, true);
		}
		else if (isBombPlayer2 == false)
		{
			myClone.GetComponent<BallCloneScript>().isBombPlayer(2, false);
		}
		
		if (dir == -1)
		{
			myClone.GetComponent<BallCloneScript>().needToReset = true;
			myClone.GetComponent<BallCloneScript>().activar(playerState1.MultiSkillLvl);
			
			if (playerState1.MultiSkillLvl <= 1)
			{
				debugmostrar.mostrar("Multiball Lvl 1 : Jugador 1");
				specialMultiballOn  = true;
			}
			else
			{
				debugmostrar.mostrar("Multiball Lvl 2 o 3 : Jugador 1");
				HighLvlMultiball = true;
			}
		}
		else if (dir == 1)
		{
			myClone.GetComponent<BallCloneScript>().activar(playerState2.MultiSkillLvl);
			if (playerState2.MultiSkillLvl <= 1)
			{
				debugmostrar.mostrar("Multiball Lvl 1 : Jugador 2");
				specialMultiballOn  = true;
			}
			else
			{
				debugmostrar.mostrar("Multiball Lvl 2 o 3 : Jugador 2");
				HighLvlMultiball = true;
			}
		}
		
		debugmostrar.mostrar("NIVEL DE MULTIBALL player1: "+ playerState1.MultiSkillLvl + 
		                     " NIVEL DE MULTIBALL player2: "+ playerState2.MultiSkillLvl + 
		                     " -- TURNO:" + Control.turno+ " Saque:"+ (Control.Estado == 1 || Control.Estado == 2));

		
		isMultiBall = true;
		
		debugmostrar.mostrar("Multiball ON");
		
		transform.FindChild("Hija").GetComponent<BallChild>().setMultiBall(true);

		BallShadow.GetComponent<Renderer>().enabled = false;
	}
	
	public void deactivateMultiBall()
	{	
		// Only the object named Ball tears down the clones and restores the shadow; other
		// instances ignore the call.
		if (name == "Ball")
		{
			isMultiballActive = false;
			debugmostrar.mostrar("Multiball OFF");
			
			deactivateFalseClones();
			myClone.GetComponent<BallCloneScript>().hitRealBallNoFault();
			
			deactivateSpecialMultiBall();
			specialMultiballOn = false;
			HighLvlMultiball = false;
			
			myClone.GetComponent<BallCloneScript>().desactivar();
			
			isMultiBall = false;
			
			transform.FindChild("Hija").GetComponent<BallChild>().setMultiBall(false);
			BallShadow.GetComponent<Renderer>().enabled = true;
		}
	}
	
	public void deactivateFalseClones()
	{
		myClone.GetComponent<BallCloneScript>().deactivateFalseClones();
		
		if (isBombPlayer1 == true)
		{
			myClone.GetComponent<BallCloneScript>().deactivateBombInFalseBalls(1);
		}
		else if (isBombPlayer1 == false)
		{
			myClone.GetComponent<BallCloneScript>().deactivateBombInFalseBalls(1);
		}
		
		if (isBombPlayer2 == true)
		{
			myClone.GetComponent<BallCloneScript>().deactivateBombInFalseBalls(2);
		}
		else if (isBombPlayer2 == false)
		{
			myClone.GetComponent<BallCloneScript>().deactivateBombInFalseBalls(2);
		}
	}
	
	public void deactivateCloneOnAir()
	{
		myClone.GetComponent<BallCloneScript>().deactivateCloneOnAir();
	}
	
	public void deactivateSpecialMultiBall()
	{
		debugmostrar.mostrar("DEACTIVATE SPECIAL MULTIBALL");
		// specialMultiBall hides the ball's mesh and trail, and this restores both.
		GetComponent<Renderer>().enabled = true;
		GetComponent<TrailRenderer>().enabled = true;
	}
	
	public void specialMultiBall()
	{	
		GetComponent<Renderer>().enabled = false;
		GetComponent<TrailRenderer>().enabled = false;
	}
	
	public void deactivateSuperSpinShot(int desactivarPower)
	{
		
		// desactivarPower 2 clears player 2's UI flag, 1 clears player 1's, and any other value
		// clears both. Offline player 2's power is dropped too. The wind effect is only turned off
		// while Hija still reports a super spin.
		if (desactivarPower == 2)
		{
			superPowerUIPlayer2 = false;
		}
		else if (desactivarPower == 1)
		{
			superPowerUIPlayer1 = false;
		}
		else
		{
			superPowerUIPlayer1 = false;
			superPowerUIPlayer2 = false;
		}
		if (currentgame != GameType.onlinematch && currentgame != GameType.split)
		{
			isSuperPowerPlayer2 = false;
		}
		
		isSuperSpinShot = false;
		if (GameObject.Find("Hija").GetComponent<BallChild>().getSuperSpinShot())
		{
			FX.transform.FindChild("WindChargeFX/PoweredBallWindScale").gameObject.SetActiveRecursively(false);
			GameObject.Find("Hija").GetComponent<BallChild>().setSuperSpinShot(false);
		}
	}
	
	public void deactivateSuperCampeonesUI()
	{
		GameObject.Find("Hija").GetComponent<BallChild>().setSuperCampeones(false);
		isSuperCampeones = false;
		isSuperPowerPlayer1 = false;
		isSuperPowerPlayer2 = false;
		
		superPowerUIPlayer1 = false;
		superPowerUIPlayer2 = false;
	}
	
	public void deactivateSuperCampeones()
	{
		// The shot type is reset on the paddle of the half the ball is on; player 2's paddle is
		// only reset in split.
		timeForSuperPower = false;
		
		isSuperSpinShot = false;
		needSlowMo = false;
		inBulletTime = false;
		timeForSuperPower = false;
		isSuperSpinShot = false;
		stoppedBallOnPower = false;
		
		if (transform.position.z > 0)
		{
			GameObject.Find("Player1").GetComponentInChildren<MouseMovement>().resetShotType();
		}
		else if (currentgame == GameType.split)
		{
			if (transform.position.z < 0)
			{
				GameObject.Find("Player2").GetComponentInChildren<MouseMovement>().resetShotType();
			}
		}
	}
	
	public void activateSuperSpinShot()
	{
		// Online during a rally on turno 2, the wind effect is placed at the remote player's
		// reported hit point rather than at this ball. myTimeScale 0.85 speeds the flight
		// slightly.
		isSuperSpinShot = true;
		
		GameObject windScale = FX.transform.FindChild("WindChargeFX/PoweredBallWindScale").gameObject;
		
		//SUPERSPIN FIX POSITION
		if (currentgame == GameType.onlinematch)
		{
			if (Control.Estado == 3)
			{
				if (Control.turno == 1)
				{
					windScale.transform.position = transform.position;
				}
				else
				{
					windScale.transform.position = Player2.GetComponent<RemotePlayer>().player2HitPos;
				}
			}
			else
			{
				windScale.transform.position = transform.position;
			}
		}
		else
		{
			windScale.transform.position = transform.position;
		}
		
		windScale.SetActiveRecursively(true);
		iTweenEvent.GetEvent(windScale, "ResetScale").Play();
		iTweenEvent.GetEvent(windScale, "ResetFade").Play();
		
		GetComponent<AudioSource>().clip = fireTrail;
		GetComponent<AudioSource>().Play();
		GameObject.Find("Hija").GetComponent<BallChild>().setSuperSpinShot(true);
		myTimeScale = 0.85f;
	}
	
	private void activateSuperCampeones()
	{
		// The animation is snapped to full scale and opacity in 0.01 s at the ball, undoing the
		// shrink and fade left by lostSuperCampeones.
		UltraSmashHitSound();
		UltraSmashPitchSound();
		SuperCampAnim.SetActiveRecursively(true);
		iTween.ScaleTo(SuperCampAnim, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.01f, "easetype", "linear"));
		iTween.FadeTo(SuperCampAnim, iTween.Hash("alpha", 1f, "time", 0.01f, "easetype", "linear"));
		SuperCampAnim.transform.position = transform.position;
		SuperCampAnim.GetComponent<Animation>().Rewind("shoot");
		SuperCampAnim.GetComponent<Animation>().Play("shoot");
		if (EncryptedPlayerPrefs.GetInt("UI_Off",0) == 0)
		{
			StartCoroutine("ActivatePowFx");
		}
	}
	
	private IEnumerator ActivatePowFx()
	{
		// Turning the object off and on one frame later makes its OnEnable handlers run again. It
		// is drawn full size when the ball is on the negative-z half and at 0.7 on the positive
		// half.
		GameObject pow = GameObject.Find("FX/PowFX");
		pow.SetActiveRecursively(false);
		yield return null;
		pow.SetActiveRecursively(true);
		Vector3 ballPos = transform.position;
		pow.transform.position = ballPos;
		if(ballPos.z < 0)
		{
			pow.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			pow.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		}
		
	}
	
	public void recieveSuperCampeones()
	{
		UltraSmashReceiveSound();
		// Receiving plays the blow clip at the ball, after resetting the scale and opacity that
		// lostSuperCampeones may have faded out.
		SuperCampAnim.transform.position = transform.position;
		iTween.ScaleTo(SuperCampAnim, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.01f, "easetype", "linear"));
		iTween.FadeTo(SuperCampAnim, iTween.Hash("alpha", 1f, "time", 0.01f, "easetype", "linear"));
		SuperCampAnim.GetComponent<Animation>().Rewind("blow");
		SuperCampAnim.GetComponent<Animation>().Play("blow");
		
		StartCoroutine ("desactivarSuperCampeonesFX");
	}
	
	IEnumerator desactivarSuperCampeonesFX()
	{
		yield return new WaitForSeconds (4f);
	}
	#endregion
	
	public void generarDisparo(int nDir, float fuerzaZ, float fuerzaX)
	{
		// Entry point for an ordinary drive. Outside serve states the contact height is rewritten
		// from depth: |z| 1.7 gives 1.16 + (0.1 / 0.3) × 0.05 ≈ 1.177, |z| 1.8 or more gives 1.16,
		// and force exactly 2.9 starts from 1.20. Forces under 1.98 become a weak physics pop
		// (isPupusito) unless super campeones is active. Others queue shoot with ivz = force / 13.
		debugmostrar.mostrar("ONLINE (Ball/GenerarDisparo): Registro tiro de fuerza:" + fuerzaZ + " dir:" + nDir);
		
		// Netpass false when we make a normal shot, only active on target shots
		isNetPass = false;
		
		restoreDefaults();
		
		sideSpin = 0;
		
		getSpin = false;
		
		shotType = 1;
		
		currentShotType = ShotTypes.normal;
		
		posAtImpact = transform.position;
		
		if (Control.Estado != 1 && Control.Estado != 2)
		{
			if (fuerzaZ != 2.9f)
			{
				posAtImpact.y = (1.16f + (Mathf.Clamp01((1.8f - Mathf.Abs((posAtImpact.z)))) / 0.3f * 0.05f));
			}
			else
			{
				posAtImpact.y = (1.20f + (Mathf.Clamp01((1.8f - Mathf.Abs((posAtImpact.z)))) / 0.3f * 0.05f));
			}
		}
		
		if(fuerzaZ < 1.98f)
		{
			dir = nDir;
			if(!isSuperCampeones){
				setMyPhysics(2);
				debugmostrar.mostrar("Pupucito stop");
				isPupusito = true;
			}
		}
		else
		{
			sideSpin = 0;
			ivz = fuerzaZ/13;
			
			ivy = 0;
			
			ivx = fuerzaX*1.5f;
			
			dir = nDir;
			needToShoot = true;
			needToStop = true;
		}
		
		lastBouncePoint = new Vector3(0,0,0);
		
		// Time scale from force: 2.3 gives 1.5, 2.38 gives 1.3 and 2.6 gives 1. Weak pops also get
		// a scale this way, although no path uses it.
		if(fuerzaZ <= 2.35f)
		{
			myTimeScale = 1.5f;	
		}
		else if(fuerzaZ <= 2.4f)
		{
			myTimeScale = 1.3f;
		}
		else 
		{
			myTimeScale = 1;
		}
	}
	

	public void generarOutCPU(int nDir, float fuerzaZ, float targetX, int ST)
	{
		// Queues a computer target shot. ST 3 divides force by 13 and any other type by 22, so
		// force 2.6 gives 0.2 or about 0.118 per step. Under 1.8 it falls back to physics type 2.
		// restoreDefaults runs after TargetX and posAtImpact are set and touches neither.
		debugmostrar.mostrar("OUT CPU");
		
		sideSpin = 0;
		
		getSpin = false;
		
		TargetX = targetX;
		
		shotType = ST;
		
		posAtImpact = transform.position;
		
		restoreDefaults();
		
		dir = nDir;
		if(fuerzaZ < 1.8f)
		{
			setMyPhysics(2);
		}
		else
		{
			sideSpin = 0;
			if(shotType == 3)
			{
				ivz = fuerzaZ/13;
			}
			else
			{
				ivz = fuerzaZ/22;
			}
			
			ivy = 0;
			
			ivx = 0;
			
			

			needToTargetShoot = true;
			needToStop = true;
			
			lastBouncePoint = new Vector3(0,0,0);
		}
	}
	
	public void generarTargetShot(int nDir, float fuerzaZ, float targetX, int ST, float TimeScale)
	{
		// Like the four-argument version, but TimeScale is applied after restoreDefaults. Under
		// force 1.8 restoreDefaults is skipped entirely and the ball goes straight to physics type
		// 2.
		if(fuerzaZ == 0)
		{
			debugmostrar.mostrar("TARGET SHOT");
		}
		
		sideSpin = 0;
		
		getSpin = false;
		
		TargetX = targetX;
		
		shotType = ST;
		
		posAtImpact = transform.position;
		
		if (fuerzaZ < 1.8f)
		{
			dir = nDir;
			setMyPhysics(2);
		}
		else
		{
			restoreDefaults();
			
			sideSpin = 0;
			if (ST == 1)
			{
				ivz = fuerzaZ / 13;
			}
			else 
			{
				ivz = fuerzaZ / 22;
				if (usingPlaneController == true)
				{
					planeController.goUp();
				}
			}
			
			ivy = 0;
			
			ivx = 0;
			
			dir = nDir;
			
			needToTargetShoot = true;
			needToStop = true;
			
			lastBouncePoint = new Vector3(0, 0, 0);
			
			myTimeScale = TimeScale;
		}
		
		lastBouncePoint = new Vector3(0,0,0);
	}
	
	public void generarTargetShot(int nDir, float fuerzaZ, float targetX, int ST)
	{
		// ST 7 never falls back to physics, even below force 1.8, and raises timeForSuperPower
		// only when super campeones was not already active. Types other than 1 and 7 use the
		// slower / 22 speed and raise the plane.
		if(fuerzaZ == 0)
		{
			debugmostrar.mostrar("Target SHOT");
		}
		
		if (ST == 7)
		{
			debugmostrar.mostrar("Se genera un super campeones curve");
			if (isSuperCampeones == false)
			{
				timeForSuperPower = true;
				isSuperCampeones = true;
			}
			GameObject.Find("Hija").GetComponent<BallChild>().setSuperCampeones(true);
		}
		
		restoreDefaults();
		
		sideSpin = 0;
		
		getSpin = false;
		
		TargetX = targetX;
		
		shotType = ST;
		
		posAtImpact = transform.position;
		
		if (fuerzaZ < 1.8f && ST != 7)
		{
			dir = nDir;
			setMyPhysics(2);
		}
		else
		{
			sideSpin = 0;
			if (ST == 1 || ST == 7)
			{
				ivz = fuerzaZ / 13;
				debugmostrar.mostrar("TARGET SHOT FUERZA: "+ fuerzaZ + "  IVZ: " +ivz);
			}
			else 
			{
				ivz = fuerzaZ / 22;
				if (usingPlaneController == true)
				{
					planeController.goUp();
				}
			}
			
			ivy = 0;
			
			ivx = 0;
			
			dir = nDir;
			
			needToTargetShoot = true;
			debugmostrar.mostrar("DO I NEED TO TARGET SHOT?: " + needToTargetShoot);
			needToStop = true;
			
			lastBouncePoint = new Vector3(0, 0, 0);
		}
		
		lastBouncePoint = new Vector3(0,0,0);
	}
	
	public void generarLob(int nDir, float fuerzaZ, float fuerzaX)
	{
		// Reuses generarDisparo for its resets, then overrides the speed with a fixed ivz.
		// shotType 5 makes Update route the request to LobShot.
		generarDisparo(nDir, fuerzaZ, fuerzaX);
		
		sideSpin = 0;
		
		getSpin = false;
		
		currentShotType = ShotTypes.lob;
		
		ivz = 0.12380952f;// VZ PARA LOB
		
		posAtImpact = transform.position;
		
		ivy = 0;
		
		restoreDefaults();
			
		if (usingPlaneController == true)
		{
			planeController.goUp();
		}
		
		dir = nDir;
		needToShoot = true;
		needToStop = true;
		
		shotType = 5;
		
		lastBouncePoint = new Vector3(0,0,0);
	}
	
	public void generarSpeedDemon(float speed, int power)
	{
		// Only queues the request; speedDemonControl applies nextSpeed on the next Update, while
		// the trail color changes at once.
		nextSpeed = speed;
		needSpeedDemon = true;
		needToStop = true;
		
		changeTrailColor(2, power);
	}
	
	public void generarSideSpin(int tipo, float valor)
	{
		// tipo 1 is a straight angle with ivx = valor × 1.5. tipo 2 is a curving spin of valor,
		// halved under super campeones, with a marker shown beyond ±2. tipo 3 cancels a pending
		// spin and queues nothing. Any other tipo still queues needSpin.
		ballPrevSpinPosition = transform.position;
		if (tipo == 1)
		{
			ivx = valor * 1.5f;
			spinType = 1;
		}
		else if (tipo == 2)
		{
			spinType = 2;
			nextSideSpin = valor;

			if(isSuperCampeones == true)
			{
				nextSideSpin = nextSideSpin / 2f;
			}
			
			ivx = 0;
			//select spin type - Spin with markers
			if (valor > 2f || valor < -2f)
			{
				SpinMarker.activarMarker(valor);
				if (currentgame == GameType.onlinematch)
				{
					netSync.SendSpinMarkerActive(valor);
				}
			}
			
			currentShotType = ShotTypes.spin;
		}
		
		else if (tipo == 3)
		{
			spinType = 1;
			nextSideSpin = 0;
			ivx = 0;
			needSpin = false;
		}
		
		if (tipo !=3)
		{
			needSpin = true;
			needToStop = true;
		}
	}

	public void generarSideSpin(int tipo, float fuerzaX, float SpinX, bool finalCurve)
	{
		// tipo 4 combines a straight drift fuerzaX with spin SpinX. The spin is 0.8× for forces
		// under 2.4 and halved under super campeones, and the marker only shows beyond ±8.
		// isFinalCurve decides whether spinControl simulates the table bounce.
		debugmostrar.mostrar("GenerarSideSpin: se genero un ss de tipo: "+ tipo + " con fuerza: " + fuerzaX + " y spin: " + SpinX);
		isFinalCurve = finalCurve;
		ballPrevSpinPosition = transform.position;
		if (tipo == 1)
		{
			ivx = fuerzaX * POWER_MULTI_X;
			spinType = 1;
		}
		else if (tipo == 2)
		{	
			spinType = 2;
			nextSideSpin = SpinX;
			if(isSuperCampeones == true)
			{
				nextSideSpin = nextSideSpin / 2f;
			}
			ivx = 0;
			//select spin type - Spin with markers
			if (SpinX  > 2f || SpinX  < -2f)
			{
				SpinMarker.activarMarker(SpinX);
				if (currentgame == GameType.onlinematch)
				{
					netSync.SendSpinMarkerActive(SpinX);
				}
			}
		}
		else if (tipo == 3)
		{
			spinType = 1;
			nextSideSpin = 0;
			ivx = 0;
			needSpin = false;
		}
		else if (tipo == 4)
		{
			ivx = fuerzaX;
			nextSideSpin = SpinX;
			if ((ivz * 13) < 2.4f)
			{
				nextSideSpin = SpinX * 0.8f;
			}
			
			if(isSuperCampeones == true)
			{
				nextSideSpin = nextSideSpin / 2f;
			}
			
			
			//Marcadores de Spin a spins mayores a 8 o -8
			if (SpinX  > 8f || SpinX  < -8f)
			{
				SpinMarker.activarMarker(SpinX);
				if (currentgame == GameType.onlinematch)
				{
					netSync.SendSpinMarkerActive(SpinX);
				}
			}
			spinType = 4;
		}

		if (tipo !=3)
		{
			needSpin = true;
			needToStop = true;
		}
	}

	public void generarRemoteSideSpin(int tipo, float fuerzaX, float SpinX, Vector3 InitalPos)
	{
		// Same mapping for a spin received from the network. InitalPos is where the other client
		// saw the ball, so the rewrite starts there rather than at this ball's current point.
		// needRemoteSpin routes it to remoteSpinControl, and tipo 4 markers use the ±2 threshold
		// here.
		ballPrevSpinPosition = InitalPos;
		if (tipo == 1)
		{
			ivx = fuerzaX * POWER_MULTI_X;
			spinType = 1;
		}
		else if (tipo == 2)
		{	
			spinType = 2;
			nextSideSpin = SpinX;
			if(isSuperCampeones == true)
			{
				nextSideSpin = nextSideSpin / 2f;
			}
			ivx = 0;
			//select spin type - Spin with markers
			if (SpinX > 2f || SpinX < -2f)
			{
				SpinMarker.activarMarker(SpinX);
				if (currentgame == GameType.onlinematch)
				{
					netSync.SendSpinMarkerActive(SpinX);
				}
			}
		}
		else if (tipo == 3)
		{
			spinType = 1;
			nextSideSpin = 0;
			ivx = 0;
			needSpin = false;
		}
		else if (tipo == 4)
		{
			ivx = fuerzaX;
			nextSideSpin = SpinX;
			if ((ivz * 13) < 2.4f)
			{
				nextSideSpin = SpinX * 0.8f;
			}
			if(isSuperCampeones == true)
			{
				nextSideSpin = nextSideSpin / 2f;
			}
			
			if (SpinX > 2f || SpinX < -2f)
			{
				SpinMarker.activarMarker(SpinX);
				if (currentgame == GameType.onlinematch)
				{
					netSync.SendSpinMarkerActive(SpinX);
				}
			}
			
			spinType = 4;
		}
		
		if (tipo !=3)
		{
			needRemoteSpin = true;
			needToStop = true;
		}
	}
	
	public void generarCpuSideSpin(float valor)
	{
		// Ignored unless a path is already playing, so computer spin cannot start a ball at rest.
		if (isMoving)
		{
			spinType = 2;
			nextSideSpin = valor;
			ivx = 0;
			needSpin = true;
			needToStop = true;
		}
	}
	
	void OnDrawGizmos()
	{
		// Draws the current path in the editor scene view.
		iTween.DrawPath(path);
	}
	
	private void spinControl(float modSpin)
	{
		// Rewrites x, and after a bounce y, of the remaining waypoints from the step past
		// ballPrevSpinPosition, keeping z as built. The new path starts at the ball's current
		// position. With isFinalCurve it also simulates the table bounce, light-extension rebound,
		// sensei edge event and teleport. next is −1 when no waypoint lies ahead.
		int next = findNextPoint(ballPrevSpinPosition);
		
		float impactTime = bounceStep * timeDiv;
		
		float NET_POWER_MULTI_X = ivx * POWER_MULTI_X;
		
		float thatPointZ = 0f;
		
		float startX = ballPrevSpinPosition.x;
		
		debugmostrar.mostrar("Se calculara el spincontrol en pos x:" + startX + " y desde el punto: "+ next);
		
		// isNewDirImplement is set true at declaration and never changed in this class, so ivx and
		// thatPointZ always come from bounceStep. Example: NET_POWER_MULTI_X 0.6, bounceStep 40
		// and next 10 give ivx = 0.6 / (30 × 0.02) = 1 per second.
		if (isNewDirImplement == true)
		{
			ivx = NET_POWER_MULTI_X / ((bounceStep - next) * timeDiv);
			thatPointZ = waypoints[bounceStep].z;
		}
		
		
		debugmostrar.mostrar("spincontrol "+ spinType);
		
		float spinDeacceleration = 0.05f;
		float localTime = timeDiv * next;
		// Offset that makes spinType 4's time zero at waypoint next: t = (z − z_next) × impactTime
		// / (thatPointZ − z_next). With z_next 1, thatPointZ −1 and impactTime 0.8, z 0 gives t
		// 0.4.
		float chava = waypoints[next].z * impactTime / (thatPointZ - waypoints[next].z);
		
		bool done = false;
		
		bool bounced = false;
		
		bool teleporting = false;
		
		bool deflecting = false;
		
		float teleportX = 0f;
		float teleportZ = 0f;
		
		int endTraj = 1;
		
		sideSpin = modSpin;
		
		// Forces of 2.4 or less keep only 80% of the spin, matching the 0.8 applied when the
		// request was recorded for tipo 4.
		if ((ivz * 13) <= 2.4f)
		{
			sideSpin = sideSpin * 0.8f;
		}
		cpt = timeDiv * next;
		
		lastClacPos = transform.position;
		
		int i;
		
		float lightExTime = timeDiv;
		
		bool lightExHit = false;
		bool lightExMode = false;
		
		lightextensionhitted = false;
		
		if (spinType == 4)
		{
			currentShotType = ShotTypes.spin;
		}
		
		if (needExtraSpin == false)
		{
			for (i = next; i < waypoints.Length || done == false;i++)
			{
				agregar = waypoints[i];
				
				if (lightExHit == false && lightExMode == false)
				{
					if (spinType == 1)
					{
						if (teleporting == false)
						{
							// spinType 1 bends x in proportion to z progress, reaching the full
							// offset at the bounce point. Halfway there with NET_POWER_MULTI_X
							// 0.6, x is contact x + 0.3.
							agregar.x = posAtImpact.x + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
						}
						else
						{
							agregar.x = posAtImpact.x + teleportX + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
							agregar.z += teleportZ;
						}
						
						if (deflecting == true && padAbilityShot == PaddleAbility.deflection)
						{
							// After a deflection bounce x is reflected about posXFocus and
							// doubled. Bouncing at 0.5, a point that would be at 0.6 goes to 0.3.
							agregar.x -= (agregar.x - posXFocus) * 3; 
						}
					}
					else if (spinType == 3 || spinType == 2)
					{
						if (!Mathf.Approximately(sideSpin, 0f))
						{
							// The curve adds sideSpin × t² / 2. Until 15 steps' worth of time (0.3
							// s counted from the hit) there is no decay; after that sideSpin
							// shrinks 5% per step. With sideSpin 4 at t 0.2, x gains 0.08.
							if (localTime < timeDiv * 15)
							{
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
							else
							{
								sideSpin *= 1 - spinDeacceleration;
								
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
						}
						else
						{
							agregar.x += (sideSpin) * localTime * localTime / 2;
							sideSpin = Mathf.Clamp(sideSpin - spinDeacceleration, 0, float.PositiveInfinity);
						}
					}
					else if (spinType == 4)
					{
						localTime = waypoints[i].z * impactTime / (thatPointZ - waypoints[next].z) - chava;
						agregar.x =  startX + (ivx * localTime) + (sideSpin) * localTime * localTime / 2;
					}
				}
				else if (lightExMode == true)
				{
					agregar.x += (sideSpin) * localTime * localTime * 2 / 2;
					
					debugmostrar.mostrar("SSHit");
				}
				else 
				{
					// After a light-extension hit x follows the rebound drift, and lightExTime
					// grows each step. With ivx −0.4 the steps move −0.008, −0.016, −0.024 and so
					// on, so the ball leaves the edge faster and faster.
					agregar.x = (lastClacPos.x) + (ivx * lightExTime);
					lightExTime += timeDiv;
				}
				
				if (bounced == true)
				{
					agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
					airTime += timeDiv;
				}
				
				// A bounce is only simulated for a final curve, on the receiving half: z ≤ 0 with
				// turno 2, z ≥ 0 with turno 1. spinType 4 also needs y above 0.6 so a point far
				// below the table does not count.
				if (agregar.y <= 1f && isFinalCurve)
				{
					if (spinType != 4 || agregar.y > 0.6f)
					{
						if ((Control.turno == 2 && isOnTheTable(agregar) == true && agregar.z <= 0) ||
							(Control.turno == 1 && isOnTheTable(agregar) == true && agregar.z >= 0))
						{
							//Hit Table Light Extension
							if ((Control.turno == 2 && puntosScript.getLightExtensionPlayer1())||
								(Control.turno == 1 && puntosScript.getLightExtensionPlayer2()))
							{
								if (agregar.x > 1.14f && lightExHit == false)
								{	
									lightExHit = true;
									debugmostrar.mostrar ("LightExtensionHit");
									sideSpin *= -1;
									lightExTime = timeDiv;
									
									// Rebound drift from force: 2.6 gives 0.5 − 0.3 × 0.2 / 0.6 =
									// 0.4, halved to 0.2 for a net pass or lob. A hit on the right
									// edge negates it so the ball heads back toward the center.
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									
									if (isNetPass == true || shotType == 5)
									{
										ivx = ivx / 2f;
									}
									ivx = ivx * -1f;
								}
								if (agregar.x < -1.14f && lightExHit == false)
								{
									lightExHit = true;
									debugmostrar.mostrar ("LightExtensionHit");
									sideSpin *= -1;
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									if (isNetPass == true || shotType == 5)
									{
										ivx = ivx / 2f;
									}
									lightExTime = timeDiv;
								}
							}
							if (lightExHit == true)
							{
								agregar.x += ivx * timeDiv;
								
								if (padAbilityShot == PaddleAbility.deflection || padAbilityShot == PaddleAbility.teleport)
								{
									padAbilityShot = PaddleAbility.none;
								}
							}
							
							debugmostrar.mostrar ("rebotare desde spincontrol");
							willBounceOnTable = true;
							posXFocus = agregar.x;
							bounced = true;
							
							airTime = timeDiv;
							
							// Rise after the bounce: 0.06 for a serve landing on positive z, 0.04
							// otherwise, 0.07 for lobs (plus 0.015 against the computer when z >
							// −0.45), and 0.035 for net passes, which overrides the rest.
							if (isServe == true && agregar.z > 0)
							{
								ivy = 0.06f;
							}
							else
							{
								ivy = 0.04f;
							}
							if (shotType == 5)
							{
								ivy = 0.07f;
								
								//Extra Height in slow shots
								if (currentgame != GameType.split && currentgame != GameType.onlinematch && agregar.z > -.45)
								{
									ivy += 0.015f;
								} 
							}
							if (isNetPass == true)
							{
								ivy = 0.035f;
							}
							
							topSpin = 0;
							
							agregar.y = 1;
							
							if(currentgame == GameType.tutorial)
							{
								GameObject.Find("GameState").GetComponent<TutorialState>().reportBallBouncePoint(agregar);
							}
							
							// Only the first bounce is tested. A landing within 0.03 of either
							// side edge passes the randomSenseiEvent roll, and in survival it
							// raises senseiEvent and lowers the chance to 0.5 for later bounces;
							// elsewhere the roll has no effect. Any other landing clears the flag.
							if (deflecting == false)
							{
								if (agregar.x > boundTableX - 0.03f)
								{
									float R = Random.value;
									if(R<=randomSenseiEvent)
									{
										if(gState.GetCurrentGame() == GameType.survival){
											randomSenseiEvent = 0.5f;
											senseiEvent = true;
										}
										debugmostrar.mostrar("senseiEvent: "+senseiEvent);
									}										
								}
								else if (agregar.x < -boundTableX + 0.03f)
								{
									float R = Random.value;
									if(R<=randomSenseiEvent)
									{
										if(gState.GetCurrentGame() == GameType.survival){
											randomSenseiEvent = 0.5f;
											senseiEvent = true;
										}
										debugmostrar.mostrar("senseiEvent: "+senseiEvent);
									}
									
								}
								else
								{
									senseiEvent = false;
								}
							}
							
							deflecting = true;
							
							// Teleport at the first bounce of a final curve uses the same
							// rally-based jump as TargetShot. From then on spinType 1 points carry
							// teleportX and teleportZ.
							if (!teleporting && padAbilityShot == PaddleAbility.teleport && isFinalCurve)
							{
								
								int Mod = puntosScript.ObtenerRally() % 10;
								if(Mod == 1 || Mod == 4 || Mod == 7)
								{
									teleportX = 0.85f;
								}
								else if (Mod == 2 || Mod == 5 || Mod == 8)
								{
									teleportX = 0.45f;
								}
								else
								{
									teleportX = 0.65f;
								}
								if(Mod % 2 != 0){
									if(agregar.x - teleportX >= -0.95f){
										teleportX *= -1;
									}
								}	
								else if (agregar.x + teleportX >= 0.95f)
								{
									teleportX *= -1;
								}
								
								if(dir > 0){
									teleportZ = -0.25f - 1 * ((Mathf.Clamp( puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}else{
									teleportZ = 0.25f + 1 * ((Mathf.Clamp(puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}
								
								teleporting = true;
								currentShotType = ShotTypes.teleporting;	
								activatePortals(agregar, new Vector3(agregar.x + teleportX, agregar.y, agregar.z + teleportZ));
								
								
							}
						}
						else 
						{
							// A teleport request is dropped if the path reaches table height off
							// the table before any bounce.
							if (padAbilityShot == PaddleAbility.teleport && !deflecting)
							{
								padAbilityShot = PaddleAbility.none;
							}
						}
					}
				}
				
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				// Exit bounds depend on mode: online and split −4 (or y −2), tournament −2.35,
				// other modes −2.55, and +4 for dir 1. endTraj counts the points up to and
				// including the first one past the bounds.
				if(currentgame == GameType.onlinematch || currentgame == GameType.split)
				{
					if(agregar.z < -4f || agregar.y < -2f)
					{
						if (done == false && dir == -1)
						{	
							done = true;
						}
					}
				}
				else if(currentgame == GameType.tournament)
				{
					if (agregar.z < -2.35f || agregar.y < 0)
					{
						if (done == false && dir == -1)
						{	
							done = true;
						}
					}
				}
				else
				{
					if (agregar.z < -2.55f || agregar.y < 0)
					{
						if (done == false && dir == -1)
						{	
							done = true;
						}
					}
				}
				
				if (agregar.z > 4f || agregar.y < 0)
				{
					if (done == false && dir == 1)
					{	
						done = true;
					}
				}
				
				localTime = localTime + timeDiv;
				
				if (done == false)
				{
					endTraj++;
				}
			}
		}
		else
		{
			// Extra-spin rebuild for a drive flagged as landing long. Topspin is solved so that y0
			// + ivy × 0.65 − 0.9 × T² / 2 − topSpin × T² / 2 = 1 at T = pointOfFutureBounce ×
			// timeDiv. Example: y0 1.2, rise 0.035, T 0.6 gives 2 × (1.2 + 0.035 − 0.162 − 1) /
			// 0.36 ≈ 0.406.
			debugmostrar.mostrar("extra spin con ivx="+ ivx + " y spin de= "+ sideSpin);
			needExtraSpin = false;
			float timeOfBounce = pointOfFutureBounce * timeDiv;
			
			topSpin = (2 * (waypoints[0].y + (ivy * POWER_MULTI_Y) - 0.9f * timeOfBounce * timeOfBounce / 2 - 1)) / Mathf.Pow(timeOfBounce, 2);
			
			agregar = new Vector3();
			
			airTime = timeDiv * next;
			localTime = timeDiv * next;
			for (i = next; i < cantWaypoint; i++)
			{
				agregar = waypoints[i];
				
				// Before the bounce y uses the topspin arc with POWER_MULTI_Y; after it, plain
				// gravity from the bounce rise.
				if (deflecting == false)
				{
					agregar.y = lastClacPos.y + (ivy * POWER_MULTI_Y - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
				}
				else
				{
					agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
				}
				
				if (lightExHit == false && lightExMode == false)
				{
					if (spinType == 1)
					{
						agregar.x += NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
						
						if (deflecting == true && padAbilityShot == PaddleAbility.deflection)
						{
							agregar.x -= (agregar.x - posXFocus) * 3; 
						}
					}
					else if (spinType == 3 || spinType == 2)
					{
						if (!Mathf.Approximately(sideSpin, 0f))
						{
							if (localTime < timeDiv * 15)
							{
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
							else
							{
								sideSpin *= 1 - spinDeacceleration;
								
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
						}
						else
						{
							agregar.x += (sideSpin) * localTime * localTime / 2;
							sideSpin = Mathf.Clamp(sideSpin - spinDeacceleration, 0, float.PositiveInfinity);
						}
					}
					else if (spinType == 4)
					{
						localTime = waypoints[i].z * impactTime / (thatPointZ - waypoints[next].z) - chava;
						agregar.x =  startX + (ivx * localTime) + (sideSpin) * localTime * localTime / 2;
					}
				}
				else if (lightExMode == true)
				{
					agregar.x += (sideSpin) * localTime * localTime * 2 / 2;
					
					debugmostrar.mostrar("SSHit");
				}
				else 
				{
					agregar.x = (lastClacPos.x) + (ivx * lightExTime);
					lightExTime += timeDiv;
				}
				
				if (currentgame != GameType.split && currentgame != GameType.onlinematch)
				{
					if (agregar.z < -2.8f || agregar.y < 0)
					{
						if (done == false && dir == -1)
						{	
							endTraj = i;
							done = true;
						}
					}
				}
				else
				{
					if (agregar.z < -4f || agregar.y < 0)
					{
						if (done == false && dir == -1)
						{	
							endTraj = i;
							done = true;
						}
					}
				}
				
				if (agregar.z > 4f || agregar.y < 0)
				{
					if (done == false && dir == 1)
					{	
						endTraj = i;
						done = true;
					}
				}
				
				cpt += timeDiv;
				airTime += timeDiv;
				
				if (agregar.y <= 1f && isFinalCurve)
				{
					if (spinType != 4 || agregar.y > 0.6f)
					{
						if (isOnTheTable(agregar) == true)
						{
							//Hit Table Light Extension
							if (puntosScript.getLightExtensionPlayer2() || puntosScript.getLightExtensionPlayer1())
							{
								if (agregar.x > 1.14f && lightExHit == false)
								{	
									lightExHit = true;
									sideSpin *= -1;
									
									
									
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									ivx = ivx * -1f;
									lightExTime = timeDiv;
								}
								if (agregar.x < -1.14f && lightExHit == false)
								{
									lightExHit = true;
									sideSpin *= -1;
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									if (isNetPass == true)
									{
										ivx = ivx / 2f;
									}
									lightExTime = timeDiv;
								}
							}
							if (lightExHit == true)
							{
								
								
								if (padAbilityShot == PaddleAbility.deflection || padAbilityShot == PaddleAbility.teleport)
								{
									padAbilityShot = PaddleAbility.none;
								}
							}
							
							willBounceOnTable = true;
							posXFocus = agregar.x;
							
							airTime = timeDiv;
							
							if (isServe == true && agregar.z > 0)
							{
								ivy = 0.06f;
							}
							else
							{
								ivy = 0.04f;
							}
							if (shotType == 5)
							{
								ivy = 0.07f;
							}
							if (isNetPass == true)
							{
								ivy = 0.035f;
							}
							
							agregar.y = 1;
							
							if (deflecting == false)
							{
								if (agregar.x > boundTableX - 0.03f)
								{
									if (Random.value <= randomSenseiEvent)
									{
										randomSenseiEvent = 0.5f;
										senseiEvent = true;
										debugmostrar.mostrar("senseiEvent");
									}											
								}
								else if (agregar.x < -boundTableX + 0.03f)
								{
									if (Random.value <= randomSenseiEvent)
									{
										randomSenseiEvent = 0.5f;
										senseiEvent = true;
										debugmostrar.mostrar("senseiEvent");
									}
									
								}
								else
								{
									senseiEvent = false;
								}
							}
							deflecting = true;
							if (teleporting == false && padAbilityShot == PaddleAbility.teleport)
							{
								int M = puntosScript.ObtenerRally() % 10;
								if(M == 1 || M == 4 || M == 7)
								{
									teleportX = 0.85f;
								}
								else if (M == 2 || M == 5 || M == 8)
								{
									teleportX = 0.45f;
								}
								else
								{
									teleportX = 0.65f;
								}
								if(M % 2 != 0){
									if(agregar.x - teleportX >= -0.95f){
										teleportX *= -1;
									}
								}	
								else if (agregar.x + teleportX >= 0.95f)
								{
									teleportX *= -1;
								}
								
								if(dir > 0){
									teleportZ = -0.25f - 1 * ((Mathf.Clamp( puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}else{
									teleportZ = 0.25f + 1 * ((Mathf.Clamp(puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}
								
								teleporting = true;
								currentShotType = ShotTypes.teleporting;	
								activatePortals(agregar, new Vector3(agregar.x + teleportX, agregar.y, agregar.z + teleportZ));
							}
						}
						else 
						{
							if (padAbilityShot == PaddleAbility.teleport && !deflecting)
							{
								padAbilityShot = PaddleAbility.none;
							}
						}
					}
					
				}
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				localTime = localTime + timeDiv;
			}
		}
		
		
		// endTraj below 2 means no exit was found, so the whole buffer is played from its start.
		if (endTraj< 2)
		{
			iTween.PutOnPath(gameObject, waypoints, 0);
			
			data.Remove("path");
			data.Add("path", waypoints);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			// The path is the current position followed by waypoints[next] through waypoints[next
			// + endTraj − 1], so the ball continues from where it is without jumping back.
			path = new Vector3[endTraj+1];
			
			path[0] = transform.position;
			
			pointsOfPath = endTraj;
			
			for (int i2 = 1; i2 <= endTraj; i2++)
			{
				if(i2+ next-1< cantWaypoint)
				{
					path[i2] = waypoints[i2 + next - 1];
				}
			}
			
			iTween.PutOnPath(gameObject, path, 0);
			
			// Online, the first rewrite only sets secondWaypointRemote. From the second on, if the
			// remote player has at least 0.5 focus, isFocusShot holds and the ball heads to
			// negative z, slow motion is armed and the remote side is told.
			if(gState.GetCurrentGame() == GameType.onlinematch)
			{
				if (secondWaypointRemote == false)
				{
					secondWaypointRemote = true;
				}
				else if (playerState2.remoteFocus >= 0.5f && isFocusShot() == true && dir < 0)
				{
					generarSlowMo(false);
					debugmostrar.mostrar("Pelota dtermina que va a hacer un focus shot");
					netSync.SetRemoteFocus(true);			
				}
			}
			else if(gState.GetCurrentGame() == GameType.split)
			{
				// In split the receiving player pays 0.5 focus for a qualifying shot, and the
				// other player's mirror value is synced.
				if(Control.turno == 2){
					if(playerState1.remoteFocus >= 0.5f && isFocusShot() ){
						playerState1.restarFocus(0.5f);
						bonus.bonusFocus();
						playerState2.remoteFocus = playerState1.getFocus();
						generarSlowMo(true);
					}
				}else{
					if(playerState2.remoteFocus >= 0.5f && isFocusShot()){
						playerState2.restarFocus(0.5f);
						bonus.bonusFocusP2();
						playerState1.remoteFocus = playerState2.getFocus();
						generarSlowMo(true);
					}
				}
			}
			
			data.Remove("path");
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (endTraj * timeDiv * myTimeScale));
		}
		
		if (isFinalCurve)
		{
			getInfo = true;
			getInfoHumano = true;
			if (padAbilityShot == PaddleAbility.deflection)
			{
				currentShotType = ShotTypes.deflection;
			}
		}
		
		needToStop = false;
		cpt = timeDiv;	
		
		lightextensionhitted = lightExHit;
		
		getSpin = true;

		// Editor-only debug drawing, armed by showDebugWaypoint: white for the part already flown,
		// cyan for the new path, kept for 2 s.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor )
		{
			if(showDebugLine == true)
			{
				int startAt = findNextPoint(path[0]);
				for (int j = 0; j < startAt; j++)
				{
					Debug.DrawLine(waypoints[j], waypoints[j + 1], Color.white, 2f, false);
				}
				for (int j = 0; j < path.Length - 1; j++)
				{
					Debug.DrawLine(path[j], path[j + 1], Color.cyan, 2f, false);
				}
				showDebugLine = false;
			}
		}
	}
	
	private void remoteSpinControl(float modSpin)
	{
		// Network counterpart of spinControl. The arriving spin cancels a pending lag pause, the
		// rewrite starts from the sender's position, and the bounce is simulated without requiring
		// isFinalCurve. The final path is trimmed to begin at the point the ball has reached now,
		// so time spent waiting for the message is skipped rather than replayed.
		Debug.Log("RemoteSpinControl - Detenemos control de lag");
		mustStopOnLag = false;
		StopCoroutine("StopOnLag");
		int next = findNextPoint(ballPrevSpinPosition);
		// next is capped at the last index so waypoints[next] stays in range when the sender's
		// position lies past the end of the path.
		if (next >= cantWaypoint)
		{
			next = cantWaypoint - 1;
		}
		debugmostrar.mostrar("Se calculara el spincontrol en pos x:" + ballPrevSpinPosition.x + " y desde el punto: "+ next);
		
		float impactTime = bounceStep * timeDiv;
		
		float NET_POWER_MULTI_X = ivx * POWER_MULTI_X;
		
		float thatPointZ = 0f;

		if (isNewDirImplement == true)
		{
			ivx = NET_POWER_MULTI_X / ((bounceStep - next) * timeDiv);
			thatPointZ = waypoints[bounceStep].z;
		}
		
		debugmostrar.mostrar("spincontrol "+ spinType);
		
		float spinDeacceleration = 0.05f;
		float localTime = timeDiv * next;
		float chava = waypoints[next].z * impactTime / (thatPointZ - waypoints[next].z);
		
		bool done = false;
		
		bool bounced = false;
		
		bool teleporting = false;
		
		bool deflecting = false;
		
		float teleportX = 0f;
		float teleportZ = 0f;
		
		int endTraj = 1;
		
		sideSpin = modSpin;
		
		if ((ivz * 13) <= 2.4f)
		{
			sideSpin = sideSpin * 0.8f;
		}
		cpt = timeDiv * next;
		
		lastClacPos = ballPrevSpinPosition;
		
		int i;
		
		float lightExTime = timeDiv;
		
		bool lightExHit = false;
		bool lightExMode = false;
		
		lightextensionhitted = false;
		
		if (needExtraSpin == false)
		{
			for (i = next; i < waypoints.Length || done == false;i++)
			{
				agregar = waypoints[i];
				
				if (lightExHit == false && lightExMode == false)
				{
					if (spinType == 1)
					{
						if (teleporting == false)
						{
							agregar.x = posAtImpact.x + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
						}
						else
						{
							agregar.x = posAtImpact.x + teleportX + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
							agregar.z += teleportZ;
						}
						
						if (deflecting == true && padAbilityShot == PaddleAbility.deflection)
						{
							agregar.x -= (agregar.x - posXFocus) * 3; 
						}
					}
					else if (spinType == 3 || spinType == 2)
					{
						if (!Mathf.Approximately(sideSpin, 0f))
						{
							if (localTime < timeDiv * 15)
							{
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
							else
							{
								sideSpin *= 1 - spinDeacceleration;
								
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
						}
						else
						{
							agregar.x += (sideSpin) * localTime * localTime / 2;
							sideSpin = Mathf.Clamp(sideSpin - spinDeacceleration, 0, float.PositiveInfinity);
						}
					}
					else if (spinType == 4)
					{
						localTime = waypoints[i].z * impactTime / (thatPointZ - waypoints[next].z) - chava;
						
						agregar.x = ballPrevSpinPosition.x + (ivx * localTime) + (sideSpin) * localTime * localTime / 2;
					}
				}
				else if (lightExMode == true)
				{
					agregar.x += (sideSpin) * localTime * localTime * 2 / 2;
					
					debugmostrar.mostrar("SSHit");
				}
				else 
				{
					agregar.x = (lastClacPos.x) + (ivx * lightExTime);
					lightExTime += timeDiv;
				}
				
				if (bounced == true)
				{
					agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
					airTime += timeDiv;
				}
				
				if (agregar.y <= 1f)
				{
					if (spinType != 4 || agregar.y > 0.6f)
					{
						if ((Control.turno == 2 && isOnTheTable(agregar) == true && agregar.z <= 0) ||
							(Control.turno == 1 && isOnTheTable(agregar) == true && agregar.z >= 0))
						{
							//Hit Table Light Extension
							if ((Control.turno == 2 && puntosScript.getLightExtensionPlayer1())||
								(Control.turno == 1 && puntosScript.getLightExtensionPlayer2()))
							{
								if (agregar.x > 1.14f && lightExHit == false)
								{	
									lightExHit = true;
									debugmostrar.mostrar ("LightExtensionHit");
									sideSpin *= -1;
									
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									ivx = ivx * -1f;
									if (isNetPass == true || shotType == 5)
									{
										ivx = ivx / 2f;
									}
									lightExTime = timeDiv;
								}
								if (agregar.x < -1.14f && lightExHit == false)
								{
									lightExHit = true;
									debugmostrar.mostrar ("LightExtensionHit");
									sideSpin *= -1;
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									if (isNetPass == true || shotType == 5)
									{
										ivx = ivx / 2f;
									}
									lightExTime = timeDiv;
								}
							}
							if (lightExHit == true)
							{
								agregar.x += ivx * timeDiv;
								
								if (padAbilityShot == PaddleAbility.deflection || padAbilityShot == PaddleAbility.teleport)
								{
									padAbilityShot = PaddleAbility.none;
								}
							}
							
							debugmostrar.mostrar ("rebotare desde spincontrol");
							willBounceOnTable = true;
							posXFocus = agregar.x;
							bounced = true;
							
							airTime = timeDiv;
							
							if (isServe == true && agregar.z > 0)
							{
								ivy = 0.06f;
							}
							else
							{
								ivy = 0.04f;
							}
							if (shotType == 5)
							{
								ivy = 0.07f;
							}
							if (isNetPass == true)
							{
								ivy = 0.035f;
							}
							
							agregar.y = 1;
							
							deflecting = true;
							
							if (teleporting == false && padAbilityShot == PaddleAbility.teleport)
							{
								int M = puntosScript.ObtenerRally() % 10;
								if(M == 1 || M == 4 || M == 7)
								{
									teleportX = 0.85f;
								}
								else if (M == 2 || M == 5 || M == 8)
								{
									teleportX = 0.45f;
								}
								else
								{
									teleportX = 0.65f;
								}
								if(M % 2 != 0){
									if(agregar.x - teleportX >= -0.95f){
										teleportX *= -1;
									}
								}	
								else if (agregar.x + teleportX >= 0.95f)
								{
									teleportX *= -1;
								}
								
								if(dir > 0){
									teleportZ = -0.25f - 1 * ((Mathf.Clamp( puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}else{
									teleportZ = 0.25f + 1 * ((Mathf.Clamp(puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}
								
								teleporting = true;
								currentShotType = ShotTypes.teleporting;	
								activatePortals(agregar, new Vector3(agregar.x + teleportX, agregar.y, agregar.z + teleportZ));
							}
						}
						else 
						{
							if (padAbilityShot == PaddleAbility.teleport && !deflecting)
							{
								padAbilityShot = PaddleAbility.none;
							}
						}
					}
					
				}
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				if(currentgame == GameType.onlinematch)
				{
					if (agregar.z < -4f || agregar.y < -2f)
					{
						if (done == false && dir == -1)
						{	
							done = true;
						}
					}
				}
				else
				{
					if (agregar.z < -2.8f || agregar.y < 0)
					{
						if (done == false && dir == -1)
						{	
							done = true;
						}
					}
				}
				
				if (agregar.z > 3.9f || agregar.y < 0)
				{
					if (done == false && dir == 1)
					{	
						done = true;
					}
				}
				
				localTime = localTime + timeDiv;
				
				if (done == false)
				{
					endTraj++;
				}
			}
		}
		else
		{
			debugmostrar.mostrar("extra spin con ivx="+ ivx + " y spin de= "+ sideSpin);
			needExtraSpin = false;
			float timeOfBounce = pointOfFutureBounce * timeDiv;
			
			topSpin = (2 * (waypoints[0].y + (ivy * POWER_MULTI_Y) - 0.9f * timeOfBounce * timeOfBounce / 2 - 1)) / Mathf.Pow(timeOfBounce, 2);
			
			agregar = new Vector3();
			
			airTime = timeDiv * next;
			localTime = timeDiv * next;
			for (i = next; i < cantWaypoint; i++)
			{
				agregar= waypoints[i];
				
				if(deflecting == false)
				{
					agregar.y = lastClacPos.y + (ivy * POWER_MULTI_Y - 0.9f * airTime * airTime / 2 - topSpin * airTime * airTime /2);
				}
				else
				{
					agregar.y = lastClacPos.y + (ivy - 0.9f * airTime * airTime / 2);
				}
				
				if (lightExHit == false && lightExMode == false)
				{
					if (spinType == 1)
					{
						if (teleporting == false)
						{
							agregar.x = posAtImpact.x + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
						}
						else
						{
							agregar.x = posAtImpact.x + teleportX + NET_POWER_MULTI_X * (agregar.z - waypoints[next].z) / (thatPointZ - waypoints[next].z);
							agregar.z += teleportZ;
						}
						
						if (deflecting == true && padAbilityShot == PaddleAbility.deflection)
						{
							agregar.x -= (agregar.x - posXFocus) * 3; 
						}
					}
					else if (spinType == 3 || spinType == 2)
					{
						if (!Mathf.Approximately(sideSpin, 0f))
						{
							if (localTime < timeDiv * 15)
							{
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
							else
							{
								sideSpin *= 1 - spinDeacceleration;
								
								agregar.x += (sideSpin) * localTime * localTime / 2;
							}
						}
						else
						{
							agregar.x += (sideSpin) * localTime * localTime / 2;
							sideSpin = Mathf.Clamp(sideSpin - spinDeacceleration, 0, float.PositiveInfinity);
						}
					}
					else if (spinType == 4)
					{
						localTime = waypoints[i].z * impactTime / (thatPointZ - waypoints[next].z) - chava;
						
						agregar.x = ballPrevSpinPosition.x + (ivx * localTime) + (sideSpin) * localTime * localTime / 2;
					}
				}
				else if (lightExMode == true)
				{
					agregar.x += (sideSpin) * localTime * localTime * 2 / 2;
					
					debugmostrar.mostrar("SSHit");
				}
				else 
				{
					agregar.x = (lastClacPos.x) + (ivx * lightExTime);
					lightExTime += timeDiv;
				}
				
				if (agregar.z < -2.8f || agregar.y < 0)
				{
					if (done == false && dir == -1)
					{	
						endTraj = i;
						done = true;
					}
				}
				
				if (agregar.z > 4f || agregar.y < 0)
				{
					if (done == false && dir == 1)
					{	
						endTraj = i;
						done = true;
					}
				}
				
				cpt = cpt + timeDiv;
				airTime = airTime + timeDiv;
				
				if (agregar.y <= 1f)
				{
					if (spinType != 4 || agregar.y > 0.6f)
					{
						if (isOnTheTable(agregar) == true)
						{
							//Hit Table Light Extension
							if (puntosScript.getLightExtensionPlayer1() || puntosScript.getLightExtensionPlayer2())
							{
								if (agregar.x > 1.14f && lightExHit == false)
								{	
									lightExHit = true;
									sideSpin *= -1;
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									ivx = ivx * -1f;
									lightExTime = timeDiv;
								}
								if (agregar.x < -1.14f && lightExHit == false)
								{
									lightExHit = true;
									sideSpin *= -1;
									ivx = 0.5f - (((ivz * 13) - 2.3f) * 0.2f / 0.6f);
									lightExTime = timeDiv;
								}
							}
							if (lightExHit == true)
							{
								if (padAbilityShot == PaddleAbility.deflection || padAbilityShot == PaddleAbility.teleport)
								{
									padAbilityShot = PaddleAbility.none;
								}
							}
							
							willBounceOnTable = true;
							posXFocus = agregar.x;
							
							airTime = timeDiv;
							
							if (isServe == true && agregar.z > 0)
							{
								ivy = 0.06f;
							}
							else
							{
								ivy = 0.04f;
							}
							if (shotType == 5)
							{
								ivy = 0.07f;
							}
							if (isNetPass == true)
							{
								ivy = 0.035f;
							}
							
							agregar.y = 1;
							
							if (deflecting == false)
							{
								if (agregar.x > boundTableX - 0.03f)
								{
									if (UnityEngine.Random.value >= randomSenseiEvent)
									{
										randomSenseiEvent = 0.15f;
										senseiEvent = true;
										debugmostrar.mostrar("senseiEvent");
									}											
								}
								else if (agregar.x < -boundTableX + 0.03f)
								{
									if (UnityEngine.Random.value >= randomSenseiEvent)
									{
										randomSenseiEvent = 0.15f;
										senseiEvent = true;
										debugmostrar.mostrar("senseiEvent");
									}
									
								}
								else
								{
									senseiEvent = false;
								}
							}
							
							deflecting = true;
							
							if (teleporting == false && padAbilityShot == PaddleAbility.teleport)
							{
								int M = puntosScript.ObtenerRally() % 10;
								if(M == 1 || M == 4 || M == 7)
								{
									teleportX = 0.85f;
								}
								else if (M == 2 || M == 5 || M == 8)
								{
									teleportX = 0.45f;
								}
								else
								{
									teleportX = 0.65f;
								}
								if(M % 2 != 0){
									if(agregar.x - teleportX >= -0.95f){
										teleportX *= -1;
									}
								}	
								else if (agregar.x + teleportX >= 0.95f)
								{
									teleportX *= -1;
								}
								
								if(dir > 0){
									teleportZ = -0.25f - 1 * ((Mathf.Clamp( puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}else{
									teleportZ = 0.25f + 1 * ((Mathf.Clamp(puntosScript.GetPuntosJugador() * puntosScript.GetPuntosOponente() % 100, 0, 99))/100);
								}
								
								teleporting = true;
								currentShotType = ShotTypes.teleporting;	
								activatePortals(agregar, new Vector3(agregar.x + teleportX, agregar.y, agregar.z + teleportZ));
							}
						}
						else 
						{
							if (padAbilityShot == PaddleAbility.teleport && !deflecting)
							{
								padAbilityShot = PaddleAbility.none;
							}
						}
					}
					
					
				}
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				localTime = localTime + timeDiv;
			}
		}
		
		
		if (endTraj < 2)
		{
			//PARCHE aqui para que la bola en lugar de recalcular la ruta desde 140, le ponemos los ultimos puntos
			
			next = findNextPoint(transform.position);
			
			path = new Vector3[cantWaypoint - next];
			
			
			int qNext = 0;
			for (int j = next; j < cantWaypoint; j++)
			{
				path[qNext] = waypoints[j];
				qNext++;
			}
			
			iTween.PutOnPath(gameObject, path, 0);
			
			data.Remove("path");
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			// Points already passed while the message travelled are dropped. Example: endTraj 50,
			// next 20 and the ball now at 24 give 46 points starting at waypoints[24].
			pointsOfPath = endTraj - (findNextPoint(transform.position) - next);
			
			next = findNextPoint(transform.position);
			
			path = new Vector3[pointsOfPath];
			
			for (int j = 0; j < pointsOfPath; j++)
			{
				path[j] = waypoints[j + next];
			}
			iTween.PutOnPath(gameObject, path, 0);
			
			data.Remove("path");
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (pointsOfPath * timeDiv * myTimeScale));
		}
		
		if (spinType == 4 || spinType == 1 || spinType == 3)
		{
			getInfo = true;
			getInfoHumano = true;
		}

		needToStop = false;
		cpt = timeDiv;	
		
		lightextensionhitted = lightExHit;
		
		getSpin = true;

		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
		{
			if(showDebugLine == true)
			{
				int startAt = findNextPoint(path[0]);
				for (int j = 0; j < startAt; j++)
				{
					Debug.DrawLine(waypoints[j], waypoints[j + 1], Color.white, 2f, false);
				}
				for (int j = 0; j < path.Length - 1; j++)
				{
					Debug.DrawLine(path[j], path[j + 1], Color.cyan, 2f, false);
				}
				showDebugLine = false;
			}
		}
	}
	
	private void cpuSpinControl(float modSpin)
	{
		// Applies computer spin as sideSpin × t² / 2 to every remaining waypoint, with t counted
		// from the ball's current point and no decay. predictedPath keeps the unspun points. If
		// the first spun point at table height lies off the table, the unspun points are played
		// instead and no marker is shown, so the spin is dropped rather than making the ball miss.
		float localTime = timeDiv;
		
		bool done = false;
		bool landedOffTable = false;
		bool spins = false;
		
		int next = findNextPoint(transform.position);
		
		int endTraj = 1;
		
		sideSpin = 0;
		
		sideSpin = sideSpin + modSpin;
		
		cpt = timeDiv * next;
		
		lastClacPos = transform.position;
		
		int i;
		
		Vector3[] predictedPath = new Vector3[150];
		
		for (i = next; i < cantWaypoint || done == false;i++)
		{
			agregar = waypoints[i];
			
			predictedPath[i] = waypoints[i];
			
			agregar.x = agregar.x + (sideSpin) * localTime * localTime / 2;
			
			if (agregar.y <= 1.0001f && spins == false)
			{
				spins = true;
				
				if (isOnTheTable(agregar) == false)
				{
					landedOffTable = true;
					debugmostrar.mostrar ("fail");
				}
				
			}
			
			waypoints[i] = agregar;
			
			lastClacPos = agregar;
			
			if (agregar.z > 4f || agregar.y < 0)
			{
				if (done == false && dir == 1)
				{	
					done = true;
				}
			}
			
			localTime = localTime + timeDiv;
			
			if (done == false)
			{
				endTraj++;
			}
		}
		
		if (endTraj < 2)
		{
			iTween.PutOnPath(GameObject.Find("Ball"), waypoints, 0);

			data.Remove("path");
			data.Add("path", waypoints);
			
			data.Remove("time");
			data.Add("time", (cantWaypoint * timeDiv * myTimeScale));
			pointsOfPath = cantWaypoint;
		}
		else
		{
			path = new Vector3[endTraj + 1];
			
			path[0] = transform.position;
			
			pointsOfPath = endTraj;
			
			for (int j = 1; j <= endTraj; j++)
			{
				if (landedOffTable == false)
				{
					if(j + next - 1 < cantWaypoint)
					{
						path[j] = waypoints[j + next - 1];
					}
				}
				else
				{
					if(j + next - 1 < cantWaypoint)
					{
						path[j] = predictedPath[j + next - 1];
					}
				}
				
			}
			
			if (landedOffTable == false)
			{
				if (sideSpin > 2f || sideSpin < -2f)
				{
					SpinMarker.activarMarker(sideSpin);
				}
			}
			
			iTween.PutOnPath(GameObject.Find("Ball"), path, 0);
						
			data.Remove("path");
			data.Add("path", path);
			
			data.Remove("time");
			data.Add("time", (endTraj * timeDiv * myTimeScale));
		}
		
		if (spinType == 2 || spinType == 4)
		{
			getInfo = true;
		}
		
		needToStop = false;
		cpt = timeDiv;
		getSpin = true;
	}
	
	private void speedDemonControl(float speed)
	{
		// Leaves the waypoints as they are and replays the rest from the current point with
		// myTimeScale reduced by speed / 10. Speed 3 turns 1.5 into 1.2, 20% less time. In split,
		// a shot that qualifies for the receiver's focus sets the scale to 6.5 instead.
		debugmostrar.mostrar("speed demon control");
		bool done = false;
		
		int next = findNextPoint(transform.position);
		
		int endTraj = 1;
		
		for (int i = next; i < cantWaypoint; i++)
		{
			agregar = waypoints[i];
			
			waypoints[i] = agregar;
			
			lastClacPos = agregar;
			
			if (agregar.z < -2.8f || agregar.y < 0)
			{
				if (done == false && dir == -1)
				{	
					done = true;
				}
			}
			
			if (agregar.z > 3.9f || agregar.y < 0)
			{
				if (done == false && dir == 1)
				{	
					done = true;
				}
			}
			
			if (done == false)
			{
				endTraj++;
			}
		}
		
		path = new Vector3[endTraj + 1];
		
		path[0] = transform.position;
		
		pointsOfPath = endTraj;
		
		for (int j = 1; j <= endTraj; j++)
		{
			path[j] = waypoints[j + next - 1];
		}
		myTimeScale -= speed / 10;
		iTween.PutOnPath(GameObject.Find("Ball"), path, 0);

		//DEMON SPEED FOR ONLINE
		if (gState.GetCurrentGame() == GameType.onlinematch)
		{
			if (playerState2.remoteFocus >= 0.5f && isFocusShot() == true && dir < 0)
			{
				debugmostrar.mostrar("Pelota dtermina que va a hacer un focus shot");
				netSync.SetRemoteFocus(true);			
			}
		}else if(gState.GetCurrentGame() == GameType.split){

			if(Control.turno == 2){
				if(playerState1.remoteFocus >= 0.5f && isFocusShot() ){
					myTimeScale = 6.5f;
				}
			}else{
				if(playerState2.remoteFocus >= 0.5f && isFocusShot()){
					myTimeScale = 6.5f;
				}
			}
		}

		data.Remove("path");
		data.Add("path", path);
		
		data.Remove("time");
		data.Add("time", (endTraj * timeDiv * myTimeScale));
		needToStop = false;
	}
	
	
	private float calcularPosZ(float localTime)
	{
		float velZ;
		
		if (drag * localTime + mass < 5)
		{
			velZ = ivz / (drag * localTime + mass);
		}
		else
		{
			velZ = ivz / 5;
		}
		if (velZ <= 0)
		{
			velZ = 0;
		}
		else
		{
			velZ = dir * velZ;
		}
		return velZ + lastClacPos.z;
	}
	
	private float calcularPosZLobs(float localTime)
	{
		float velZ;
		
		velZ = ivz * localTime;
		
		return velZ + posAtImpact.z;
	}
	
	
	private float calcularPosX(float localTime)
	{
		float velX;
		//SUPERSPINANOMALY
		velX = ((sideSpin) * localTime * localTime / 2) + (ivx * localTime);
		
		return velX + posAtImpact.x;
	}
	
	private int findNextPoint(Vector3 actual)
	{
		// Scans from index 1 for the first waypoint already past actual in the travel direction.
		// It returns −1 when none is found, such as when the ball is beyond every point, and never
		// returns index 0.
		int cuenta = -1;
		Vector3 test;
		
		for (int i = 1; i < cantWaypoint; i++)
		{
			test = waypoints[i];
			if (test.z < actual.z && dir < 0)
			{
				cuenta = i;
				break;
			}
			else if (test.z > actual.z && dir > 0)
			{
				cuenta = i;
				break;
			}
		}
		return cuenta;
	}
	
	public bool isOnTheTable(Vector3 test)
	{
		// Landing test for a candidate point. z must be within −2.1 to 2.2 and x within
		// ±boundTableX. Past that, x is accepted up to the light-extension colliders of the side
		// being played to: player 1's with turno 2, player 2's with turno 1. Only x and z of test
		// are read.
		if(test.z > 2.2f || test.z < -2.1f){return false;}
		
		if (test.x > boundTableX || test.x < -boundTableX)
		{
			if (puntosScript.getLightExtensionPlayer1() == true && Control.turno == 2)
			{
				if (test.x > LightExtensionRight.GetComponent<Collider>().bounds.max.x || test.x < LightExtensionLeft.GetComponent<Collider>().bounds.min.x)
				{
					return false;
				}
			}
			else if (puntosScript.getLightExtensionPlayer2() == true && Control.turno == 1)
			{
				if (test.x > LightExtensionRight2.GetComponent<Collider>().bounds.max.x || test.x < LightExtensionLeft2.GetComponent<Collider>().bounds.min.x)
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}
		return true;
		
	}
	
	public float obtenerTiempoHit()
	{
		// Predicted remaining flight time: 50 points at scale 1.5 give 1.5 s, and a teleporting
		// shot adds 0.8 s. A path ending at or below y 0 returns 0.2.
		if (endPosY() > 0)
		{
			if (currentShotType != ShotTypes.teleporting)
			{
				return pointsOfPath * timeDiv * myTimeScale;
			}
			else
			{
				return (pointsOfPath * timeDiv * myTimeScale) + teleportTime;
			}
		}
		else
		{
			return .2f;
		}
	}
	
	public bool MultiBallIsGonnaHit()
	{
		return multiBallIsGonnaHit;	
	}
	
	public float endPosX()
	{
		// In tournament multiball with turno 2 this returns a decoy x. The case comes from the
		// BallClone script's realBall value (0, 1 or 2), combined with GonnaHit, RandomNumberMB
		// and getProbContraMultiBall read from theAI. Offsets are ±1.3 for player 1 multiball
		// level 1 or lower, ±1.25 otherwise. The random value is compared with prob + (1 − prob) /
		// 2, so prob 0.6 gives 0.8.
		if(isMultiBall && Control.turno == 2 && currentgame == GameType.tournament)
		{
			int realBallSide = GameObject.Find("BallClone").GetComponent<BallCloneScript>().realBall();
			
			float valorObtenido = theAI.RandomNumberMB;
			
			float probPegarMultiball = theAI.getProbContraMultiBall();
			
			float devolverEstePario = 0;
			
			debugmostrar.mostrar("Pelota Real ID: " + realBallSide);
			debugmostrar.mostrar("Probabilidad de pegar multiball: " + probPegarMultiball);
			debugmostrar.mostrar("Chance Obtenido: " + valorObtenido);
			multiBallOK = true;
			
			float offsetZ = 1;
			
			if(realBallSide == 0)
			{	
				if (theAI.GonnaHit == true)
				{
					multiBallIsGonnaHit = true;
					return (devolverEstePario = path[path.Length - 1].x);
				}
				else
				{
					multiBallIsGonnaHit = false;
				}
				float GooParaVencederDirt = (1 - probPegarMultiball) / 2;
				
				if(valorObtenido < (probPegarMultiball + GooParaVencederDirt))
				{
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.3f;
					}
					else
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.25f;
					}
				}
				else
				{
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x - offsetZ * 1.3f;
					}
					else
					{
						devolverEstePario = path[path.Length - 1].x - offsetZ * 1.25f;
					}
				}
				
			}
			else if(realBallSide == 2)
			{
				if (theAI.GonnaHit == true)
				{
					multiBallIsGonnaHit = true;
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x - offsetZ * 1.3f;
					}
					else
					{
						devolverEstePario = path[path.Length - 1].x - offsetZ * 1.25f;
					}
					debugmostrar.mostrar(devolverEstePario);
					return devolverEstePario;
				}
				else
				{
					multiBallIsGonnaHit = false;
				}
				
				float GooParaVencederDirt = (1 - probPegarMultiball) / 2;
				
				if(valorObtenido < probPegarMultiball + GooParaVencederDirt)
				{
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.3f;
					}
					else
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.25f;
					}
				}
				else
				{
					devolverEstePario = path[path.Length - 1].x;
				}
				
			}
			else if(realBallSide == 1)
			{
				if (theAI.GonnaHit == true)
				{
					multiBallIsGonnaHit = true;
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.3f;
					}
					else
					{
						devolverEstePario = path[path.Length - 1].x + offsetZ * 1.25f;
					}
					debugmostrar.mostrar(devolverEstePario);
					return devolverEstePario;
				}
				else
				{
					multiBallIsGonnaHit = false;
				}
				
				float GooParaVencederIzq = (1 - probPegarMultiball) / 2;
				
				if(theAI.GonnaHit == true)
				{
					if (playerState1.MultiSkillLvl <= 1)
					{
						devolverEstePario = path[path.Length - 1].x - offsetZ * 1.3f;
					}
					else
					{
						debugmostrar.mostrar("IA fallo  Multiball: le dio a la derecha");
						devolverEstePario =  path[path.Length - 1].x - offsetZ * 1.25f;
					}
				}
				else
				{
					devolverEstePario = path[path.Length - 1].x;
				}
			}
			return devolverEstePario;
		}
		
		if(currentgame == GameType.tutorial){
			if(isMultiBall && Control.turno == 2){
				// Tutorial multiball picks the side opposite the clone script's real ball:
				// realBall 1 returns end x − 1.25, anything else end x + 1.25.
				int realBallSide = 1;
				
				float offsetZ = 1;
			
				if(GameObject.Find("BallClone").GetComponent<BallCloneScript>().realBall() == realBallSide){
					realBallSide = 2;
				}
				
				if(realBallSide == 1){
					return path[path.Length - 1].x + offsetZ * 1.25f;
				}
				return path[path.Length - 1].x - offsetZ * 1.25f;
			}
			return path[path.Length - 1].x;
		}
		return path[path.Length - 1].x;
	}
	
	public float endPosY()
	{
		// End height and depth of the path now loaded; obtenerTiempoHit uses the height to tell a
		// flight that lands from one that falls below the floor.
		return path[path.Length - 1].y;
	}
	
	public float endPosZ()
	{
		
		return path[path.Length - 1].z;
	}
	
	public float obtenerFuerzaHit()
	{
		// Inverse of the / 13 used for drives: ivz 0.2 gives 2.6. For shots built with / 22 it
		// returns a smaller number than the force that was passed in.
		return ivz * 13f;
	}
	
	public int getShootType()
	{
		return shotType;
	}
	
	private void ballReset()
	{
		isMoving = false;
		restoreDefaults();
		transform.position = new Vector3(0, 1.3f, 2);
		lastClacPos = transform.position;
	}
	
	public void setMyPhysics(int type)
	{	
		// Hands the ball to physics. Type 5 only resets flags and leaves the Rigidbody alone, and
		// type 4 makes it kinematic. Every other type enables gravity: type 2 gives a small
		// forward pop, type 3 bounces back off the net, type 6 throws the ball up and awards a
		// normal point. Each type arms the survival watchdog, and needToStop makes Update stop any
		// tween.
		needToStop = true;
		endOfMoving = false;
		isMoving = false;
		needSlowMo = false;
		isAntiBugMode = true;
		isServe = false;
		debugmostrar.mostrar("SETEO DE FISICAS TIPO: " + type);
		if (type == 5)
		{
		}
		
		else if (type == 4)
		{
			GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Rigidbody>().useGravity = false;
		}
		else
		{
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().useGravity = true;
			if (type == 2 && hittingSuperCampeones == false)
			{
				debugmostrar.mostrar("SETMYPHYSICS Type 2");
				
				if(currentgame == GameType.tutorial){
					iTween.Stop(gameObject);
				}
				
				GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
				// Type 2 pop: velocity zeroed, then an impulse of 0.15 up and 1.2 along dir. It is
				// skipped while super campeones is being hit so the frozen ball stays put.
				if ((dir) < 0)
				{
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 0.15f, -1.2f), ForceMode.Impulse);
				}
				else
				{
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 0.15f, 1.2f), ForceMode.Impulse);
				}
			}
			
			if (type == 3)
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
				debugmostrar.mostrar("Fisicas por impacto con Net en la pos en z:" + transform.position.z);
				// Net rebound pushes back against dir. When the ball is already within 0.005 of
				// the net or past it, or always online, the net collider is disabled so it cannot
				// catch the ball again; restoreDefaults turns it back on.
				if ((dir < 0))
				{
					if (transform.position.z <= 0.005f || currentgame == GameType.onlinematch)
					{
						debugmostrar.mostrar("Cambie la pos, ahora estoy en: "+transform.position);
						GameObject.Find("Net/NetChild").GetComponent<BoxCollider>().enabled = false;
					}
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 0.3f, 1.5f), ForceMode.Impulse);
				}
				else
				{
					if (transform.position.z >= -0.005f || currentgame == GameType.onlinematch)
					{
						debugmostrar.mostrar("Cambie la pos, ahora estoy en: "+transform.position);
						GameObject.Find("Net/NetChild").GetComponent<BoxCollider>().enabled = false;
					}	
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 0.3f, -1.5f), ForceMode.Impulse);
				}
			}
			
			if (type == 6)
			{
				debugmostrar.mostrar("SETMYPHYSICS Type 6");
				GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
				if (transform.position.z > 0)
				{
					debugmostrar.mostrar("ESPICHAMIENTO LADO JUGADOR 1");
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 3.5f, 2), ForceMode.Impulse);
				}
				else
				{
					debugmostrar.mostrar("ESPICHAMIENTO LADO JUGADOR 2");
					GetComponent<Rigidbody>().AddForce(new Vector3(0, 3.5f, -2), ForceMode.Impulse);
				}
				puntosScript.normalPoint();
			}
			
		}
				
		if (SpinMarker)
		{
			SpinMarker.deactivateMarker();
		}
		
		if (isReticulaActive == true)
		{
			debugmostrar.mostrar("SET MY PHYSICS APAGA RETICULA");
			Reticula.gameObject.SetActiveRecursively(false);
			isReticulaActive = false;
			isSmashShot = false;
		}
	}
	
	public void checkOut()
	{
		// iTween calls this when a flight ends. In Estado 3 outside survival, online, split, or a
		// rally where theAI.GonnaHit is false, gets free physics (type 1). Every other case uses
		// type 5, which leaves the Rigidbody as it is.
		debugmostrar.mostrar("CheckOut");
		if (hittingSuperCampeones == false)
		{
			if (Control.Estado == 3 && currentgame != GameType.survival)
			{
				if((currentgame == GameType.onlinematch || currentgame == GameType.split || (currentgame != GameType.tutorial && theAI.GonnaHit == false)))
				{
					setMyPhysics(1);
				}
				else
				{
					setMyPhysics(5);
				}			
			}
			else
			{
				setMyPhysics(5);
			}
		}
	}
	
	public void disableBallPhysics()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<Rigidbody>().useGravity = false;
	}
	
	public void activateShockwave()
	{
		// Shows the ring at the ball with a random rotation, grows it from zero over 1.5 s while
		// its color fades to transparent, and hides it in DeactivateFoscusFX when the scale tween
		// completes.
		focusFX.SetActiveRecursively(true); 
		flashAlpha.SetActiveRecursively(true);
		iTweenEvent.GetEvent (flashAlpha, "FlashOn");
		focusFX.transform.position = transform.position;
		focusFX.transform.localRotation = Random.rotation;
		focusFX.transform.FindChild("FocusRing").GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
		focusFX.transform.localScale = new Vector3(1, 1, 1);
		iTween.ScaleFrom(focusFX, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", "easeOutExpo", "oncomplete", "DeactivateFoscusFX", "oncompletetarget", this.gameObject));
		TweenColor.Begin(focusFX.transform.FindChild("FocusRing").gameObject, 1.5f, new Color(1,1,1,0));
	}

	public void activateNetShockwave()
	{
		focusFX.SetActiveRecursively(true);
		focusFX.transform.localRotation = new Quaternion(0, 0, 0, 0);
		focusFX.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		focusFX.transform.position = transform.position;
		focusFX.transform.FindChild("FocusRing").GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
		iTween.ScaleFrom(focusFX, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.75f, "easetype", "easeOutExpo", "oncomplete", "DeactivateFoscusFX", "oncompletetarget", this.gameObject));
		TweenColor.Begin(focusFX.transform.FindChild("FocusRing").gameObject, 0.75f, new Color(1, 1, 1, 0));
	}

	public void activateSuperSmashShockwave()
	{
		// The super smash ring only appears while UI_Off is 0, and grows in 0.5 s while fading
		// over 0.75 s.
		if(EncryptedPlayerPrefs.GetInt("UI_Off",0) == 0)
		{
			focusFX.SetActiveRecursively(true);
			focusFX.transform.localRotation = new Quaternion(0, 0, 0, 0);
			focusFX.transform.localScale = new Vector3(1f, 1f, 1f);
			focusFX.transform.position = transform.position;
			focusFX.transform.FindChild("FocusRing").GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
			iTween.ScaleFrom(focusFX, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.5f, "easetype", "easeOutExpo", "oncomplete", "DeactivateFoscusFX", "oncompletetarget", this.gameObject));
			TweenColor.Begin(focusFX.transform.FindChild("FocusRing").gameObject, 0.75f, new Color(1, 1, 1, 0));
		}
	}
	
	private void DeactivateFoscusFX()
	{
		focusFX.SetActiveRecursively(false);
		debugmostrar.mostrar("desactivo FOCUSFX");
	}
	
	private void slowMoControl()
	{
		// Applies slow motion from the current point. Focus costs 0.5 for drives (with a bonus
		// outside survival) and 0.25 otherwise. With senseiEvent set, every remaining point moves
		// 0.05 farther toward the side the ball is on. inBulletTime is raised whenever the scale
		// is not 1.
		focusFX.SetActiveRecursively(true); 
		focusFX.transform.localScale = new Vector3(1, 1, 1);
		focusFX.transform.localRotation = new Quaternion(0, 0, 0, 0);
		focusFX.transform.position = transform.position;
		focusFX.transform.FindChild("FocusRing").GetComponent<UITexture>().color = new Color(1, 1, 1, 1);
		iTween.ScaleFrom(focusFX, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 1.5f, "easetype", "easeOutExpo", "oncomplete", "DeactivateFoscusFX", "oncompletetarget", this.gameObject));
		TweenColor.Begin(focusFX.transform.FindChild("FocusRing").gameObject, 1.5f, new Color(1, 1, 1, 0));
		bool out1 = false;
		
		int next = findNextPoint(transform.position);
		
		int endTraj = 1;
		
		if (usingFocus == true)
		{
			if (shotType == 1)
			{
				playerState1.restarFocus(0.5f);
				if (currentgame != GameType.survival)
				{
					bonus.bonusFocus();
				}
			}
			else
			{
				playerState1.restarFocus(0.25f);
			}
		}
		if (senseiEvent == false)
		{
			for (int i = next; i < cantWaypoint; i++)
			{
				agregar = waypoints[i];
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				if (agregar.z < -2.8f || agregar.y < 0)
				{
					if (out1 == false && dir == -1)
					{	
						out1 = true;
					}
				}
				
				if (agregar.z > 3.9f || agregar.y < 0)
				{
					if (out1 == false && dir == 1)
					{	
						out1 = true;
					}
				}
				
				if (out1 == false)
				{
					endTraj++;
				}
			}
		}
		else
		{
			lastClacPos = transform.position;
			
			if (lastClacPos.x < 0)
			{
				ivx = -0.05f;
			}
			else
			{
				ivx = 0.05f;
			}
			
			for (int i = next; i < cantWaypoint; i++)
			{
				agregar = waypoints[i];
				
				agregar.x = agregar.x + ivx;
				
				waypoints[i] = agregar;
				
				lastClacPos = agregar;
				
				if (agregar.z < -2.8f || agregar.y < 0)
				{
					if (out1 == false && dir == -1)
					{	
						out1 = true;
					}
				}
				
				if (agregar.z > 3.9f || agregar.y < 0)
				{
					if (out1 == false && dir == 1)
					{	
						out1 = true;
					}
				}
				
				if (out1 == false)
				{
					endTraj++;
				}
			}
		}
		
		
		path = new Vector3[endTraj + 1];
		
		path[0] = transform.position;
		
		pointsOfPath = endTraj;
		
		for (int i = 1; i <= endTraj; i++)
		{
			path[i] = waypoints[i + next - 1];
		}
		iTween.PutOnPath(GameObject.Find("Ball"), path, 0);
		data.Remove("path");
		data.Add("path", path);
		
		data.Remove("time");
		
		if (myTimeScale != 1)
		{
			inBulletTime = true; 
		}
		
		data.Add("time", (endTraj * timeDiv * myTimeScale));
		needToStop = false;
		
		GetComponent<TrailRenderer>().time = 0.5f;
		
		GetComponent<AudioSource>().clip = slowMotion;
		GetComponent<AudioSource>().Play();
	}
	
	public void generarSlowMo(bool isFocus)
	{
		// Only arms slow motion; Update applies it when the ball crosses the net toward the
		// receiver.
		nextSlowMo = true;
		usingFocus = isFocus;
	}

	public void netSlowMo(bool isFocus){
		// Records whether the remote slow motion used focus without arming the local trigger.
		usingFocus = isFocus;
	}
	
	public bool getUsingFocus()
	{
		return usingFocus;
	}
	
	public bool getFreezeShot()
	{
		return isFreezeShot;
	}
	
	public void activateSuperPowerPlayer1()
	{
		isSuperPowerPlayer1 = true;
	}

	public void deactivateSuperPowerPlayer1()
	{
		isSuperPowerPlayer1 = false;
	}
	
	public bool getTimeForSuperpower()
	{
		return timeForSuperPower;
	}
	
	public void removeSuperPower()
	{
		// Clears every super-power flag for both players and resets player 1's paddle; player 2's
		// power flag is cleared online and offline alike.
		GameObject.Find("Player1").GetComponentInChildren<MouseMovement>().resetShotType();
		deactivateSuperPowerPlayer1();
		if (gState.GetCurrentGame() == GameType.onlinematch)
		{
			deactivateSuperPowerPlayer2();
		}
		
		GameObject.Find("Player1").GetComponentInChildren<MouseMovement>().setSuperPower(false);
		deactivateSuperSpinShot(0);
		
		inBulletTime = false;
		timeForSuperPower = false;
		isSuperSpinShot = false;
		
		superPowerUIPlayer2 = false;
		isSuperPowerPlayer2 = false;
		
		superPowerUIPlayer1 = false;
		
		stoppedBallOnPower = false;
	}
	
	//SUPERSPIN
	public void activateSuperPowerPlayer2()
	{
		// Offline the opponent's super power starts the freeze at once through the Estado 3 branch
		// of Update. Online and split only raise the flag, and the stop comes from FixedUpdate.
		if (gState.GetCurrentGame() != GameType.onlinematch && gState.GetCurrentGame() != GameType.split)
		{
			inBulletTime = true;
			timeForSuperPower = true;
			superPowerUIPlayer2 = true; 
			isSuperPowerPlayer2 = true;	
		}
		else
		{
			isSuperPowerPlayer2 = true;	
		}
	}

	public void deactivateSuperPowerPlayer2()
	{
		debugmostrar.mostrar("DESACTIVO EL SUPER POWER DEL PLAYER 2 (deactivateSuperPowerPlayer2)");
		isSuperPowerPlayer2 = false;
	}
	
	//SUPERSPIN
	public bool getBulletTime()
	{
		return inBulletTime;
	}
	
	public void activateReticula()
	{

		// Drives (shotType 2 here) show the reticle only when not frozen and after a bounce on
		// non-negative z. Lobs in online or split turn an active reticle red, or show it when it
		// is off. Its type is 2 in bullet time and 1 otherwise, and clone reticles follow during
		// multiball.
		bool continuar = false;
		if (shotType == 2 && isFreezeShot == false && lastBouncePoint.z >= 0)
		{
			continuar = true;
		}
		//Aqui se valida el powerup de reticulas para el smash
		if (shotType == 5)
		{
			if (currentgame == GameType.split || currentgame == GameType.onlinematch)
			{
				if (isReticulaActive == true)
				{
					Reticula.VolverRoja();
					if (usingPlaneController == true)
					{
						planeController.activateDynamicPlane();
					}
					isSmashShot = true;
				}
				else
				{
					continuar = true;
				}
			}
		}
		
		if (continuar == true)
		{
			Reticula.gameObject.SetActiveRecursively(true);
			
			isReticulaActive = true;
			
			debugmostrar.mostrar("ACTIVATE RETICULA");
			
			if (isMultiBall == true)
			{
				GameObject.Find("BallClone").transform.FindChild("Reticula").gameObject.SetActiveRecursively(true);
				GameObject.Find("BallClone2").transform.FindChild("Reticula").gameObject.SetActiveRecursively(true);
			}
			
			if (inBulletTime)
			{
				Reticula.SetType(2);
				if (isMultiBall)
				{
					GameObject.Find("BallClone").transform.FindChild("Reticula").GetComponent<BallReticula>().SetType(2);
					GameObject.Find("BallClone2").transform.FindChild("Reticula").GetComponent<BallReticula>().SetType(2);
				}
			}
			else
			{
				Reticula.SetType(1);
				if (isMultiBall == true)
				{
					GameObject.Find("BallClone").transform.FindChild("Reticula").GetComponent<BallReticula>().SetType(1);
					GameObject.Find("BallClone2").transform.FindChild("Reticula").GetComponent<BallReticula>().SetType(1);
				}
			}
		}
	}

	public void deactivateReticula()
	{
		// Only acts when the reticle is on, so repeated calls are harmless, and clone reticles are
		// looked up by path only during multiball.
		if (isReticulaActive == true)
		{
			debugmostrar.mostrar("DEACTIVATE RETICULA APAGA LA RETICULA");
			Reticula.ResetColor();
			Reticula.gameObject.SetActiveRecursively(false);
			isReticulaActive = false;
			isSmashShot = false;
			
			if (isMultiBall == true)
			{
				GameObject.Find("BallClone/Reticula").SetActiveRecursively (false);
				GameObject.Find("BallClone2/Reticula").SetActiveRecursively (false);
			}
		}
	}

	public bool nextSmashShot()
	{
		return isSmashShot;
	}

	public void TweenServ(int mode, float ServeAirTime)
	{
		// Three-point toss path from the ball to (x, 1.2, −2.3) over ServeAirTime. Mode 1 peaks at
		// y + ServeAirTime × 1.3 / 0.8, so 0.8 s raises it by 1.3; other modes peak at y 1.9.
		// setReadyToServ runs on completion.
		Vector3[] newpath = new Vector3[3];
		Vector3 posi = transform.position;
		newpath[0] = posi;
		Hashtable Opciones = new Hashtable();
		if (mode == 1)
		{
			newpath[2] = new Vector3(posi.x, 1.2f, -2.3f);
			posi.y += ServeAirTime * 1.3f / 0.8f;
			newpath[1] = posi;
		}
		else
		{
			newpath[2] = new Vector3(posi.x, 1.2f, -2.3f);
			posi.y = 1.9f;
			newpath[1] = posi;
		}
		Opciones.Add("time", ServeAirTime);
		Opciones.Add("path", newpath);
		Opciones.Add("easetype", "linear");
		Opciones.Add("oncomplete", "setReadyToServ");
		iTween.MoveTo(gameObject, Opciones);
	}

	private void setReadyToServ()
	{
		readyToServ = true;
	}
	
	public bool getSenseiEvent()
	{
		return senseiEvent;
	}

	public void changeTrailColor(int option, int paddlePower)
	{
		// Option 1 sets the default trail color, option 2 sets a shade from paddlePower 1 to 4
		// (green falls from 0.7 to 0.55) and option 3 makes it fully transparent. Other
		// paddlePower values leave the color unchanged.
		if (option == 1)
		{
			Material paint = GetComponent<TrailRenderer>().material;
			paint.SetColor("_Color", new Color(0.75f, 1f, 1f, 0.8f));
		}
		else if (option == 2)
		{
			Material paint = GetComponent<TrailRenderer>().material;
			switch (paddlePower)
			{
				//El turbo entrega del 1-3
			case 1:
				paint.SetColor("_Color", new Color(1, 0.7f, 0, 255));
				break;
			case 2:
				paint.SetColor("_Color", new Color(1, 0.65f, 0, 255));
				break;
			case 3:
				paint.SetColor("_Color", new Color(1, 0.6f, 0, 255));
				break;
			
			//El SlowEntrega un 4
			case 4:
				paint.SetColor("_Color", new Color(1, 0.55f, 0, 255));
				break;
			}
		}
		else if (option == 3)
		{
			Material paint = GetComponent<TrailRenderer>().material;
			paint.SetColor("_Color", new Color(0, 0, 0, 0));
		}
	}

	public void triggerSenseiEventTween()
	{
		// Scale 20 slows the rest of the flight through slowMoControl. thechosenone counts sensei
		// events since Start, and the achievement is reported from the third one unless it was
		// already complete at Start.
		myTimeScale = 20;
		needSlowMo = true;
		needToStop = true;
		
		if (Uploadedsenseimissed == false)
		{
			ReportAchievementAndroid("senseimissed");
			EncryptedPlayerPrefs.SetInt("senseimissed", 1);
		}
		
		thechosenone++;
		if (thechosenone >= 3 && Uploadedthechosenone == false)
		{
			ReportAchievementAndroid("thechosenone");
			EncryptedPlayerPrefs.SetInt("thechosenone", 3);
		}
	}

	public void Pause()
	{
		// Mutes the reticle's sound while paused, if a reticle is assigned, and forwards pause and
		// resume to Hija.
		if(Reticula)Reticula.GetComponent<AudioSource>().mute = true;
		Hija.Pause();
	}

	public void Resume()
	{
		if(Reticula)Reticula.GetComponent<AudioSource>().mute = false;
		Hija.Resume();
	}

	public void reloadTableBounds()
	{
		boundTableX = GameObject.Find("CollisionPlane/TriggerTable").GetComponent<Collider>().bounds.max.x;
	}
	
	public void refreshGameState()
	{
		// Sends the current Estado, turno and saque so the other client can match its state.
		netSync.SendGameState(Control.Estado, Control.turno, Control.saque);
	}

	public bool getIsServe()
	{
		return isServe;
	}
	//Cuando va hacia la izquierda - X
	//Cuando va hacia la derecha + X
	public bool isFocusShot()
	{
		// A focus shot travels at least 1.6 sideways and lands between 0.65 and 1.4 from the
		// center on either side. Contact x −0.7 ending at 0.95 with posXFocus 0.9 qualifies.
		float posToEnd = Mathf.Abs((posAtImpact.x) - endPosX());
		return posToEnd >= isFocusRange && 
		((posXFocus > 0.65f && posXFocus < 1.4f) || 
		(posXFocus < -0.65f && posXFocus > -1.4f));
	}

	private void SuperSpinShot(Vector3[] ruta)
	{
		debugmostrar.mostrar("Super mega ultra spinnnnnnnnnnnnnnnnn, que esta bugeado");
		int puntosDisponibles = ruta.Length + 1;
		int puntosInter = (cantWaypoint - puntosDisponibles) / ruta.Length;
		int q = 0;
		
		float XSteep;
		float ZSteep;
		
		Vector3 Align;
		Align = new Vector3();
		Vector3 Aligm;
		Aligm = new Vector3();
		
		for (int i = 0;i < ruta.Length - 1; i++)
		{
			waypoints[q] = ruta[i];
			q++;
			Align = ruta[i];
			Aligm = ruta[i + 1];
			XSteep = (Aligm.x - Align.x)/(puntosInter + 1);
			ZSteep = (Aligm.z - Align.z)/(puntosInter + 1);
			debugmostrar.mostrar("XSteep ="+ XSteep);
			for (int j = 1;j < puntosInter+1; j++)
			{
				waypoints[q] = new Vector3(XSteep * j + Align.x , Align.y , ZSteep * j + Align.z);
				q++;
			}
		}
		waypoints[q] = ruta[ruta.Length - 1];
		q++;
		Aligm = ruta[ruta.Length - 1];
		Align = ruta[ruta.Length - 2];
		//checa por x = 0
		float limit;
		if(!Mathf.Approximately(Aligm.x - Align.x, 0f)){
			limit = (Aligm.y - Align.y)/(Aligm.x - Align.x) * 4 * dir;	
			limit = Mathf.Clamp(limit, -boundTableX, boundTableX);
		}else{
			if(Aligm.x > 0){
				limit = boundTableX;
			}else if(Aligm.x < 0){
				limit = -boundTableX;
			}else{
				limit = 0f;
			}
		}
		
		Vector3 Final = new Vector3(limit, Align.y, 4 * dir);
		
		XSteep = (Final.x - Aligm.x)/(puntosInter + 1);
		ZSteep = (Final.z - Aligm.z)/(puntosInter + 1);
		
		int j2 = 1;
		for (int i = q; i < cantWaypoint;i++)
		{
			waypoints[q] = new Vector3(XSteep * j2 + Aligm.x , Align.y , ZSteep * j2 + Aligm.z);
			q++;
			j2++;
		}
		
		path = new Vector3[q];
		
		for (int i = 0; i != q; i++)
		{
			path[i] = waypoints[i];
		}
		
		data.Remove("path");
		data.Add("path", path);
		
		pointsOfPath = q;
		
		data.Remove("time");
		data.Add("time", (q * timeDiv * myTimeScale));
		
		iTween.PutOnPath(GameObject.Find("Ball"), waypoints, 0);
		
		isMoving = true;
		
		if (transform.position.z > 0)
		{
			getInfo = true;
		}
		
		if (isServe == true && Control.Estado == 3)
		{
			isServe = false;
		}
		
		if (Control.Estado == 1)
		{
			Control.Estado = 3;
			isServe = true;
		}
		if (Control.Estado == 2)
		{
			Control.Estado = 3;
			isServe = true;
		}
	}
	
	public void showDebugWaypoint()
	{
		showDebugLine = true;
	}

	public bool GetAnimateInNetPass()
	{
		return animateInNetPass;
	}

	public void SetAnimateInNetPass(bool state)
	{
		animateInNetPass = state;
	}

	public void SetTriggerNetAnimation(bool state)
	{
		triggerNetAnimation = state;
	}

	public bool GetTriggerNetAnimation()
	{
		return triggerNetAnimation;
	}

	public void setMoveBallOnServe(bool state)
	{
		moveBallOnServe = state;
	}

	private float getTurboTimeScale(float rawTimeScale)
	{
		// Turbo scales durations by 1 − TurboModeValue (1.5 becomes 1.2). Slow mode on turno 1
		// scales them by 1 + SlowModeValue (1.5 becomes 1.95). Turbo takes precedence when both
		// are on.
		if (usingTurboMode == true)
		{
			float addValue = Mathf.Clamp01(1f - TurboModeValue);
			return rawTimeScale * addValue;
		}
		else if (usingSlowMode == true && Control.turno == 1)
		{
			return rawTimeScale * (1f + SlowModeValue);
		}
		else
		{
			return rawTimeScale;
		}	
	}

	//PADDLE POWERS
	public bool calculateNetPassChances()
	{
		// With NETPASS_CHANCE 0.25 about one call in four arms a net pass; the result also
		// replaces any earlier value set by setNextShotNetPass.
		if (Random.value < NETPASS_CHANCE)
		{
			isNextShotNetPass = true;
		}
		else
		{
			isNextShotNetPass = false;
		}
		
		return isNextShotNetPass;
	}

	public void setNextShotNetPass(bool value)
	{
		isNextShotNetPass = value;
	}

	public void activatePadAbility(PaddleAbility ability)
	{
		// Stealth acts immediately. Deflection and teleport are only stored and are read later by
		// TargetShot and the spin controls, which reset them to none once used or missed.
		padAbilityShot = ability;
		if (padAbilityShot == PaddleAbility.stealth)
		{
			activateStealthShot();
		}
	}
	
	public void activateTeleportShot()
	{
		StartCoroutine("teleportShot");
	}

	private IEnumerator teleportShot()
	{
		((MeshRenderer)GetComponent<MeshRenderer>()).enabled = false;
		GetComponent<TrailRenderer>().time = 0;
		BallShadow.GetComponent<Renderer>().enabled = false;
		((Renderer)SpinMarker.GetComponent<Renderer>()).enabled = false;
		((Collider)Hija.gameObject.GetComponent<Collider>()).enabled = false;

		yield return new WaitForSeconds(0.04f);
		iTween.Pause(gameObject, "MoveTo");
		yield return new WaitForSeconds(teleportTime);
		iTween.Resume(gameObject, "MoveTo");

		
		((MeshRenderer)GetComponent<MeshRenderer>()).enabled = true;
		GetComponent<TrailRenderer>().time = 0.2f;
		BallShadow.GetComponent<Renderer>().enabled = true;
		((Renderer)SpinMarker.GetComponent<Renderer>()).enabled = true;
		if (padAbilityShot == PaddleAbility.teleport)
		{
			padAbilityShot = PaddleAbility.none;
		}
		yield return new WaitForSeconds(0.1f);
		((Collider)Hija.gameObject.GetComponent<Collider>()).enabled = true;
	}

	private void activatePortals(Vector3 inPos, Vector3 outPos)
	{
		// PortalFX receives entry and exit positions before SetPortals, so both points are stored
		// before the portals are placed.
		GameObject.Find("PortalFX").SendMessage("PortalEnter", inPos);	
		GameObject.Find("PortalFX").SendMessage("PortalExit", outPos);
		
		GameObject.Find("PortalFX").SendMessage("SetPortals");
	}
	
	private void activateStealthShot()
	{
		// Hides the ball mesh and trail and plays the clone script's puff effect at the ball.
		// currentShotType is set so other scripts can tell the shot is stealth.
		GetComponent<MeshRenderer>().enabled = false;
		GetComponent<TrailRenderer>().enabled = false;
		
		MultiBallFX myFX = myClone.GetComponent<BallCloneScript>().multiBallFX;
		myFX.puffIn.transform.position = transform.position;
		myFX.puffIn.SetActiveRecursively(true);

		currentShotType = ShotTypes.stealth;
		
		BallPuffSound();
	}
	
	public void deactivateStealthShot()
	{
		// Fades the ball back in over 0.1 s, shows the outgoing puff, and clears padAbilityShot so
		// the stealth effect ends with this call.
		TweenAlpha.Begin(gameObject, 0.1f, 1f);
		GetComponent<MeshRenderer>().enabled = true;
		GetComponent<TrailRenderer>().enabled = true;
		
		MultiBallFX myFX = myClone.GetComponent<BallCloneScript>().multiBallFX;
		myFX.puff1.transform.position = transform.position;
		myFX.puffOut.SetActiveRecursively(true);
		
		myFX.puff2.SetActive(false);
		myFX.puffIn.SetActiveRecursively(false);
		myFX.StartCoroutine("DesactivarPuffOut");
		padAbilityShot = PaddleAbility.none;
		
		BallPuffSound();
	}
	
	public void ActivateDeflectFX()
	{
		// Clearing the ability here means deflection only affects the path already built.
		padAbilityShot = PaddleAbility.none;
		GameObject.Find("DeflectFX").SendMessage("ActivateRings", transform.position);
	}

	private void ReportAchievementAndroid(string achievementName)
	{
		// Reports only when the achievement component was found in Start.
		if (gpAchievements)
		{
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	private void CheckAchievementCompletion()
	{
		// Read once in Start, so completion reached during this session is not seen by the
		// Uploaded flags until the next Start.
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		Uploadedsenseimissed = gpAchievements.CheckAchievementCompletionProgress("senseimissed");
		Uploadedthechosenone = gpAchievements.CheckAchievementCompletionProgress("thechosenone");
		thechosenone = 0;
	}
	
	#region SuperSpinCharge
	private void ActivateSuperSmashCharge()
	{
		// The charge effect is placed at the ball once when activated and does not follow it
		// afterwards.
		superSmashCharge.SetActiveRecursively(true);
		superSmashCharge.transform.position = transform.position;
	}
	
	private void DeactivateSuperSmashCharge()
	{
		superSmashCharge.SetActiveRecursively(false);
	}
	
	private void InitializeSuperSmashCharge()
	{
		superSmashCharge = GameObject.Find("SuperSmashCharge");
	}
	#endregion
	#region SoundEffects
	private void SuperSmashChargeSound()
	{
		// Sound clips are prefabs loaded from Resources and instantiated per play. The smash
		// sounds stay silent while canBallSoundEffectsBePlayed is false, which covers the
		// Initialize warm-up and the 0.35 s smash hold.
		if (canBallSoundEffectsBePlayed)
		{
			GameObject superSmashCharge = (GameObject)Instantiate (Resources.Load ("Sound/SuperSmashChargeClip", typeof(GameObject)));
		}
	}
	private void SuperSmashSentSound()
	{
		if (canBallSoundEffectsBePlayed)
		{
			GameObject superSmashSent = (GameObject)Instantiate (Resources.Load ("Sound/SuperSmashSentClip", typeof(GameObject)));
			if (currentgame == GameType.tutorial)
			{
				superSmashSent.GetComponent<AudioSource> ().volume = 1f;
			}
		}
	}

	private void SuperSmashReceivedSound()
	{
		if (canBallSoundEffectsBePlayed)
		{
			GameObject superSmashReceived = (GameObject)Instantiate (Resources.Load ("Sound/SuperSmashReceivedClip", typeof(GameObject)));
		}
	}

	private void LobShotSound(){
		GameObject lobShot= (GameObject)Instantiate(Resources.Load("Sound/LobShotClip", typeof(GameObject)));
	}

	private void PlayBombActiveSound(){
		GameObject bombArmed= (GameObject)Instantiate(Resources.Load("Sound/BombArmedClip", typeof(GameObject)));
	}

	private void BallPuffSound()
	{
		GameObject ballPuff = (GameObject)Instantiate (Resources.Load ("Sound/PuffClip", typeof(GameObject)));

	}
	
	private void UltraSmashHitSound()
	{
		// The ultra smash sounds are looked up by name first, so only one instance of each plays
		// at a time.
		if(!GameObject.Find ("UltraSmashHitClip"))
		{
			GameObject ultraSmashHit = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashHitClip", typeof(GameObject)));
			ultraSmashHit.name = "UltraSmashHitClip";
		}
	}
	private void UltraSmashReceiveSound()
	{
		if(!GameObject.Find ("UltraSmashReceiveClip"))
		{
			GameObject ultraSmashReceive = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashReceiveClip", typeof(GameObject)));
			ultraSmashReceive.name = "UltraSmashReceiveClip";
		}
	}
	private void UltraSmashPitchSound()
	{
		if(!GameObject.Find ("UltraSmashPitchClip"))
		{
			GameObject ultraSmashPitch = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashPitchClip", typeof(GameObject)));
			ultraSmashPitch.name = "UltraSmashPitchClip";
		}
	}
	private void UltraSmashWinSound()
	{
		if(!GameObject.Find ("UltraSmashWinClip"))
		{
			GameObject ultraSmashWin = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashWinClip", typeof(GameObject)));
			ultraSmashWin.name = "UltraSmashWinClip";
		}
	}
	private void UltraSmashLoseSound()
	{
		if(!GameObject.Find("UltraSmashLoseClip"))
		{
			GameObject ultraSmashLose = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashLoseClip", typeof(GameObject)));
			ultraSmashLose.name = "UltraSmashLoseClip";
		}
	}
	#endregion
	
	private void ActivateSuperSmashParticles(bool activateParticle)
	{
		// Starts or stops every particle system under FireTrail/Voltea together, so the smash
		// particles turn on and off as one.
		Transform psTransform = transform.FindChild("FireTrail/Voltea");
		ParticleSystem [] psList;
		
		psList = psTransform.GetComponentsInChildren<ParticleSystem>();
		
		if(activateParticle == true)
		{
			foreach(ParticleSystem particleSystem in psList)
			{
				particleSystem.Play();
			}
		}
		else
		{
			foreach(ParticleSystem particleSystem in psList)
			{
				particleSystem.Stop();
			}
		}
	}
	
}
