/*
 * Runs scoring and ball bookkeeping for the survival mode. Each frame, Update polls hit counts,
 * paddle flags and game state in a fixed order and awards points through ChangeScore, which
 * multiplies them by the score multiplier (and from level 2 also by defaultMultiplier) and caps
 * the total at MAX_SCORE. FixedUpdate then eases the displayed lastScore toward score, snapping it
 * once the ball is out. Lost points go through DecreaseBallsLeft, which resets the multiplier and,
 * on the last ball, sets the end delay that Delay turns into EndGame; PanelEnd then picks the coin
 * roulette or the end panel. Coins, record, powers and achievement counters persist through
 * EncryptedPlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PuntosSurvival : MonoBehaviour
{
	/// <summary>
	/// Upper bound for score and lastScore. It needs long because it exceeds the int range;
	/// CheckScoreLimit and CalcularScore clamp to it, and the score label is never given more.
	/// </summary>
	private const long MAX_SCORE = 9999999999;

	
	/// <summary>
	/// Starts at 3, and every path that adds a ball first checks ballsLeft &lt; 3, so it never
	/// rises above 3.
	/// </summary>
	public int ballsLeft;
	private int hit;
	private int speedDemon;
	private int currentLevel;
	public float ScoreIncrementFactor;
	/// <summary>
	/// True running total; lastScore below is the value on the label, which FixedUpdate moves
	/// toward score in steps.
	/// </summary>
	private long score;
	private int scoreMultiplier;
	public int hitPoints;
	private int levelUpFactor;
	private int bonusBallFactor;
	private int spinBonus;
	private float spinFactor;
	private float hitFactor;
	private int smashBonus;
	private int focusBonus;
	private int bullseyeBonus;
	private int randomNumber;
	private float levelMultiplier;
	/// <summary>
	/// Multiplied by levelMultiplier (1.7) at each level up: 1 at level 1, 1.7 at level 2, about
	/// 2.89 at level 3. ChangeScore applies it only from level 2, while the BonusUI calls scale
	/// their shown value by it at every level.
	/// </summary>
	private float defaultMultiplier;
	private float gameTime;
	/// <summary>
	/// Seconds left before the score multiplier drops back to 1: 9 by default, or 10 with the
	/// moreMulplierTime paddle ability.
	/// </summary>
	private float multiplierTime;
	private float bonusSpinTime = 16f;
	private float bonusLobTime = 8f;
	/// <summary>
	/// Seconds elapsed in the current double-multiplier bonus, not counting bullet time; set back
	/// to 0 each time the bonus coroutine starts.
	/// </summary>
	private float currentTimeBSpin;
	private float outroCameraTime;
	private float targetFrenzyTime;
	private long lastScore;
	/// <summary>
	/// Hit count already scored. IncreaseHitCount sets it to the old count before incrementing hit,
	/// so CheckHitCount sees a difference on the next Update and HitCount runs once per hit.
	/// </summary>
	private int lastHit;
	private int lastBall;

    #region analytics
		/// <summary>
		/// Analytics peaks; each backing field is written only through its property setter at the
		/// end of the class, which keeps the larger value.
		/// </summary>
		private int _MaxMarkInRow;
	
		private float _MaxMultiplierTime;
	
		private int _MaxMultiplierBeforeHit100;
	
		private int _MaxMultiplierBeforeHit50;
	
		private int _MaxPointNoMultiplier;
	
		private int _MaxMarkersTrgFrnzy;
	
		private int _MaxHitsWithMulti;
	
		private int _MaxMultiplierOnly2x4x;
	
		private int _MaxMultiplierOnly2x;
	
		private int _MaxHitWithSpinMulti;
	#endregion
	public int maxHits
	{
		get { return MaxHits; }
	}

	public int maxMultiplier
	{
		get { return MaxMultiplier; }
	}
	
	/// <summary>
	/// Highest scoreMultiplier reached this game; it goes to the end panel and is checked against
	/// the multiplier achievement thresholds.
	/// </summary>
	private int topScoreMultiplier;
	
	private int senseiMultiplier;
	private UILabel senseiMissMultiplierLabel;
	/// <summary>
	/// Number of sensei misses so far. SenseiMiss uses it to pick a miss multiplier of 25, then 50,
	/// then 75 for every later miss.
	/// </summary>
	private int senseiMissCounter;
	private int missMultiplier;
	private int oldScoreMultiplier;
	/// <summary>
	/// Undoubled sum of earned multipliers. scoreMultiplier is the value applied to points: twice
	/// this while a spin or lob bonus runs, and equal to it again once endBonusSpinMultiplier runs.
	/// </summary>
	private int realScoreMultiplier;
	
	private int leaderboardRank;
	/// <summary>
	/// Score the player is currently chasing, either a leaderboard friend's score or the stored
	/// record; CheckNextUpScore moves it up as score passes it.
	/// </summary>
	private long leaderboardScore;
	private string leaderboardName;
	
	private long record;
	private int targetFrenzyLevel;
	public int coins;
	public string power;
	/// <summary>
	/// Coins picked up during the current match; SaveCoins folds them into coins and zeroes this.
	/// </summary>
	private int matchCoins;
	private string extraPower;
	
	/// <summary>
	/// Edge flags: isLevelChange and isBonusBall are re-armed while hit is off a multiple, so each
	/// award fires once when hit lands on a multiple, even though Update runs many frames at the
	/// same count.
	/// </summary>
	private bool isLevelChange;
	private bool isBonusBall;
	private bool isTimerActivated;
	private bool isGameOver;
	private bool isMarkerActive;
	private bool isMarkerHidden;
	private bool isBallOut;
	private bool staffUnlocked;
	/// <summary>
	/// Set when the last ball is lost, so that Delay calls EndGame instead of serving a new ball
	/// when the timer runs out.
	/// </summary>
	private bool endGameDelay;
	private bool isSenseiMiss;
	/// <summary>
	/// True until a saved or extra power has been applied this game; the power handlers check it so
	/// that most of them act only once.
	/// </summary>
	private bool buttonInactive;
	private bool isLightPaddle;
	private bool lightPaddleFlag;
	private bool isTimerTargetFrenzy;
	private bool isWheelActive;
	private bool isBonusActivated;
	private bool isEvilSensei;
	private bool noTimerActivated;
	private bool isBonusActivatedSenseiMiss;
	/// <summary>
	/// Lets StopCalculatingScore punch the score label once per ball out; RestoreBallDefaults
	/// re-arms it.
	/// </summary>
	private bool canPunchScore;
	
	private float bonusBall;
	private float levelUp;
	private float tempHitPoints;
	private float tempScore;
	private int spinValue;
	private float spinValue2;
	
	private GameObject button;

	private SurvivalUI survivalUI;
	private MissionCenter missionCenter;
	private MouseMovement mouseMovement;
	private Estados control;
	private GameState gameState;
	private PlayerState playerState1;
	private GameStateUI gameStateUI;
	private MarkerScore scoreMarkers;
	private MarkerScore markerFrenzy;

	private FlurryCenter flurryCenter;
	public GameObject player;
	private GameObject powerButton;
	public BallMovWithWaypoint pelota;
	public GameObject LightExtension;
	public GameObject scoreMarkerUI;
	public GameObject scoreFrenzyUI;
	private Leaderboard leaderboardSurvival;
	private long[] leaderboardScoresArray;
	private BonusUI bonus;

	/// <summary>
	/// Either flag makes scoreMultiplier twice realScoreMultiplier; endBonusSpinMultiplier clears
	/// both.
	/// </summary>
	private bool doubleBonusDueSpin;
	private bool doubleBonusDueLob;
	private bool listenforChainReaction;
	private bool listenforSuperChainReaction;
	private bool listenforInsaneReaction;
	private bool listenforMisserRun;
	private bool listenforMisserRun2;
	private bool listenforWhat1;
	private bool listenforWhat2;
	private bool listenforWhat3;
	private GameCenterConnection gamecenterconnection;
	private GooglePlayAchievments gpAchievements;
	/// <summary>
	/// Completion flags and counters for the speedgod and eagleeyed achievements. The counters are
	/// loaded in CheckAchievementCompletion and saved in OnDisable.
	/// </summary>
	private bool Uploadedspeedgod;
	private bool Uploadedeagleeyed;
	private int speedgod;
	private int eagleeyed;
	private int MaxMultiplier;
	private int MaxHits;
	private bool isNewBestScore;
	public GameObject bestScore;
	private DebugMode debugMode;
	private bool isSurvivalEndGame;
	/// <summary>
	/// Loads persisted coins, power, record and extra power before Start runs, so that Start's
	/// leaderboard setup can compare against record. The default values assigned just before the
	/// loads are overwritten by them.
	/// </summary>
	void Awake(){
		power = "none";
		coins = 0;
		record = 0;
		coins = LoadCoins();
		power = LoadPower();
		record = LoadRecord();
		extraPower = LoadExtraPower();
		survivalUI = gameObject.GetComponent<SurvivalUI>();
	}

	/// <summary>
	/// Persists the achievement counters whenever the component is disabled.
	/// </summary>
	void OnDisable(){
		EncryptedPlayerPrefs.SetInt("speedgod",speedgod);
		EncryptedPlayerPrefs.SetInt("eagleeyed",eagleeyed);
	}

	/// <summary>
	/// Resets per-game values to their starting state and caches components. It relies on Awake
	/// having set survivalUI and record, both of which SetFirstLeaderboardScore uses. Each hit is
	/// worth 53 base points, or 4635 when the stored paddle is 11.
	/// </summary>
	void Start()
	{
		CheckAchievementCompletion();
		
		ballsLeft = 3;
		hit = 0;
		lastHit = 0;
		speedDemon = 106;
		currentLevel = 1;
		score = 0;
		scoreMultiplier = 1;
		hitPoints = 53;
		levelMultiplier = 1.7f;
		defaultMultiplier = 1;
		spinFactor = 1;
		levelUpFactor = 25;
		bonusBallFactor = 100;
		spinBonus = 224;
		senseiMultiplier = 25;
		senseiMissCounter = 0;
		smashBonus = 300;
		focusBonus = 100;
		bullseyeBonus = 500;
		targetFrenzyLevel = EncryptedPlayerPrefs.GetInt("markerfrenzylevel",1);
		isLevelChange = false;
		
		isBonusBall = false;
		isTimerActivated = false;
		isBallOut = false;
		isGameOver = false;
		buttonInactive = true;
		isTimerTargetFrenzy = false;
		canPunchScore = true;
		
		missionCenter = gameObject.GetComponent<MissionCenter>();
		mouseMovement = player.GetComponent<MouseMovement>();
		control = gameObject.GetComponent<Estados>();
		gameState = gameObject.GetComponent<GameState>();
		bonus = gameState.GetComponent<BonusUI>();
		gameStateUI = gameObject.GetComponent<GameStateUI>();
		powerButton = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/PowerButton");

		if (gameState.P1PaddleAbility == PaddleAbility.moreMulplierTime){
			multiplierTime = 10f;
		}
		else{
			multiplierTime = 9f;
		}

		if (EncryptedPlayerPrefs.GetInt("paddle") == 11 ){
			hitPoints = 4635;
		}

		scoreMarkers = (MarkerScore) scoreMarkerUI.GetComponent("MarkerScore");
		markerFrenzy = (MarkerScore) scoreFrenzyUI.GetComponent("MarkerScore");

		targetFrenzyTime = GetTargetFrenzyTime();
		playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");

		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();

		debugMode = GameObject.Find("DebugMode").GetComponent<DebugMode>();

		SetFirstLeaderboardScore();
	}

	/// <summary>
	/// Runs every check each frame in this order. Delay comes before PanelEnd, so a game over
	/// started by the timer also starts its outro countdown in the same frame.
	/// </summary>
	void Update()
	{
		CheckHitCount();
		CheckLevelChange();
		CheckBonusBall();
		CheckForTargetFrenzy();
		ActivateMultiplierTime();
		ActivateTargetFrenzyTime();
		CheckNextUpScore();
		CheckSpeedDemon();
		CheckSmashBonus();
		CheckSpinMaster();
		CheckScoreMarker();
		CheckFocus();
		Delay();
		ShowScore();
		PanelEnd();
		SenseiMissFinish();
		ShowPowerButton();
		ActivateExtraPower();
		ActivateSenseiMultiplier();
		ForceSenseiMiss();
		ForceAddCoins();
		ForceScore();
	}


	/// <summary>
	/// Score easing runs on the fixed step. While the ball is in play, CalcularScore advances the
	/// shown score; once isBallOut is set, StopCalculatingScore snaps the label to the real total.
	/// </summary>
	void FixedUpdate()
	{		
		if (isBallOut == false){
			CalcularScore();
		}
		else if(isBallOut == true){
			StopCalculatingScore();
		}
	}
	
	/// <summary>
	/// Passes the level-scaled bonus and the current multiplier to BonusUI for display only; no
	/// points are added here. The two methods below do the same for the super paddle and coin
	/// bonuses.
	/// </summary>
	public void bonusSpinSurvival(){
		bonus.bonusSpin(spinBonus*defaultMultiplier,scoreMultiplier);
	}
	
	public void bonusSuperPaddle(){
		bonus.bonusSuperPaddle(smashBonus*defaultMultiplier,scoreMultiplier);
	}
	
	public void bonusCoin(){
		bonus.bonusCoin(200f*defaultMultiplier,scoreMultiplier);
	}
	
	/// <summary>
	/// Drives the pause after a point. While the ball is out and gameState's timer is positive, it
	/// feeds the timer the frame time. Once the timer is at or below zero, the timer is reset and
	/// either EndGame runs (endGameDelay was set by the last ball) or a new ball is served through
	/// RestoreBallDefaults.
	/// </summary>
	void Delay(){
		if (isBallOut && gameState.GetTimer() > 0f){
			gameState.SetTimer(Time.deltaTime);
		}
		else if (gameState.GetTimer() <= 0f && endGameDelay){
			endGameDelay = false;
			gameState.ResetTimer();
			EndGame();
		}else if (gameState.GetTimer() <= 0f && (endGameDelay == false)){
			RestoreBallDefaults();
			gameState.ResetTimer();
		}
	}
	
	void CheckSenseiFace(){
	}
	
	/// <summary>
	/// Reached after the outro. Match coins are saved as giftcoins before SaveCoins merges and
	/// zeroes them, so the roulette can show the pre-match total. With at least one coin the
	/// roulette opens; otherwise the game goes to the end panel.
	/// </summary>
	void SelectEndPanel(){
		isBallOut = false;
		SaveMatchCoins();
		SaveCoins();
		if(coins >= 1){
			ShowRoulette();
		}
		else
		{
			ToEndGame();
		}
	}
	
	/// <summary>
	/// Updates the hit UI and the mission hit count, then adds realHitPoints, which ChangeScore
	/// scales by the multipliers.
	/// </summary>
	void HitCount()
	{
		survivalUI.ChangeHitCountUI(hit);
		missionCenter.ReportNumberHits(hit);
		ChangeScore((long)realHitPoints());
	}
	
	/// <summary>
	/// Fires once per change of hit. The first hit also hides the stash button when that object
	/// exists.
	/// </summary>
	void CheckHitCount(){
		if (lastHit!=hit){
			if (hit==1 && GameObject.Find("Button_Stash")){
				GameObject.Find("Button_Stash").GetComponent<SenseiStash>().HideStash();
			}
			lastHit = hit;
			HitCount();
		}
	}
	
	/// <summary>
	/// Called for each paddle hit with the hit strength, which realHitPoints multiplies into the
	/// point value. MaxHits is set to hit rather than compared, so after ResetHitCount it follows
	/// the count back down at the next hit.
	/// </summary>
	public void IncreaseHitCount(float fuerzaHit){
		lastHit = hit;
		hit++;
		MaxHits = hit;
		hitFactor = fuerzaHit;
	}
	
	void LevelChange(){
		survivalUI.ChangeLevelUI(currentLevel);
	}
	
	/// <summary>
	/// Levels up when hit is a multiple of levelUpFactor (25). At hit 25 the level becomes 2,
	/// defaultMultiplier 1.7 and spinBonus 324; at hit 50 the level becomes 3, defaultMultiplier
	/// about 2.89 and spinBonus 424. levelUp is -1 for hit 0 or 1, which arms isLevelChange.
	/// </summary>
	void CheckLevelChange(){
		levelUp = -1f;
		if(hit > 1){
			levelUp = hit % levelUpFactor;
		}
		if(levelUp == 0 && isLevelChange == true){
			isLevelChange = false;
			currentLevel++;
			defaultMultiplier = defaultMultiplier * levelMultiplier;
			spinBonus = spinBonus + 100;
			LevelChange();
			missionCenter.ReportSenseiLevel(currentLevel);
		}
		else if(levelUp != 0){
			isLevelChange = true;
		}
	}
	
	void ChangeGameBallsLeft(){
		survivalUI.ChangeBallsLeftUI(ballsLeft);
	}
	
	/// <summary>
	/// Grants a ball at each multiple of bonusBallFactor (100) hits, but only while fewer than 3
	/// balls remain. With 3 balls nothing is given and the flag stays armed.
	/// </summary>
	void CheckBonusBall(){
		bonusBall = -1f;
		if(hit>1){
			bonusBall = hit%bonusBallFactor;
		}
		if(bonusBall == 0 && isBonusBall == true){
			if (ballsLeft < 3)
			{
				isBonusBall = false;
				ballsLeft = ballsLeft + 1;
				survivalUI.ExtraBallUI();
				ChangeGameBallsLeft();
				missionCenter.ReportHitsExtraBall();
			}
		}else if(bonusBall != 0){
			isBonusBall = true;
		}
	}
	
	/// <summary>
	/// Shows the scaled speed demon bonus and adds 106 base points through ChangeScore. The
	/// speedgod counter rises each time and is reported while it is at most 100, unless the
	/// achievement was already complete at Start.
	/// </summary>
	void ShowSpeedDemon(){
		bonus.bonusDemon(speedDemon*defaultMultiplier,scoreMultiplier);
		speedgod++;
		if(speedgod <= 100 && !Uploadedspeedgod){
			ReportAchievementAndroid("speedgod");
		}
		ChangeScore((long)speedDemon);
		missionCenter.ReportSpeedDemon();
	}
	
	/// <summary>
	/// Adds 300 base points. If less than 9 seconds of multiplier time remain, 3 seconds are added,
	/// so 7.5 becomes 10.5.
	/// </summary>
	void ShowSmashBonus(){
		bonus.bonusSmash(smashBonus*defaultMultiplier,scoreMultiplier);
		if(multiplierTime < 9f){
			multiplierTime = multiplierTime + 3f;
			survivalUI.ShowSmashTimeBonusUI();
		}
		ChangeScore((long)smashBonus);
		missionCenter.ReportHitBall(true,false,false,false);
	}
	
	/// <summary>
	/// Raises multiplierTime to 9 only when it is below 9.
	/// </summary>
	void ShowTimerReset(){
		if(multiplierTime < 9f){
			multiplierTime = 9f;
			survivalUI.ShowResetTimerUI();
		}
	}
	
	/// <summary>
	/// Checks two achievements that need a score of 50000 or 100000 with no marker hit in either
	/// marker set. It then pushes lastScore to the label, capped at MAX_SCORE, whenever lastScore
	/// has not passed score.
	/// </summary>
	void ShowScore(){
		if(listenforMisserRun && score >= 50000 && scoreMarkers.statMarkersHit == 0 && markerFrenzy.statMarkersHit == 0){
			MisserRunUnlocked();
		}
		if(listenforMisserRun2 && score >= 100000 && scoreMarkers.statMarkersHit == 0 && markerFrenzy.statMarkersHit == 0){
			MisserRun2Unlocked();
		}

			if (lastScore <= score)
			{
				if (lastScore>=MAX_SCORE)
				{
					survivalUI.ChangeScoreUI(MAX_SCORE);
				}else{
					survivalUI.ChangeScoreUI(lastScore);
				}
			}
	}
	
	/// <summary>
	/// Moves lastScore toward score by ScoreIncrementFactor per fixed step, clamped so it never
	/// passes score. Example: ChangeScore sets score to 1000 with lastScore at 0, so the factor is
	/// 10 and the label reaches 1000 after 100 steps. At or above MAX_SCORE, both values are pinned
	/// to the cap.
	/// </summary>
	void CalcularScore()
	{
		if (score < MAX_SCORE) {
			if (lastScore <= score && score > 0)
			{
				lastScore = (long) Mathf.Clamp(lastScore + ScoreIncrementFactor, 0, score);

				if (lastScore>=MAX_SCORE)
				{
					lastScore = MAX_SCORE;
				}
			}
		}
		else {
			score = MAX_SCORE;
			lastScore = MAX_SCORE;
		}
	}
	
	/// <summary>
	/// Floors the base hit value times the last hit strength: 53 * 1.5 = 79.5 gives 79.
	/// </summary>
	int realHitPoints(){
		tempHitPoints = hitPoints*hitFactor;
		return (int)Mathf.Floor(tempHitPoints);
	}
	
	/// <summary>
	/// Adds points scaled by the current multiplier; from level 2 on, the product is also scaled by
	/// defaultMultiplier and floored. Example: 79 points at multiplier 5 on level 2 give 79 * 5 *
	/// 1.7 = 671.5, so 671 is added. CheckScoreLimit caps the sum, and ScoreIncrementFactor is set
	/// so the label catches up in about 100 fixed steps.
	/// </summary>
	void ChangeScore(long newScore){
		long calculatedScore;
		// The paddle's spin flag is left untouched here, so CheckSpinMaster can still read it.
		// The display factor and mission report run on every change.
		if (currentLevel==1)
		{
			calculatedScore = score + (long) (newScore*scoreMultiplier);
			score = CheckScoreLimit(calculatedScore);
		}
		else if (currentLevel>1)
		{
			tempScore = newScore*scoreMultiplier*defaultMultiplier;
			calculatedScore = score + (long) Mathf.Floor(tempScore);
			score = CheckScoreLimit(calculatedScore);
		}

		ScoreIncrementFactor = (score-lastScore)/100f;
		debugmostrar.mostrar("ScoreIncrementFactor: " + ScoreIncrementFactor);
		missionCenter.ReportScore(false,score);
	}
	
	/// <summary>
	/// Returns the sum unchanged below MAX_SCORE and MAX_SCORE otherwise.
	/// </summary>
	long CheckScoreLimit(long calculatedScore)
	{
		long  returnScore = 0;
		if (calculatedScore < MAX_SCORE) {
			returnScore = calculatedScore;
		} else if (calculatedScore >= MAX_SCORE) {
			returnScore = MAX_SCORE;
		}
		return returnScore;
	}
	
	/// <summary>
	/// Spin points are a tenth of spinFactor times spinBonus, with integer division after the
	/// floor: factor 5.5 with spinBonus 224 gives 1232, then 123. ChangeScore then applies the
	/// multipliers.
	/// </summary>
	void ShowSpinMaster(){
		spinValue = Mathf.Abs((int)Mathf.Floor(spinFactor*spinBonus)/10);
		survivalUI.ShowSpinMasterUI(spinValue);
		ChangeScore(spinValue);
		missionCenter.ReportSpinMaster();
	}
	
	/// <summary>
	/// Adds the new multiplier to the running total, except when the multiplier is 1, where the new
	/// value replaces it. Example: from 1, adding 2 gives 2 (4 during a bonus); adding 3 next gives
	/// 5 (10 during a bonus). It then refreshes the bonus bar and the multiplier UI, refills the
	/// countdown and starts it.
	/// </summary>
	void ChangeScoreMultiplier(int newScoreMultiplier){
		if(scoreMultiplier == 1){
			realScoreMultiplier = newScoreMultiplier;
			if(doubleBonusDueSpin || doubleBonusDueLob)
			{
				scoreMultiplier = realScoreMultiplier*2;
			}
			else
			{
				scoreMultiplier = realScoreMultiplier;
			}
			RecordTopScoreMultiplier();
		}
		else if(scoreMultiplier > 1){
			
			realScoreMultiplier = realScoreMultiplier + newScoreMultiplier;
			if(doubleBonusDueSpin || doubleBonusDueLob)
			{
				scoreMultiplier = realScoreMultiplier*2;
			}
			else
			{
				scoreMultiplier = realScoreMultiplier;
			}
			RecordTopScoreMultiplier();
		}
		
		// With noTimerActivated set, the bonus bar shows the incoming multiplier instead of the
		// doubled total.
		if (doubleBonusDueSpin && noTimerActivated==false)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime-currentTimeBSpin,scoreMultiplier);
			missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		else if (doubleBonusDueSpin && noTimerActivated)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime-currentTimeBSpin,newScoreMultiplier);
			missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		
		if (doubleBonusDueLob && noTimerActivated==false)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusLobTime-currentTimeBSpin,scoreMultiplier);
			missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		else if (doubleBonusDueLob && noTimerActivated)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusLobTime-currentTimeBSpin,newScoreMultiplier);
			missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		
		survivalUI.ShowMultiplierUI();
		survivalUI.ChangeMultiplierUI(scoreMultiplier);
		missionCenter.ReportMultiplier(scoreMultiplier);

		ResetMultiplierTime();
		isTimerActivated = true;
	}
	
	/// <summary>
	/// Multiplier change used after a sensei miss. Unlike ChangeScoreMultiplier, it does not add to
	/// realScoreMultiplier, which SenseiMiss has already updated. During a bonus it doubles the
	/// incoming value instead of the total. It refills the countdown without setting
	/// isTimerActivated.
	/// </summary>
	void ChangeMultiplierSenseiMiss(int newScoreMultiplier){
		if(scoreMultiplier == 1){
			realScoreMultiplier = newScoreMultiplier;
			if(doubleBonusDueSpin || doubleBonusDueLob)
			{
				scoreMultiplier = newScoreMultiplier*2;
			}
			else
			{
				scoreMultiplier = realScoreMultiplier;
			}
			
			RecordTopScoreMultiplier();
		}
		else if (scoreMultiplier > 1){
			if(doubleBonusDueSpin || doubleBonusDueLob)
			{
				scoreMultiplier = newScoreMultiplier*2;
			}
			else
			{
				scoreMultiplier = realScoreMultiplier;
			}
			
			RecordTopScoreMultiplier();
		}
		
		if(doubleBonusDueSpin)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime-currentTimeBSpin,newScoreMultiplier);
		missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		
		if (doubleBonusDueLob)
		{
			survivalUI.bonusSpinMultiplierUI(true,bonusLobTime-currentTimeBSpin,newScoreMultiplier);
		missionCenter.ReportSpinMultiplierTime(currentTimeBSpin);
		}
		
		survivalUI.ShowMuliplierSenseiMiss();
		survivalUI.ChangeMultiplierUI(scoreMultiplier);
		missionCenter.ReportMultiplier(scoreMultiplier);

		ResetMultiplierTime();
	}
	
	/// <summary>
	/// When a bonus was carried over a sensei miss, redraws the bonus bar with the given multiplier
	/// and sets both doubling flags; otherwise hides the bonus multiplier.
	/// </summary>
	void ChangeBonusMultiplierSenseiMiss(int newScoreMultiplier){
		if (isBonusActivatedSenseiMiss){
			survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime-currentTimeBSpin,newScoreMultiplier);
			doubleBonusDueSpin = true;
			doubleBonusDueLob = true;
		}else if(!isBonusActivatedSenseiMiss){
			survivalUI.HideBonusMultiplier();
		}
	}
	
	/// <summary>
	/// Keeps the peak multiplier in topScoreMultiplier and MaxMultiplier, checking the 100 and 150
	/// achievement thresholds only when a new peak is reached.
	/// </summary>
	void RecordTopScoreMultiplier(){


		if (scoreMultiplier > topScoreMultiplier)
		{
			topScoreMultiplier = scoreMultiplier;
			MaxMultiplier = topScoreMultiplier;

			if (topScoreMultiplier >= 100 && listenforSuperChainReaction)
			{
				SuperChainReactionUnlocked();
			}
			if (topScoreMultiplier >= 150 && listenforInsaneReaction)
			{
				InsaneReactionUnlocked();
			}
		}
	}
	
	/// <summary>
	/// Counts the multiplier down only while it is running, bullet time is off and the game is not
	/// paused (timeScale above 0). At zero, DecreaseScoreMultiplier resets the multiplier and
	/// refills multiplierTime, so the reset happens once per expiry.
	/// </summary>
	void ActivateMultiplierTime()
	{
		if (multiplierTime > 0 && isTimerActivated && pelota.getBulletTime() == false && Time.timeScale > 0){
			multiplierTime = multiplierTime - Time.deltaTime;
			missionCenter.ReportMultiplierTime(Time.deltaTime);
			missionCenter.ReportRemainingMultiplierTime(multiplierTime);
		}
		else if (multiplierTime <= 0){
			DecreaseScoreMultiplier();
		}
	}

	/// <summary>
	/// The frenzy countdown pauses in bullet time and while the game is paused; the timer is hidden
	/// once it drops below zero.
	/// </summary>
	void ActivateTargetFrenzyTime()
	{
		if (targetFrenzyTime > 0 && isTimerTargetFrenzy == true && pelota.getBulletTime() == false && Time.timeScale > 0){
			targetFrenzyTime = targetFrenzyTime - Time.deltaTime;
			survivalUI.ChangeTargetFrenzyTime(targetFrenzyTime);
		}

		if (targetFrenzyTime < 0 && isTimerTargetFrenzy == true) {
			DeactivateTargetFrenzyTime();
		}
	}

	void DeactivateTargetFrenzyTime(){
		survivalUI.HideFrenzyTimer();
		isTimerTargetFrenzy = false;
	}

	/// <summary>
	/// The frenzy duration comes from survivalUI for the stored marker frenzy level, which defaults
	/// to 1.
	/// </summary>
	float GetTargetFrenzyTime(){
		float time;
		int markerLevel = EncryptedPlayerPrefs.GetInt("markerfrenzylevel",1);

		time = survivalUI.TargetFrenzyTime(markerLevel);

		return time;
		}
	
	void CheckForTargetFrenzy(){
		if (isBallOut){
			isTimerTargetFrenzy = false;
		}
	}
	
	/// <summary>
	/// In Estado 3, bullet time awards the focus bonus (100 base points) whenever survivalUI
	/// reports focusUIchanged as false, and hides the survival UI. When bullet time ends in Estado
	/// 3, the UI is brought back.
	/// </summary>
	void CheckFocus(){

		if (pelota.getBulletTime() == true && control.Estado == 3){
			if (survivalUI.focusUIchanged == false){
				bonus.bonusFocus(focusBonus*defaultMultiplier,scoreMultiplier);
				ChangeScore((long)focusBonus);
			}
			survivalUI.HideSurvivalUIOnFocus();
		}
		
		if (pelota.getBulletTime() == false && control.Estado == 3){
			survivalUI.ReturnSurvivalUIfromFocus();
		}
	}
	
	public void ResetMultiplierTime(){
		if (gameState.P1PaddleAbility == PaddleAbility.moreMulplierTime){
			multiplierTime = 10f;
		}
		else{
			multiplierTime = 9f;
		}
	}
	
	
	/// <summary>
	/// Times the double-multiplier bonus. It adds frame time except during bullet time, feeds the
	/// UI mask, and ends the bonus once currentTimeBSpin reaches survivalUI.maskMaxDuration. It is
	/// started by name so that StopCoroutine with the same name can restart it, which sets
	/// currentTimeBSpin back to 0.
	/// </summary>
	IEnumerator bonusSpinMultiplierTimer(){
		currentTimeBSpin = 0;
		PlayDoubleMultiSound();
		
		while(currentTimeBSpin/survivalUI.maskMaxDuration < 1f){
			if (pelota.getBulletTime() == false){
				currentTimeBSpin += Time.deltaTime;
				survivalUI.UpdateMask(currentTimeBSpin);
			}
			yield return null;
		}
		endBonusSpinMultiplier();
	}
	
	/// <summary>
	/// Ends the doubling: both flags clear and scoreMultiplier drops to the undoubled
	/// realScoreMultiplier, for example from 10 back to 5. The multiplier label is refreshed only
	/// while the countdown is running.
	/// </summary>
	void endBonusSpinMultiplier(){
		
		if (doubleBonusDueSpin){
			missionCenter.ReportResetSpinMultiTime();
		}
		
		doubleBonusDueSpin=false;
		doubleBonusDueLob = false;
		isBonusActivated = false;
		scoreMultiplier = realScoreMultiplier;
		if(isTimerActivated){
			survivalUI.ChangeMultiplierUI(scoreMultiplier);
		}
		survivalUI.bonusSpinMultiplierUI(false,0,0);
		DestroyDoubleMultiSound();
	}
	
	/// <summary>
	/// Starts or renews a spin bonus. The doubling flag and the bar are set only when no spin bonus
	/// is running; in every case the mask length becomes 16 seconds and the coroutine restarts from
	/// 0.
	/// </summary>
	public void startBonusSpinMultiplier(){
		PlayDoubleMultiStartSound();
		survivalUI.bonusSpinMultiplierFX();
		
		if(doubleBonusDueSpin == false){
			doubleBonusDueSpin=true;
			isBonusActivated = true;
			if (isTimerActivated){
				survivalUI.ChangeMultiplierUI(scoreMultiplier);
				survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime,scoreMultiplier);
			}
		}
		survivalUI.maskMaxDuration = 16f; //En vez de sumar actualizamos el contador.
	
		StopCoroutine("bonusSpinMultiplierTimer");
		StartCoroutine("bonusSpinMultiplierTimer");
		
	}
	
	/// <summary>
	/// Lob version of the bonus start. The mask length is set to 8 only when
	/// survivalUI.maskCurrentDuration is below 8; otherwise maskMaxDuration keeps its earlier value
	/// while the coroutine restarts from 0.
	/// </summary>
	public void startBonusLobMultiplier(){
		PlayDoubleMultiStartSound();
		debugmostrar.mostrar("START BONUS LOB");
		survivalUI.bonusSpinMultiplierFX();

		if(doubleBonusDueLob == false){
			doubleBonusDueLob=true;
			isBonusActivated = true;
			if (isTimerActivated){
				survivalUI.ChangeMultiplierUI(scoreMultiplier);
				survivalUI.bonusSpinMultiplierUI(true,bonusLobTime,scoreMultiplier);
			}
		}
		
		if (survivalUI.maskCurrentDuration < 8f){
			survivalUI.maskMaxDuration = 8f;
		}
		
		StopCoroutine("bonusSpinMultiplierTimer");
		StartCoroutine("bonusSpinMultiplierTimer");
	}
	
	/// <summary>
	/// Called when the countdown expires or a ball is lost. Both multipliers return to 1, the
	/// countdown is refilled but stopped, and any running bonus is ended.
	/// </summary>
	void DecreaseScoreMultiplier(){
		isTimerActivated = false;
		scoreMultiplier = 1;
		realScoreMultiplier = 1;
		ResetMultiplierTime();
		survivalUI.HideMultiplierUI();
		survivalUI.maskCurrentDuration = 0f;
		endBonusSpinMultiplier();
		missionCenter.ReportResetMultiplierTime();
	}
	
	public void IncreaseScoreMultiplier(int newScoreMultiplier){
		ChangeScoreMultiplier(newScoreMultiplier);
	}
	
	/// <summary>
	/// Same as ChangeBonusMultiplierSenseiMiss, but keyed on isBonusActivated.
	/// </summary>
	void IncreaseBonusMultiplier(int newScoreMultiplier){
		if (isBonusActivated){
			survivalUI.bonusSpinMultiplierUI(true,bonusSpinTime-currentTimeBSpin,newScoreMultiplier);
			doubleBonusDueSpin = true;
			doubleBonusDueLob = true;
		}else if(!isBonusActivated){
			survivalUI.HideBonusMultiplier();
		}
	}
	
	/// <summary>
	/// Public extra-ball grant that uses the same isBonusBall arming as CheckBonusBall, so one
	/// arming cannot pay out through both.
	/// </summary>
	public void ExtraBall(){
		if (isBonusBall){
			if (ballsLeft < 3){
				isBonusBall = false;
				survivalUI.ExtraBallUI();
				ballsLeft = ballsLeft + 1;
				ChangeGameBallsLeft();
			}
		}
	}
	
	/// <summary>
	/// Switches to the end panel with this game's hits, top multiplier, score and level, clears the
	/// stored wheel power and sends the target analytics. isSurvivalEndGame then stops
	/// ReturnFromPause from restoring the play UI.
	/// </summary>
	void ChangeToPanelEnd(){
		gameState.DeactivateMainCamera();
		survivalUI.HideWheelUI();
		CleanWheelPower();
		survivalUI.ChangePanelEndUI(hit,topScoreMultiplier,score,1,"Player",currentLevel);
		flurryCenter.SaveTargetPercentages(missionCenter.TargetAnalytics());
		GameObject.Find("FacebookGO").GetComponent<FacebookLeaderboard>().ShowTopTenFacebook();

		isSurvivalEndGame = true;
	}
	
	void CleanWheelPower(){
		EncryptedPlayerPrefs.SetString("isWheel","false");
	}
	
	/// <summary>
	/// After EndGame, counts down the outro and starts the end flow when it expires or is skipped.
	/// outroCameraTime is set only by CheckRecord on a new record; otherwise it keeps its earlier
	/// value, which starts at zero, so the flow can start at once.
	/// </summary>
	void PanelEnd(){
		if (isGameOver == true){
			outroCameraTime -= Time.deltaTime;

			if (outroCameraTime <= 0 || gameState.GetOutroSkip()==true){
				isGameOver = false;
				SelectEndPanel();
			}
		}
	}
	
	/// <summary>
	/// When score passes the current target, looks for the first leaderboard entry (in array order)
	/// that is at least score and makes it the next target, shown by alias. If no such entry
	/// exists, the UI shows Top. In the editor, Top is shown whenever score is above the target.
	/// </summary>
	void CheckNextUpScore()
	{
		bool foundScore = false;
		if(score > leaderboardScore)
		{
			if (leaderboardScoresArray != null)
			{
				for (int i = 0; i < leaderboardScoresArray.Length; i++)
				{
					if (score <= leaderboardScoresArray[i])
					{
						leaderboardScore = leaderboardScoresArray[i];
						foundScore = true;
						break;
					}
				}
			}
			
			if (foundScore)
			{
				SetFriendScoreAlias(leaderboardScore);
				missionCenter.ReportScore(true,score);
			}
			else if (!foundScore)
			{
				survivalUI.LocalizeCurrentRecord("Top", (long)score);
				missionCenter.ReportScore(true,score);
			}
		}
		
		if(Application.isEditor && (score > leaderboardScore))
		{
			survivalUI.LocalizeCurrentRecord("Top", (long)score);
			missionCenter.ReportScore(true,score);
		}
	}
	
	/// <summary>
	/// Sets the opening target. With a friend score list and a signed-in play games session, the
	/// target is the first entry at least equal to record; if there is none, it is record, shown as
	/// Top. Otherwise the target is record, shown as Sensei when record is 0 or less (a negative
	/// record becomes 0) and as Top when it is positive.
	/// </summary>
	void SetFirstLeaderboardScore()
	{
		bool foundScore = false;
		leaderboardScore = 0;
		
		leaderboardSurvival = gameObject.GetComponent<Leaderboard>();
		leaderboardScoresArray = leaderboardSurvival.FriendScores;
		
		if (leaderboardScoresArray != null && GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
		{
			for (int i = 0; i < leaderboardScoresArray.Length; i++)
			{
				if (record <= leaderboardScoresArray[i])
				{
					leaderboardScore = leaderboardScoresArray[i];
					foundScore = true;
					break;
				}
			}
			
			if (foundScore)
			{
				SetFriendScoreAlias(leaderboardScore);
			}
			else if (!foundScore)
			{
				survivalUI.LocalizeCurrentRecord("Top",record);
				leaderboardScore = record;
			}
		}
		else
		{
			if (record <= 0){
				survivalUI.LocalizeCurrentRecord("Sensei",0);
				record = 0;
			}
			else if(record > 0){
				survivalUI.LocalizeCurrentRecord("Top",record);
			}
			leaderboardScore = record;			
		}
	}
	
	/// <summary>
	/// The parameter hides the score field, so the label shows the target score, not the player's.
	/// </summary>
	void SetFriendScoreAlias(long score)
	{
		string alias = leaderboardSurvival.GetScoreAlias(score);
		print(alias);
		survivalUI.ChangeNextUpUI(alias, score);
	}
	
	/// <summary>
	/// Clears the paddle's speed demon flag after use, so the bonus is given once per flagged hit;
	/// CheckSmashBonus below works the same way.
	/// </summary>
	void CheckSpeedDemon(){
		if (mouseMovement.IsSpeedDemonHit() == true){
			ShowSpeedDemon();
			mouseMovement.SetSpeedDemonHit(false);
		}
	}
	
	void CheckSmashBonus(){
		if (mouseMovement.IsSmashBonusHit() == true){
			ShowSmashBonus();
			mouseMovement.SetSmashBonusHit(false);
		}
	}
	
	void CheckSpinMaster(){
		// IsSpinHit consumes the spin flag here. A weak spin (factor below 5) is consumed without a
		// bonus.
		if (IsSpinHit() == true){
			if(spinFactor >= 5){
				ShowSpinMaster();
			}
		}
	}
	
	/// <summary>
	/// Returns true only for a spin whose absolute value is above 1, and stores that value in
	/// spinFactor. A flagged spin is cleared either way; a spin of 1 or less leaves spinFactor at
	/// its previous value.
	/// </summary>
	bool IsSpinHit(){
		if (mouseMovement.IsSpinHit() == true){
			spinValue2 = Mathf.Abs(mouseMovement.GetSpinHitValue());
			if(spinValue2 > 1){
				spinFactor = spinValue2;
				mouseMovement.SetSpinHit(false);
			}
			else{
				mouseMovement.SetSpinHit(false);
				return false;
			}
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Serves a fresh ball: resets the paddle and ball, sets Estado, turno and saque to 1, clears
	/// isBallOut and the marker flags, and hides the marker and frenzy UI.
	/// </summary>
	void RestoreBallDefaults(){
		GameObject.Find("Player1").GetComponent<MouseMovement>().ResetPaddlePosition();
		pelota.restoreDefaults();
		control.Estado = 1;
		control.turno = 1;
		control.saque = 1;
		isBallOut = false;

		canPunchScore = true;
		
		isMarkerActive = false;
		isMarkerHidden = false;
		survivalUI.HideScoreMarkerUI();
		survivalUI.HideScoreFrenzyUI();
		survivalUI.HideFrenzyTimer();
	}
	
	/// <summary>
	/// Loses one ball unless Estado is already 4 or 5. Setting Estado to 5 makes further point
	/// calls for the same rally do nothing. With balls left, the multiplier resets; on the last
	/// ball, a stored extra ball is used instead if present, and otherwise the end sequence starts.
	/// </summary>
	void DecreaseBallsLeft(){
		
		if(control.Estado != 4 && control.Estado != 5){
			lastBall = ballsLeft;
			ballsLeft--;
			GameObject.Find("Player1/Paddle").GetComponent<PaddleVisibility>().EndPaddlePower();
			if (isMarkerActive)
			{
				gameStateUI.DeactivatePowerMakerUI();
			}
			
			control.Estado = 5;
			if (ballsLeft > 0){
				DecreaseScoreMultiplier();
				BallDecreaseSound();
				ChangeGameBallsLeft();
			}
			else if (ballsLeft == 0){
				// No stored extra ball: reports the run, fades the paddle, plays the final blow
				// and sets endGameDelay so Delay ends the game when the timer runs out.
				if (EncryptedPlayerPrefs.GetString("isExtraball","false")=="false"){
					missionCenter.ReportMultiplierAndHits(MaxMultiplier, MaxHits);
					DecreaseScoreMultiplier();
					BallDecreaseSound();
					ChangeGameBallsLeft();
					
					//Hide Upper UI
					survivalUI.HideSurvivalUIOnEnd();
					endGameDelay = true;
					pelota.setMyPhysics(4);
					FadeOutPaddle();
					gameState.ActivateFinalBlow();
					isBallOut = true;
					
					// The light extension's ComeOut animation is played backward from its end.
					if (isLightPaddle == true){
						LightExtension.GetComponent<Animation>()["ComeOut"].speed = -1;
						LightExtension.GetComponent<Animation>()["ComeOut"].time = LightExtension.GetComponent<Animation>()["ComeOut"].length;
						LightExtension.GetComponent<Animation>().Play("ComeOut");
					}
				}
				else{
					// A stored extra ball brings the count from 0 back to 1 and is cleared from
					// storage.
					IncreaseBallsLeft();
					EncryptedPlayerPrefs.SetString("isExtraball","false");
					iTweenEvent.GetEvent(GameObject.Find("Sprite_ExtraBall"),"Sale").Play();
				}
				
			}
		}
	}

	/// <summary>
	/// Adds a ball only when fewer than 3 remain, and records the previous count in lastBall.
	/// </summary>
	void IncreaseBallsLeft(){
		if (ballsLeft<3)
		{
			lastBall = ballsLeft;
			++ballsLeft;
			survivalUI.ExtraBallUI();
			BallIncreaseSound();
			ChangeGameBallsLeft();
		}
	}
	
	/// <summary>
	/// True only at exactly one ball; zero or several balls give false.
	/// </summary>
	public bool OneBallLeft(){
		if (ballsLeft == 1){
			return true;
		}else if (ballsLeft > 1){
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// True when focus is between 0.2 and 0.5 inclusive.
	/// </summary>
	public bool IsLowFocusBar(){
		if (playerState1.getFocus() >= 0.2f && playerState1.getFocus() <= 0.5f){
			return true;
		}
		else if (playerState1.getFocus() < 0.2f || playerState1.getFocus() > 0.5f){
			return false;
		}
		return false;
	}
	
	/// <summary>
	/// Runs once per game over, guarded by isGameOver. It checks the record (which chooses the
	/// outro), clears the saved power, and marks the game as ended for gameState and PanelEnd.
	/// </summary>
	public void EndGame()
	{
		if (isGameOver == false){
			CheckRecord();
			CleanSavedPower();
			survivalUI.HideScoreMarkerUI();
			isGameOver = true;
			gameState.IsEndOfGame = true;
			gameState.SetRetry(true);
			survivalUI.HidePanelUI();
		}
	}
	
	/// <summary>
	/// Shows the score marker UI once turno becomes 2; isMarkerActive prevents repeats until
	/// RestoreBallDefaults or SenseiMiss clears it.
	/// </summary>
	void CheckScoreMarker(){
		if (isMarkerActive == false){
			if(control.turno == 2){
				survivalUI.ShowScoreMarkerUI();
				isMarkerActive = true;
			}
		}
	}
	
	void BallDecreaseSound(){
		survivalUI.PlayBallDecreaseSound();
	}
	
	void BallIncreaseSound(){
		survivalUI.PlayBallIncreaseSound();
	}
	
	/// <summary>
	/// Handles a sensei miss. The miss multiplier is 25, then 50, then 75 for every later miss, and
	/// the third miss also unlocks the staff. realScoreMultiplier gains the miss value (or becomes
	/// it when it was 1), while scoreMultiplier is set to the miss value alone. A running bonus
	/// timer is stopped and flagged so that ActivateSenseiMultiplier restarts it.
	/// </summary>
	public void SenseiMiss(){
		string senseiPoints;
		int newScoreMultiplier;
		
		int oldScoreMultiplier = scoreMultiplier;
		isMarkerActive = false;
		
		switch (senseiMissCounter){
		case 0:
			newScoreMultiplier = senseiMultiplier;
			senseiMissCounter += 1;
			if (listenforWhat1){
				What1Unlocked();
			}
			flurryCenter.SaveSenseiMissAnalytics(senseiMissCounter);
			break;
		case 1:
			newScoreMultiplier = senseiMultiplier*2;
			senseiMissCounter += 1;
			if (listenforWhat2){
				What2Unlocked();
			}
			flurryCenter.SaveSenseiMissAnalytics(senseiMissCounter);
			break;
		case 2:
			newScoreMultiplier = senseiMultiplier*3;
			senseiMissCounter += 1;
			staffUnlocked = true;
			survivalUI.UnlockStaff(staffUnlocked);
			if (listenforWhat3){
				What3Unlocked();
			}
			flurryCenter.SaveSenseiMissAnalytics(senseiMissCounter);
			break;
		// The fourth and later misses repeat the 75 multiplier and skip the achievement and
		// analytics calls.
		default:
			newScoreMultiplier = senseiMultiplier*3;
			senseiMissCounter++;
			break;
		}
		
		senseiPoints = newScoreMultiplier.ToString();
		survivalUI.ActivateSenseiUI(newScoreMultiplier.ToString(), ballsLeft);
		isSenseiMiss = true;
		TargetFollow.inSenseiMiss = true;
		missMultiplier = newScoreMultiplier; 
		this.oldScoreMultiplier = oldScoreMultiplier; 
		
		// Example: realScoreMultiplier 5 and a first miss give 30, while scoreMultiplier becomes
		// 25.
		if (realScoreMultiplier == 1){
			realScoreMultiplier = missMultiplier; 
		}else{
			realScoreMultiplier = realScoreMultiplier + missMultiplier;
		}
		
		scoreMultiplier = missMultiplier;
		
		if(isBonusActivated){
			isBonusActivatedSenseiMiss = true;
			StopCoroutine("bonusSpinMultiplierTimer");
		}
	}


	
	/// <summary>
	/// Waits 10.5 seconds of scaled time, then adds the multiplier through the normal path.
	/// </summary>
	IEnumerator ChangeToSenseiMultiplier(int newMultiplier)
	{
		yield return new WaitForSeconds(10.5f);
		IncreaseScoreMultiplier(newMultiplier);
		
		
	}
	
	/// <summary>
	/// Applies the miss multiplier through ChangeMultiplierSenseiMiss, adding the pre-miss
	/// multiplier when that was above 1. noTimerActivated is set after the call and cleared at the
	/// end, so it is false when the method returns.
	/// </summary>
	void ActivateSenseiMultiplierNoTimer(bool state)
	{
		if (state == true && noTimerActivated == false){
			if(oldScoreMultiplier > 1)
			{
				ChangeMultiplierSenseiMiss(missMultiplier+oldScoreMultiplier);
				ChangeBonusMultiplierSenseiMiss(scoreMultiplier);
			}
			else if(oldScoreMultiplier == 1)
			{
				ChangeMultiplierSenseiMiss(missMultiplier);
				ChangeBonusMultiplierSenseiMiss(missMultiplier);
			}
			
			noTimerActivated = true;
		}
		noTimerActivated = false;
	}
	
	/// <summary>
	/// Once the next serve is ready after a miss (turno 2, Estado 1), shows the multiplier and
	/// starts a full countdown; a bonus paused by SenseiMiss restarts from 0. On every frame the
	/// countdown runs outside a pending miss, the remaining time is shown.
	/// </summary>
	void ActivateSenseiMultiplier(){
		
		if(control.turno == 2 && control.Estado == 1 && isSenseiMiss)
		{
			survivalUI.ShowMultiplierUI();
			survivalUI.ChangeMultiplierUI(scoreMultiplier);
			missionCenter.ReportMultiplier(scoreMultiplier);
			if(gameState.P1PaddleAbility == PaddleAbility.moreMulplierTime){
				multiplierTime = 10f;
			}
			else{
				multiplierTime = 9f;
			}
			
			isTimerActivated = true;
			isSenseiMiss = false;
			
			if (isBonusActivatedSenseiMiss){
				StartCoroutine("bonusSpinMultiplierTimer");
				isBonusActivatedSenseiMiss = false;
			}
		}
		
		if (isTimerActivated == true && isSenseiMiss == false)
		{
			survivalUI.ChangeMutipTimeUI(multiplierTime);
		}
	}
	
	/// <summary>
	/// When survivalUI signals the end of the miss sequence, serves a new ball with a fresh
	/// countdown, clears the signal, disables the player collider and sends the sensei back to
	/// center.
	/// </summary>
	void SenseiMissFinish(){
		if (survivalUI.IsSenseiMissEnd()){
			RestoreBallDefaults();
			ResetMultiplierTime();
			survivalUI.SetSenseiMissEnd(false);
			player.GetComponent<Collider>().enabled = false;
			TargetFollow.inSenseiMiss = false;
			GameObject.Find("Enemy").GetComponent<CharControllerMove>().senseiBackToCenter();
			gameState.PlaystageMusic();
		}
	}
	
	/// <summary>
	/// Loses a ball only when the ball is on the positive z side and Estado is 3, whatever
	/// lastBouncePoint.z is.
	/// </summary>
	public void NormalPointSurvival(){
		if (pelota.lastBouncePoint.z != 0){
			if ((pelota.transform.position.z > 0)&& (control.Estado == 3)){
				DecreaseBallsLeft();
				isBallOut = true;
			}
		}
		else{
			if ((pelota.transform.position.z > 0)&& (control.Estado == 3)){
				DecreaseBallsLeft();
				isBallOut = true;
			}
		}
	}
	
	/// <summary>
	/// An illegal bounce costs a ball only when the ball is on the positive z side.
	/// </summary>
	public void IlegalBouncePointSurvival(){
		if(pelota.transform.position.z > 0){
			DecreaseBallsLeft();
			gameStateUI.ActivateIllegalBounceUI();
			isBallOut = true;
		}
	}
	
	/// <summary>
	/// A net point costs a ball only when the last bounce was at z 0 and turno is 2.
	/// </summary>
	public void NetPointSurvival(){
		if (pelota.lastBouncePoint.z==0 && control.turno==2){
			GameObject.Find("Enemy").GetComponent<CharControllerMove>().senseiBackToCenter();
			gameStateUI.ActivateNetUI();
			DecreaseBallsLeft();
			isBallOut = true;
		}
	}
	
	public void ObstructionPointSurvival(){
		if (control.turno == 1){
			gameStateUI.ActivateObstructionUI();
			DecreaseBallsLeft();
			isBallOut = true;
		}
	}

	/// <summary>
	/// Each branch shows the out UI, loses a ball and sets isBallOut.
	/// </summary>
	public void OutPointSurvival(){
		GameObject.Find("Enemy").GetComponent<CharControllerMove>().senseiBackToCenter();
		
		if (pelota.lastBouncePoint.z < -0.01f){
			gameStateUI.ActivateOutUI();
			DecreaseBallsLeft();
			isBallOut = true;
		}else if (pelota.lastBouncePoint.z > 0.01f){
			gameStateUI.ActivateOutUI();
			DecreaseBallsLeft();
			isBallOut = true;
		}else if (pelota.lastBouncePoint.z == 0 && control.turno == 2){
			gameStateUI.ActivateOutUI();
			DecreaseBallsLeft();
			isBallOut = true;	
		}else{
			gameStateUI.ActivateOutUI();
			DecreaseBallsLeft();
			isBallOut = true;

		}
	}
	
	public int getHitCount(){
		return hit;
	}
	
	public void ResetHitCount(){
		hit = 0;
	}
	
	/// <summary>
	/// A bullseye adds 500 base points. eagleeyed is reported while it is at most 50, unless the
	/// achievement was already complete at Start.
	/// </summary>
	public void registrarBullseye(){
		bonus.bonusBullsEye(bullseyeBonus*defaultMultiplier,scoreMultiplier);
		missionCenter.ReportBullseye();
		eagleeyed++;
		if(eagleeyed <= 50f && !Uploadedeagleeyed){
			ReportAchievementAndroid("eagleeyed");
		}
		ChangeScore((long)bullseyeBonus);
	}
	
	/// <summary>
	/// The record is stored as a string because it can exceed the int range; long.Parse throws on
	/// text that is not a number.
	/// </summary>
	long LoadRecord(){
		string value2 = EncryptedPlayerPrefs.GetString("record","0");
		long value = long.Parse(value2); 
		
		return value;
	}
	
	void SaveRecord(long newRecord){
		EncryptedPlayerPrefs.SetString("record",newRecord.ToString());
	}
	
	/// <summary>
	/// A new record is saved and triggers the outro, whose length PanelEnd waits for; otherwise the
	/// finished outro camera is used. Hit and multiplier bests are saved and reported when they are
	/// at least equal to the stored values, so ties are reported again.
	/// </summary>
	void CheckRecord(){
		
		if (score > record) {
			SaveRecord(score);
			gameState.TriggerSurvivalOutro();
			outroCameraTime = gameState.GetOutroCameraAnimationLength();
			isNewBestScore = true;
		}
		else{
			gameState.ActivateFinishedOutroCamera();
		}
		
		if (EncryptedPlayerPrefs.GetInt("SurvivalHits",0) <= MaxHits){
			EncryptedPlayerPrefs.SetInt("SurvivalHits",MaxHits);
			GameObject.Find("GooglePlay").SendMessage("ReportHitsToLeaderboard",MaxHits);
		}
		
		if (EncryptedPlayerPrefs.GetInt("SurvivalMultiplier",0) <= MaxMultiplier){
			EncryptedPlayerPrefs.SetInt("SurvivalMultiplier",MaxMultiplier);
			GameObject.Find("GooglePlay").SendMessage("ReportMultiplierToLeaderboard",MaxMultiplier);
		}
		
	}
	
	/// <summary>
	/// Coins picked up count toward matchCoins until SaveCoins merges them.
	/// </summary>
	public void AddCoins(){
		matchCoins ++;
	}
	
	public void DecreaseCoins(){
		coins--;
	}
	
	public int GetCoins(){
		return coins;
	}
	
	int LoadCoins(){
		return EncryptedPlayerPrefs.GetInt("coins");
	}
	
	/// <summary>
	/// Merges match coins into the total and saves it; a second call adds nothing because
	/// matchCoins is zeroed.
	/// </summary>
	public void SaveCoins(){
		coins = coins + matchCoins;
		EncryptedPlayerPrefs.SetInt("coins",coins);
		matchCoins = 0;
		print("total acumulado "+coins);
	}
	
	public void SaveMatchCoins(){
		EncryptedPlayerPrefs.SetInt("giftcoins",matchCoins);
	}
	
	/// <summary>
	/// Also resets the stored wheel flag to false. If the read throws a NullReferenceException,
	/// power is reset to none and read back.
	/// </summary>
	string LoadPower(){
		try{
			EncryptedPlayerPrefs.SetString("isWheel","false");
			return EncryptedPlayerPrefs.GetString("power","none");
		}
		catch (System.NullReferenceException){
			EncryptedPlayerPrefs.SetString("isWheel","false");
			EncryptedPlayerPrefs.SetString("power","none");
			return EncryptedPlayerPrefs.GetString("power");
		}
	}
	
	public void SavePower(string power){
		EncryptedPlayerPrefs.SetString("power",power);
	}
	
	/// <summary>
	/// Clears the stored power. The evilsensei power also resets the stored character and stage and
	/// sets isEvilSensei, which Revive reads to pick the sensei object. The power field itself
	/// keeps its value.
	/// </summary>
	void CleanSavedPower(){
		if(power == "evilsensei"){
			EncryptedPlayerPrefs.SetString("character","sensei");
			EncryptedPlayerPrefs.SetString("stage","dojo");
			isEvilSensei = true;
		}
		EncryptedPlayerPrefs.SetString("power","none");
	}
	
	string LoadExtraPower(){
		return EncryptedPlayerPrefs.GetString("extrapower","none");
	}
	
	void CleanExtraPower(){
		EncryptedPlayerPrefs.SetString("extrapower","none");
	}
	
	/// <summary>
	/// Applies a stored extra power unless it equals the main power. Only frenzy is handled, and
	/// only once turno is 2 and Estado is 1.
	/// </summary>
	void ActivateExtraPower(){
		if (extraPower != "none" && extraPower != power){
			switch(extraPower){
			case "frenzy": //Target Frenzy
				if(control.Estado == 1 && control.turno == 2 && buttonInactive){
					survivalUI.ShowScoreFrenzyUI();
					buttonInactive = false;
					isTimerTargetFrenzy = true;
					CleanExtraPower();
				}
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Applies the saved power once the ball is ready (Estado 1). Frenzy, which also needs turno 2,
	/// shows the frenzy UI and starts its timer; wheels sets the stored wheel flag and shows the
	/// wheel UI; any other name loads the power button. These cases clear buttonInactive so they
	/// run once.
	/// </summary>
	void ShowPowerButton(){
		if (power != "none"){
			switch(power){
			case "frenzy": //Target Frenzy
				if(control.Estado == 1 && control.turno == 2 && buttonInactive){
					survivalUI.ShowScoreFrenzyUI();
					buttonInactive = false;
					isTimerTargetFrenzy = true;
					CleanSavedPower();
				}
				
				break;
				
			// Sets hitPoints to 4635, the same value Start gives paddle 11, and leaves
			// buttonInactive set.
			case "evilsensei": //Evil Sensei Head
				if(control.Estado == 1 && buttonInactive){
					CleanSavedPower();
					hitPoints = 4635;
				}
				break;
				
			case "wheels": //Wheels
				if(control.Estado == 1 && buttonInactive){
					debugmostrar.mostrar("Marcador del poder Wheels");
					EncryptedPlayerPrefs.SetString("isWheel","true");
					isWheelActive = true;
					survivalUI.ShowWheelUI();
					CleanSavedPower();
					GameObject.Find("Button_Stash").GetComponent<SenseiStash>().HideStash();
					buttonInactive = false;
				}
				break; 
				
			default:
				if(control.Estado == 1 && buttonInactive){
					powerButton.SetActiveRecursively(true);
					powerButton.transform.FindChild("Anchor/Button").GetComponent<PowerButton>().ShowLoadedPowerButton(power);
					buttonInactive = false;
					GameObject.Find("StashRetraible").SetActiveRecursively(false);
					CleanSavedPower();
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Opens the coin roulette. Estado 4 keeps DecreaseBallsLeft from acting, and the player
	/// collider is turned off.
	/// </summary>
	void ShowRoulette(){
		control.Estado = 4;
		player.GetComponent<Collider>().enabled = false;
		player.GetComponent<Collider>().isTrigger = false;
		gameState.colliderOn = false;
		survivalUI.HideScoreMarkerUI();
		survivalUI.HidePanelUI();
		survivalUI.ShowPanelRuletaUI();
		ShowCoinAmount();
		HidePauseButton();
		ActivateCoinNotification();
		
	}
	
	public void HideRoulette(){
		survivalUI.HidePanelRuletaUI();
	}
	
	/// <summary>
	/// Shows the coin total minus this match's giftcoins. Example: 5 old coins and 3 new ones give
	/// coins 8 and giftcoins 3, so 5 is shown.
	/// </summary>
	public void ShowCoinAmount(){
		int giftCoins = EncryptedPlayerPrefs.GetInt("giftcoins",0);
		if (giftCoins>0){
			survivalUI.ChangeRuletaCoinUI(coins-giftCoins);
		}else{
			survivalUI.ChangeRuletaCoinUI(coins);
		}
	}
	
	/// <summary>
	/// Same base plus a roulette prize: 5 + 2 shows 7.
	/// </summary>
	public void ShowCoinAmountPrize(int amount){
		int giftCoins = EncryptedPlayerPrefs.GetInt("giftcoins",0);
		survivalUI.ChangeRuletaCoinUI(coins-giftCoins+amount);
	}
	
	public void ChangeCoinAmount(int newCoins){
		coins = coins + newCoins;
		survivalUI.ChangeRuletaCoinUI(coins);
	}
	
	public void ShowReward(int power){
		survivalUI.ChangeWinItemUI(power);
	}
	
	/// <summary>
	/// Resumes play after a roulette revive: restores the camera, music and UI, adds one ball,
	/// re-enables the player collider and serves again. isEvilSensei decides which sensei's taunt
	/// animation layer is reset.
	/// </summary>
	public void Revive()
	{
		gameState.isMainCameraReactivated = false;
		gameState.ActivateMainCamera();
		gameState.RestoreMainCameraCullingMask();
		gameState.DeactivateOutroCamera();
		FadeInPaddle();
		gameState.ChangeToStageMusic();

		HideRoulette();
		ShowPauseButton();
		ShowSurvivalUI();
		IncreaseBallsLeft();
		RestoreBallDefaults();
		SaveCoins();
		player.GetComponent<Collider>().enabled = true;
		player.GetComponent<Collider>().isTrigger = true;
		gameState.ResetTimer();
		
		if (isLightPaddle == true){
			lightPaddleFlag = true;
		}
		
		if (isEvilSensei == true)
		{
			SenseiEvil sensei2 = GameObject.Find("Enemy/SenseiEvil").GetComponent<SenseiEvil>();
			sensei2.GetComponent<Animation>()[sensei2.Taunt01].layer = -1;
		}
		else
		{
			Sensei  sensei = GameObject.Find("Enemy/Sensei").GetComponent<Sensei>();
			sensei.GetComponent<Animation>()[sensei.Taunt01].layer = -1;
		}
	}
	
	/// <summary>
	/// Final exit, reached from the roulette or directly from SelectEndPanel. It shows the end
	/// panel, saves coins, records hit and multiplier analytics, and plays the new best animation
	/// if a record was set.
	/// </summary>
	public void ToEndGame(){
		HideRoulette();
		ChangeToPanelEnd();
		SaveCoins();

		flurryCenter.SaveSenseiRecords("hits", MaxHits);
		flurryCenter.SaveSenseiRecords("multiplier", MaxMultiplier);

		ShowNewBest();
	}
	
	void ShowSurvivalUI(){
		survivalUI.ReturnSurvivalUI();
	}
	
	/// <summary>
	/// Restores the play UI after a pause only while the end panel has not been shown.
	/// </summary>
	public void ReturnFromPause()
	{
		if(!isSurvivalEndGame)
		{
		ShowSurvivalUI();
		ChangeGameBallsLeft();
		}
	}
	
	public void PauseGame(){
		survivalUI.HideSurvivalUI();
		PowerButtonCollider(false);
	}
	
	void ShowPauseButton(){
		gameStateUI.ShowPauseButtonUI();
	}
	
	void HidePauseButton(){
		gameStateUI.HidePauseButtonUI();
	}
	
	/// <summary>
	/// Toggles the power button's collider only when the button is active.
	/// </summary>
	public void PowerButtonCollider(bool state){
		button = powerButton.transform.FindChild("Anchor/Button").gameObject;
		if (button.active){
			button.GetComponent<Collider>().enabled = state;
		}
	}
	
	void FadeOutPaddle(){
		iTweenEvent.GetEvent(player.transform.FindChild("Paddle").gameObject, "fadeoutpaddle").Play();
	}
	
	void FadeInPaddle(){
		iTweenEvent.GetEvent(player.transform.FindChild("Paddle").gameObject, "fadeinpaddle").Play();
	}
	
	public long GetScore(){
		return score;
	}
	
	/// <summary>
	/// Ball out: pins the shown score to score and punches the label once per ball out.
	/// </summary>
	void StopCalculatingScore(){
		lastScore = score;
		survivalUI.ChangeScoreUI(score);
		if (canPunchScore){
			canPunchScore = false;
			survivalUI.PunchScoreUI();
		}
	}
	
	public bool IsWheelActive(){
		return isWheelActive;
	}
	
	public void SetWheelActive(bool state){
		isWheelActive = state;
	}
	
	/// <summary>
	/// Achievement helpers that have a listen flag clear it after showing the toast and storing the
	/// unlock, so each fires once.
	/// </summary>
	void ChainReactionUnlocked(){
		EncryptedPlayerPrefs.SetInt("chainreaction",1);
		survivalUI.ShowAchievementUI("Chain Reaction");
		listenforChainReaction = false;
	}
	
	void SuperChainReactionUnlocked(){
		survivalUI.ShowAchievementUI("Super Chain Reaction");
		EncryptedPlayerPrefs.SetInt("superchainreaction",1);
		listenforSuperChainReaction = false;
	}
	
	void InsaneReactionUnlocked(){
		survivalUI.ShowAchievementUI("Insane Reaction");
		EncryptedPlayerPrefs.SetInt("insanereaction",1);
		listenforInsaneReaction = false;
	}

	
	
	public void MarkerStreak1Unlocked(){
		survivalUI.ShowAchievementUI("Awesome Streak!");
	}
	
	public void MarkerStreak2Unlocked(){
		survivalUI.ShowAchievementUI("Perfect Streak!");
	}
	
	void MisserRunUnlocked(){
		survivalUI.ShowAchievementUI("Misser Run");
		EncryptedPlayerPrefs.SetInt("misserrun",1);
		listenforMisserRun = false;
	}
	
	void MisserRun2Unlocked(){
		survivalUI.ShowAchievementUI("Awesomely Bad!");
		EncryptedPlayerPrefs.SetInt("awesomebad",1);
		listenforMisserRun2 = false;
	}
	
	public void PowerHungryUnlocked(){
		survivalUI.ShowAchievementUI("Power Hungry!");
	}
	
	public void VegasUnlocked(){
		survivalUI.ShowAchievementUI("What happens in Vegas!");
	}

	void What1Unlocked(){
		survivalUI.ShowAchievementUI("What?!");
		EncryptedPlayerPrefs.SetInt("what",1);
		listenforWhat1 = false;
	}

	void What2Unlocked(){
		survivalUI.ShowAchievementUI("Mess with Sensei");
		EncryptedPlayerPrefs.SetInt("what2",1);
		listenforWhat2 = false;
	}
	
	void What3Unlocked(){
		survivalUI.ShowAchievementUI("The Legenday One");
		EncryptedPlayerPrefs.SetInt("what3",1);
		listenforWhat3 = false;
	}
	
	public void BlessedUnlocked(){
		survivalUI.ShowAchievementUI("Blessed by the Gods!");
	}
	
	/// <summary>
	/// Debug keys act only while debugModeOff is false. Period forces a sensei miss after resetting
	/// the ball; up arrow adds a coin; keypad plus adds 1000000000 base points.
	/// </summary>
	void ForceSenseiMiss(){
		if (Input.GetKeyDown(KeyCode.Period) && !debugMode.debugModeOff){
			pelota.restoreDefaults();
			control.turno = 1;
			control.saque = 1;
			control.Estado = 1;
			SenseiMiss();
		}
	}
	
	void ForceAddCoins(){
		if (Input.GetKeyDown(KeyCode.UpArrow) && !debugMode.debugModeOff){
			AddCoins();
		}
	}
	
	/// <summary>
	/// Comma stores frenzy as the extra power; the extraPower field reads that value only in Awake.
	/// </summary>
	void ForceTargetFrenzy(){
		if (Input.GetKeyDown(KeyCode.Comma) && !debugMode.debugModeOff){
			EncryptedPlayerPrefs.SetString("extrapower","frenzy");
		}
	}
	
	void ForceScore(){
		if (Input.GetKeyDown(KeyCode.KeypadPlus) && !debugMode.debugModeOff){
			debugmostrar.mostrar("Increasing score by 1000000000");
			ChangeScore(1000000000);
		}
	}
	
	/// <summary>
	/// Reports only when the achievements component was found.
	/// </summary>
	void ReportAchievementAndroid(string achievementName){
		//Android
		if(gpAchievements){
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	/// <summary>
	/// Reads the completion state of the two achievements and loads their counters; Start calls
	/// this first.
	/// </summary>
	void CheckAchievementCompletion()
	{
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		Uploadedspeedgod = gpAchievements.CheckAchievementCompletionProgress("speedgod");
		Uploadedeagleeyed = gpAchievements.CheckAchievementCompletionProgress("eagleeyed");
		speedgod = EncryptedPlayerPrefs.GetInt("speedgod");
		eagleeyed = EncryptedPlayerPrefs.GetInt("eagleeyed");
		
	}

	#region analyticsse
	//analytics
	

	public int MaxHitWithSpinMulti
	{
		// Each analytics setter keeps only larger values: setting 5 and then 3 leaves 5.
		set {
			if (value>_MaxHitWithSpinMulti){
				_MaxHitWithSpinMulti = value;
			}
		}
		
		get { return _MaxHitWithSpinMulti;}
	}

	public int MaxMultiplierOnly2x
	{
		set {
			if (value>_MaxMultiplierOnly2x){
				_MaxMultiplierOnly2x = value;
			}	
		}
		
		get { return _MaxMultiplierOnly2x;}
	}

	public int MaxMultiplierOnly2x4x
	{
		set {
			if (value>_MaxMultiplierOnly2x4x){
				_MaxMultiplierOnly2x4x = value;
			}
		}
		
		get { return _MaxMultiplierOnly2x4x;}
	}

	public int MaxHitsWithMulti
	{
		set {
			if (value>_MaxHitsWithMulti){
				_MaxHitsWithMulti = value;
			}
		}
		
		get { return _MaxHitsWithMulti;}
	}

	public int MaxMarkersTrgFrnzy
	{
		set {
			if (value>_MaxMarkersTrgFrnzy){
				_MaxMarkersTrgFrnzy = value;
			}
		}
		
		get { return _MaxMarkersTrgFrnzy;}
	}

	public int MaxPointNoMultiplier
	{
		set {
			if (value>_MaxPointNoMultiplier){
				_MaxPointNoMultiplier = value;
			}
		}
		
		get { return _MaxPointNoMultiplier;}
	}
	
	public int MaxMarkInRow
	{
		set {
			if (value>_MaxMarkInRow){
				_MaxMarkInRow = value;
			}
		}
		
		get { return _MaxMarkInRow;}
	}
	
	public float MaxMultiplierTime
	{
		set {
			if (value>_MaxMultiplierTime){
				_MaxMultiplierTime = value;
			}
		}
		
		get { return _MaxMultiplierTime;}
	}
	
	public int MaxMultiplierBeforeHit100
	{
		set {
			if (value>_MaxMultiplierBeforeHit100){
				_MaxMultiplierBeforeHit100 = value;
			}
		}
		
		get { return _MaxMultiplierBeforeHit100;}
	}

	public int MaxMultiplierBeforeHit50
	{
		set {
			if (value>_MaxMultiplierBeforeHit50){
				_MaxMultiplierBeforeHit50 = value;
			}
		}
		
		get { return _MaxMultiplierBeforeHit50;}
	}
	#endregion
	
	private void ActivateCoinNotification()
	{
		GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
	}
	
	/// <summary>
	/// Creates the looping double-multiplier sound only if no object with that name exists, so
	/// bonus restarts do not stack it; DestroyDoubleMultiSound removes it by the same name.
	/// </summary>
	private void PlayDoubleMultiSound()
	{
		if (!GameObject.Find("DoubleMultiClip")){
			GameObject go = (GameObject)Instantiate(Resources.Load("Sound/DoubleMultiClip", typeof(GameObject)));
			go.name= "DoubleMultiClip";
		}
		
	}
	
	/// <summary>
	/// Creates a new start sound object on every call.
	/// </summary>
	private void PlayDoubleMultiStartSound()
	{
			GameObject go = (GameObject)Instantiate(Resources.Load("Sound/DoubleMultiStartClip", typeof(GameObject)));
			go.name= "DoubleMultiStartClip";
		
	}
	
	private void DestroyDoubleMultiSound()
	{
		if (GameObject.Find("DoubleMultiClip")){
			Destroy(GameObject.Find("DoubleMultiClip"));
		}
	}
	
	/// <summary>
	/// Plays the best score animation once per new record.
	/// </summary>
	void ShowNewBest()
	{
		if (isNewBestScore){
			iTweenEvent.GetEvent(bestScore, "Entra").Play();
			iTweenEvent.GetEvent(bestScore, "Stab").Play();
			isNewBestScore = false;
		}
	}
	
}
