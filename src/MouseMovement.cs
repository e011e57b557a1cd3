/*
 * Reads mouse or touch input every frame, projects it by raycast onto layer 9 to place the paddle
 * at a fixed height, and keeps the last ten screen positions of the input point as a swipe
 * history. When the paddle trigger meets the object named "Hija" on this player's turn,
 * OnTriggerEnter picks one shot kind from the pending flags. It then uses calcularFuerza to turn
 * the history into strength, spin and lob, fires through `pelota`, grants focus and energy, and
 * flips the turn on `Control`. After each hit, FixedUpdate runs a short window that turns sideways
 * paddle travel into side spin, and it checks for speed-demon swipes every eleventh tick. Update
 * also drives the super campeones tap sequence and its camera effects. The flags postXForce,
 * postSpinHit, hitFlag, paddleOnGame and finishStroke carry state between these methods, so the
 * order in which they set and clear those flags matters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MouseMovement : MonoBehaviour
{
	/// <summary>
	/// Compared against Random.value on a focus return to decide whether the equipped deflection,
	/// stealth or teleport ability fires. At 1.0 every roll passes, because Random.value never
	/// exceeds 1. Start lowers it to 0.5 when this player's equipped ability is deflection.
	/// </summary>
	private float PADDLE_ABILITY_CHANCE = 1.0f;
	private GameObject player; //player es el pim
	private GameObject Hijo; //hijo es el paddle (player = padre)
	////BOOLEANOS
	private int STEPS_TO_FIRST_SPIN_CALCULATION = 4;
	/// <summary>
	/// Both counts are FixedUpdate ticks of the post-hit window. At the first count a provisional
	/// side spin is sent to `pelota`; at the second the final spin is sent and the window closes.
	/// Start raises them to 6 and 12 when the device reports 256 MB or less of graphics memory.
	/// </summary>
	private int STEPS_TO_SECOND_SPIN_CALCULATION = 8;
	/// <summary>
	/// One shared result reused by all three raycast methods; each Physics.Raycast call overwrites
	/// it, including the re-casts inside the back-face loops.
	/// </summary>
	private RaycastHit hit;//el raycast
	public GameObject fireHit;
	public GameObject bomb;

	//PLATAFORMAS
	private RuntimePlatform windowsEditor;
	/// <summary>
	/// These are filled in Start from RuntimePlatform and compared with Application.platform in
	/// Update and FixedUpdate to choose between the touch path and the mouse path.
	/// </summary>
	private RuntimePlatform windowsPlayer;
	private RuntimePlatform android;
	private RuntimePlatform webplayer;
	private RuntimePlatform webplayerosx;
	private RuntimePlatform ios;
	private RuntimePlatform osxEditor;
	private RuntimePlatform osxPlayer;
	////////////////
	public bool isEnabledMove = true;
	/// <summary>
	/// Cleared on this player's first serve hit. Only that hit can play the store button's "sale"
	/// tween in survival or tournament.
	/// </summary>
	public bool isFirstShot = true;
	public BallMovWithWaypoint pelota; //instancio todos los otros scripts que uso
	public BallChild pelotaHija;
	/// <summary>
	/// Where the paddle is parked while no input holds it, and the baseline for the speed-demon
	/// distance; FixedUpdate refreshes it at the end of every history cycle.
	/// </summary>
	public Vector3 lastPaddlePos;
	/// <summary>
	/// Its turno value (1 or 2) and Estado value gate every hit path. In OnTriggerEnter, Estado 1
	/// or 2 is read as a serve for player 1 or player 2, and Estado 3 as a rally return.
	/// </summary>
	public Estados Control;
	public GameState gState;
	public PuntosScript puntosScript;
	public PuntosSurvival puntosSurvival;
	/// <summary>
	/// Checked in OnTriggerEnter while multiball is active; its BallCloneScript decides whether a
	/// touched clone counts as the real "Hija" collider.
	/// </summary>
	public GameObject ballClone;
	public GameObject MainCam;
	private GameObject SplitScreenP2Cam;
	private GameObject MainCamera2;
	/// <summary>
	/// Plays the hit shock for the strength recibe.z after every serve and return.
	/// </summary>
	private HitShocks Efectos;

	/// <summary>
	/// Camera found under MainCam in Start; every ScreenPointToRay for the paddle uses it.
	/// </summary>
	private Camera viewCam;
	/// <summary>
	/// Tap prompts for the super campeones sequence. In split mode there is one prompt per player,
	/// taken from children of `pelotaHija`.
	/// </summary>
	private GameObject TapUI;
	private GameObject TapUI2;
	private PlayerState playerState; //script para poder leer las stats del paddle
	private PlayerState playerState2;
	private TournamentUI tournamentUI;
	public AudioClip hitHard;
	public AudioClip hitMiss;
	public AudioClip hitMid;
	public AudioClip hitSoft;
	public AudioClip hitSmash;
	public AudioClip Obs;
	public AudioClip NearBall;
	/// <summary>
	/// Seconds since the last tap during the super campeones sequence; Update resets it on each
	/// press and compares it with minSuperCampeonesHitRate.
	/// </summary>
	private float lastSuperCampeonesHit = 0;
	/// <summary>
	/// Grace time at the start of the super campeones sequence; taps are not checked until it
	/// exceeds 0.8 seconds.
	/// </summary>
	private float deathTimeSuperCampeones = 0;
	private bool hitFlag = false; //si se activa es porque ya se colisiono (hit)
	/// <summary>
	/// Set once a speed-demon bonus has been granted so the next history cycles do not grant it
	/// again for the same stroke; resetTurn clears it.
	/// </summary>
	private bool finishStroke = false;
	/// <summary>
	/// True while the primary button or, in split mode, this player's finger is down. The hit
	/// checks, the near-ball sound and the parking of the paddle all depend on it.
	/// </summary>
	private bool paddleOnGame = false;
	private bool isPlayer2;
	private bool isNearBall;
	/// <summary>
	/// Cleared on every serve hit and set again in Update when Control.Estado is 4 or 5.
	/// </summary>
	private bool isPaddleReset = true;
	/// <summary>
	/// Set by setFireShot and setIceShot; each is consumed by the next serve or return that reaches
	/// its branch.
	/// </summary>
	private bool isFireShot = false;
	private bool isIceShot = false;
	private bool isSuperSmashShot = false;
	private bool isSuperPower = false;
	/// <summary>
	/// Opens the side-spin window after a hit. FixedUpdate counts cantStepsX while it is true and
	/// the opponent holds the turn, and clears it when the second spin calculation ends.
	/// </summary>
	private bool postXForce = false;
	/// <summary>
	/// False from a hit until the older spin branch in FixedUpdate has run its eight steps. Start
	/// sets it true so that branch stays idle before the first hit.
	/// </summary>
	private bool postSpinHit;
	public bool isPaused = false;
	/// <summary>
	/// While true, PlayerPos presses do not switch the paddle collider on; tutorial mode starts
	/// with it set.
	/// </summary>
	private bool disableCollider = false;
	public bool isMultiball = false;
	//////////

	/////BEST HIT///
	public int pf1 = 9;
	/// <summary>
	/// pf1 and pf2 are touch indices that FingerManager assigns to this player in split mode; 9
	/// means no touch was found.
	/// </summary>
	public int pf2 = 9;
	/// <summary>
	/// Static so it can size pointForHitZ in a field initializer; every history loop runs to this
	/// length.
	/// </summary>
	static int cantExamples = 10;
	/// <summary>
	/// Screen positions of the input point, newest at index 0. agregarPos shifts it once per
	/// FixedUpdate, so it covers the last ten physics ticks.
	/// </summary>
	Vector2[] pointForHitZ = new Vector2[cantExamples];

	///
	public bool inputOnUI = false;
	public bool inputOnStage = false;
	/// <summary>
	/// Counts hits while the big paddle is active; OnTriggerEnter ends the power when the count
	/// equals maxRallyBigPaddle and then resets it.
	/// </summary>
	public int rallyBigPaddle = 0;
	/// <summary>
	/// Start sets 5 for energy skill level 1 outside survival, and 15 for level 2 or in survival;
	/// any other level keeps this default.
	/// </summary>
	private int maxRallyBigPaddle = 15;
	/// <summary>
	/// Edge detector for split input: SplitPlayerPos acts only when pf1 changes between no touch
	/// and a touch.
	/// </summary>
	private bool isPlayerTouching = false;
	private PaddleVisibility paddle;
	private TrailRenderer paddleTrail;

	//VARIABLES DEL SWING
	public float paddleHeight = 1.15f;
	public int power; //valor estrella del paddle
	public int spin; //valor spin del paddle
	public int focus; //valor focus del paddle
	public int size; //valor size del paddle
	
	private float focusPerHit; //cuanto aumenta el focus por cada tiro
	private float energyPerHit; //cuanto aumenta el poder por cada tiro

	/// <summary>
	/// Filled from GameData.ReturnPaddleData; PaddleAttributes reads the power, spin, focus and
	/// size entries from it.
	/// </summary>
	private Hashtable paddleStatus;
	/// <summary>
	/// Set to none on each return and to the ability that fired on a focus shot; it is sent with
	/// HitBall in online matches.
	/// </summary>
	private PaddleAbility currentPadAbility = 0;
	private float fuerzaAcum = 0f; //esta variable lleva acumulado el valor de la fuerza del tiro
	private float hitForceValue = 0;
	/// <summary>
	/// Counts steps for the older spin branch in FixedUpdate; press handling and calcularFuerza
	/// reset it to 1, and that branch acts when it reaches 8.
	/// </summary>
	private int cantSteps = 1;
	/// <summary>
	/// Post-hit window counter; calcularFuerza resets it to 1, so with thresholds 4 and 8 the spin
	/// calculations land on the third and seventh FixedUpdate after the hit.
	/// </summary>
	private int cantStepsX = 1;
	private float fuerzaAcumX = 0f; //esta variable lleva acumulado el valor de la fuerza del tiro en X	
	private float fuerzaTiroZ = 0; //este da el valor del hit
	/// <summary>
	/// Distance in world units the paddle moved over one history cycle; calcularSpeed subtracts the
	/// speed-demon threshold from it.
	/// </summary>
	private float calculoDirZ = 0;
	private float posAtImpactX = 0; //la posicion en X en la cual pego (lo pongo a 0 o caso contrario mouvement y superspin se llevan bien)
	private float finalposAtImpactX = 0;
	public float SensibilidadX = 1.5f; //esta sensibilidad es para el spin
	private int posCount = 0;
	private Vector3 spinPrevPos;
	private Vector3 hitPrevPos;
	private Vector3 prevPos;
	private Vector3 pisoX, pisoZ; //esto lo uso para spin
	private Vector3 ActualPos; //esto lo uso para spin (anda mal, reiniciar para cada tiro)
	/// <summary>
	/// Screen pixel position of the input point (mouse, first touch, two-touch midpoint or pf1
	/// touch), pushed into the history each FixedUpdate.
	/// </summary>
	private Vector2 LastTouchPos;
	/// <summary>
	/// Sign of the sideways paddle travel at the first spin calculation: -1 to the left of the
	/// impact point, 1 otherwise.
	/// </summary>
	private int dirX;
	/// <summary>
	/// Longest allowed gap between super campeones taps; Update sets it to 0.3 during the grace
	/// period.
	/// </summary>
	private float minSuperCampeonesHitRate = 0.25f;
	private float maxTimeForSuperCampeonesHit = 0.25f;
	
	/// <summary>
	/// Z size of the paddle's box collider, chosen from the size stat.
	/// </summary>
	float paddleBoxSizeZ;
	public GameType currentGame;
	
	/// <summary>
	/// Bounds for the forward strength recibe.z; calcularFuerza sets them from the power stat
	/// before mapping the swipe.
	/// </summary>
	private float minLimit = 2.3f;
	private float maxLimit = 2.5f;
	
	/// <summary>
	/// Loaded in Start from the stored key "sensi" with default 1.5, and multiplied into every
	/// side-spin value and into recibe.x.
	/// </summary>
	public float UserSensitivity;
	
	/// <summary>
	/// Marks that the boosted spin has been used; CheckPaddleStats then restores the normal spin
	/// stat.
	/// </summary>
	private bool spinned = false;

	/// <summary>
	/// True while this player is in the super campeones tap sequence. Input handling and shot
	/// generation are skipped while it holds.
	/// </summary>
	public bool hittingsupercampeones = false;
	/// <summary>
	/// Set when a tap gap is missed, so the exit step skips the success shake.
	/// </summary>
	private bool perdisteSuperCampeones = false;
	/// <summary>
	/// Only set at its declaration, so powerMouse reacts to any non-zero wheel axis.
	/// </summary>
	private float previousWheelValue = 0;
	/// <summary>
	/// Ensures the entry camera punch and shake run once per super campeones sequence; the exit
	/// step clears it.
	/// </summary>
	private bool calledShakeAnimation = false;
	private bool calledShakeAnimation2 = false;
	
	//PADDLE SHOW ABILITIES
	public bool allowBigPad = false;
	/// <summary>
	/// The three flags and two values below are exposed through getters and setters so other
	/// scripts can read and clear the bonus state of the last hit.
	/// </summary>
	private bool smashBonusHit = false;
	private bool speedDemonHit = false;
	private bool spinHit = false;
	private float speedDemonHitValue = 0.0f;
	public float spinHitValue = 0.0f;
	private int shotType = 0; //1 = disparo normal, 2 = lob, 3 = super smash, 4 = super smash perdido, 5 = multibola, 6 = multibola perdida, 7 = superspinner
	private bool tutorialPanelActivated;
	private bool tutorialSpinPanelActivated;
	/// <summary>
	/// Normal power and spin stats saved before a temporary boost and put back by the restore
	/// methods.
	/// </summary>
	private int defaultPower;
	private int defaultSpin;
	/// <summary>
	/// Mark which temporary stat boost is active so CheckPaddleStats applies and restores each one
	/// once.
	/// </summary>
	private bool changedPowerSpin = false;
	private bool changedPower = false;
	private bool changedSpin = false;
	private bool changedSize = false;
	public StageScript Stage;
	BonusUI bonus;
	/// <summary>
	/// Paddle position at the moment of a rally return; puntoAlFinal is its position at the second
	/// spin calculation.
	/// </summary>
	public Vector3 puntoAlImpacto;
	public Vector3 puntoAlFinal;

	
	/// <summary>
	/// Pinch thresholds measured between normalized touch positions, that is unit vectors from the
	/// screen's lower-left corner. Touches at pixels (100,100) and (300,100) normalize to about
	/// (0.707,0.707) and (0.949,0.316), which are 0.46 apart.
	/// </summary>
	private float minFingerPaddleDistance = 0.1f;
	private float maxFingerPaddleDistance = 0.6f;
	private float maxFingerSuperSmashDistance = 0.5f;
	/// <summary>
	/// Scales the change in finger distance per frame into fingerSpeed; a pinch-out counts when
	/// fingerSpeed exceeds 0.5.
	/// </summary>
	private float fingerSensitivity = 850.0f;
	/// <summary>
	/// Marks that a two-finger gesture is in progress, so the first frame only records
	/// startFingerDistance.
	/// </summary>
	private bool twoTouches = false;
	/// <summary>
	/// Latches once a fast enough pinch-out is seen, and stays set until fewer than two fingers
	/// remain.
	/// </summary>
	private bool paddlingDistance = false;
	/// <summary>
	/// Finger distance of the previous frame; each frame overwrites it, so the difference is a
	/// per-frame change.
	/// </summary>
	private float startFingerDistance = 0;
	
	/// <summary>
	/// Paddle position at Start; ResetPaddlePosition parks the paddle there.
	/// </summary>
	private Vector3 defaultPaddlePosition;
	
	/// <summary>
	/// Average movement per history sample as a fraction of the screen, written by
	/// calcularSumaDist. Small vertical with large horizontal movement means spin; small horizontal
	/// with large vertical movement may mean a lob.
	/// </summary>
	public float SpinDistAcumY;
	public float SpinDistAcumX;
	/// <summary>
	/// Multiplies the swipe length in the older strength formula; Start sets 3.8 on devices.
	/// </summary>
	private float MultiFuerzaZ = 2.5f;
	/// <summary>
	/// Scale and limit for recibe.x in the older path, where the side force is derived from
	/// fuerzaAcumX.
	/// </summary>
	public float MultiFuerzaX = 200f;
	public float LimiteX = 20f;
	/// <summary>
	/// In the older path a scaled swipe below this gives zero strength.
	/// </summary>
	private float minZ = 0.2f;
	/// <summary>
	/// True selects the history-based strength, spin and lob logic in calcularFuerza and the spin
	/// hand-off in FixedUpdate.
	/// </summary>
	private bool newControlImplent = true;

	private GameCenterConnection gamecenterconnection;

	//Achievement
	private GooglePlayAchievments gpAchievements;
	/// <summary>
	/// Completion state read from the achievement service in CheckAchievementCompletion; once true,
	/// the matching counter no longer reports.
	/// </summary>
	private bool Uploadedspeedgod;
	private bool Uploadedtablesmasher;
	private bool UploadedthewallAchievement;
	private bool Uploadedthehulk;
	private bool Uploadedtheflash;
	private bool Uploadedsuperspinner;
	private bool Uploadedgiant;
	private bool UploadedFireWithFire;
	/// <summary>
	/// Achievement progress counters, loaded from EncryptedPlayerPrefs in
	/// CheckAchievementCompletion and saved back in OnDisable.
	/// </summary>
	private int speedgod;
	private int tablesmasher;
	private int thewallAchievement;
	private int thehulk;
	private int theflash;
	private int superspinner;
	private int giant;

	/// <summary>
	/// Decided in calcularFuerza from the swipe shape. It inverts the side force and doubles the
	/// focus and energy gains of that hit.
	/// </summary>
	private bool isLobShot = false;
	
	/// <summary>
	/// Thresholds on SpinDistAcumY and SpinDistAcumX (fractions of the screen per sample) used by
	/// calcularFuerza to classify spin and lob swipes.
	/// </summary>
	public float maxDistToSpinY = 0.01f;
	public float minDistToSpinX = 0.007f;
	public float maxDistToLobX = 0.017f;
	public float minDistToLobY = 0.01f;
	public float maxInchToSpinZ = 0.19f;
	/// <summary>
	/// Base spin amount; calcularFuerza adds 0.5, 2 or 4 for spin stats 1, 2 or 3.
	/// </summary>
	private float spinBase = 8f;
	/// <summary>
	/// Both screen-based factors are set in Start from the physical screen height. Dir scales the
	/// side force sent to `pelota`.
	/// </summary>
	private float screenBasedSensitivityForce;
	/// <summary>
	/// The paddle must move more than this many world units within one history cycle to earn a
	/// speed-demon bonus.
	/// </summary>
	private float minDistToSpeedDemon = 3f;
	public float screenBasedSensitivityDir =1.0f;
	private float screenDpi;
	public float printeableSpeed = 0.0f;
	
	private float shootTime = 0.0f; //tiempo de disparo
	private float screenDimensions = 0; //dimensiones de la pantalla del cel
	private float screenSizeV = 0; //tamaño vertical de la pantalla del celu
	/// <summary>
	/// Result of pelota.calculateNetPassChances for mid-strength returns; it is sent with HitBall
	/// online and then cleared.
	/// </summary>
	private bool isNextShotNetPass = false;
	private MissionCenter missionCenter;
	private NetworkGrading netGrading;
	
	
	
	/// <summary>
	/// Counts consecutive weak returns; the fourth one in a row shows the "InGameTip_Harder" tip.
	/// </summary>
	private int hardTipCounter = 0;
	
	/// <summary>
	/// Started by name from Update when the super campeones sequence ends. After 0.05 seconds it
	/// punches the camera of the player whose side the ball is on along its local z axis. Because
	/// StartCoroutine uses the string, renaming this method breaks the call.
	/// </summary>
	private System.Collections.IEnumerator punchExitSuperCampeones()
	{
		// The short delay lets the iTween shakes started in the same Update begin before the punch
		// is layered on.
		yield return new WaitForSeconds(0.05f);
		// Player 1 punches only while the ball is at positive z, which is the same side test the
		// entry effects use.
		if(!isPlayer2)
		{
			if(pelota.transform.position.z  > 0f)
			{
				// Stops any running punch on MainCam first, so the new punch does not stack on the
				// entry punch.
				iTween.Stop(MainCam,"punch");
				GameObject superpelota = MainCam.transform.FindChild("Camera").gameObject;
				Hashtable args = new Hashtable();
	            args.Add("amount", new Vector3(0f,0f,1f));
	            args.Add("time", 1f);
		        args.Add("islocal", true);
		        args.Add("easetype","easeOutQuart");
	            iTween.PunchPosition(superpelota, args);
			}
		}
		// In split mode player 2 punches both of its cameras while the ball is at negative z.
		if(currentGame == GameType.split)
		{
			if(isPlayer2)
			{
				if(pelota.transform.position.z  < 0f)
				{
					iTween.Stop(MainCamera2,"punch");
							GameObject superpelota = MainCamera2.transform.FindChild("Camera2").gameObject;
							Hashtable args = new Hashtable();
							args.Add("amount", new Vector3(0f,0f,1f));
							args.Add("time", 1f);
							args.Add("islocal", true);
							args.Add("easetype","easeOutQuart");
							iTween.PunchPosition(superpelota, args);
							
							GameObject superpelota2 = SplitScreenP2Cam.transform.FindChild("EnviroCamera2").gameObject;
							Hashtable args2 = new Hashtable();
							args2.Add("amount", new Vector3(0f,0f,1f));
							args2.Add("time", 1f);
							args2.Add("islocal", true);
							args2.Add("easetype","easeOutQuart");
							iTween.PunchPosition(superpelota2, args2);
							
				}
			}
		}
	}
	
	/// <summary>
	/// Clearing the flag switches the collider back on only if input is on the stage; setting it
	/// leaves the collider's current state alone.
	/// </summary>
	public void setDisableCollider(bool value){
		disableCollider = value;
		if(!value && inputOnStage)
			GetComponent<Collider>().enabled=true;
	}

	/// <summary>
	/// Disables only the BoxCollider; PlayerPos and the split input switch the collider back on
	/// when a new press starts.
	/// </summary>
	public void deactivateCollider(){
		GetComponent<BoxCollider> ().enabled = false;
	}
	
	/// <summary>
	/// Same value as GetSpinHitValue.
	/// </summary>
	public float getSpinHitValue(){
		return spinHitValue;
	}
	
	/// <summary>
	/// Whether the last classified swipe was a lob; calcularFuerza sets it and the shot branches
	/// clear it.
	/// </summary>
	public bool getLobShot(){
		return isLobShot;
	}
	
	public float getMZ(){
		return 0f;
	}

	/// <summary>
	/// Saves the counters under the same keys CheckAchievementCompletion reads, so progress carries
	/// over between sessions even when the editor skipped loading.
	/// </summary>
	private void OnDisable()
	{
		EncryptedPlayerPrefs.SetInt ("speedgod", speedgod);
		EncryptedPlayerPrefs.SetInt ("tablesmasher", tablesmasher);
		EncryptedPlayerPrefs.SetInt ("thewallAchievement", thewallAchievement);
		EncryptedPlayerPrefs.SetInt ("thehulk", thehulk);
		EncryptedPlayerPrefs.SetInt ("theflash", theflash);
		EncryptedPlayerPrefs.SetInt ("superspinner", superspinner);
		EncryptedPlayerPrefs.SetInt ("giant", giant);
	}
	
	void Awake() //aca agarro el valor del gametype
	{
		// The stored integer is cast straight to GameType. Awake runs before Start, so every mode
		// branch in Start sees this value.
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
	}
	
	// Use this for initialization
	void Start () {
		// Screen diagonal in pixels, for example about 2203 on 1920 by 1080; calcularSumaDist
		// divides the swipe length by it so strength does not depend on resolution.
		screenDimensions = Mathf.Sqrt (Mathf.Pow (Screen.width, 2) + Mathf.Pow (Screen.height, 2));
		// The editor has no physical size, so it uses unit DPI and treats the pixel height as the
		// vertical size, which lands in the largest bucket settings.
		if(Application.isEditor)
		{
			// Slightly stronger side-force scale for editor testing.
			screenBasedSensitivityDir = 0.9f;
			screenDpi = 1.0f; //dpi de mi desktop =1;
			screenSizeV = Screen.height;
		}
		else
		{
			// Physical screen height in inches selects the side-force scale and the spin limit.
			// Under 2.3, under 3.5, under 5, and 5 or more form four buckets with maxInchToSpinZ
			// 0.19, 0.22, 0.35 and 0.45.
			ScreenResCalculator scr = new ScreenResCalculator();
			screenSizeV = scr.getVerticalInch();
			if(screenSizeV < 2.3f)// chico
			{
				screenBasedSensitivityDir = 0.8f;
				maxInchToSpinZ = 0.19f;
				MultiFuerzaZ = 3.8f;
				
			}
			else if(screenSizeV < 3.5f)
			{
				screenBasedSensitivityDir = 0.8f;
				maxInchToSpinZ = 0.22f;
				MultiFuerzaZ = 3.8f;
			}
			else if(screenSizeV <5.0f)
			{
				screenBasedSensitivityDir = 0.8f;
				maxInchToSpinZ = 0.35f;
				MultiFuerzaZ = 3.8f;
			}
			else // grande
			{
				screenBasedSensitivityDir = 0.96f;
				maxInchToSpinZ = 0.45f;
				MultiFuerzaZ = 3.8f;
			}
			// The DPI is stored here; none of the methods below read it.
			screenDpi = scr.getScreenDpi();

			// Weaker GPUs get a longer spin window, so the spin is measured over more FixedUpdate
			// ticks.
			if(SystemInfo.graphicsMemorySize <= 256)
			{
				STEPS_TO_FIRST_SPIN_CALCULATION = 6;
				STEPS_TO_SECOND_SPIN_CALCULATION = 12;
			}
		}
		//ACHIEVEMENT///
		if(!Application.isEditor)
			CheckAchievementCompletion ();
		
		//cache de sensi restante

		UserSensitivity = EncryptedPlayerPrefs.GetFloat ("sensi",1.5f);

		
		
		// The child named "Paddle" carries the visibility script, the audio source for the
		// near-ball sound, and the big-paddle and super-smash collider control.
		Hijo = transform.FindChild("Paddle").gameObject; //el hijo es el paddle
		paddle = Hijo.GetComponent<PaddleVisibility>();
		player = gameObject;
		// Trail for the paddle motion; ResetPaddlePosition toggles it.
		paddleTrail = player.transform.FindChild("PaddleTrail").GetComponent<TrailRenderer>();
		///
		fireHit = GameObject.Find("FireHit");
		viewCam = MainCam.GetComponentInChildren<Camera>();
		// Read from PlayerState, so the same script serves both players; it decides sides, turn
		// numbers and which cameras shake.
		isPlayer2 = gameObject.GetComponent<PlayerState>().isPlayer2;
		
		// Keeps the older spin branch in FixedUpdate idle until OnTriggerEnter clears the flag on
		// a hit.
		postSpinHit = true;
		///
		
		//influyo en losefectos y los puntos del gamestate con respecto a la camara
		bonus = gState.GetComponent<BonusUI>();
		/////
		
		setMultiball(false);
		
		// Fills the platform fields that Update compares with Application.platform.
		hit = new RaycastHit();
		windowsEditor = RuntimePlatform.WindowsEditor;
		windowsPlayer = RuntimePlatform.WindowsPlayer;
		android = RuntimePlatform.Android;
		webplayer = RuntimePlatform.WindowsWebPlayer;
		webplayerosx = RuntimePlatform.OSXWebPlayer;
		ios = RuntimePlatform.IPhonePlayer;
		osxEditor = RuntimePlatform.OSXEditor;
		osxPlayer = RuntimePlatform.OSXPlayer;
		
		Efectos = GameObject.Find("HitShocks").GetComponent<HitShocks>();
		
		// Starting point for prevPos; the spin window also updates it.
		prevPos = player.transform.position;
		tournamentUI = GameObject.Find("GameState").GetComponent<TournamentUI>();
		// This player's PlayerState supplies energy and skill levels; playerState2 is the other
		// side.
		playerState=(PlayerState)GetComponent("PlayerState"); //agarro el scrip del polluelo para poder usar las atributos de este
		// Survival has no opponent state. Split finds the other player by name for either side,
		// and other modes always use "Player2".
		if(currentGame != GameType.survival)
		{
			if(currentGame != GameType.split)
				playerState2 = GameObject.Find("Player2").GetComponent<PlayerState>();	
			if(currentGame == GameType.split)
			{
				// In split mode the paddle parks at its start position until input arrives.
				lastPaddlePos = player.transform.position;
				if(!isPlayer2)
					playerState2 = GameObject.Find("Player2").GetComponent<PlayerState>();	
				if(isPlayer2)
					playerState2 = GameObject.Find("Player1").GetComponent<PlayerState>();
				
				// The second split-screen cameras shake and punch for player 2 and for bombs.
				SplitScreenP2Cam= GameObject.Find("EnviroCamera2");
				MainCamera2 = GameObject.Find("Main Camera2");
			}
		}
		
		Stage = GameObject.Find("Stage").GetComponent<StageScript>();
		// PaddleAttributes sets the collider size from the paddle stats before
		// PaddleBoxInitialValues runs.
		PaddleAttributes(); //llamo a la funcion para setear los atributos del paddle
		paddle.PaddleBoxInitialValues();
		
		// The counter starts at zero so the first big paddle lasts the full maxRallyBigPaddle
		// hits.
		rallyBigPaddle =0;
		// Energy skill level 1 outside survival gives 5 hits of big paddle; level 2, or any level
		// in survival, gives 15.
		if(playerState.EnergySkillLvl == 1 && currentGame != GameType.survival)
			maxRallyBigPaddle = 5;
		else if(playerState.EnergySkillLvl == 2 || currentGame == GameType.survival)
			maxRallyBigPaddle = 15;
		
		// iOS screens 640 pixels high or less widen the pinch and super-smash thresholds and, in
		// PaddleAttributes, the collider.
		if(Application.platform == ios && Screen.height <= 640)
		{
			minFingerPaddleDistance *= 2.5f;
			maxFingerPaddleDistance = 1.0f;
			maxFingerSuperSmashDistance *=5.0f;
		}
		// Split mode has one tap prompt per player under `pelotaHija`; other modes share the
		// single "Tap" child.
		if(currentGame == GameType.split)
		{
			TapUI = pelotaHija.transform.FindChild("TapP1").gameObject;
			TapUI2 = pelotaHija.transform.FindChild("TapP2").gameObject;
		}
		else
		{
			TapUI = pelotaHija.transform.FindChild("Tap").gameObject;
		}
		//ppoder hit
		switch(focus)
		{
		// Focus gained per non-lob return, by focus stat: 3 gives 0.2, 0 gives 0.10, -3 gives
		// 0.05. Values outside -3..3 fall back to 0.10, and lobs add a fixed 0.3 instead.
		case 3:
			focusPerHit = 0.2f;
			break;
		case 2:
			focusPerHit = 0.165f;
			break;
		case 1:
			focusPerHit = 0.13f;
			break;
		case 0:
			focusPerHit = 0.10f;
			break;
		case -1:
			focusPerHit = 0.7f;
			break;
		case -2:
			focusPerHit = 0.35f;
			break;
		case -3:
			focusPerHit = 0.05f;
			break;
		default:
			focusPerHit =0.10f;
			break;
		}
		
		// Energy gained per return outside the tutorial, doubled for lobs; energyBoost raises it
		// to 0.08.
		energyPerHit = 0.04f;
		
		// Zero means no shot yet, and online HitBall reports on a serve are skipped while it stays
		// zero.
		shotType = 0;

		
		// Mode-specific helpers are looked up only in the modes that use them; the mission center
		// is only touched in survival paths.
		if(currentGame == GameType.survival)
			missionCenter = GameObject.Find("GameState").GetComponent<MissionCenter>();
		if(currentGame == GameType.onlinematch)
		{
			netGrading = gState.gameObject.GetComponent<NetworkGrading>();
			
		}
		// The tutorial keeps the paddle collider from being switched on by PlayerPos presses.
		if(currentGame == GameType.tutorial)
		{
			disableCollider = true;
		}

		// Each side checks only its own ability setting, so halving the chance applies to the
		// player whose ability is deflection.
		if( gState.P1PaddleAbility == PaddleAbility.deflection && !isPlayer2 )
		{
			PADDLE_ABILITY_CHANCE = .5f;
		}
		if( gState.P2PaddleAbility == PaddleAbility.deflection && isPlayer2 )
		{
			PADDLE_ABILITY_CHANCE = .5f;
		}
	}
	
	/// <summary>
	/// Runs at the physics rate. It records input history, checks speed-demon swipes once per
	/// history cycle, then runs one of two post-hit spin phases: the side-spin window while
	/// postXForce holds, otherwise the older eight-step spin phase.
	/// </summary>
	void FixedUpdate()
	{
		// Snapshot of the paddle position used by every measurement in this tick.
		ActualPos = transform.position;
		
		// Pushes the last known input position even when it has not changed, so a still finger
		// adds zero-length steps to the swipe.
		agregarPos(LastTouchPos);
		// posCount climbs from 0 to 10 and the block runs on the tick it equals 10, then resets,
		// so speed-demon checks happen every eleventh tick.
		if(posCount == cantExamples)
		{
			fuerzaAcum = 0;
			// Player 1 can earn the bonus only after its hit has passed the turn (turno 2) during
			// the rally state 3, and only once per stroke.
			if(!isPlayer2 && !finishStroke && Control.turno == 2 && Control.Estado == 3)
			{
				// The ball must be beyond z = -1.6 and `pelota` must report getInfo.
				if(!isPlayer2 && pelota.transform.position.z > -1.6f && pelota.getInfo)//esto es para P1
				{
					// hitFlag is set by OnTriggerEnter and cleared on release, so only a swipe
					// that is still held after a hit counts.
					if(paddleOnGame && hitFlag && !pelota.isOut)
					{
						// Straight-line distance since the start of the cycle: a paddle moved from
						// (0,1.15,0) to (4,1.15,1) gives about 4.12, which passes the 3-unit
						// threshold.
						calculoDirZ = Vector3.Distance(ActualPos,lastPaddlePos);


						// A spin hit, a power stat below 1, or tutorial mode disqualifies the
						// bonus.
						if(calculoDirZ > minDistToSpeedDemon && Control.turno == 2 && power >= 1 && spinHitValue == 0 && currentGame != GameType.tutorial)
						{
							// With calculoDirZ 4.12 this gives 1.12; the value is capped at 3.
							float sdValue = calcularSpeed();

							// During multiball the bonus is scored but not passed to the ball.
							if(!pelotaHija.getMultiBall())
							{
								pelota.generarSpeedDemon(sdValue,power);
							}

							if(puntosScript)
							{
								puntosScript.registrarSpeedDemon();
							}

							// Bonus UI appears outside survival; the speedgod counter advances
							// only in tournaments and reports while it is 100 or less.
							if(gState.GetCurrentGame() != GameType.survival)
							{
								bonus.bonusDemon();
								if(gState.GetCurrentGame() == GameType.tournament)
								{
									speedgod++;
									
									if(speedgod <= 100 && !Uploadedspeedgod)
									{
										ReportAchievementAndroid ("speedgod");
										
									}
								}
							}
							// Records the bonus for the getters and ends further checks for this
							// stroke.
							speedDemonHit = true;
							speedDemonHitValue = calcularSpeed();
							finishStroke = true;
						}
					}
					
				}                                                                                         
			}
			//ESTO ES PARA P2 Y CALCULO SUPER SPEED DEMON
			if(isPlayer2 && !finishStroke && Control.turno == 1 && Control.Estado == 3)
			{
				// Player 2 mirrors the check with the ball below z = 1.6. This side has no
				// tutorial exclusion and no achievement counter.
				if( pelota.transform.position.z < 1.6f && pelota.getInfo && paddleOnGame && hitFlag && !pelota.isOut)
				{
					
					// Same distance measure as player 1, from the cycle's baseline lastPaddlePos.
					calculoDirZ = Vector3.Distance(ActualPos,lastPaddlePos);
					if(calculoDirZ > minDistToSpeedDemon && Control.turno == 1 && power >= 1 && spinHitValue == 0)
					{
						float sdValue = calcularSpeed();
						if(!pelotaHija.getMultiBall())
						{
							pelota.generarSpeedDemon(sdValue,power);
						}
						if(puntosScript)
						{
							puntosScript.registrarSpeedDemon();
						}
						bonus.bonusDemonP2();
						
						speedDemonHit = true;
						speedDemonHitValue = calcularSpeed();
						
						finishStroke = true;
					}
				}
			}
			// Starts a new cycle. The baseline becomes the current position, so each check covers
			// only the last eleven ticks.
			posCount=0;
			lastPaddlePos = player.transform.position;
			
		}
		else
			posCount++;
		
		// The side-spin window runs only after this player's own hit (the turn already belongs to
		// the opponent), outside super campeones, and while `pelota.isPupusito` is false.
		if(!hittingsupercampeones && !pelota.isPupusito &&
		   (postXForce && !isPlayer2 && Control.turno == 2 ||  
		    postXForce && isPlayer2 && Control.turno == 1))
		{
			// cantStepsX was set to 1 by calcularFuerza on the hit, so the increments reach 4 and
			// 8 on the third and seventh ticks after it.
			cantStepsX++;
			//este es el calculo para el spin hori =
			if(cantStepsX == STEPS_TO_FIRST_SPIN_CALCULATION)
			{	
				fuerzaAcumX = 0f;
				// First estimate: sideways travel since impact, clamped to 0..0.5. For example,
				// moving from x 1.0 to 0.7 gives 0.3, negated below because it is leftward.
				fuerzaAcumX = Mathf.Clamp(Mathf.Abs(ActualPos.x - posAtImpactX), 0.0f, 0.5f);
				if(ActualPos.x < posAtImpactX)  //si estoy a la izq lo multiplico x -1
				{
					fuerzaAcumX *= -1;
					dirX = -1;
				}
				else
					dirX = 1;
				
				// Lobs invert the side direction before it is sent.
				if(isLobShot)
					fuerzaAcumX *=-1;
				//este es nuevo codigo 60%:
				if(fuerzaAcumX >= 0.8f || fuerzaAcumX <= -0.8f)
					SensibilidadX = 2.2f;
				else
				{
					// Users with sensitivity above 1.0 get the higher factor; calcularFuerza reads
					// SensibilidadX when it builds the next shot's recibe.x.
					if(UserSensitivity <= 1.0f)
						SensibilidadX = 1.5f;
					else if(UserSensitivity > 1.0f)
						SensibilidadX = 2.2f;
				}
				
				
				// Multiball sends mode 3 with zero value instead of the measured spin.
				if(pelota.isMultiBall)
					pelota.generarSideSpin(3,0.0f);
				else
					pelota.generarSideSpin(1,fuerzaAcumX*screenBasedSensitivityDir*UserSensitivity);
			}
			// Final measurement at the end of the window.
			if(cantStepsX == STEPS_TO_SECOND_SPIN_CALCULATION)
			{
				// On mobile the touch handling runs again inside this physics tick, so the paddle
				// position is refreshed before the final measurement.
				if(Application.platform == ios || Application.platform == android)
				{
					if(currentGame != GameType.split)
					{
						PlayerPos();
						raycastTouchPosition();
						powerTouch();
					}
					else
					{
						FingerManager();
						SplitPlayerPos();
						SplitRaycastTouchPosition();
						SplitPowerTouch();
					}
				}

				if(spinHitValue != 0)
				{
											
					// A spin hit forces at least 1.0 of sideways force, capped at 1.6 - 0.15 x
					// spin. For spin 2 the cap is 1.3, so 2.0 of travel gives 1.3 and 0.4 gives
					// 1.0.
					fuerzaAcumX = Mathf.Clamp(Mathf.Abs(ActualPos.x - posAtImpactX), 1.0f, 1.6f-0.15f*spin);
				}
				else
					fuerzaAcumX = Mathf.Clamp(Mathf.Abs(ActualPos.x - posAtImpactX), 0f, 1f);
				 
				// Kept as the public end point of the stroke.
				puntoAlFinal = ActualPos;
				// Leftward travel negates the force and keeps the spin sign; any other travel
				// negates spinHitValue instead. The two values therefore take their signs by
				// different rules.
				if(ActualPos.x < posAtImpactX)  //si estoy a la izq lo multiplico x -1
				{
					fuerzaAcumX *= -1;
					dirX = -1;
				}
				else
				{
					spinHitValue *= -1;
					dirX = 1;
				}
				
				if(isLobShot)
					fuerzaAcumX *=-1;
			
				if(fuerzaAcumX >=0.8f || fuerzaAcumX <= -0.8f)
					SensibilidadX = 2.2f;
				else
				{
					if(UserSensitivity <= 1.0f)
						SensibilidadX = 1.5f;
					else if(UserSensitivity > 1.0f)
						SensibilidadX = 2.2f;
				}
				// Multiball sends mode 3; online matches forward the same mode and position
				// through netSync so both sides apply it.
				if(pelota.isMultiBall)
				{						
					pelota.generarSideSpin(3,0.0f, 0f, true);
					if(currentGame == GameType.onlinematch)
						pelota.netSync.setSpinControl(3,0.0f,0f,pelota.transform.position);
				}
				else if(newControlImplent)
				{
					// A spin hit sends mode 4 with the spin value; spins above 3 in magnitude also
					// show a spin bonus for the hitting side.
					if(spinHitValue != 0)
					{
						spinHit = false;
						if(Mathf.Abs(spinHitValue) > 3)
						{
							if(!isPlayer2)
							{
								if(gState.GetCurrentGame() != GameType.survival)
									bonus.bonusSpin();
								else
									puntosSurvival.bonusSpinSurvival();
							}
							else
								bonus.bonusSpinP2();
						}
						// The same force and spin values are registered for points and, online,
						// mirrored through setSpinControl.
						pelota.generarSideSpin(4, fuerzaAcumX*screenBasedSensitivityDir*UserSensitivity,spinHitValue,true);
						if(puntosScript)
						{
							puntosScript.registrarSpin(Mathf.Abs (spinHitValue));
						}
						if(currentGame == GameType.onlinematch)
							pelota.netSync.setSpinControl(4, fuerzaAcumX*screenBasedSensitivityDir*UserSensitivity, spinHitValue, pelota.transform.position);
						if(currentGame == GameType.tutorial)
							GameObject.Find("GameState").GetComponent<TutorialState>().reportSpin();
					}
					else
					{							
						// Without spin, mode 1 carries only the sideways force.
						pelota.generarSideSpin(1, fuerzaAcumX*screenBasedSensitivityDir*UserSensitivity,0f,true);
						if(currentGame == GameType.onlinematch)
							pelota.netSync.setSpinControl(1, fuerzaAcumX*screenBasedSensitivityDir*UserSensitivity, 0, pelota.transform.position);
					}
				}
				else
				{
					// The older control sends the force scaled by SensibilidadX instead of the
					// screen factor.
					pelota.generarSideSpin(1,fuerzaAcumX*SensibilidadX*UserSensitivity);
				}
				// Closes the window and moves the impact point to the current position, so a later
				// window measures from here.
				postXForce = false;
				cantStepsX = 0;
				fuerzaAcumX = 0f;
				spinPrevPos = ActualPos;
				posAtImpactX = spinPrevPos.x;
				pisoX = spinPrevPos; 
				pisoZ = spinPrevPos;
				
				
			}
			// prevPos is refreshed on every tick of the window.
			prevPos = player.transform.position;
			
		}
		else if(!hittingsupercampeones && pelota.getSpin &&
		        (!postSpinHit && !isPlayer2 && Control.turno == 2 ||  !postSpinHit && isPlayer2 && Control.turno == 1))
		{
			// Runs after the window closes while postSpinHit is still false and `pelota.getSpin`
			// holds; it fires on step 8, counted from the reset in calcularFuerza or on press.
			if(cantSteps == 8)
			{
				// The debug waypoint is shown first, before any spin is chosen on the older path.
				pelota.showDebugWaypoint();
				// With the new control enabled this step only marks spinHit. The branch below is
				// the older spin detection from the lowest point of the stroke.
				if(!newControlImplent)
				{
					// A boosted spin stat applies full spin in the direction dirX without
					// measuring the stroke.
					if(changedSpin) //si el paddle tiene powerup de spin, directamente aplico este valor ya que detecta que puedo aplicarlo al tiro horiz.
					{
						// The value is 1.25 x (spin + 1); with the boosted spin of 6 that is 8.75,
						// which is above the bonus threshold of 3.
						pelota.generarSideSpin(2, dirX*1.0f*(1.25f*(spin+1)));
						spinHitValue = 1.0f*(1.25f*(spin+1));
						if(Mathf.Abs(spinHitValue) > 3)
						{
							if(!isPlayer2)
							{
								if(gState.GetCurrentGame() != GameType.survival)
									bonus.bonusSpin();
								else
									puntosSurvival.bonusSpinSurvival();
							}
							else
								bonus.bonusSpinP2();
						}
						spinHit = true;
						spinned = true;
					}
					else
					{
						// Otherwise the stroke must end more than 0.25 units left or right of its
						// lowest point; within that band no spin is applied.
						if(pisoX.x < pisoZ.x - 0.25f)
						{
							pelota.generarSideSpin(2, -fuerzaAcumX*(1.25f*(spin+1)));
							spinHitValue = fuerzaAcumX*(1.25f*(spin+1));
							spinHit = true;
							if(Mathf.Abs(spinHitValue) > 3)
							{
								if(!isPlayer2)
								{
									if(gState.GetCurrentGame() != GameType.survival)
										bonus.bonusSpin();
									else
										puntosSurvival.bonusSpinSurvival();
								}
								else
									bonus.bonusSpinP2();
							}
						}
						else if(pisoX.x > pisoZ.x + 0.25f)
						{
							pelota.generarSideSpin(2, fuerzaAcumX*(1.25f*(spin+1)));
							spinHitValue = fuerzaAcumX*(1.25f*(spin+1));
							if(Mathf.Abs(spinHitValue) > 3)
							{
								if(!isPlayer2)
								{
									if(gState.GetCurrentGame() != GameType.survival)
										bonus.bonusSpin();
									else
										puntosSurvival.bonusSpinSurvival();
								}
								else
									bonus.bonusSpinP2();
							}
							spinHit = true;
						}
						else
						{
							// No measurable spin; spinned stays false so a boosted spin stat is
							// not restored yet.
							spinHit = false;
							spinned = false;
						}	
					}
				}
				else
				{
					spinHit = true;
				}
				 
				// Multiball overrides any spin with mode 3.
				if(isMultiball)
				{
					
					pelota.generarSideSpin(3,0.0f);
				}
				
				// Ends this phase until the next hit clears the flag.
				postSpinHit = true;
				cantSteps = 0;
			}
			else
			{
				// Between steps it tracks the lowest paddle point (pisoZ). Reaching a new low also
				// resets pisoX, which then follows the furthest point in the dirX direction.
				if(ActualPos.y < pisoZ.y)
				{
					pisoZ = ActualPos;
					pisoX = ActualPos;
				}
				if(dirX == 1)
				{
					if(ActualPos.x > pisoX.x)
					{
						pisoX = ActualPos;
					}
				}
				else
				{
					if(ActualPos.x < pisoX.x)
					{
						pisoX = ActualPos;
					}
				}
				spinPrevPos = transform.position;
				cantSteps++;
			}
			
		}
		else
		{
			// Outside both phases the window flag is cleared, so a window cannot resume after
			// super campeones or a turn change.
			postXForce = false;
			
		}
		
		
	}
	
	/// <summary>
	/// Turns button or touch edges into paddle state: holding marks the paddle in play, a press
	/// resets the swipe accumulators, and a release ends the stroke and switches the collider off.
	/// </summary>
	void PlayerPos()
	{
		// Recovers a press that GetKeyDown missed, for example when the pointer entered while
		// already held, without resetting the swipe.
		if(Input.GetKey(KeyCode.Mouse0) && !paddleOnGame) //si pasa el mouse muy rapido le doy otra oportunidad
		{
			paddleOnGame = true;
			inputOnStage = true;
			
			if(!disableCollider)
				GetComponent<Collider>().enabled=true;
		}
		
		// A new press resets the force accumulators and step counters, so each stroke is measured
		// from zero.
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			//flag para el super spin
			fuerzaAcum = 0;
			// The collider is switched on only while input is held and disableCollider is false.
			fuerzaAcumX = 0f;
			cantSteps = 1;
			cantStepsX = 1;
			
			paddleOnGame = true;
			if(!disableCollider)			
				GetComponent<Collider>().enabled=true;
			inputOnStage = true;
			
			prevPos = player.transform.position;
			lastPaddlePos = player.transform.position;
			// Seeds all history slots with the paddle's world x and y. In Update the mouse or
			// touch press then reseeds them with the screen position, and because that call comes
			// later in the frame, the screen position is what FixedUpdate sees.
			resetPointsHitZ(transform.position);
		}
		
		// Release clears hitFlag and paddleOnGame and disables the collider, which ends any
		// speed-demon check for the stroke.
		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			//deshabilito todo y reseteo
			lastPaddlePos = player.transform.position;
			// The current position becomes the parking point for raycast methods that run while
			// paddleOnGame is false.
			hitFlag = false;
			paddleOnGame = false;
			GetComponent<Collider>().enabled=false;
			if(inputOnStage)
				inputOnStage = false;
			
		}

	}
	
	/// <summary>
	/// Split-screen version of PlayerPos. It detects this player's touch appearing or vanishing
	/// through pf1 and the isPlayerTouching latch; the collider is switched on regardless of
	/// disableCollider.
	/// </summary>
	void SplitPlayerPos()
	{
		// pf1 must already be set by FingerManager this frame.
		if(pf1 != 9 && !isPlayerTouching)
		{
			inputOnStage = true;
			isPlayerTouching = true;
			//flag para el super spin
			fuerzaAcum = 0;
			fuerzaAcumX = 0f;
			cantSteps = 1;
			cantStepsX = 1;
			
			paddleOnGame = true;		
			GetComponent<Collider>().enabled=true;

			
			prevPos = player.transform.position;
			lastPaddlePos = player.transform.position;
			resetPointsHitZ(transform.position);
		}
		// Releasing the finger parks the paddle where it is and ends the stroke.
		if(pf1== 9 && isPlayerTouching)
		{
			isPlayerTouching = false;
			//deshabilito todo y reseteo
			lastPaddlePos = player.transform.position;
			hitFlag = false;
			paddleOnGame = false;
			GetComponent<Collider>().enabled=false;			
		}
		
	}

	/// <summary>
	/// Per frame it applies stat boosts, runs the super campeones tap sequence and its camera
	/// effects, routes input by platform, plays the near-ball sound, and reseeds the swipe history
	/// on a new press.
	/// </summary>
	void Update()
	{
		// Stat boosts are applied before input, so a hit this frame already uses them.
		CheckPaddleStats();
		// Tap phase: it applies while this player is in the sequence and the ball is on its side
		// (positive z for player 1, negative z for split player 2).
		if(pelota.hittingSuperCampeones && hittingsupercampeones)
		{
			if(!isPlayer2 && pelota.transform.position.z  > 0f ||
			   isPlayer2 && currentGame == GameType.split && pelota.transform.position.z  < 0f)
			{
				//aca funcionalidad super campeones
				if(deathTimeSuperCampeones <= 0.8f)
				{
					// For the first 0.8 seconds the allowed gap is set to 0.3 and taps are not
					// checked.
					deathTimeSuperCampeones += Time.deltaTime;
					minSuperCampeonesHitRate = 0.3f;
				}
				else
				{	
					// Each press restarts the gap timer.
					if(Input.GetMouseButtonDown(0))
					{
						lastSuperCampeonesHit = 0;
					}
					// A gap longer than the allowed rate loses the sequence. The loss is reported
					// to `pelota`, a tap tip is shown, and online matches send the result.
					if(lastSuperCampeonesHit > minSuperCampeonesHitRate)
					{
						debugmostrar.mostrar("PEEEEEEEEEEEEERDISSSTEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEEE");
						// Remembered so the exit step skips the success shake.
						perdisteSuperCampeones = true;
						pelota.lostSuperCampeones();
						gState.GetComponent<GameStateUI>().ActivateSenseiTip("InGameTip_Tap");
						if(currentGame == GameType.onlinematch)
							pelota.netSync.SuperCampeonesResultSender(false);
					}
					else
					{
						if(lastSuperCampeonesHit <= (minSuperCampeonesHitRate-0.5f))
							minSuperCampeonesHitRate = lastSuperCampeonesHit;
					}
					// The timer advances every frame of the tap phase, so holding still for 0.3
					// seconds leads to the loss.
					lastSuperCampeonesHit+=Time.deltaTime;
				}
			}
		}
		// Exit step: `pelota` has ended the sequence while this script still holds the flag; it
		// runs only once the ball is back on the matching side.
		if(!pelota.hittingSuperCampeones && hittingsupercampeones) //apago el flag
		{
			// Here player 2 exits in split or online modes, while the tap phase above covers split
			// only.
			if(!isPlayer2 && pelota.transform.position.z  > 0f ||
			   (currentGame == GameType.split || currentGame == GameType.onlinematch) && isPlayer2 && pelota.transform.position.z  < 0f)
			{
				// The tap prompt is hidden and the shockwave started; a sequence that was not lost
				// also gets a 3-second camera shake.
				if(!isPlayer2)
				{
					TapUI.SetActiveRecursively(false);
					pelota.activateShockwave();
					// In split mode the "Rostizados" child is switched on after a successful
					// sequence.
					if(!perdisteSuperCampeones)
					{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.4f,0.4f,0.4f));
		            args.Add("time", 3);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
					if(currentGame == GameType.split)
						transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
					}
				}
				else
				{
					TapUI2.SetActiveRecursively(false);
					pelota.activateShockwave();
					if(!perdisteSuperCampeones)
					{
						Hashtable args = new Hashtable();
						args.Add("amount", new Vector3 (0.4f,0.4f,0.4f));
						args.Add("time", 3);
						args.Add("islocal", true);
						iTween.ShakePosition(MainCamera2, args);
						Hashtable args2 = new Hashtable();
						args2.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
						args2.Add("time", 3);
						args2.Add("islocal", true);
						iTween.ShakePosition(SplitScreenP2Cam, args2);

						if(currentGame == GameType.split)
							transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
					}
					
					
				}
				debugmostrar.mostrar("SE APAGA EL BOOLEANO DE HITTING SUPER CAMPEONES EN MOUSEMOVEMENT");
				// Every sequence flag and timer is reset here, so a later sequence starts fresh.
				perdisteSuperCampeones = false;
				hittingsupercampeones = false;
				calledShakeAnimation = false;
				deathTimeSuperCampeones = 0;
				lastSuperCampeonesHit = 0;
				
				// The exit punch runs 0.05 seconds later, after the shake has started.
				StartCoroutine ("punchExitSuperCampeones"); 
			}
		}
		// Entry effects run once per sequence: the prompt is shown, the camera is punched for
		// timeToHitSuperCampeones - 0.5 seconds and shaken for the full time.
		if(pelota.hittingSuperCampeones && !calledShakeAnimation && hittingsupercampeones)
		{
			
			// Player 1 gets the effects only while the ball is at positive z; player 2 only in
			// split mode and while the ball is at negative z.
			if(!isPlayer2 && pelota.transform.position.z  > 0f)
			{
				TapUI.SetActiveRecursively(true);
				calledShakeAnimation = true;
				debugmostrar.mostrar("TEMBLOOR DE SUPERCAMPEONES!");
				GameObject superpelota = MainCam.transform.FindChild("Camera").gameObject;
				Hashtable args = new Hashtable();
	            args.Add("amount", new Vector3(0f,0f,1f));
	            // The punch ends half a second before the hit window, so the view settles before
	            // the tap.
	            args.Add("time", pelota.timeToHitSuperCampeones-0.5f);
		        args.Add("islocal", true);
		        args.Add("easetype","easeOutQuart");
	            iTween.PunchPosition(superpelota, args);
				
				// A light 0.1 shake runs on the parent camera object while the child camera is
				// punched.
				GameObject superpelotaTemblor = MainCam;
				Hashtable args2 = new Hashtable();
	            args2.Add("amount", new Vector3(0.1f,0.1f,0.1f));
		        args2.Add("islocal", true);
	            args2.Add("time", pelota.timeToHitSuperCampeones);
		        args2.Add("easetype","easeOutQuart");
	            iTween.ShakePosition(superpelotaTemblor, args2);
			}
			else if(currentGame == GameType.split && isPlayer2)
			{
				
					
				// Split player 2 drives both of its camera pairs with the same timings as player
				// 1.
				if(pelota.transform.position.z  < 0f)
					{
						TapUI2.SetActiveRecursively(true);
						calledShakeAnimation = true;
						debugmostrar.mostrar("TEMBLOOR DE SUPERCAMPEONES! PLAYER 2 EN SPLITSCREEN");
						GameObject superpelota = MainCamera2.transform.FindChild("Camera2").gameObject;
						Hashtable args = new Hashtable();
						args.Add("amount", new Vector3(0f,0f,1f));
						args.Add("time", pelota.timeToHitSuperCampeones-0.5f);
						args.Add("islocal", true);
						args.Add("easetype","easeOutQuart");
						iTween.PunchPosition(superpelota, args);
						
						GameObject superpelota2 = SplitScreenP2Cam.transform.FindChild("EnviroCamera2").gameObject;
						Hashtable args2= new Hashtable();
						args2.Add("amount", new Vector3(0f,0f,1f));
						args2.Add("time", pelota.timeToHitSuperCampeones-0.5f);
						args2.Add("islocal", true);
						args2.Add("easetype","easeOutQuart");
						iTween.PunchPosition(superpelota2, args2);
						
						GameObject superpelotaTemblor = MainCamera2;
						Hashtable args3 = new Hashtable();
						args3.Add("amount", new Vector3(0.1f,0.1f,0.1f));
						args3.Add("islocal", true);
						args3.Add("time", pelota.timeToHitSuperCampeones);
						args3.Add("easetype","easeOutQuart");
						iTween.ShakePosition(superpelotaTemblor, args3);

						GameObject superpelotaTemblor2 = SplitScreenP2Cam;
						Hashtable args4 = new Hashtable();
						args4.Add("amount", new Vector3(0.1f,0.1f,0.1f));
						args4.Add("islocal", true);
						args4.Add("time", pelota.timeToHitSuperCampeones);
						args4.Add("easetype","easeOutQuart");
						iTween.ShakePosition(superpelotaTemblor2, args4);
					}
			}
		}
		
		// Secondary shake: the opponent has started a sequence. The lighter 0.05 shake plays once,
		// when the ball is on the opponent's side.
		if(pelota.hittingSuperCampeones && !hittingsupercampeones && !calledShakeAnimation2)
		{	
			if(!isPlayer2)
			{
				// Player 1 watches for the ball at negative z.
				if(pelota.transform.position.z  < 0f)
				{
					calledShakeAnimation2 = true;
					debugmostrar.mostrar("temblor de super campeones secundario");
					//esta es la pelota cuando se lo lleva el otro jugador
				
						GameObject superpelota = MainCam;
						Hashtable args = new Hashtable();
						args.Add("amount", new Vector3(0.05f,0.05f,0.05f));
						args.Add("islocal", true);
						args.Add("time", pelota.timeToHitSuperCampeones);
						args.Add("easetype","easeOutQuart");
						iTween.ShakePosition(superpelota, args);
					
				}
		
			}
			// In split mode player 2 gets its own secondary shake when the ball is at positive z.
			if(currentGame == GameType.split && isPlayer2) //caso de splitscreen, se agrega condicion pq sino solo tiembla cuando lo hace el player 1
			{

				if(pelota.transform.position.z  > 0f)
				{
					calledShakeAnimation2 = true;
					debugmostrar.mostrar("temblor de super campeones secundario EN SPLITSCREEN");
					//esta es la pelota cuando se lo lleva el otro jugador
					GameObject superpelotaTemblor = MainCamera2;
					Hashtable args3 = new Hashtable();
					args3.Add("amount", new Vector3(0.05f,0.05f,0.05f));
					args3.Add("islocal", true);
					args3.Add("time", pelota.timeToHitSuperCampeones);
					args3.Add("easetype","easeOutQuart");
					iTween.ShakePosition(superpelotaTemblor, args3);

					GameObject superpelotaTemblor2 = SplitScreenP2Cam;
					Hashtable args4 = new Hashtable();
					args4.Add("amount", new Vector3(0.05f,0.05f,0.05f));
					args4.Add("islocal", true);
					args4.Add("time", pelota.timeToHitSuperCampeones);
					args4.Add("easetype","easeOutQuart");
					iTween.ShakePosition(superpelotaTemblor2, args4);
				}
			}
		}
		else if(!pelota.hittingSuperCampeones && !hittingsupercampeones && calledShakeAnimation2)
		{	
			// Re-arms the secondary shake once neither side is in a sequence.
			calledShakeAnimation2 = false;
			
		}

		
		
		// Release is handled here on every platform as well as in PlayerPos, so the collider goes
		// off even when input handling is skipped.
		if(Input.GetKeyUp(KeyCode.Mouse0))
		{
			//deshabilito todo y reseteo
			lastPaddlePos = player.transform.position;
			hitFlag = false;
			paddleOnGame = false;
			GetComponent<Collider>().enabled=false;

		}

		// Input moves the paddle only while movement is enabled and no sequence is running;
		// otherwise the branch at the end keeps the parking point on the paddle.
		if(isEnabledMove && !hittingsupercampeones)
		{
			// Input is ignored while another camera is active or the pointer is on UI.
			if(gState.isMainCamera && !inputOnUI)
			{
				// Mobile uses touch positions and the pinch gestures; split mode first assigns
				// fingers to this player.
				if(Application.platform == ios || Application.platform == android )
				{
					// inputOnStage is cleared at the start of each mobile frame, and
					// raycastTouchPosition sets it again when a touch exists.
					if(inputOnStage)
						inputOnStage = false;

					// The order matters: fingers are assigned, touch edges handled, the paddle
					// placed, then powers checked against the new positions.
					if(currentGame != GameType.split)
					{
						PlayerPos();
						raycastTouchPosition();
						powerTouch();
					}
					else
					{
						FingerManager();
						SplitPlayerPos();
						SplitRaycastTouchPosition();
						SplitPowerTouch();
					}
				}
				else if(Application.platform == windowsEditor || Application.platform == osxEditor || Application.platform == windowsPlayer || Application.platform == osxPlayer
				        || Application.platform == webplayer || Application.platform == webplayerosx)
				{
					// Desktop uses the mouse button, the mouse raycast, the right button and the
					// scroll wheel.
					PlayerPos();
					raycastMousePosition();
					powerMouse();
				}
			}

			// The near-ball sound plays once when a held paddle comes within 1.5 units of the
			// ball, with a random pitch of 1.6 to 2.9, and only if the child's audio is idle.
			if( !Hijo.GetComponent<AudioSource>().isPlaying && 
			    Vector3.Distance(player.transform.position, pelota.transform.position) < 1.5f && 
			       paddleOnGame && isNearBall)
			{
				Hijo.GetComponent<AudioSource>().clip = NearBall;
				Hijo.GetComponent<AudioSource>().pitch = Random.Range(1.6f,2.9f);
				Hijo.GetComponent<AudioSource>().Play();
				isNearBall = false;
			}
			// Moving beyond 1.5 units re-arms the sound for the next approach.
			if(Vector3.Distance(player.transform.position, pelota.transform.position) > 1.5f && paddleOnGame)
				isNearBall = true;

			// States 4 and 5 mark the paddle as reset for the next serve.
			if(Control.Estado == 5 || Control.Estado == 4)
			{
				if(!isPaddleReset)
				{
					isPaddleReset = true;
				}
			}
			
		}
		else
		{
			// While movement is disabled the parking point follows the paddle, so it does not jump
			// back when input resumes.
			lastPaddlePos = player.transform.position;
		}
		
		// A new touch or click reseeds the whole history with its screen position, so the first
		// swipe of a stroke does not include the jump from the previous position.
		if(Application.platform == android || Application.platform == ios)
		{
			if(currentGame != GameType.split)
			{
				// Only the first touch is checked outside split mode.
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						resetPointForZ(Input.GetTouch(0).position);
					}
				}
			}
			else
			{
				// In split mode the touch at index pf1 is checked; pf1 is 9 when no finger was
				// assigned, and the count check then fails unless ten touches exist.
				if(Input.touchCount > pf1)
				{
					if(Input.GetTouch(pf1).phase == TouchPhase.Began)
					{
						resetPointForZ(Input.GetTouch(pf1).position);
					}
				}
			}
		}
		else
		{
			if( Input.GetMouseButtonDown(0) )
			{
				resetPointForZ(Input.mousePosition);
			}
		}
	}
	
	/// <summary>
	/// Desktop powers. Holding the right button arms a super smash; the collider is switched on
	/// when energy is at least 0.5. A wheel change buys the big paddle for 0.25 energy.
	/// </summary>
	private void powerMouse()
	{
		// The armed flag is cleared every frame and only set again while the button is held, so
		// releasing it disarms the smash.
		isSuperSmashShot = false;
		// Estado 4 blocks both powers.
		if(Control.Estado != 4)
		{
			// A super power or multiball in progress blocks the smash.
			if(Input.GetKey(KeyCode.Mouse1) && !isSuperPower && !isMultiball)
			{
				if(playerState.getEnergy() >= 0.5f)
					paddle.superSmashColliderOn();
				else 
					paddle.superSmashColliderOff();
				isSuperSmashShot =true;	
			}
			else if(Input.GetKeyUp(KeyCode.Mouse1))
			{
				// Releasing the right button switches off the smash collider.
				paddle.superSmashColliderOff();
			}
			
			// The wheel check applies to player 1 only, and not while a super power or the big
			// paddle is active.
			if( !isSuperPower && Input.GetAxis("Mouse ScrollWheel") != previousWheelValue && !paddle.isPaddlePowered && !isPlayer2) //aca va la chamba de hacerlo grandote el paddle
			{
				// Big paddle is sold only in tournament, online and split modes. Online matches
				// mirror the activation through netSync.
				if(currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split)
				{
					if(playerState.getEnergy() >= 0.25f)
					{
						rallyBigPaddle = 0;
						playerState.restarEnergy(0.25f);
						BigPaddlePower();
						if(currentGame == GameType.onlinematch)
							pelota.netSync.ActivateBigPaddle();
					}
				}
			}
		}
	}

	/// <summary>
	/// Two-finger gestures on mobile. A fast pinch-out latches paddlingDistance and buys the big
	/// paddle; holding the fingers close arms the super smash. Fewer or more than two fingers reset
	/// the gesture.
	/// </summary>
	private void powerTouch()
	{
		isSuperSmashShot = false;
		if(Control.Estado != 4)
		{
			// The check requires exactly two touches.
			if(Input.touches.Length == 2)
			{
				// The first two-finger frame only records the distance, so no speed is computed
				// from a stale value.
				if(!twoTouches)
				{
					twoTouches = true;
					startFingerDistance = Vector2.Distance(Input.touches[0].position.normalized,Input.touches[1].position.normalized);
				}
				else
				{
					float currentDistance = Vector2.Distance(Input.touches[0].position.normalized,Input.touches[1].position.normalized);
					
					// The change in distance per frame; a positive value means the fingers are
					// spreading.
					float distanceDiff = currentDistance - startFingerDistance;
					
					// Stored before the checks, so the next frame compares against this one.
					startFingerDistance = currentDistance;
					
					// fingerSpeed = change x deltaTime x 850. A change of 0.03 at 0.02 seconds per
					// frame gives 0.51, just past the 0.5 threshold.
					float fingerSpeed = distanceDiff *Time.deltaTime * fingerSensitivity;

					// The pinch-out counts only within the distance band and disarms the smash for
					// this frame.
					if(!paddlingDistance && currentDistance > minFingerPaddleDistance && currentDistance < maxFingerPaddleDistance && fingerSpeed > 0.5f)
					{
						paddlingDistance = true;

						isSuperSmashShot = false;
						
					}
					else if(currentDistance < maxFingerSuperSmashDistance && !isSuperPower && !isMultiball)
					{

						// Any close two-finger hold arms the smash flag. The collider is switched
						// on only with 0.5 energy, but the shot branches check energy again.
						if(playerState.getEnergy() >= 0.5f)
							paddle.superSmashColliderOn();
						isSuperSmashShot =true;
						
					}
					// Once latched, the big paddle is bought every frame it is not yet active, for
					// 0.25 energy in tournament and online.
					if(!isSuperPower && paddlingDistance && !paddle.isPaddlePowered)
					{
						// Split mode is not in this list; SplitPowerTouch handles it.
						if(currentGame == GameType.tournament || currentGame == GameType.onlinematch)
						{
							if(playerState.getEnergy() >= 0.25)
							{
								rallyBigPaddle = 0;

								playerState.restarEnergy(0.25f);
								
								BigPaddlePower();

								if(currentGame == GameType.onlinematch)
									pelota.netSync.ActivateBigPaddle();
							}
						}
						else if(currentGame == GameType.tutorial && allowBigPad)
						{

							// The tutorial grants the big paddle when allowed and takes 0.25
							// energy without checking it.
							rallyBigPaddle = 0;
							playerState.restarEnergy(0.25f);
							BigPaddlePower();
						}
					}	
				}
			}
			else
			{
				// Any other touch count clears the gesture and the armed smash.
				paddlingDistance = false;
				startFingerDistance = 0;
				twoTouches = false;
				isSuperSmashShot = false;
			}
		}
		else
		{
			// Estado 4 clears the gesture state.
			paddlingDistance = false;
			startFingerDistance = 0;
			twoTouches = false;
			isSuperSmashShot = false;
		}
	}
	
	/// <summary>
	/// Split-screen version of powerTouch using the two fingers FingerManager assigned to this
	/// player; the big paddle here needs 0.25 energy but no mode check.
	/// </summary>
	private void SplitPowerTouch()
	{
		isSuperSmashShot = false;
		if(Control.Estado != 4)
		{
			// Both pf1 and pf2 must hold real indices.
			if(pf1 != 9 && pf2 != 9)
			{
				if(!twoTouches)
				{
					twoTouches = true;
					// pf1 and pf2 index Input.touches, which FingerManager filled from the same
					// frame's touch list.
					startFingerDistance = Vector2.Distance(Input.touches[pf1].position.normalized,Input.touches[pf2].position.normalized);
				}
				else
				{

					float currentDistance = Vector2.Distance(Input.touches[pf1].position.normalized,Input.touches[pf2].position.normalized);
					
					float distanceDiff = currentDistance - startFingerDistance;
					
					startFingerDistance = currentDistance;
					
					float fingerSpeed = distanceDiff *Time.deltaTime * fingerSensitivity;

					if(!paddlingDistance && currentDistance > minFingerPaddleDistance && currentDistance < maxFingerPaddleDistance && fingerSpeed > 0.5f)
					{
						paddlingDistance = true;
						isSuperSmashShot = false;
						
					}
					else if(currentDistance < maxFingerSuperSmashDistance && !isSuperPower && !isMultiball)
					{
						if(playerState.getEnergy() >= 0.5f)
							paddle.superSmashColliderOn();
						isSuperSmashShot =true;
					}
					// Same purchase rule as powerTouch, with the energy check moved into the
					// condition.
					if(!isSuperPower && paddlingDistance && !paddle.isPaddlePowered && playerState.getEnergy() >= 0.25)
					{
						rallyBigPaddle = 0;
						playerState.restarEnergy(0.25f);
						BigPaddlePower();
					}						
				}
			}
			else
			{
				paddlingDistance = false;
				startFingerDistance = 0;
				twoTouches = false;
				isSuperSmashShot = false;
			}
		}
		else
		{
			// Unlike powerTouch, this path also switches off the smash collider when blocked by
			// Estado 4.
			paddle.superSmashColliderOff();
			paddlingDistance = false;
			startFingerDistance = 0;
			twoTouches = false;
			isSuperSmashShot = false;
		}
	}
	
	/// <summary>
	/// Places the paddle where the mouse ray meets layer 9, at height paddleHeight. When
	/// paddleOnGame is false the paddle snaps back to lastPaddlePos, so it stays put while the
	/// button is up.
	/// </summary>
	private void raycastMousePosition()
	{
		// Bit shift the index of the layer (9) to get a bit mask
		int layerMask = 1 << 9;
		
		// The ray comes from the camera found in Start.
		Ray ray = viewCam.ScreenPointToRay(Input.mousePosition);
		// The mouse position is stored for the history every frame, even when the ray misses.
		LastTouchPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		// Only colliders on layer 9 (mask 1 << 9 = 512) are considered for the first hit.
		if(Physics.Raycast(ray, out hit, 1000f, layerMask ))
		{
			// glue the hit with the surface normal pointing at the mouse ray
			// ( this should be same normal as hit.normal)
			float dot = Vector3.Dot ( ray.direction, hit.normal);
			// A positive dot product means the ray struck a surface facing away. The loop re-casts
			// from one unit further along the ray, with no layer mask, until it finds a front
			// face.
			while ( dot > 1e-6 ){
				// we are on the wrong side, shoot a new ray from the hit point in the same direction,
				// but not including the hit.collider in the raycast ( otherwise we'd hit it again )
				if ( !Physics.Raycast( hit.point + ray.direction, ray.direction, out hit, 1000f ) ) {
					// If no front face is found the method returns early: the paddle is not moved
					// and the parking step below is skipped.
					return;
				}
				dot = Vector3.Dot ( ray.direction, hit.normal);
			} 
			// Only x and z come from the hit; y is forced to paddleHeight, so the paddle slides on
			// a flat plane.
			Vector3 heightFixedMouseDir = new Vector3(hit.point.x,paddleHeight,hit.point.z);
			player.transform.position = heightFixedMouseDir;
		}
		
		//se tiene que quedar en su posicion incluso si el mouse se sale de la pantalla
		if(!paddleOnGame)
			player.transform.position = lastPaddlePos;//le asigno la pos de la ultima aparicion del mouse en pantalla
	}
	
	/// <summary>
	/// Assigns this player's fingers for split mode. The first touch in its half of the screen
	/// becomes pf1 and any later one becomes pf2, the last found winning. Both reset to 9 when none
	/// are found.
	/// </summary>
	private void FingerManager()
	{
		// The reset to 9 each frame means a finger that lifted is dropped at once.
		pf1 = 9;
		pf2 = 9;

		// Example for player 1 on a 1080-pixel-high screen: touches at y 200, 900 and 300 give pf1
		// = 0, skip index 1, and give pf2 = 2.
		for(int a=0;a < Input.touchCount; a++)
		{
			if(!isPlayer2)
			{
				if(pf1 == 9)
				{
					// Screen.height / 2 is integer division, so the halves split at 540 for 1080
					// pixels. Player 1 uses the lower half.
					if(Input.GetTouch(a).position.y < Screen.height/2)//la parte de abajo de mi pantalla
					{
						pf1 = a;
						continue;
					}
				}
				// Later touches in the same half replace pf2.
				if(a != pf1 && pf1 != 9)
				{
					if(Input.GetTouch(a).position.y < Screen.height/2)//la parte de abajo de mi pantalla
					{
						pf2 = a;
					}
				}
			}
			else //para player 2 es lo contrario pues estamos al reves
			{
				// Player 2 uses the upper half, since its view is turned around.
				if(pf1 == 9)
				{
					if(Input.GetTouch(a).position.y > Screen.height/2)//la parte de arriba de mi pantalla
					{
						pf1 = a;
						continue;
					}
				}
				if(a != pf1 && pf1 != 9)
				{
					if(Input.GetTouch(a).position.y > Screen.height/2)//la parte de arriba de mi pantalla
					{
						pf2 = a;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Split-screen raycast using the touch pf1. With no assigned finger the paddle parks at
	/// lastPaddlePos.
	/// </summary>
	private void SplitRaycastTouchPosition()
	{
		// Bit shift the index of the layer (9) to get a bit mask
		int layerMask = 1 << 9;
		
		if(pf1 != 9)
		{
			
			Ray ray;
			// The same viewCam is used here for either split player.
			ray = viewCam.ScreenPointToRay(Input.GetTouch(pf1).position);
			// The pf1 touch position is stored for the history before the raycast.
			LastTouchPos = Input.GetTouch(pf1).position;
				if(Physics.Raycast(ray, out hit, 1000f, layerMask ))
				{
					// glue the hit with the surface normal pointing at the mouse ray
					// ( this should be same normal as hit.normal)
					float dot = Vector3.Dot ( ray.direction, hit.normal);
					while ( dot > 1e-6 ){
						// we are on the wrong side, shoot a new ray from the hit point in the same direction,
						// but not including the hit.collider in the raycast ( otherwise we'd hit it again )
						if ( !Physics.Raycast( hit.point + ray.direction, ray.direction, out hit, 1000f ) ) {
							// A failed re-cast returns without moving the paddle.
							return;
						}
						dot = Vector3.Dot ( ray.direction, hit.normal);
					} 
					// Height is fixed to paddleHeight, as in the mouse path.
					Vector3 heightFixedMouseDir = new Vector3(hit.point.x,paddleHeight,hit.point.z);
					player.transform.position = heightFixedMouseDir;
				}
		}
		else
		{
			// Without a finger the paddle returns to its parking point.
			player.transform.position = lastPaddlePos;
		}
		
	}
	
	/// <summary>
	/// Places the paddle from touch. A single touch aims with that finger. Two touches aim at their
	/// midpoint when energy is at least 0.5, and otherwise use the first finger. No touch parks the
	/// paddle.
	/// </summary>
	private void raycastTouchPosition()
	{
		// Bit shift the index of the layer (9) to get a bit mask
		int layerMask = 1 << 9;
		
		
		//aqui hila por los touches que llegan, hasta que pueda equipar lo de attack direct
		if(Input.touchCount > 0)
		{
			// Any touch marks the input as on the stage, which setDisableCollider checks.
			Ray ray;
			// Three or more touches also take this branch and use the first finger.
			if(Input.touches.Length != 2)
			{
				ray = viewCam.ScreenPointToRay(Input.GetTouch(0).position);
				LastTouchPos = Input.GetTouch(0).position;
				inputOnStage = true;
			}
			else
			{

				// The midpoint aim is tied to having the energy for a super smash.
				if(playerState.getEnergy() >= 0.5f)
				{

					// The Vector2 sum is halved and widened to a Vector3 with z 0, so
					// ScreenPointToRay receives a plain screen point.
					Vector3 DoubleTouchPos = (Input.GetTouch(0).position+ Input.GetTouch(1).position)/2;
					LastTouchPos = new Vector2(DoubleTouchPos.x,DoubleTouchPos.y);
					ray = viewCam.ScreenPointToRay(DoubleTouchPos);
				}
				else
						ray = viewCam.ScreenPointToRay(Input.GetTouch(0).position);
				
				
				inputOnStage = true;
				
			}
			// The ray is cast against layer 9 only.
			if(Physics.Raycast(ray, out hit, 1000f, layerMask ))
			{
				// glue the hit with the surface normal pointing at the mouse ray
				// ( this should be same normal as hit.normal)
				float dot = Vector3.Dot ( ray.direction, hit.normal);
				while ( dot > 1e-6 ){
					// we are on the wrong side, shoot a new ray from the hit point in the same direction,
					// but not including the hit.collider in the raycast ( otherwise we'd hit it again )
					if ( !Physics.Raycast( hit.point + ray.direction, ray.direction, out hit, 1000f ) ) {
						// A failed re-cast returns early and leaves the paddle in place.
						return;
					}
					dot = Vector3.Dot ( ray.direction, hit.normal);
				} 
				Vector3 heightFixedMouseDir = new Vector3(hit.point.x,paddleHeight,hit.point.z);
				player.transform.position = heightFixedMouseDir;
			}
		}
		else
		{

			// With no touches the paddle parks at lastPaddlePos.
			player.transform.position = lastPaddlePos;
		}
	}
	
	/// <summary>
	/// Hit resolution. Contacts with the ball object "Hija" on this player's side either serve
	/// (Estado 1 or 2) or return (Estado 3). Each picks one shot kind by priority, sends it to
	/// `pelota`, applies the gains and flips the turn. The big paddle's hit limit is checked last.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// Paused games resolve nothing.
		if(!isPaused)
		{
			// Player 1 resolves only at z of 0 or more and player 2 only at z of 0 or less, so a
			// paddle reaching over the net does not hit.
			if(!isPlayer2 && transform.position.z < 0 || isPlayer2 && transform.position.z > 0) //esta es la linea que hay q cambiar para fix bugs
				return;
			
			//este pelota.issuper... es nuevo
			if(pelota.isSuperCampeones && !isSuperPower)
			{
				// A ball in super campeones mode that reaches this player while it holds no super
				// power loses that mode; this runs before any shot logic.
				if(!isPlayer2 && other.name == "Hija" && Control.turno == 1 ||
				   isPlayer2 && other.name == "Hija" && Control.turno == 2)
				{
					debugmostrar.mostrar("SE DESACTIVA SUPERCAMPEONES AL HIT SI NO TENGO LA VAINA SWQEQEQ");
					pelota.isSuperCampeones = false;
				}
				
			}
			
			// When turno is 1 and a clone is active, touching a clone can be redirected to the
			// real "Hija" collider if BallCloneScript decides the touched clone is the real ball.
			if(Control.turno == 1 && ballClone.active == true && other.name == "HijaClone")
			{
				// Clone index 0 belongs to "BallClone" and index 1 to "BallClone2".
				if(other.transform.parent.name == "BallClone" && ballClone.GetComponent<BallCloneScript>().hitRealBall(0)) //decide si debe cambiar de clon normal a real
				{
					other = GameObject.Find("Hija").GetComponent<Collider>();
				}
				else if(other.transform.parent.name == "BallClone2" && ballClone.GetComponent<BallCloneScript>().hitRealBall(1)) //decide si debe cambiar de clon normal a real
				{
					other = GameObject.Find("Hija").GetComponent<Collider>();
				}
			}
			
			// During multiball, touching "Hija" while the clone script reports the real ball
			// elsewhere resolves nothing.
			if(other.name == "Hija" && pelotaHija.getMultiBall() && !ballClone.GetComponent<BallCloneScript>().WhoIsReal())
			{
				//do nothing right now
			}
			
			else
			{
				// Serve branch: player 1 on turno 1 with Estado 1, or player 2 on turno 2 with
				// Estado 2.
				if(!isPlayer2 && other.name == "Hija" && Control.turno == 1 && Control.Estado == 1  ||  //estos
				   isPlayer2 && other.name == "Hija" && Control.turno == 2 && Control.Estado == 2) //habilitan tiros y super
				{
					// A new serve clears any earlier obstruction mark on the ball.
					pelota.isObstruct = false;
					// Only the first serve checks the store button. In a tournament the tween also
					// needs gameIsStarting.
					if(isFirstShot) //esto activa el funciona boton
					{
						isFirstShot = false;
						// The store button is found by its full scene path each time; its "Parent"
						// child must be active for the tween.
						if(currentGame == GameType.survival || currentGame == GameType.tournament)
						{
						    GameObject StoreParent = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StoreButton");
							if(StoreParent.transform.FindChild("Parent").gameObject.activeInHierarchy)
							{
								if(currentGame == GameType.survival)
									iTweenEvent.GetEvent((StoreParent.transform.FindChild("Parent").gameObject), "sale").Play();
								if(currentGame == GameType.tournament)
								{
									if(puntosScript.gameIsStarting())
										iTweenEvent.GetEvent((StoreParent.transform.FindChild("Parent").gameObject), "sale").Play();
								}
							}
						}
					}
					// A multiball bonus shows only when the shot is not a super power or super
					// smash.
					if(isMultiball && !isSuperPower && !isSuperSmashShot)
					{
						if(!isPlayer2)
							bonus.bonusMultiball();
						else
							bonus.bonusMultiballP2();
					}
					// Each hit with the big paddle counts toward maxRallyBigPaddle and, outside
					// split, toward "thehulk" while the count is 350 or less.
					if(paddle.isPaddlePowered)
					{
						rallyBigPaddle ++;
						if(currentGame != GameType.split)
						{
							thehulk++;
							if(thehulk <=350 && !Uploadedthehulk)
							{
								ReportAchievementAndroid ("thehulk");
								
							}
						}
					}
					// hitFlag enables the speed-demon check for the rest of this stroke.
					isPaddleReset = false;
					hitFlag = true;
					// calcularFuerza must run before the shot branches. It reads the swipe
					// history, sets isLobShot, spinHit and spinHitValue, and resets the step
					// counters the spin window uses.
					Vector3 recibe=calcularFuerza(); //calculo la fuerza del tiro , recibe el vector3 para ver si es super spin o spin y aplicar
					
					// A bomb-carrying ball also spins the bomb model on the hit.
					if(pelota.isBombPlayer1 || pelota.isBombPlayer2)
					{
						iTween.RotateBy(bomb, iTween.Hash("z", 10,"x",20, "time", .6f,"easetype", "easeOutExpo"));
					}
					
					// Serves use at least 2.5 for the sound and hit shock; the shot itself uses
					// fixed strengths below.
					if(recibe.z < 2.5)
						recibe.z =2.5f;

					// Only the first matching branch fires, in the order fire, ice, super power,
					// super smash, multiball, tutorial lob, normal. Each opens the spin window by
					// setting postXForce and clearing postSpinHit.
					if(isFireShot) 
					{
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						// Fire and ice serves pass direction -1 with strength 2.7; modes 1 and 2
						// select fire and ice.
						pelota.generarSpecialShoot(-1,2.7f,0f,1);
						postXForce = true;
						postSpinHit = false;
						posAtImpactX=transform.position.x;
						
						isFireShot = false;
					} 
					else if(isIceShot)
					{
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						// Ice uses mode 2 and consumes the flag.
						pelota.generarSpecialShoot(-1,2.7f,0f,2);
						postXForce = true;
						postSpinHit = false;
						posAtImpactX=transform.position.x;
						isIceShot = false;
					}
					
					//el vector3 recibe te da toda la informacion para el tiro que hagas son 5 casos
					else if(isSuperPower && currentGame != GameType.survival && playerState.getEnergy() >= 1.0f)
					{
						// The super power serve needs 1.0 energy and is not available in survival.
						// Outside split it counts toward "superspinner" while the count is 50 or
						// less.
						if(currentGame != GameType.split)
						{
							superspinner++;
							if(superspinner <=50 && !Uploadedsuperspinner)
							{
								ReportAchievementAndroid ("superspinner");
								
							}
						}

						// The power is switched off on the ball for this side before the energy is
						// taken.
						if(!isPlayer2)
							pelota.deactivateSuperPowerPlayer1();
						else
							pelota.deactivateSuperPowerPlayer2();
						// The super power consumes all of 1.0 energy and cancels multiball.
						playerState.restarEnergy(1.0f);
						pelota.setShotWithMultiBall(false);
						setMultiball(false);
						if(!isPlayer2)
						{
							pelota.generarSpecialShoot(-1,2.7f,0.0f,7);
							fuerzaTiroZ = 2.7f;
							if(currentGame == GameType.onlinematch)
								netGrading.reportEnergyUseByPlayer(1.0f);
						}
						else
						{
							pelota.generarSpecialShoot(1,2.7f,0.0f,7);
							fuerzaTiroZ = 2.7f;
						}
						// Mode 7 at 2.7; the matching spin-power flag on gState makes
						// CheckPaddleStats boost the spin stat.
						shotType = 7;
						if(!isPlayer2)
							gState.IsPaddleSpinPower = true;
						else
							gState.IsPaddleSpinPower2 = true;
						postXForce = true;
						postSpinHit = false;
						isSuperPower = false;
						spinned = false;
						posAtImpactX=transform.position.x;
						// puntosScript records an active power for player 1; the normal branch
						// deactivates it in the same modes.
						puntosScript.PlayerPowerActivate(1);
						
					}
					else if(isSuperSmashShot && currentGame != GameType.survival && playerState.getEnergy() >= 0.5f)
					{
						// The super smash costs 0.5 energy and reports power use in the tutorial.
						playerState.restarEnergy(0.5f);
						if(currentGame == GameType.tutorial)
						{
							GameObject.Find("GameState").GetComponent<TutorialState>().reportPowerUse();
							debugmostrar.mostrar ("YA BASTA SUPER SMASHHHH!!");
						}
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						
						if(currentGame == GameType.tournament)
						{
							theflash++;
							
							if(theflash <=50 && !Uploadedtheflash)
							{
								ReportAchievementAndroid ("theflash");
								
							}
						}

						if(!isPlayer2)
						{
							// With focus in use the smash is 2.9, otherwise 2.7, in mode 3; spin
							// and lob are cleared for player 1.
							if(pelota.getUsingFocus())
							{
								pelota.generarSpecialShoot(-1,2.9f,0f,3);
								fuerzaTiroZ = 2.9f;
								spinHit =  false;
								isLobShot = false;
							}
							else
							{
								pelota.generarSpecialShoot(-1,2.7f,0f,3);
								fuerzaTiroZ = 2.7f;
								spinHit =  false;
								isLobShot = false;
							}
							bonus.bonusSuperSmash();
							if(currentGame == GameType.onlinematch)
								netGrading.reportEnergyUseByPlayer(0.5f);
						}
						else
						{
							if(pelota.getUsingFocus())
							{
								pelota.generarSpecialShoot(1,2.9f,0f,3);
								fuerzaTiroZ = 2.9f;
							}
							else
							{
								pelota.generarSpecialShoot(1,2.7f,0f,3);
								fuerzaTiroZ = 2.7f;	
							}							
							bonus.bonusSuperSmashP2();
						}
						// After the shot the smash collider and the armed flag are cleared, so the
						// next hit does not reuse them.
						shotType = 3;
						postXForce = true;
						postSpinHit = false;
						posAtImpactX=transform.position.x;
						puntosScript.PlayerPowerActivate(1);
						isSuperSmashShot = false;
						// Only the serve branch switches off the smash collider here; the return
						// branch leaves it to input handling.
						paddle.superSmashColliderOff();
					}
					else if(isMultiball && currentGame != GameType.survival)
					{
						// A multiball serve uses mode 5 at 2.7 and clears the flag first.
						puntosScript.PlayerPowerActivate(1);
						setMultiball(false);

						if(!isPlayer2)
						{
							pelota.generarSpecialShoot(-1,2.7f,0f,5);
							fuerzaTiroZ = 2.7f;
						}
						else
						{
							pelota.generarSpecialShoot(1,2.7f,0f,5);
							fuerzaTiroZ = 2.7f;	
						}
						shotType = 5;
						posAtImpactX=transform.position.x;
						postXForce = true;
						postSpinHit = false;
						
					}
					else if(isLobShot && currentGame == GameType.tutorial) //TUTORIAL HACK
					{
						// The tutorial lob is accepted only at the PlayerLob stage, at a reduced
						// 2.5; any other stage serves normally at 2.7.
						if(GameObject.Find("GameState").GetComponent<TutorialState>().currentStage == TutorialState.TutorialStage.PlayerLob)
						{
							GameObject.Find("GameState").GetComponent<TutorialState>().reportPlayerLob();
							pelota.generarLob(-1,2.5f,0f);//reduce la fuerza
							fuerzaTiroZ = 2.5f;
						}
						else
						{
							pelota.generarDisparo(-1,2.7f,0f); //tiro normal
							fuerzaTiroZ = 2.7f;
						}
						posAtImpactX=transform.position.x;
						postXForce = true;
						postSpinHit = false;
					}
					else
					{
						// A normal serve is 2.7 with no side force. Online matches also call
						// HitDelay.
						shotType = 1; //disparo regular
						if(currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split)
						{
							puntosScript.PlayerPowerDeactivate(1);
						}
						
						if(!isPlayer2)
						{
							pelota.generarDisparo(-1,2.7f,0.0f); //tiro normal
							fuerzaTiroZ = 2.7f;
							
						}
						else if(isPlayer2)
						{
							pelota.generarDisparo(1,2.7f,0.0f);
							fuerzaTiroZ = 2.7f;
						}
						posAtImpactX=transform.position.x;
						postXForce = true;
						postSpinHit = false;
						if(currentGame == GameType.onlinematch)
							pelota.netSync.HitDelay();
					}
					// Sound and hit shock use recibe.z, which was floored at 2.5 above, not the
					// serve strength.
					playSound(recibe.z); //nuevo sonido
					Efectos.playHitShock(recibe.z);
					
					// Online HitBall is sent only when a branch set shotType; the fire, ice,
					// tutorial and mode-7 paths leave or set it as shown.
					if(currentGame == GameType.onlinematch && shotType != 0)
						pelota.netSync.HitBall(fuerzaTiroZ,shotType,false,currentPadAbility);
					

					
					// Survival passes the strength to its turn change; other modes update rally
					// lighting (not in the tutorial) and call cambiarTurno.
					if(currentGame == GameType.survival)
					{
						Control.cambiarTurnoSurvival(recibe.z);

					}
					else if (currentGame != GameType.survival)
					{
						if(currentGame != GameType.tutorial)
						{
							puntosScript.UpdateLightExtensionRallies();
						}

						Control.cambiarTurno();
					}
				}
				else if(!isPlayer2 && other.name == "Hija" && Control.turno == 1 && Control.Estado == 3  ||     //y estos
				        isPlayer2 && other.name == "Hija" && Control.turno == 2 && Control.Estado == 3)       // de devolver los tiros
				{
					// Return branch: player 1 on turno 1 or player 2 on turno 2 during rally state
					// 3.
					pelota.isObstruct = false;
					// Abilities apply only to the return they fire on.
					currentPadAbility = PaddleAbility.none;
					// Multiball recolors the trails of both clones, found by name for the second
					// one.
					if(pelotaHija.getMultiBall())
					{
						ballClone.GetComponent<BallMovWithWaypoint>().changeTrailColor(1,power);
						GameObject.Find("BallClone2").GetComponent<BallMovWithWaypoint>().changeTrailColor(1,power);
					}
						
					// The main ball's trail and spin marker are reset on every return.
					pelota.changeTrailColor(1,power);
					pelota.SpinMarker.deactivateMarker();
					if(paddle.isPaddlePowered)
					{
						rallyBigPaddle ++;
						if(currentGame != GameType.split)
						{
							thehulk++;
							if(thehulk <=350 && !Uploadedthehulk)
							{
								ReportAchievementAndroid ("thehulk");
							}
						}
					}
					
					// hitFlag lets FixedUpdate check this stroke for speed demon.
					hitFlag = true;
					// The strength and swipe class are computed before any special case, so later
					// branches may override recibe.z.
					Vector3 recibe=calcularFuerza(); //calculo la fuerza del tiro , recibe el vector3 para ver si es super spin o spin y aplicar
					// Returning an incoming super smash counts "thewallAchievement" in
					// tournaments. If this player also had a smash armed, it reports
					// "firewithfire".
					if(pelotaHija.getSuperSmashShot())
					{
						

						if(currentGame == GameType.tournament)
						{
							thewallAchievement++;
							
							if(thewallAchievement <=350 && !UploadedthewallAchievement)
							{
								ReportAchievementAndroid ("thewallAchievement");
								
							}
							if(isSuperSmashShot && !UploadedFireWithFire)
							{
								ReportAchievementAndroid ("firewithfire");

							}
						}
						// The smash is cleared on the ball and the fire particles play at the
						// ball's position.
						pelota.deactivateSuperSmashShot();
						fireHit.transform.position = other.transform.position;
						fireHit.GetComponentInChildren<ParticleSystem>().Play(true);
	
						// The return strength is clamped to 2.3–2.5; the normal branch below still
						// sends it unless a smash or focus shot raises it.
						recibe.z = Mathf.Clamp(recibe.z,2.3f, 2.5f); 
					}
					else if(pelotaHija.getSuperCampeones())
					{ 
						
						debugmostrar.mostrar("RECIBI SUPER CAMPEONES! WOHOOOOO");
						//CASO SUPER CAMPEONES:
						pelota.recieveSuperCampeones();
						// Receiving super campeones starts the tap sequence toward the hitter's
						// direction and moves the paddle onto the ball; later branches skip shot
						// generation while hittingsupercampeones holds.
						pelota.deactivateSuperCampeones();
						// The ball keeps its super campeones flag only if this player holds a
						// super power.
						if(!isSuperPower)
							pelota.isSuperCampeones = false;
						// Player 2 passes 1 and player 1 passes -1, the same sign convention used
						// by the shot calls.
						if(isPlayer2)
							pelota.starthittingSuperCampeones(1);
						else
							pelota.starthittingSuperCampeones(-1);
						// The paddle is moved onto the ball for the tap sequence.
						transform.position = pelota.transform.position;
						// This flag blocks input in Update and shot generation below until the
						// sequence ends.
						hittingsupercampeones = true;
					}
					// A returned multiball ends the multiball state on the ball.
					if(pelotaHija.getMultiBall())
					{
						pelota.deactivateMultiBall();
					}
					// A bomb ball spins the bomb model.
					if(pelota.isBombPlayer1 || pelota.isBombPlayer2)
					{
						iTween.RotateBy(bomb, iTween.Hash("z", 10, "time", .5f,"easetype", "easeOutExpo"));
					}
					// A zero lastBouncePoint is treated as an obstruction. The mode's scorer is
					// told, and online matches use shotType 33 for the server. Survival ignores it
					// during a sensei event.
					if(pelota.lastBouncePoint == new Vector3(0,0,0))
					{
						// Tournament and split report through the same PuntosScript call.
						if(currentGame == GameType.tournament || currentGame == GameType.split)
						{
							GameObject.Find("GameState").GetComponent<PuntosScript>().obstructionPoint();
						}
						else if(currentGame == GameType.onlinematch)
						{
							GameObject.Find("GameState").GetComponent<PuntosScript>().obstructionPoint(); //reporta el primer fault o se lo lleva el oponente
							// 33 is the shot code sent with HitBall for an obstruction.
							shotType = 33; // es el codigo del server para deliver la obstruction
						}
						else if(currentGame == GameType.survival && !pelota.getSenseiEvent()) //si llega sensei ignoro el fault
						{
							GameObject.Find("GameState").GetComponent<PuntosSurvival>().ObstructionPointSurvival();
						}
						else if(currentGame == GameType.tutorial)
						{
							GameObject.Find("GameState").GetComponent<TutorialUI>().Obstruction();
							GameObject.Find("GameState").GetComponent<TutorialUI>().FaultDelay();
							GameObject.Find("GameState").GetComponent<TutorialState>().reportRallyEnd();
						}

						
						// The ball is fired with zero strength and the obstruction sound plays; a
						// stealth ability on the ball is switched off.
						pelota.isObstruct = true;
						debugmostrar.mostrar("OBSTRUCTION!");
						// The direction stays -1 for either player here.
						pelota.generarDisparo(-1,0f,0.0f); //ultimo parametro es el offset
						fuerzaTiroZ = 0;
						// The obstruction clip plays on this object's own audio source, not on the
						// paddle child's.
						GetComponent<AudioSource>().clip = Obs;
						GetComponent<AudioSource>().Play();
						// Only an active stealth ability is cleared on an obstruction.
						if(pelota.padAbilityShot == PaddleAbility.stealth)
						{
							pelota.deactivateStealthShot();
						}
					}
					
					else if(isFireShot)
					{
						// A fire return is mode 1 at 2.7 and reports shotType 1.
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						// Direction -1 is passed here for either player.
						pelota.generarSpecialShoot(-1,2.7f ,0f,1);
			
						fuerzaTiroZ = 2.7f;
						// The fire return reports shotType 1, the same code as a normal shot.
						shotType = 1;
						postXForce = true;
						postSpinHit = false;
						posAtImpactX=transform.position.x;
						
						isFireShot = false;
					} 
					else if(isIceShot)
					{
						// An ice return is mode 2 at a softer 2.5 and reports shotType 2.
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						// Direction -1 is passed for either player, as in the fire return.
						pelota.generarSpecialShoot(-1,2.5f,0f,2);
						fuerzaTiroZ = 2.5f;
						shotType = 2;
						posAtImpactX=transform.position.x;
						postXForce = true;
						postSpinHit = false;
						isIceShot = false;
					}
					
					//el vector3 recibe te da toda la informacion para el tiro que hagas son 5 casos
			
					else if(isSuperPower && currentGame != GameType.survival && playerState.getEnergy() >= 1.0f)
					{
						// If the ball is still in super campeones mode, the super power is spent
						// (energy, multiball) without firing a shot.
						if(!pelota.isSuperCampeones)
						{
							if(currentGame != GameType.split)
							{
								superspinner++;
								if(superspinner <=50 && !Uploadedsuperspinner)
								{
									ReportAchievementAndroid ("superspinner");
									
								}
							}
							if(!isPlayer2)
								pelota.deactivateSuperPowerPlayer1();
							else
								pelota.deactivateSuperPowerPlayer2();
							playerState.restarEnergy(1.0f);
							pelota.setShotWithMultiBall(false);
							setMultiball(false);
							// During this player's own tap sequence the mode-7 shot and energy
							// report are skipped, but the flags and spin window still open.
							if(!hittingsupercampeones)
							{
								if(!isPlayer2)
									pelota.generarSpecialShoot(-1,2.7f,0.0f,7);
								else
									pelota.generarSpecialShoot(1,2.7f,0.0f,7);
								fuerzaTiroZ = 2.7f;
								if(currentGame == GameType.onlinematch)
									netGrading.reportEnergyUseByPlayer(1.0f);
							}
							shotType = 7;
							if(!isPlayer2)
								gState.IsPaddleSpinPower = true;
							else
								gState.IsPaddleSpinPower2 = true;
							postXForce = true;
							postSpinHit = false;
							isSuperPower = false;
							spinned = false;
							posAtImpactX=transform.position.x;
							puntosScript.PlayerPowerActivate(1);
						}
						else
						{
							// Spending the power on a super campeones ball still costs 1.0 energy
							// and cancels multiball.
							if(!isPlayer2)
								pelota.deactivateSuperPowerPlayer1();
							else
								pelota.deactivateSuperPowerPlayer2();
							playerState.restarEnergy(1.0f);
							pelota.setShotWithMultiBall(false);
							setMultiball(false);
						}
					}
					else if(isSuperSmashShot && currentGame != GameType.survival && playerState.getEnergy() >= 0.5f)
					{

						// The super smash return costs 0.5 energy; the tutorial reports the use.
						playerState.restarEnergy(0.5f);
						if(currentGame == GameType.tutorial)
						{
							GameObject.Find("GameState").GetComponent<TutorialState>().reportPowerUse();
							debugmostrar.mostrar ("YA BASTA SUPER SMASHHHH!!");
						}
						
						if(currentGame == GameType.tournament)
						{
							theflash++;
							
							if(theflash <=50 && !Uploadedtheflash)
							{
								ReportAchievementAndroid ("theflash");
								
							}
						}
						
						if(isMultiball)
						{
							pelota.setShotWithMultiBall(true);
							setMultiball(false);
						}
						// No shot is fired during the tap sequence, but the shot type, window and
						// power flags are still set.
						if(!hittingsupercampeones)
						{
							if(!isPlayer2)
							{
								if(pelota.getUsingFocus())
								{
									pelota.generarSpecialShoot(-1,2.9f,0f,3);
									fuerzaTiroZ = 2.9f;
									spinHit =  false;
									spinHitValue = 0f;
									isLobShot = false;
								}
								else
								{
									pelota.generarSpecialShoot(-1,2.7f,0f,3);
									fuerzaTiroZ = 2.7f;
									spinHit =  false;
									spinHitValue = 0f;
									isLobShot = false;
								}
								if(currentGame == GameType.onlinematch)
									netGrading.reportEnergyUseByPlayer(0.5f);
							}
							else
							{
								if(pelota.getUsingFocus())
								{
									pelota.generarSpecialShoot(1,2.9f,0f,3);
									fuerzaTiroZ = 2.9f;
									spinHit =  false;
									spinHitValue = 0f;
									isLobShot = false;
								}
								else
								{
									pelota.generarSpecialShoot(1,2.7f,0f,3);
									fuerzaTiroZ = 2.7f;	
									spinHit =  false;
									spinHitValue = 0f;
									isLobShot = false;
								}
							}
						}
						// The smash collider is left to the input methods on this path.
						shotType = 3;
						postXForce = true;
						postSpinHit = false;
						posAtImpactX=transform.position.x;
						puntosScript.PlayerPowerActivate(1);
						isSuperSmashShot = false;
					}
					else if(isMultiball && currentGame != GameType.survival)
					{
						// Multiball is cleared even when the shot is skipped for the sequence.
						setMultiball(false);
						// Inside the sequence only postSpinHit and the reticle are updated.
						if(!hittingsupercampeones)
						{
							puntosScript.PlayerPowerActivate(1);
							if(!isPlayer2)
							{
								pelota.generarSpecialShoot(-1,2.7f,0f,5);
							}
							else
							{
								pelota.generarSpecialShoot(1,2.7f,0f,5);
							}
							fuerzaTiroZ = 2.7f;
							shotType = 5;
							posAtImpactX= transform.position.x;
							postXForce = true;
						}
						// Clearing postSpinHit here lets the older spin phase run even when the
						// multiball shot was skipped.
						postSpinHit = false;
						pelota.deactivateReticula();
					}
					else
					{
						// Normal return. A pending smash raises the strength to 2.9 and counts
						// "tablesmasher" outside split; in the tutorial at hit stage 2 it triggers
						// the tutorial event.
						if(currentGame == GameType.tournament || currentGame == GameType.onlinematch || currentGame == GameType.split)
						{
							puntosScript.PlayerPowerDeactivate(1);
						}
						
						//esto es para el smash shot
						if(pelota.nextSmashShot())
						{
							// Setting the literal 2.9 makes the exact smash check near the end of
							// this method pass.
							recibe.z = 2.9f;
							if(currentGame != GameType.split)
							{
								tablesmasher++;
								if(tablesmasher <= 500 && !Uploadedtablesmasher)
								{
									ReportAchievementAndroid ("tablesmasher");
									
								}
							}
							if(currentGame == GameType.tutorial && GameObject.Find("Hija").GetComponent<BallChild>().tutorialHit == 2)
								GameObject.Find("Hija").GetComponent<BallChild>().ActivateTutorialEvent(2);

							// The smash is reset on the ball right after it is used.
							pelota.ResetSmash();
						}
						//esto es para el focus shot
						if(pelota.getUsingFocus() && spinHitValue == 0f && !isLobShot)
						{
							// A focus return needs no spin and no lob. Without an equipped ability
							// it is 2.9. With one, a roll below PADDLE_ABILITY_CHANCE fires the
							// ability at 2.9; a failed roll keeps the computed strength.
							FocusOutSound();
							// Player 1 reads P1PaddleAbility; player 2 mirrors it with
							// P2PaddleAbility.
							if(!isPlayer2)
							{

								// Only deflection, stealth and teleport take part in the roll.
								if( gState.P1PaddleAbility == PaddleAbility.deflection || gState.P1PaddleAbility == PaddleAbility.stealth || gState.P1PaddleAbility == PaddleAbility.teleport)
								{
									// At a chance of 0.5 about half of the focus returns fire the
									// ability.
									if( Random.value <= PADDLE_ABILITY_CHANCE )
									{
										if( gState.P1PaddleAbility == PaddleAbility.deflection )
										{
											currentPadAbility = PaddleAbility.deflection;
											recibe.z = 2.9f;
											pelota.activatePadAbility(PaddleAbility.deflection);
										}
										else if( gState.P1PaddleAbility == PaddleAbility.stealth )
										{
											currentPadAbility = PaddleAbility.stealth;
											pelota.activatePadAbility(PaddleAbility.stealth);
											recibe.z = 2.9f;
										}
										else if( gState.P1PaddleAbility == PaddleAbility.teleport )
										{
											currentPadAbility = PaddleAbility.teleport;
											pelota.activatePadAbility(PaddleAbility.teleport);
											recibe.z = 2.9f;
										}
									}
								}
								else
								{
									// Without one of those abilities every focus return is a full
									// 2.9.
									recibe.z = 2.9f;																	
								}
							}
							else
							{
								// Player 2's check uses its own ability and the same chance.
								if( gState.P2PaddleAbility == PaddleAbility.deflection || gState.P2PaddleAbility == PaddleAbility.stealth || gState.P2PaddleAbility == PaddleAbility.teleport)
								{
									if( Random.value <= PADDLE_ABILITY_CHANCE )
									{
										if( gState.P2PaddleAbility == PaddleAbility.deflection )
										{
											currentPadAbility = PaddleAbility.deflection;
											recibe.z = 2.9f;
											pelota.activatePadAbility(PaddleAbility.deflection);
										}
										else if( gState.P2PaddleAbility == PaddleAbility.stealth )
										{
											currentPadAbility = PaddleAbility.stealth;
											pelota.activatePadAbility(PaddleAbility.stealth);
											recibe.z = 2.9f;
										}
										else if( gState.P2PaddleAbility == PaddleAbility.teleport )
										{
											currentPadAbility = PaddleAbility.teleport;
											pelota.activatePadAbility(PaddleAbility.teleport);
											recibe.z = 2.9f;
										}
									}
								}
								else
								{
									recibe.z = 2.9f;								
								}
							}
						}
						
						// Survival reports every focus return to the mission center.
						if(pelota.getUsingFocus() && currentGame == GameType.survival)
							missionCenter.ReportHitBall(false,false,true,false);
						
						
						
						
						// Inside the tap sequence no shot is generated; only the final bookkeeping
						// below runs.
						if(!hittingsupercampeones)
						{
							// The new control path sends the computed side force recibe.x with the
							// shot.
							if(newControlImplent)
							{
								debugmostrar.mostrar("Tiro sin super campeones porque hittingsupercampeones ="+hittingsupercampeones);
								// Player 1 sends lobs with shotType 2 and normal shots with
								// shotType 1, and reports to the survival missions.
								if(!isPlayer2)
								{
									if(isLobShot)
									{
										// A lob is sent with the same strength and side force
										// through generarLob.
										shotType = 2;
										pelota.generarLob(-1,recibe.z, recibe.x);
										if(currentGame == GameType.tutorial)
											GameObject.Find("GameState").GetComponent<TutorialState>().reportPlayerLob();
										
										fuerzaTiroZ = recibe.z;
										if(currentGame == GameType.survival)
											missionCenter.ReportHitBall(false,false,false,true);
									}
									else
									{
										// A normal shot also rolls for a net pass when strength is
										// 2.3–2.4, outside survival and the tutorial.
										shotType = 1;
										// Player 2 uses a 2.4–2.6 band for the same roll.
										if(recibe.z <= 2.4f && recibe.z >=2.3f && currentGame != GameType.survival && currentGame != GameType.tutorial)
											isNextShotNetPass = pelota.calculateNetPassChances();
										// Direction -1 sends player 1's shot; player 2 below uses
										// 1.
										pelota.generarDisparo(-1,recibe.z, recibe.x);
										fuerzaTiroZ = recibe.z;
										// Weak returns of 2.3–2.35 count toward the tip outside
										// split, and anything above 2.35 resets the count. Below
										// 2.3 leaves it unchanged.
										if(recibe.z>= 2.3f && recibe.z <= 2.35f)
										{
											if(currentGame != GameType.split)
												ActivateHitHardTip();
										}
										else if(recibe.z > 2.35)
										{
											RestartHitHardTipCounter();
										}
										// Survival missions learn whether the shot carried spin.
										if(currentGame == GameType.survival)
										{
											if(spinHit)
												missionCenter.ReportHitBall(false,true,false,false);
											else
												missionCenter.ReportHitBall(false,false,false,false);
										}
									}
								}
								else if(isPlayer2)
								{
									// Player 2 sends no shotType here and no survival report.
									if(isLobShot)
									{
										pelota.generarLob(1,recibe.z, recibe.x);
									}
									else
									{
										// Player 2's net-pass band is 2.4 to 2.6.
										if(recibe.z <= 2.6f && recibe.z >=2.4f)
											isNextShotNetPass = pelota.calculateNetPassChances();
										pelota.generarDisparo(1,recibe.z, recibe.x);
										if(recibe.z>= 2.3f && recibe.z <= 2.35f)
										{
											if(currentGame != GameType.split)
												ActivateHitHardTip();
										}
										else if(recibe.z > 2.35)
										{
											RestartHitHardTipCounter();
										}

									}
								}
							}
							else
							{
								// The older control path sends every player 1 return as a lob with
								// no side force.
								debugmostrar.mostrar("Tiro sin super campeones porque hittingsupercampeones ="+hittingsupercampeones);
								if(!isPlayer2)
								{
									pelota.generarLob(-1,recibe.z, 0.0f);
									fuerzaTiroZ = recibe.z;
								}
								else if(isPlayer2)
								{
									pelota.generarDisparo(1,recibe.z, 0.0f);
									if(recibe.z>= 2.3f && recibe.z <= 2.35f)
									{
										if(currentGame != GameType.split)
											ActivateHitHardTip();
									}
									else if(recibe.z > 2.35)
									{
										RestartHitHardTipCounter();
									}
								}
							}
							// fuerzaTiroZ becomes the final strength and is sent online.
							fuerzaTiroZ = recibe.z;
						}
						// The spin window opens from the current x. spinHit is cleared here, after
						// calcularFuerza has set it and the getters and survival report have used
						// it.
						pelota.deactivateReticula();
						// posAtImpactX is the x both spin calculations measure sideways travel
						// from.
						posAtImpactX=transform.position.x;
						puntoAlImpacto = transform.position;
						// These two flags start the post-hit phases in FixedUpdate.
						postXForce = true;
						postSpinHit = false;
						spinHit = false;
						// The tutorial event for hit stage 1 fires on a normal return.
						if(currentGame == GameType.tutorial && GameObject.Find("Hija").GetComponent<BallChild>().tutorialHit == 1)
							GameObject.Find("Hija").GetComponent<BallChild>().ActivateTutorialEvent(1);
						if(currentGame == GameType.onlinematch)
							pelota.netSync.HitDelay();
					}
					// Gains are applied on every return branch, including obstruction. A lob gives
					// 0.3 focus and twice the energy; the tutorial gives no energy.
					if(isLobShot) //dar mas focus por lobs tmb
					{
						playerState.sumarFocus(0.3f);
					}
					else
						playerState.sumarFocus(focusPerHit);
					// Energy is not granted in the tutorial.
					if(currentGame != GameType.tutorial)
					{
						if(isLobShot)
						{
							playerState.sumarEnergy(energyPerHit*2);
						}
						else
							playerState.sumarEnergy(energyPerHit);
					}
					
					// In split mode the other player's PlayerState receives this player's focus.
					if(currentGame == GameType.split)
					{
						playerState2.remoteFocus = playerState.getFocus();
					}
					
					// Turn change follows the same rule as the serve.
					if(currentGame == GameType.survival)
					{
						Control.cambiarTurnoSurvival(recibe.z);
					}
					else if (currentGame != GameType.survival)
					{
						if(currentGame != GameType.tutorial)
						{
							puntosScript.UpdateLightExtensionRallies();
						}

						Control.cambiarTurno();
					}
					// The sound grade comes from the final strength; 2.9 plays the smash clip.
					playSound(recibe.z); //nuevo sonido
					Efectos.playHitShock(recibe.z);
					// The time of the hit is stored.
					shootTime = Time.time;
					// An exact 2.9 holds when the strength was set to that literal or clamped to a
					// maxLimit of 2.9 (power 4). It adds the stage smash effect outside the
					// tutorial, the camera shake, and the smash bonus flag.
					if(recibe.z == 2.9f)
					{
						if(currentGame != GameType.tutorial)
						{
							Stage.SmashEffect();
						}
						iTweenEvent.GetEvent(MainCam, "CamShake").Play();
						smashBonusHit = true;
					}
					// Online returns always report, then clear the net-pass roll.
					if(currentGame == GameType.onlinematch)
					{
					
						// The report carries the strength, the shot code, the net-pass roll and
						// the ability that fired.
						pelota.netSync.HitBall(fuerzaTiroZ,shotType,isNextShotNetPass,currentPadAbility);
						isNextShotNetPass = false;
					}
					
				}
			}
			// Checked after any unpaused trigger contact, so the big paddle ends on the contact
			// that brings rallyBigPaddle to the limit.
			if(rallyBigPaddle == maxRallyBigPaddle)
			{
				PaddleVisibility paddlevisib = transform.FindChild("Paddle").GetComponent<PaddleVisibility>();
				paddlevisib.EndPaddlePower();
				rallyBigPaddle = 0;
			}
		}
	}

	/// <summary>
	/// Waits one second before opening tutorial panel 21; StartCoroutine must be used to run it.
	/// </summary>
	IEnumerator ActivarPanelSmash()
	{
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("GameState").GetComponent<TutorialUI>().ActivatePanel21();
	}
	
	/// <summary>
	/// Chooses the hit clip from strength: exactly 2.9 smash, above 2.7 hard, above 2.4 mid, 2.0 or
	/// more soft, else miss. For example, 2.7 plays mid and 2.5 plays mid. Pitch varies from 0.8 to
	/// 1.2.
	/// </summary>
	private void playSound(float fuerza)
	{
		// Stopping first cuts any clip still playing before the new one starts.
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().pitch = Random.Range(0.8f,1.2f);
		if(fuerza == 2.9f)
			GetComponent<AudioSource>().PlayOneShot(hitSmash);
		else if(fuerza > 2.7)
			GetComponent<AudioSource>().PlayOneShot(hitHard);
		else if(fuerza > 2.4)
			GetComponent<AudioSource>().PlayOneShot(hitMid);
		else if(fuerza >= 2.0)
			GetComponent<AudioSource>().PlayOneShot(hitSoft);
		else
			GetComponent<AudioSource>().PlayOneShot(hitMiss);
	}
	
	private float calcularSpeed()
	{
		// The excess over the 3-unit threshold, capped at 3: a distance of 4.12 gives 1.12, and
		// 7.5 gives 3.
		float spd = calculoDirZ - minDistToSpeedDemon;
		if(spd > 3)
			return 3f;
		else
			return spd;
	}
	
	/// <summary>
	/// Called between turns to allow a new hit, a new speed-demon award and a fresh shot code.
	/// </summary>
	public void resetTurn()
	{
		hitFlag = false;
		finishStroke = false;
		shotType = 0;
	}
	
	/// <summary>
	/// Turns the swipe history into recibe: x is the side force and z the forward strength. It also
	/// classifies the swipe as spin, lob or plain, and resets the accumulators and step counters
	/// the spin phases use.
	/// </summary>
	private Vector3 calcularFuerza() //funcion que calcula la fuerza de Z y de X y crea un Vector3 con esta info
	{
		//calculo prediccion max speed
		
		Vector3 recibe;
		recibe = new Vector3();
		// Power -1 to 1 limit strength to 2.4–2.6, 2 and 3 to 2.4–2.85, and 4 to 2.4–2.9. Any
		// other value keeps the limits from the last call or the 2.3–2.5 defaults.
		switch(power)
		{
		case -1:   //1 --> -3
			minLimit = 2.4f;
			maxLimit = 2.6f;
			break;
		case 0:   //2 --> -2
			minLimit = 2.4f;
			maxLimit = 2.6f;
			break;
		case 1:	 //3 --> 0
			minLimit = 2.4f;
			maxLimit = 2.6f;
			break;
		case 2:	//4 --> 1
			minLimit = 2.4f;
			maxLimit = 2.85f;
			break;
		case 3:	//5 --> 2
			minLimit = 2.4f;
			maxLimit = 2.85f;
			break;
		case 4:	//6 --> 3	
			minLimit = 2.4f;
			maxLimit = 2.9f;
			break;
		}
		// Width of the strength band, used to map swipe length onto it.
		float diffMinLimit = maxLimit-minLimit;
		
		if(newControlImplent)
		{
			//nuevo bloque
			
			if(cantExamples <3)
			{
				// Side force is the pixel gap between slots 0 and 2, two ticks apart, clamped to
				// 1.2. It is then scaled: 1.2 x 1.5 x 1.5 gives 2.7.
				recibe.x = Mathf.Clamp(Mathf.Abs(pointForHitZ[cantExamples-1].x-pointForHitZ[0].x),0.0f,1.2f);
			}
			else
			{
				recibe.x = Mathf.Clamp(Mathf.Abs(pointForHitZ[2].x-pointForHitZ[0].x),0.0f,1.2f);
			}
			recibe.x = recibe.x*SensibilidadX*UserSensitivity;
			// Resetting to 1 starts the FixedUpdate spin window count from this hit.
			cantStepsX = 1;
			//fin nuevo bloque
			float calculoDist = calcularSumaDist();
			//nuevo py la fuerza Z devuelve 2.4 si la distancia es cero
			recibe.z = calculoDist;
			// Outside the first serve state a still finger gives a flat 2.4.
			if(recibe.z <= 0.0f && Control.Estado != 1)
			{
				recibe.z = 2.4f;
	
			}
			else
			{
				// Mapping: (clamp01(length - 0.05)) x band / 0.13 + minLimit, then capped at
				// maxLimit. For power 2 (band 0.45), a length of 0.11 of the diagonal gives 2.4 +
				// 0.06 x 0.45 / 0.13 ≈ 2.61, and 0.18 or more reaches 2.85.
				recibe.z = Mathf.Clamp01(recibe.z-0.05f)*diffMinLimit/0.13f+minLimit;
				recibe.z = Mathf.Clamp(recibe.z,0f,maxLimit);
			}
			// Copy of the strength exposed for display.
			printeableSpeed = recibe.z;
			//++++++++++++++++++++++++++++CALCULO SPIN
			if(SpinDistAcumY < maxDistToSpinY && SpinDistAcumX > minDistToSpinX)
			{
				// Spin uses the same mapping as the strength, capped at 2.6, to size the spin
				// amount.
				float spinVelocityPrediction = Mathf.Clamp01(calculoDist-0.05f)*diffMinLimit/0.13f+minLimit;
				spinVelocityPrediction = Mathf.Clamp(spinVelocityPrediction,0,2.6f);
				//valores distancias Y de fuerza para el spin
				switch(spin)
				{
				// Spin returns are slower. The mapping is rebased at 2.35, lowered by 0.2 and
				// clamped per spin stat: 0 to 2.35–2.4, 1 to 2.35–2.5, 2 to 2.45–2.75, 3 to
				// 2.5–2.85. Other stats, such as the boosted 6, keep the earlier strength.
				case 0:
					
					recibe.z = Mathf.Clamp01(calculoDist-0.05f)*diffMinLimit/0.13f+2.35f;
					recibe.z = Mathf.Clamp(recibe.z-0.2f,2.35f,2.4f);
					break;
				case 1:
					
					recibe.z = Mathf.Clamp01(calculoDist-0.05f)*diffMinLimit/0.13f+2.35f;
					recibe.z = Mathf.Clamp(recibe.z-0.2f,2.35f,2.5f);
					break;
				case 2:
					
					recibe.z = Mathf.Clamp01(calculoDist-0.05f)*diffMinLimit/0.13f+2.35f;
					recibe.z = Mathf.Clamp(recibe.z-0.2f,2.45f,2.75f);
					break;
				case 3:
					
					recibe.z = Mathf.Clamp01(calculoDist-0.05f)*diffMinLimit/0.13f+2.35f;
					recibe.z = Mathf.Clamp(recibe.z-0.2f,2.5f,2.85f);
					break;
				}
				// Spin amount base is 8, plus 0.5, 2 or 4 for spin stats 1, 2 or 3.
				float distToUse = spinBase;
						if(spin == 3)
						{
							distToUse += 4f;
						}
						else if (spin == 2)
						{
							distToUse += 2.0f;
						}
						else if (spin == 1)
						{
							distToUse += 0.5f;
						}


				// Spin = (prediction / 2.3) x amount. A prediction of 2.6 with spin 3 gives 2.6 /
				// 2.3 x 12 ≈ 13.6; 2.4 with spin 0 gives about 8.35.
				spinHitValue = (spinVelocityPrediction/2.3f)*distToUse; //2.lo que le sume a esto es la cantidad de spin que quiero hacer

				// A spin swipe is never a lob, and it gets 0.15 added back to its strength.
				spinHit = true;
				spinned = true;
				isLobShot = false;
				recibe.z += 0.15f;
			}
			else
			{
				// The tutorial reports a failed spin when the sideways movement was too small.
				if(currentGame == GameType.tutorial && SpinDistAcumX < minDistToSpinX)
				{
					GameObject.Find("GameState").SendMessage("ReportSpinFail");
				}

				// A non-spin swipe clears any earlier spin value before the lob check.
				spinHitValue = 0f;
				spinHit = false;
				isLobShot = false;
				// With cantExamples 10, Mathf.Clamp(6, 8, 6) returns 8, because Unity's Clamp
				// tests the lower bound first. The loops below therefore compare slots 0 through
				// 8.
				int upperBound = Mathf.Clamp(6,cantExamples-2,6);
				
				// A lob needs little sideways and enough vertical movement, and then a steady
				// vertical direction across the history.
				if(SpinDistAcumX < maxDistToLobX && SpinDistAcumY > minDistToLobY)
				{
					isLobShot = true;
					// Slot k is newer than k+1. For player 1 any newer sample higher on screen
					// than the one before it cancels the lob, so the finger must move steadily
					// downward.
					if(!isPlayer2)
					{
						for(int k = 0; k < upperBound; k++)
						{
							if(pointForHitZ[k].y>pointForHitZ[k+1].y)
							{
								isLobShot = false;
								break;
							}
						}
					
					}
					else
					{
						// Player 2 needs the opposite, steady upward movement, matching its upper
						// half of the screen.
						for(int k = 0; k < upperBound; ++k)
						{
							if(pointForHitZ[k].y<pointForHitZ[k+1].y)
							{
								isLobShot = false;
								break;
							}
						}
					}
				}
				else if(currentGame == GameType.tutorial && SpinDistAcumY < minDistToLobY)
				{
					// The tutorial reports a failed lob when the vertical movement was too small.
					GameObject.Find("GameState").SendMessage("ReportLobFail");
				}
			}
			
			//++++++++++++++++++++++++++++FIN CALCULO SPIN
			
			fuerzaAcum = 0f;
			// Counters go back to their start values so the next stroke and the spin window
			// measure from this hit.
			fuerzaAcumX = 0f;
			cantSteps = 1;
		
			// The caller may still override z, for example for a smash, focus or obstruction.
			return recibe;
		}
		else
		{
			// Older path: side force is the averaged sideways accumulator, negated, scaled by
			// MultiFuerzaX and limited to ±LimiteX.
			recibe.x = -fuerzaAcumX/cantStepsX;
			recibe.x = Mathf.Clamp(recibe.x*MultiFuerzaX,-LimiteX,LimiteX);
			
		fuerzaAcumX = 0f;
		cantStepsX = 1;
		//calculo fuerza Z
		recibe.z  = calcularSumaDist()*MultiFuerzaZ;
		// A scaled swipe below minZ gives zero strength; any other is clamped into the power band.
		if(recibe.z < minZ)
			recibe.z = 0;
		else
			recibe.z = Mathf.Clamp(recibe.z,minLimit,maxLimit); 
		
		//calculo final y retorno del vector
		fuerzaAcum = 0f;
		cantSteps = 1;
		return recibe;
		}
	}
	
	/// <summary>
	/// Shakes cameras when a bomb goes off. commander 1 means player 2 threw it. The shake strength
	/// follows the thrower's BombSkillLvl: level 1 or lower is 0.3 for 1 second, level 2 is 0.5 for
	/// 2 seconds, higher is 0.8 for 3 seconds.
	/// </summary>
	public void detonateBall(float zPos, int commander)
	{
		//commander 1 means player2 is throwing the Bomb
		if(commander == 1)
		{
			// A blast at positive z is on player 1's side, so player 1's camera gets the strong
			// shake.
			if(zPos > 0)
			{
				if(currentGame == GameType.split)
					transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
				// The level is read from this script's own playerState on this branch.
				if(playerState.BombSkillLvl <= 1)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
		            args.Add("time", 1);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else if(playerState.BombSkillLvl == 2)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
		            args.Add("time", 2);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
		            args.Add("time", 3);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
			}
			else if(currentGame == GameType.split)
			{
				// In split mode, a blast on player 2's side gives player 1 a light 0.02 shake and
				// the strong shake to player 2's two cameras.
				bonus.bonusBomb();
				if(currentGame == GameType.split)
					playerState2.gameObject.transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
				Hashtable args1 = new Hashtable();
				args1.Add("amount", new Vector3 (0.02f,0.02f,0.02f));
				args1.Add("time", 1);
				args1.Add("islocal", true);
				iTween.ShakePosition(MainCam, args1);
				
				if(playerState.BombSkillLvl <= 1)
				{
					Hashtable args2 = new Hashtable();
					args2.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
					args2.Add("time", 1);
					args2.Add("islocal", true);
					iTween.ShakePosition(MainCamera2, args2);
					
					Hashtable args3 = new Hashtable();
					args3.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
					args3.Add("time", 1);
					args3.Add("islocal", true);
					iTween.ShakePosition(SplitScreenP2Cam, args3);
				}
				else if(playerState.BombSkillLvl == 2)
				{
					Hashtable args = new Hashtable();
					args.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
					args.Add("time", 2);
					args.Add("islocal", true);
					iTween.ShakePosition(MainCamera2, args);
					
					Hashtable args2 = new Hashtable();
					args2.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
					args2.Add("time", 2);
					args2.Add("islocal", true);
					iTween.ShakePosition(SplitScreenP2Cam, args2);
				}
				else
				{
					Hashtable args = new Hashtable();
					args.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
					args.Add("time", 3);
					args.Add("islocal", true);
					iTween.ShakePosition(MainCamera2, args);
					
					Hashtable args2 = new Hashtable();
					args2.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
					args2.Add("time", 3);
					args2.Add("islocal", true);
					iTween.ShakePosition(SplitScreenP2Cam, args2);
				}
			}
			else
			{
				// Other modes give only the bomb bonus and a light shake to MainCam.
				bonus.bonusBomb();
				Hashtable args1 = new Hashtable();
				args1.Add("amount", new Vector3 (0.02f,0.02f,0.02f));
				args1.Add("time", 1);
				args1.Add("islocal", true);
				iTween.ShakePosition(MainCam, args1);
				
			}
		}
		else if(currentGame != GameType.split)
		{
			// For player 1's bomb outside split, only a blast at positive z shakes MainCam, scaled
			// by playerState2's level.
			if(zPos > 0)
			{
				if(currentGame == GameType.split)
					transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
				if(playerState2.BombSkillLvl <= 1)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
		            args.Add("time", 1);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else if(playerState2.BombSkillLvl == 2)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
		            args.Add("time", 2);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
		            args.Add("time", 3);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
			}
		}
		else
		{
			// Split-screen player 2 path looks up player one's main camera before shaking.
			GameObject MainCamera1 = GameObject.Find("Main Camera");
			// A blast at negative z lightly shakes both the first main camera and player 2's scene
			// camera, then gives MainCam the strong shake; the highest level here uses 1.6.
			if(zPos <0)
			{
				Hashtable args1 = new Hashtable();
				args1.Add("amount", new Vector3 (0.02f,0.02f,0.02f));
				args1.Add("time", 1);
				args1.Add("islocal", true);
				iTween.ShakePosition(MainCamera1, args1);
				
				Hashtable args2 = new Hashtable();
				args2.Add("amount", new Vector3 (0.02f,0.02f,0.02f));
				args2.Add("time", 1);
				args2.Add("islocal", true);
				iTween.ShakePosition(SplitScreenP2Cam, args2);

				// The level comes from playerState2 on this branch.
				if(playerState2.BombSkillLvl <= 1)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
		            args.Add("time", 1);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else if(playerState2.BombSkillLvl == 2)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
		            args.Add("time", 2);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}
				else
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (1.6f,1.6f,1.6f));
		            args.Add("time", 3);
					args.Add("islocal", true);
		            iTween.ShakePosition(MainCam, args);
				}			
			}
			else if(currentGame == GameType.split)
			{
				// Otherwise player 2 gets the bomb bonus, and both the first main camera and
				// player 2's scene camera shake by playerState's level.
				bonus.bonusBombP2();
				if(currentGame == GameType.split)
					playerState2.gameObject.transform.FindChild("Rostizados").gameObject.SetActiveRecursively (true);
				//ACA ESTA EL TEMBLOR
				if(playerState.BombSkillLvl <= 1)
				{
					// Each level drives both cameras with the same amount and time.
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
		            args.Add("time", 1);
					args.Add("islocal", true);
					iTween.ShakePosition(MainCamera1, args);
					
					Hashtable args2 = new Hashtable();
		            args2.Add("amount", new Vector3 (0.3f,0.3f,0.3f));
		            args2.Add("time", 1);
					args2.Add("islocal", true);
		            iTween.ShakePosition(SplitScreenP2Cam, args2);
				}
				else if(playerState.BombSkillLvl == 2)
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
		            args.Add("time", 2);
					args.Add("islocal", true);
					iTween.ShakePosition(MainCamera1, args);
					
					Hashtable args2 = new Hashtable();
		            args2.Add("amount", new Vector3 (0.5f,0.5f,0.5f));
		            args2.Add("time", 2);
					args2.Add("islocal", true);
		            iTween.ShakePosition(SplitScreenP2Cam, args2);
				}
				else
				{
					Hashtable args = new Hashtable();
		            args.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
		            args.Add("time", 3);
					args.Add("islocal", true);
					iTween.ShakePosition(MainCamera1, args);
					
					Hashtable args2 = new Hashtable();
		            args2.Add("amount", new Vector3 (0.8f,0.8f,0.8f));
		            args2.Add("time", 3);
					args2.Add("islocal", true);
		            iTween.ShakePosition(SplitScreenP2Cam, args2);
				}
				
				//ACA ACABA EL TEMBLOR
			}
		}
	}
	
	/// <summary>
	/// Only stores the flag. The hit branches read it and clear it when a multiball shot is taken.
	/// </summary>
	public void setMultiball(bool estado)
	{
		isMultiball = estado;
	}

	/// <summary>
	/// Arming forwards the activation to the ball for this side. Disarming only clears the flag;
	/// the hit branches switch the power off on the ball.
	/// </summary>
	public void setSuperPower(bool activate)
	{
		isSuperPower = activate;
		if(isSuperPower)
		{
			if(!isPlayer2)
				pelota.activateSuperPowerPlayer1();
			else
				pelota.activateSuperPowerPlayer2();
		}
			
	}
	
	/// <summary>
	/// Reports whether a super power is armed for the next hit.
	/// </summary>
	public bool getSuperPower()
	{
		return isSuperPower;
	}

	/// <summary>
	/// Arms a fire shot for the next serve or return; the matching branch clears it.
	/// </summary>
	public void setFireShot()
	{
		isFireShot = true;
	}
	
	/// <summary>
	/// Arms an ice shot for the next hit, consumed like the fire shot.
	/// </summary>
	public void setIceShot()
	{
		isIceShot = true;
	}
	
	/// <summary>
	/// These setters let other scripts clear or set the bonus flags of the last hit.
	/// </summary>
	public void SetSpeedDemonHit(bool sdHit)
	{
		speedDemonHit = sdHit;
	}
	
	public void SetSmashBonusHit(bool sbHit)
	{
		smashBonusHit = sbHit;
	}
	
	public void SetSpinHit(bool spHit)
	{
		spinHit = spHit;
	}
	
	/// <summary>
	/// Getters for the last hit's bonus flags and values.
	/// </summary>
	public bool IsSpeedDemonHit()
	{
		return speedDemonHit;
	}
	
	public bool IsSmashBonusHit()
	{
		return smashBonusHit;
	}
	
	public bool IsSpinHit()
	{
		return spinHit;
	}
	
	public float GetSpeedDemonHitValue()
	{
		return speedDemonHitValue;
	}
	
	public float GetSpinHitValue()
	{
		return spinHitValue;
	}

	/// <summary>
	/// Gives the tutorial fixed stats (power 1, spin 6, focus 0, size 2) and a 1.35 collider depth,
	/// whatever paddle data was loaded.
	/// </summary>
	public void TutorialPaddleAttributes()
	{
		// The hashtable created here is replaced by the GameData result on the next line.
		paddleStatus = new Hashtable();
		BoxCollider pBox = player.GetComponent<Collider>() as BoxCollider;
		
		// The data is fetched but its values are not used here.
		paddleStatus = GameData.ReturnPaddleData();
		
		power = 1;
		spin = 6;
		focus = 0;
		size = 2;

		// The depth is applied to the box collider's z size; x and y keep their values.
		paddleBoxSizeZ = 1.35f;

		pBox.size = new Vector3(pBox.size.x,pBox.size.y,paddleBoxSizeZ); 
	}
	
	/// <summary>
	/// Loads the stored paddle index (default 0) into GameData and reads the four stats from its
	/// table. It then sets the collider depth from the size stat.
	/// </summary>
	private void PaddleAttributes()
	{
		paddleStatus = new Hashtable();
		BoxCollider pBox = player.GetComponent<Collider>() as BoxCollider;
		// The start position is stored before any input moves the paddle.
		defaultPaddlePosition = player.transform.position;
		// The stored index selects the paddle whose stats are read below.
		int pad = EncryptedPlayerPrefs.GetInt("paddle",0);
		GameData.SetPaddle(pad);
		paddleStatus = GameData.ReturnPaddleData();
		
		// Each stat is unboxed with a cast to int, so the table must hold ints under these keys.
		power = (int) paddleStatus["power"];
		spin  = (int) paddleStatus["spin"];
		focus = (int) paddleStatus["focus"];
		size  = (int) paddleStatus["size"];
		
		// Size table: -2 gives 0.75, -1 gives 0.9, 0 gives 1.25, 1 gives 1.35, 2 gives 1.45, 3
		// gives 1.6, and any other value 1.2.
		paddleBoxSizeZ = 1.25f;
		
		//raquetas cambiadas
		switch(size)
		{
		case -2:
			paddleBoxSizeZ = 0.75f; 
			break;
		case -1: //-1 --> -2
			paddleBoxSizeZ = 0.9f; // Horizontal size = 0.8
			break;
		case 0:	//0 --> -1
			paddleBoxSizeZ = 1.25f; // Horizontal size = 1.0
			break;
		case 1: //1 --> 0
			paddleBoxSizeZ = 1.35f; // Horizontal size = 1.2
			break;
		case 2: //2 --> 1
			paddleBoxSizeZ = 1.45f; // Horizontal size = 1.4
			break;
		case 3:	//3 --> 2
			paddleBoxSizeZ = 1.6f; // Horizontal size = 1.6
			break;
		default:
			paddleBoxSizeZ = 1.2f;
			break;
		}
		// Small iOS screens get a 1.5 times deeper collider; size 1 then becomes 2.025.
		if(Application.platform == ios && Screen.height <= 640)
		{
			paddleBoxSizeZ *= 1.5f;
		}
		// Only the z size of the box changes.
		pBox.size = new Vector3(pBox.size.x,pBox.size.y,paddleBoxSizeZ); 
	}
	
	/// <summary>
	/// Pause stops hits and movement. Resume lifts the pause but leaves movement off, and
	/// EnableMove turns it back on.
	/// </summary>
	public void Pause()
	{
		isPaused = true;
		isEnabledMove = false;
		player.GetComponentInChildren<PaddleVisibility>().Pause();
	}
	
	public void Resume()
	{
		isPaused = false;
		player.GetComponentInChildren<PaddleVisibility>().Resume();
	}
	
	/// <summary>
	/// Also clears the UI flag, so input reaches the stage again.
	/// </summary>
	public void EnableMove()
	{
		isEnabledMove = true;
		inputOnUI = false;
	}
	/// <summary>
	/// Big paddle boost: it saves the normal power and spin, then sets power to 4. With energy
	/// skill level 2 or more, or in survival, spin becomes 3 as well.
	/// </summary>
	private void ChangePaddleAttributes()
	{
		defaultPower = power;
		defaultSpin = spin;
		power = 4;
		if(playerState.EnergySkillLvl >= 2 || currentGame == GameType.survival)
		{
			power = 4;
			spin = 3;
		}
		
		// CheckPaddleStats uses this flag to restore the stats once the big paddle ends.
		changedPowerSpin = true;
		
	}
	
	/// <summary>
	/// Saves the normal power and sets it to 4, marked by changedPower.
	/// </summary>
	private void IncreasePowerAttribute()
	{
		defaultPower = power;
		
		power = 4;
		
		changedPower = true;
		
	}
	
	/// <summary>
	/// Spin power boost to 6 for player 1. CheckPaddleStats restores it after a spin shot, and the
	/// spin window's clamp uses the boosted value.
	/// </summary>
	private void IncreaseSpinAttribute()
	{
		defaultSpin = spin;
		spin = 6;
		changedSpin = true;
	}
	
	/// <summary>
	/// Player 2's version of the spin boost.
	/// </summary>
	private void IncreaseSpinAttribute2()
	{
		defaultSpin = spin;
		spin = 6;
		changedSpin = true;
	}
	
	/// <summary>
	/// Restores both power and spin from the saved defaults and clears both boost flags.
	/// </summary>
	private void RestorePaddlePower()
	{
		power = defaultPower;
		spin = defaultSpin;
		changedPowerSpin = false;
		changedSpin = false;
	}
	
	/// <summary>
	/// Restores spin and clears player 1's spin-power flag, so the boost is not applied again next
	/// frame.
	/// </summary>
	private void RestoreSpin()
	{
		spin = defaultSpin;
		changedSpin = false;
		gState.IsPaddleSpinPower = false;
	}
	
	/// <summary>
	/// Same as RestoreSpin for player 2's flag.
	/// </summary>
	private void RestoreSpin2()
	{
		spin = defaultSpin;
		changedSpin = false;
		gState.IsPaddleSpinPower2 = false;
	}
	
	/// <summary>
	/// Grows the paddle when it is not already powered. It counts "giant" outside split while 50 or
	/// less, reports 0.25 energy use online for player 1, and shows the bonus for the right side or
	/// mode.
	/// </summary>
	private void BigPaddlePower()
	{
		// The guard makes repeated calls during a held gesture harmless; only the first grows the
		// paddle.
		if(!paddle.IsPaddlePowered)
		{
			if(currentGame != GameType.split)
			{
				giant++;
				
				if(giant <=50 && !Uploadedgiant)
				{
					ReportAchievementAndroid ("giant");
					
					
				}
			}
			// The powered flag is set before the growth starts.
			paddle.IsPaddlePowered = true;
			paddle.paddlePowerGrow();
			// Player 1 reports online energy use and shows the survival or normal bonus; player 2
			// shows its own bonus.
			if(!isPlayer2)
			{
				if(currentGame == GameType.onlinematch)
					netGrading.reportEnergyUseByPlayer(0.25f);
				if(gState.GetCurrentGame() != GameType.survival)
					bonus.bonusSuperPaddle();
				else
				{
					puntosSurvival.bonusSuperPaddle();
				}
			}
			else
				bonus.bonusSuperPaddleP2();
		}
	}
	
	/// <summary>
	/// The trail stays off when the stored "UI_Off" value is non-zero.
	/// </summary>
	private void ActivateTrail()
	{
		if(EncryptedPlayerPrefs.GetInt("UI_Off",0) == 0)
		{
			paddleTrail.enabled = true;
		}
	}
	
	/// <summary>
	/// Parks the paddle at its start position with the trail switched off during the move and back
	/// on, unless UI is off.
	/// </summary>
	public void ResetPaddlePosition()
	{
		// The trail is switched off before the parking point changes.
		paddleTrail.enabled = false;
		lastPaddlePos = defaultPaddlePosition;
		ActivateTrail();
	}
	
	/// <summary>
	/// Runs every frame from Update. It turns the game state's spin-power and big-paddle flags into
	/// stat changes and undoes them once they have been used up.
	/// </summary>
	private void CheckPaddleStats()
	{
		if(!isPlayer2)
		{
			// The spin boost applies once when the flag appears.
			if( gState.IsPaddleSpinPower && !changedSpin)
				IncreaseSpinAttribute();
			
			// After a spin shot (spinned) the boost is removed and the game-state flag cleared.
			if( gState.IsPaddleSpinPower && changedSpin && spinned )
				RestoreSpin();
		}
		else
		{
			if( gState.IsPaddleSpinPower2 && !changedSpin)
				IncreaseSpinAttribute2();
			
			if( gState.IsPaddleSpinPower2 && changedSpin && spinned )
				RestoreSpin2();
		}
		// The big paddle boost follows the paddle's powered state in both directions.
		if( paddle.isPaddlePowered && !changedPowerSpin)
			ChangePaddleAttributes();
		if( !paddle.isPaddlePowered && changedPowerSpin)
			RestorePaddlePower();
	}
	
	//funciones para el manejo del best hit, pushea 
	private void agregarPos(Vector2 nuevo)
	{
		// Shifts from the back to the front so no slot is overwritten before it is copied. The
		// oldest sample at index 9 drops out and the new one goes to index 0.
		for(int i = cantExamples-2; i >= 0; --i)
		{
			pointForHitZ[i+1] = pointForHitZ[i];
		}
		// The new sample always lands at index 0, the newest slot.
		pointForHitZ[0] = nuevo;
		
		
	}
	
	/// <summary>
	/// Fills every slot with one point, so the next swipe length counts only movement after it.
	/// </summary>
	private void resetPointForZ(Vector2 nuevo)
	{
		for(int i = 0; i < cantExamples; ++i)
		{
			pointForHitZ[i] = nuevo;
		}
	}
	
	/// <summary>
	/// Returns the swipe length, the sum of the steps between consecutive samples divided by the
	/// screen diagonal. It also writes the average vertical and horizontal step as fractions of the
	/// screen height and width.
	/// </summary>
	private float calcularSumaDist()
	{
		float acumulado = 0f;
		// Only the vertical sum starts from zero; the horizontal sum is added onto SpinDistAcumX's
		// previous value.
		SpinDistAcumY =0;
		// Nine steps for ten samples. Steady 60-pixel steps give 540 pixels, which on a 2203-pixel
		// diagonal returns about 0.245.
		for(int i = 1; i < cantExamples; ++i)
		{
			acumulado += Vector2.Distance(pointForHitZ[i-1],pointForHitZ[i]);
			SpinDistAcumY += Mathf.Abs(pointForHitZ[i-1].y-pointForHitZ[i].y);
			SpinDistAcumX += Mathf.Abs(pointForHitZ[i-1].x-pointForHitZ[i].x);
		}
		// The horizontal average divides by the sample count and the width; the vertical average
		// uses the height, or half the height (integer division) in split mode.
		SpinDistAcumX = SpinDistAcumX/cantExamples/Screen.width;
		if(currentGame != GameType.split)
			SpinDistAcumY = SpinDistAcumY/cantExamples/Screen.height;
		else
			SpinDistAcumY = SpinDistAcumY/cantExamples/(Screen.height/2);
		// The path length is returned over the diagonal.
		return acumulado/screenDimensions;
	}
	
	/// <summary>
	/// Fills the history with a world position; the z part is dropped when it is stored as a
	/// Vector2.
	/// </summary>
	private void resetPointsHitZ(Vector3 pos)
	{
		for(int i = 0; i < cantExamples; ++i)
		{
			pointForHitZ[i] = pos;
		}
	}
	
	/// <summary>
	/// Clears the shot code; the online serve report is skipped while it is 0.
	/// </summary>
	public void resetShotType()
	{
		shotType = 0;
	}
	
	public bool getIsPaused()
	{
		return isPaused;
	}

	/// <summary>
	/// The first three weak returns raise the counter to 3; the fourth shows the tip and resets it
	/// to 0.
	/// </summary>
	private void ActivateHitHardTip()
	{
		// The counter caps at 3 before the tip shows.
		if(hardTipCounter < 3)
		{
			hardTipCounter += 1;
		}
		else if (hardTipCounter == 3)
		{
			// The tip is shown through GameStateUI.
			gState.GetComponent<GameStateUI>().ActivateSenseiTip("InGameTip_Harder");
			hardTipCounter = 0;
		}
	}
	
	/// <summary>
	/// Called on any return above 2.35, so only consecutive weak returns build up the tip.
	/// </summary>
	private void RestartHitHardTipCounter()
	{
		hardTipCounter = 0;
	}
	
	/// <summary>
	/// Doubles the energy gained per return, and lobs gain twice that.
	/// </summary>
	private void energyBoost()
	{
		energyPerHit = 0.08f;
	}
	
	/// <summary>
	/// Reports only when the achievement component was found. In the editor
	/// CheckAchievementCompletion is skipped, so reports do nothing there.
	/// </summary>
	private void ReportAchievementAndroid(string achievementName) 
	{
		// The check relies on Unity's object-to-bool test.
		if(gpAchievements)
		{
			gpAchievements.ReportAchievement (achievementName);
		}
		
		
	}
	
	/// <summary>
	/// Finds the object named "GooglePlay". It reads which achievements are already complete, which
	/// stops their reports, and loads the saved counters that OnDisable writes back.
	/// </summary>
	private void CheckAchievementCompletion()
	{
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		
		
		// Each achievement's completion flag comes from its own progress check.
		Uploadedspeedgod = gpAchievements.CheckAchievementCompletionProgress ("speedgod");
		Uploadedtablesmasher = gpAchievements.CheckAchievementCompletionProgress ("tablesmasher");
		UploadedthewallAchievement = gpAchievements.CheckAchievementCompletionProgress ("thewallAchievement");
		Uploadedthehulk = gpAchievements.CheckAchievementCompletionProgress ("thehulk");
		Uploadedtheflash = gpAchievements.CheckAchievementCompletionProgress ("theflash");
		Uploadedsuperspinner = gpAchievements.CheckAchievementCompletionProgress ("superspinner");
		Uploadedgiant = gpAchievements.CheckAchievementCompletionProgress ("giant");
		UploadedFireWithFire = gpAchievements.CheckAchievementCompletionProgress ("firewithfire");
		
		
		
		// Counters default to 0 when nothing has been stored.
		speedgod = EncryptedPlayerPrefs.GetInt ("speedgod");
		tablesmasher = EncryptedPlayerPrefs.GetInt ("tablesmasher");
		thewallAchievement = EncryptedPlayerPrefs.GetInt ("thewallAchievement");
		thehulk = EncryptedPlayerPrefs.GetInt ("thehulk");
		theflash = EncryptedPlayerPrefs.GetInt ("theflash");
		superspinner = EncryptedPlayerPrefs.GetInt ("superspinner");
		giant = EncryptedPlayerPrefs.GetInt ("giant");
		
		
		
	}
	
	/// <summary>
	/// Creates the sound object loaded from "Sound/FocusShotClip" in Resources.
	/// </summary>
	private void FocusOutSound()
	{
		// The instance is not kept here; whatever happens to it afterwards is up to that prefab.
		GameObject clip = (GameObject) GameObject.Instantiate (Resources.Load("Sound/FocusShotClip", typeof(GameObject)));
	}
}
