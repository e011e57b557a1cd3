/*
 * Runs the on-screen interface for the survival game mode. Other game components call its public
 * methods to push new values such as score, hits, level, balls left and timers. It shows them
 * through labels found under child paths, some in Start and some on first use. Pause, focus,
 * end-of-game and sensei-miss transitions each play their own named iTweenEvent animations, and
 * flags such as focusUIchanged and timepunched keep those steps from repeating. Hit, focus and
 * speed counters are compared with thresholds to unlock achievements, which are stored through
 * EncryptedPlayerPrefs and, for the endurance set, reported to GooglePlayAchievments. LateUpdate
 * keeps the bonus spin overlay lined up with the multiplier widgets every frame.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;

public class SurvivalUI : MonoBehaviour {

	/// <summary>
	/// Overlay labels that LateUpdate moves onto the multiplier time, time-bonus and timer-reset
	/// widgets while the bonus spin label is shown, and hides when it is not.
	/// </summary>
	public UILabel			bonusSpinTime;
	public UILabel			bobusSpinTimeBonus;
	public UILabel			bonusSpinTimerReset;
	public UILabel			timeLabel;
	public GameObject		SpinBonusFX;
	public GameObject		bonusSpinMask;
	public GameObject		bonusSpinLabel;
	public GameObject		ballsLeftUI;
	public GameObject		hitsNumberUI;
	public GameObject		levelUI;
	public GameObject		multiplierUI;
	public GameObject		multiplierTimeUI;
	public GameObject		multiplierTimeBonusUI;
	public GameObject		multiplierTimerResetUI;
	public GameObject		scoreUI;
	public GameObject		speedDemonUI;
	public GameObject		smashBonusUI;
	public GameObject		nextUpUI;
	public GameObject		panelEndUI;
	public GameObject		scoreMarkerUI;
	public GameObject		scoreFrenzyUI;
	public GameObject		spinMasterUI;
	public GameObject		panelUI;
	public GameObject		senseiUI;
	public GameObject		focusUI;
	public GameObject		BGCamera;
	public GameObject		BGImage;
	public GameObject		bullseyeUI;
	public GameObject		coinUI;
	public GameObject		panelRuletaUI;
	public GameObject		winItemUI;
	public GameObject		SenseiFaceUI;
	public GameObject		MainCam;
	public GameObject		AchievementUI;
	public GameObject		MissionCompleteUI;
	public GameObject		Loader;
	public GameObject		ExtraBallLabel;
	public GameObject		targetFrenzyUI;
	public GameObject		targetFrenzyUiTime;
	public GameObject		wheelUI;
	public GameObject		loadingAnimation;
	public GameObject		wcNoConnecton;
	public GameObject		wcPrizes;
	public GameObject		wcPlayers;
	public GameObject		connInfo;
	public GameObject		facebookWelcome;
	public GameObject		fbPermissionWindow;
	/// <summary>
	/// Set by UpdateMask. LateUpdate divides it by maskMaxDuration to get the mask's z scale, so 8
	/// out of 16 gives 0.5. maskMaxDuration must stay nonzero.
	/// </summary>
	public float			maskCurrentDuration;
	public float			maskMaxDuration	=	16.0f;
	/// <summary>
	/// Chosen by ChangeBallsLeftUI from the balls left: green for 3, yellow for 2, red for 1.
	/// </summary>
	public Material			ballRed;
	public Material			ballGreen;
	public Material			ballYellow;
	public AudioClip		ballDecreaseSound;
	public AudioClip		ballIncreaseSound;
	public AudioClip		levelUpSound;

	/// <summary>
	/// These widget references are resolved from child paths in Start, or on first use in
	/// LocalizeCurrentRecord, so callers that use them rely on that having run first.
	/// </summary>
	private GameObject		scoreLabel;
	private GameObject		hitLabel;
	private GameObject		senseiPowerUpEffect;
	private GameObject		senseiPowerUpEffectGeometry;
	private GameObject		lvlLabel;
	private GameObject		numberLabel;
	private GameObject		multiplierLabel;
	private GameObject		playerName;
	private GameObject		NextScoreLabel;
	private GameObject		powerButton;
	
	private UILabel			hitNumberLabel;
	private UILabel			lvlNumberLabel;
	private UILabel			scoreNumberLabel;
	private UILabel			multipNumberLabel;
	private UILabel			multipTimeLabel;
	private UILabel			finalScoreLabel;
	private UILabel			finalMultiplierLabel;
	private UILabel			finalHitsLabel;
	private UILabel			playerNameLabel;
	private UILabel			localRankLabel;
	private UILabel			nextUpNameLabel;
	private UILabel			nextUpScoreLabel;
	private UILabel			spinNumberLabel;
	private UILabel			senseiMultiplierLabel;
	private UILabel			bullLabelNumber;
	private UILabel			coinNumberLabel;
	private UILabel			LevelLabel;
	
	private ParticleSystem	senseiPowerUpEffectParticles;
	
	private UISprite		SenseiFaces;
	private UILabel AchievementLabel;
	private UILabel MissionLabel;
	private UILabel targetFrenzyLabel;
	private UILocalize nextUpLabel;
	
	/// <summary>
	/// Stored by ActivateSenseiUI and passed back to ChangeBallsLeftUI by DeactivateSenseiUI, so
	/// the ball count survives the sensei-miss scene.
	/// </summary>
	private int remainingBalls;
	/// <summary>
	/// One flag serves both ChangeMutipTimeUI and ChangeTargetFrenzyTime. A time below 8 in either
	/// method clears it for both.
	/// </summary>
	private bool timepunched;
	/// <summary>
	/// Set when the multiplier timer reaches 8 or more and cleared when it goes negative.
	/// HideMultipliersOnPause reads it to decide whether the number and time labels come back after
	/// a pause.
	/// </summary>
	private bool isMultiplierTimeActive;
	/// <summary>
	/// Saved by HideSenseiTable and written back to the camera target by DeactivateSenseiUI, so
	/// HideSenseiTable has to run first.
	/// </summary>
	private Vector3 targetDefaultPosition;
	private bool senseiMissEnd;
	/// <summary>
	/// Makes ShowSurvivalUI open the sensei stash only on its first call for this instance.
	/// </summary>
	private bool firstrun=true;
	/// <summary>
	/// Guards HideSurvivalUIOnFocus and ReturnSurvivalUIfromFocus so each one runs only once per
	/// change of focus state.
	/// </summary>
	public bool focusUIchanged;
	private bool changeFace;
	/// <summary>
	/// The last level given to ChangeLevelUI. ReturnSurvivalUIfromFocus uses it to restore the
	/// sensei face after focus showed the hit face.
	/// </summary>
	private int currlevel;
	/// <summary>
	/// Set through UnlockStaff. It unlocks the staff only together with a stored "stafflocked"
	/// value of 0.
	/// </summary>
	private bool staffUnlocked;
	/// <summary>
	/// False only when the stored "survivaltype" is exactly "full". Any other value, including a
	/// missing one, gives sensei survival.
	/// </summary>
	private bool isSenseiSurvival;
	/// <summary>
	/// Set once a start tip has been rolled or shown, so RandomStartTip acts at most once for this
	/// instance.
	/// </summary>
	private bool isGameTipActivated;

	/// <summary>
	/// Each counter counts events in this instance and is compared with a threshold for its
	/// achievement: 25 focus entries, 100 speed demon displays.
	/// </summary>
	private int focusCounter;
	private int statSmashCounter;
	private int statSpeedDemonCounter;
	private int statSpinMasterCounter;
	

	//boolean for the achievement rolling
	private bool listenfortheone;
	/// <summary>
	/// Each unlock method clears its own flag, so an achievement fires at most once even though its
	/// counter keeps growing.
	/// </summary>
	private bool listenforSmashbro;
	private bool listenforNeedforSpeed;
	private bool listenforSpinDoctor;
	private bool listenforthewall;
	private bool listenforthegreatwall;

	#region Android
	GameCenterConnection gamecenterconnection;
	GooglePlayAchievments gpAchievements;

	/// <summary>
	/// Filled in Start from Google Play progress. ChangeHitCountUI reports an endurance achievement
	/// only while its flag is false.
	/// </summary>
	bool Uploadedendurancestudent;
	bool Uploadedendurancegraduate;
	bool Uploadedendurancechampion;
	bool Uploadedendurancemaster;
	#endregion

	private static Dictionary<string, int> rt;

	/// <summary>
	/// Stops any running "Sale" tween on the reset widget and waits one frame so the stop takes
	/// effect before "Entra" starts. Without the wait the two tweens could overlap.
	/// </summary>
	private IEnumerator playTimer(){
		iTween.Stop(multiplierTimerResetUI, "Sale");
		yield return null;
		iTweenEvent.GetEvent(multiplierTimerResetUI, "Entra").Play();
	}

	/// <summary>
	/// The achievement check comes first because it also caches gpAchievements, which the hit
	/// handler uses later. It needs a "GooglePlay" object in the scene.
	/// </summary>
	void Start() {
		#region Achievement Check
		CheckAchievementCompletion();
		#endregion
		if(EncryptedPlayerPrefs.GetString("survivaltype")=="full"){
			isSenseiSurvival=false;
		}
		else{
			isSenseiSurvival=true;
		}
		// Caches the label components that the update methods write to every frame or every hit,
		// so they do not search the hierarchy each time.
		scoreLabel=scoreUI.transform.FindChild("Anchor/Score_Number_Label").gameObject;
		scoreNumberLabel=(UILabel)scoreLabel.GetComponent("UILabel");
		multipTimeLabel=(UILabel)multiplierTimeUI.GetComponent("UILabel");
		hitLabel=hitsNumberUI.transform.FindChild("Hits_Number_Label").gameObject;
		targetFrenzyLabel=(UILabel)targetFrenzyUiTime.GetComponent("UILabel");
		senseiPowerUpEffectGeometry=GameObject.Find("LevelUpEffect/LevelUp");
		senseiPowerUpEffectParticles=(ParticleSystem)GameObject.Find("LevelUpEffect/LevelUpParticles").GetComponent("ParticleSystem");
		SenseiFaces=(UISprite)SenseiFaceUI.transform.FindChild("Anchor/SenseiWindow/Faces").GetComponent("UISprite");
		multiplierLabel=multiplierUI.transform.FindChild("Anchor/Multip_Number_Label").gameObject;
		multipNumberLabel=(UILabel)multiplierLabel.GetComponent("UILabel");
		bonusSpinLabel.SetActive(false);
		bonusSpinMask.SetActive(false);
		powerButton=panelUI.transform.FindChild("PowerButton").gameObject;
		lvlLabel=levelUI.transform.FindChild("Anchor/Lvl_Label").gameObject;
		numberLabel=lvlLabel.transform.FindChild("Lvl_Number_Label").gameObject;
		lvlNumberLabel=(UILabel)numberLabel.GetComponent("UILabel");
		hitNumberLabel=(UILabel)hitLabel.GetComponent("UILabel");

		// Plays the spin bonus effect once at a far-off point (50,50,50). It bounces up to scale 4
		// in 0.4 s, and then the oncomplete callback shrinks it back to zero after a one-second
		// delay.
		SpinBonusFX.SetActive(true);
		SpinBonusFX.GetComponent<MarkerBonusFX>().ActivateFX();		
		SpinBonusFX.transform.position=new Vector3(50,50,50);
		iTween.ScaleTo(SpinBonusFX,iTween.Hash("scale",new Vector3(4,4,4),"time",0.4f,"easetype","easeOutBounce","oncomplete","DeactivateBonusSpinMultiplierFX","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Picks at most one sensei tip for the round, based on the "senseiItemUnlock" flag.
	/// </summary>
	void RandomStartTip(){
		int num=EncryptedPlayerPrefs.GetInt("senseiItemUnlock",0);
		if(!isGameTipActivated){
			if(num==0){
				// "wheels" defaults to 2, so a player with no stored counts still gets a total of
				// 2 and qualifies for the tip roll.
				int wheelz = EncryptedPlayerPrefs.GetInt("extraballs",0)+EncryptedPlayerPrefs.GetInt("bigpaddles",0)+EncryptedPlayerPrefs.GetInt("fleas",0)+EncryptedPlayerPrefs.GetInt("timers",0)+EncryptedPlayerPrefs.GetInt("wheels",2);
				float wheelzTipappear=UnityEngine.Random.Range(0.0f,1.0f);

				//if the player has at least 1 total super, there's a 40% of getting the "try supers" tip per round.
				if(wheelz>=1 && wheelzTipappear>=0.6f){
					GetComponent<GameStateUI>().ActivateSenseiTip("InGameTip_OldItem");
				}
				// The round counts as handled even when the roll fails, so no second roll happens
				// later.
				isGameTipActivated=true;
			}
			if(num==1){
				GetComponent<GameStateUI>().ActivateSenseiTip("InGameTip_NewItem");
				// Clears the flag after showing the new-item tip so that it appears only once. Any
				// value other than 0 or 1 does nothing and leaves the tip check open for the next
				// call.
				EncryptedPlayerPrefs.SetInt("senseiItemUnlock",0);
				isGameTipActivated=true;
			}
		}
	}

	public void ShowSurvivalUI() {
		// Recursive activation turns on every child, including all four ball counters. The next
		// lines then hide all but the three-balls label, so that order matters.
		ballsLeftUI.SetActiveRecursively(true);
		ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x0").gameObject.active=false;
		ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x1_Label").gameObject.active=false;
		ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x2_Label").gameObject.active=false;
		ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x3_Label").gameObject.active=true;
		panelUI.transform.FindChild("Hits").gameObject.SetActiveRecursively(true);
		levelUI.SetActiveRecursively(true);
		nextUpUI.SetActive(true);
		scoreUI.SetActiveRecursively(true);
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Entra").Play();
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Entra").Play();
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Entra").Play();
		SenseiFaceUI.SetActiveRecursively(true);
		// The stash opens only on the first show, not after every pause.
		if(firstrun){
			GameObject.Find("Button_Stash").GetComponent<SenseiStash>().ShowStash();
			firstrun=false;}
		targetFrenzyUI.SetActive(true);
		ShowWheelUI();
		RandomStartTip();
	}
	
	/// <summary>
	/// Pause counterpart of ShowSurvivalUI. Multiplier widgets get their pause-out tweens only if
	/// the multiplier UI is currently active.
	/// </summary>
	public void HideSurvivalUI() {
		ballsLeftUI.SetActiveRecursively(false);
		panelUI.transform.FindChild("Hits").gameObject.SetActiveRecursively(false);
		levelUI.SetActiveRecursively(false);
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Sale").Play();
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Sale").Play();
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Sale").Play();
		scoreUI.SetActiveRecursively(false);
		focusUI.SetActiveRecursively(false);
		if(multiplierUI.activeSelf){
			HideMultipliersOnPause(true);
		}
		HideBonusesOnPause(true);
		SenseiFaceUI.SetActiveRecursively(false);
		targetFrenzyUI.SetActive(false);
		HideWheelUI();
	}
	
	/// <summary>
	/// Finds every object tagged "bonus". It plays "SalePause" on each one when pausing and
	/// "EntraPause" when resuming. With no such objects it does nothing.
	/// </summary>
	void HideBonusesOnPause(bool isPausedGame){
		GameObject[] hangingBonusOBJ;
		bool hasBonus=false;
		hangingBonusOBJ=GameObject.FindGameObjectsWithTag("bonus");
		if(hangingBonusOBJ.Length>0){
			hasBonus=true;
		}
		if(isPausedGame && hasBonus){
			foreach(GameObject hangingBonus in hangingBonusOBJ)
				iTweenEvent.GetEvent(hangingBonus, "SalePause").Play();}
		else if(!isPausedGame && hasBonus){
			foreach(GameObject hangingBonus in hangingBonusOBJ)
				iTweenEvent.GetEvent(hangingBonus, "EntraPause").Play();}
	}
	/// <summary>
	/// Each child lookup is null-checked, so the time-bonus and timer-reset tweens play only if
	/// those children exist.
	/// </summary>
	void HideMultipliersOnPause(bool isPausedGame){
		GameObject animMultLabel=null;
		GameObject animMultTBonus=null;
		GameObject animMultTReset=null;
		bool isTBon=false;
		bool isTReset=false;
		if(multiplierUI.transform.FindChild("Anchor/Multip_Number_Label")){
			animMultLabel=multiplierUI.transform.FindChild("Anchor/Multip_Number_Label").gameObject;
		}
		if(multiplierUI.transform.FindChild("Anchor/Multip_TimeBonus")){
			animMultTBonus=multiplierUI.transform.FindChild("Anchor/Multip_TimeBonus").gameObject;
			isTBon=true;
		}
		if(multiplierUI.transform.FindChild("Anchor/Multip_TimerReset")){
			animMultTReset=multiplierUI.transform.FindChild("Anchor/Multip_TimerReset").gameObject;
			isTReset=true;
		}
		// Pausing hides the number and time labels only if they are active, while the bonus and
		// reset children always get their tweens.
		if(isPausedGame){
			if(animMultLabel.activeSelf){
				iTweenEvent.GetEvent(animMultLabel, "SalePause").Play();
			}
			if(multiplierTimeUI.activeSelf){
				iTweenEvent.GetEvent(multiplierTimeUI, "SalePause").Play();
			}
			if(isTBon){
				iTweenEvent.GetEvent(animMultTBonus, "SalePause").Play();
			}
			if(isTReset){
				iTweenEvent.GetEvent(animMultTReset, "SalePause").Play();
			}
		}
		else if(!isPausedGame){
			if(multiplierTimeUI.activeSelf && isMultiplierTimeActive){
				iTweenEvent.GetEvent(multiplierTimeUI, "EntraPause").Play();
			}
			if(animMultLabel.activeSelf && isMultiplierTimeActive){
				iTweenEvent.GetEvent(animMultLabel, "EntraPause").Play();
			}
			if(isTBon){
				iTweenEvent.GetEvent(animMultTBonus, "EntraPause").Play();
			}
			if(isTReset){
				iTweenEvent.GetEvent(animMultTReset, "EntraPause").Play();
			}
		}
	}
	
	/// <summary>
	/// End-of-game exit. Most widgets play "Sale", the level label plays "SaleOnEnd", and its
	/// number gets a "Punch".
	/// </summary>
	public void HideSurvivalUIOnEnd() {
		iTweenEvent.GetEvent(ballsLeftUI.transform.FindChild("Anchor/Balls_Label").gameObject, "Sale").Play();
		iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Label").gameObject, "Sale").Play();
		iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Number_Tween").gameObject, "Sale").Play();
		iTweenEvent.GetEvent(levelUI.transform.FindChild("Anchor/Lvl_Label/Lvl_Number_Label").gameObject, "Punch").Play();
		iTweenEvent.GetEvent(levelUI.transform.FindChild("Anchor/Lvl_Label").gameObject, "SaleOnEnd").Play();
		iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject,"Sale").Play();
		iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject,"Sale").Play();		
		iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject,"Sale").Play();
		iTweenEvent.GetEvent(scoreUI.transform.FindChild("Anchor/Score_Label").gameObject,"Sale").Play();
		iTweenEvent.GetEvent(scoreUI.transform.FindChild("Anchor/Score_Number_Label").gameObject,"Sale").Play();
		iTweenEvent.GetEvent(SenseiFaceUI.transform.FindChild("Anchor/SenseiWindow").gameObject,"Sale").Play();
		focusUI.SetActiveRecursively(false);
		// The multiplier number and timer slide out only if the timer widget is still active.
		if(multiplierTimeUI.active && multiplierUI.transform.FindChild("Anchor/Multip_Number_Label").gameObject){
			iTweenEvent.GetEvent(multiplierUI.transform.FindChild("Anchor/Multip_Number_Label").gameObject, "Sale").Play();
			iTweenEvent.GetEvent(multiplierTimeUI, "Sale").Play();
		}
		HideWheelUI();
	}
	
	/// <summary>
	/// Does nothing until the stored "SurvivalTutorial" value is 1, so pausing during the tutorial
	/// leaves its interface alone.
	/// </summary>
	public void ReturnSurvivalUI() {
		if(EncryptedPlayerPrefs.GetInt("SurvivalTutorial",0) == 1){
			panelUI.active=true;
			panelUI.transform.FindChild("Hits").gameObject.SetActiveRecursively(true);
			levelUI.SetActiveRecursively(true);
			if(nextUpUI.activeSelf){
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Entra").Play();
			}
			scoreUI.SetActiveRecursively(true);
			ballsLeftUI.SetActiveRecursively(true);

			// The frenzy timer comes back only while a score frenzy is running. Its label is
			// rebuilt from the stored frenzy level, which defaults to 1.
			if(scoreFrenzyUI.activeSelf){
				targetFrenzyUI.SetActive(true);
				ActivateAndLocalizeFrenzyLabel(EncryptedPlayerPrefs.GetInt("markerfrenzylevel",1));
			}
			if(multiplierUI.activeSelf){
				HideMultipliersOnPause(false);
			}
			HideBonusesOnPause(false);
			focusUI.SetActiveRecursively(true);
			SenseiFaceUI.SetActiveRecursively(true);
			ShowWheelUI();
		}
	}

	/// <summary>
	/// Face 8 is the hit face. focusUIchanged makes repeated calls do nothing until
	/// ReturnSurvivalUIfromFocus runs.
	/// </summary>
	public void HideSurvivalUIOnFocus() {
		if(!focusUIchanged){
			ChangeSenseiFace(8);
			iTweenEvent.GetEvent(ballsLeftUI.transform.FindChild("Anchor/Balls_Label").gameObject, "SaleOnFocus").Play();
			iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Label").gameObject, "Sale").Play();
			iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Number_Tween").gameObject, "Sale").Play();
			iTweenEvent.GetEvent(levelUI.transform.FindChild("Anchor/Lvl_Label").gameObject, "SaleOnFocus").Play();
			if(nextUpUI.activeSelf){
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Sale").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Sale").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Sale").Play();
			}				
			
			HideFrenzyTimer();
			HideWheelUI();
				
			// Counts each entry into focus. The 25th, when The One is being listened for, unlocks
			// it.
			focusCounter=focusCounter+1;
			if(listenfortheone && focusCounter >= 25){
				TheOneUnlocked();
			}
			focusUIchanged=true;
		}
	}

	/// <summary>
	/// Reverses HideSurvivalUIOnFocus, restoring the sensei face from the last level given to
	/// ChangeLevelUI.
	/// </summary>
	public void ReturnSurvivalUIfromFocus() {
		if(focusUIchanged){
			ChangeSenseiFace(currlevel);
			iTweenEvent.GetEvent(ballsLeftUI.transform.FindChild("Anchor/Balls_Label").gameObject, "Entra").Play();
			iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Label").gameObject, "Entra").Play();
			iTweenEvent.GetEvent(panelUI.transform.FindChild("Hits/Anchor/Hits_Number_Tween").gameObject, "Entra").Play();
			iTweenEvent.GetEvent(levelUI.transform.FindChild("Anchor/Lvl_Label").gameObject, "Entra").Play();
			if(nextUpUI.activeSelf){
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Entra").Play();
			}				
			if(scoreFrenzyUI.activeSelf){
				iTweenEvent.GetEvent(targetFrenzyUI.transform.FindChild("Anchor/Frenzy_Label").gameObject, "Entra").Play();			
				iTweenEvent.GetEvent(targetFrenzyUiTime, "Entra").Play();
			}
			ShowWheelUI();
			focusUIchanged=false;
		}
	}

	/// <summary>
	/// Levels 2 to 7 each get their own face, and levels 8 to 15 get the hit face. Level 1, 0 or a
	/// negative level leaves the current sprite as it is.
	/// </summary>
	public void ChangeSenseiFace(int level){
		switch(level){
		case 2:
			SenseiFaces.spriteName="faceBored";
			break;
		case 3:
			SenseiFaces.spriteName="faceEyes01";
			break;
		case 4:
			SenseiFaces.spriteName="faceEyes02";
			break;
		case 5:
			SenseiFaces.spriteName="faceGrulla";
			break;
		case 6:
			SenseiFaces.spriteName="faceEyes03";
			break;
		case 7:
			SenseiFaces.spriteName="faceEyesClose";
			break;
		case 8:
			SenseiFaces.spriteName="faceHit";
			break;
		case 9:
			SenseiFaces.spriteName="faceHit";
			break;
		case 10:
			SenseiFaces.spriteName="faceHit";
			break;
		case 11:
			SenseiFaces.spriteName="faceHit";
			break;
		case 12:
			SenseiFaces.spriteName="faceHit";
			break;
		case 13:
			SenseiFaces.spriteName="faceHit";
			break;
		case 14:
			SenseiFaces.spriteName="faceHit";
			break;
		case 15:
			SenseiFaces.spriteName="faceHit";
			break;
		}
		
		// Covers levels past the switch, so level 20 also shows the hit face.
		if(level>=10){
			SenseiFaces.spriteName="faceHit";
		}
	}

	/// <summary>
	/// Punches the hit counter, writes the new count and checks the hit-based achievements.
	/// </summary>
	public void ChangeHitCountUI(int hit) {
		
		iTweenEvent.GetEvent(hitsNumberUI, "Punch").Play();
		hitNumberLabel.text=hit.ToString();

		#region Android achievements triggers
		// The endurance checks use exact equality, so a count that skips from 99 to 101 never
		// reports "endurancestudent". Only one of them can match per call.
		if(hit==100 && !Uploadedendurancestudent){
			ReportAchievementAndroid("endurancestudent");
			EncryptedPlayerPrefs.SetInt("endurancestudent", 1);
		}
		else
			if(hit==200 && !Uploadedendurancegraduate){
				ReportAchievementAndroid("endurancegraduate");
				EncryptedPlayerPrefs.SetInt("endurancegraduate", 1);
			}
			else
				if(hit==300 && !Uploadedendurancechampion){
					ReportAchievementAndroid("endurancechampion");
					EncryptedPlayerPrefs.SetInt("endurancechampion", 1);
				}
				else
					if(hit==400 && !Uploadedendurancemaster){
						ReportAchievementAndroid("endurancemaster");
						EncryptedPlayerPrefs.SetInt("endurancemaster", 1);
					}
		#endregion
		
		// The wall achievements use "at least", so they fire on the first call at or above 150 or
		// 200 while their flags are set.
		if(listenforthewall && hit>=150){
			TheWallUnlocked();
		}
		
		if(listenforthegreatwall && hit>=200){
			TheGreatWallUnlocked();
		}
	}
	
	/// <summary>
	/// Nothing changes until the stored "SurvivalTutorial" value is 1.
	/// </summary>
	public void ChangeBallsLeftUI(int ballsLeft) {
		if(EncryptedPlayerPrefs.GetInt("SurvivalTutorial",0) == 1){
		// Each case turns the whole widget on and then hides the three other counters, so only one
		// number stays visible. For counts 1 to 3 it also recolours the ball. A count outside 0 to
		// 3 matches no case and only gets the punch below.
		switch(ballsLeft) {
		case 1:
			ballsLeftUI.SetActiveRecursively(true);
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x2_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x3_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x0").gameObject.active=false;
			GameObject.Find("Ball").gameObject.GetComponent<Renderer>().material=ballRed;
			break;			
		case 2: 
			ballsLeftUI.SetActiveRecursively(true);
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x1_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x3_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x0").gameObject.active=false;
			GameObject.Find("Ball").gameObject.GetComponent<Renderer>().material=ballYellow;
			break;
		case 3:
			ballsLeftUI.SetActiveRecursively(true);
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x1_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x2_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x0").gameObject.active=false;
			GameObject.Find("Ball").gameObject.GetComponent<Renderer>().material=ballGreen;
			break;
		case 0:
			ballsLeftUI.SetActiveRecursively(true);
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x1_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x2_Label").gameObject.active=false;
			ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers/Balls_x3_Label").gameObject.active=false;
			break;
		}
		// Punches the numbers group every time, including when the count matched no case.
		GameObject temp = ballsLeftUI.transform.FindChild("Anchor/Balls_Label/Numbers").gameObject;
		iTween.PunchScale(temp, iTween.Hash("amount", new Vector3(0.75F,0.75F,0.75F)));
		}
	}
	
	/// <summary>
	/// Only runs when an ExtraBallLabel is assigned. It also needs a "Ball/ExtraBallFX" object in
	/// the scene.
	/// </summary>
	public void ExtraBallUI() {
		if(ExtraBallLabel){
		ballsLeftUI.SetActive(true);
		iTweenEvent.GetEvent(ExtraBallLabel, "Entra").Play();
		GameObject.Find("Ball/ExtraBallFX").GetComponent<ExtraBallFX>().ExtraBallPlay();
		}
	}
	
	private void EnemyChange() {
	}
	
	private void EnemyChangeTest() {
	}
	
	/// <summary>
	/// Stores the level for focus return, plays a level-up effect, then always updates the face,
	/// the label and the sound.
	/// </summary>
	public void ChangeLevelUI(int level) {
		currlevel=level;
		
		switch(level) {			
		// For levels 2 to 6, full survival plays the "LevelUp7" clip with particles, while sensei
		// survival plays that level's own clip without particles.
		case 2:
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			if(!isSenseiSurvival){
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
				StartCoroutine("LevelUpParticles");
				EnemyChange();		
			}
			else{
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp2");
			}
			break;			
		case 3:
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			if(!isSenseiSurvival){
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
				StartCoroutine("LevelUpParticles");
				EnemyChangeTest();
			}
			else{
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp3");
			}
			break;			
		case 4:
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			if(!isSenseiSurvival){
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
				StartCoroutine("LevelUpParticles");
				EnemyChange();
			}
			else{
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp4");
			}
			break;			
		case 5:
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			if(!isSenseiSurvival){
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
				StartCoroutine("LevelUpParticles");
				EnemyChangeTest();
			}
			else{
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp5");
			}
			break;		
		case 6:
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			if(!isSenseiSurvival){
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
				StartCoroutine("LevelUpParticles");
				EnemyChange();
			}
			else{
				senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp6");
			}		
			break;	
		// Level 7 plays the clip and shakes the camera without particles. Levels 8, 9 and any
		// level of 10 or more add particles.
		case 7:
			senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			break;			
		case 8:
			senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			StartCoroutine("LevelUpParticles");
			break;			
		case 9:
			senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			StartCoroutine("LevelUpParticles");
			break;			
		}		
		if(level>=10){
			senseiPowerUpEffectGeometry.GetComponent<Animation>().Play("LevelUp7");
			iTweenEvent.GetEvent(MainCam, "CamShakeLevel").Play();
			StartCoroutine("LevelUpParticles");
		}
		// These run for every level, including 1 and below, which get no effect or shake.
		ChangeSenseiFace(level);
		iTweenEvent.GetEvent(lvlLabel, "Sale").Play();
		lvlNumberLabel.text=level.ToString();
		PlayLevelUpSound();
	}
	
	/// <summary>
	/// Started by name from ChangeLevelUI. It plays the particles and their children for 1.7
	/// seconds and then stops them.
	/// </summary>
	private IEnumerator LevelUpParticles() {
		senseiPowerUpEffectParticles.Play(true);
		
		yield return new WaitForSeconds(1.7f);
		
		senseiPowerUpEffectParticles.Stop(true);
	}

	/// <summary>
	/// Writes the text as given. ShowMissionUI instead treats its argument as a localization key.
	/// </summary>
	public void ShowMissionUITemp(string mission) {
		MissionCompleteUI.SetActiveRecursively(true);
		GameObject lbl = MissionCompleteUI.transform.FindChild("Anchor/MissionComplete/Label").gameObject;
		MissionLabel = (UILabel) lbl.GetComponent("UILabel");
		MissionLabel.text = mission;
	}
	
	public void ShowMissionUI(string mission) {
		MissionCompleteUI.SetActiveRecursively(true);
		changeMissionUI (mission);
	}
	
	/// <summary>
	/// Setting the key and calling Localize makes the label take its text from the localization
	/// table rather than from the argument.
	/// </summary>
	private void changeMissionUI(string mission) {
		GameObject lbl = MissionCompleteUI.transform.FindChild("Anchor/MissionComplete/Label").gameObject;
		UILocalize local = (UILocalize) lbl.GetComponent("UILocalize");
		local.key = mission;
		local.Localize();
	}
	
	public void HideMissionUI() {
		MissionCompleteUI.SetActiveRecursively(false);
	}
	
	public void ShowAchievementUI(string achievement) {
		AchievementUI.SetActiveRecursively(true);
		changeAchievementUI (achievement);
	}
	
	/// <summary>
	/// Achievement names are written as raw text, not as localization keys.
	/// </summary>
	private void changeAchievementUI(string achievement) {
		GameObject lbl = AchievementUI.transform.FindChild("Anchor/AchievementUnlocked/Label").gameObject;
		AchievementLabel = (UILabel) lbl.GetComponent("UILabel");
		AchievementLabel.text = achievement;
	}
	
	public void HideAchievementUI() {
		AchievementUI.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Each display counts toward Need for Speed, which unlocks at 100 while it is being listened
	/// for.
	/// </summary>
	public void ShowSpeedDemonUI() {
		statSpeedDemonCounter=statSpeedDemonCounter+1;
		speedDemonUI.SetActiveRecursively(true);
		if(listenforNeedforSpeed && statSpeedDemonCounter>=100){
			NeedforSpeedUnlocked();
		}
	}
	
	public void ShowSmashBonusUI() {
		statSmashCounter+=1;
		smashBonusUI.SetActiveRecursively(true);
	}
		
	public void HideSmashBonusUI() {
	}
	
	public void HideSpeedDemonUI() {
	}
	
	public void ShowSpinMasterUI(int spin) {
	}
		
	public void HideSpinMasterUI() {
	}
	
	private void ChangeSpinMasterUI(int spin, GameObject spinParent) {
	}
	
	/// <summary>
	/// The score goes through ChangeScoreFormat, so its thousands separator depends on the system
	/// language.
	/// </summary>
	public void ChangeScoreUI(long score) {
		scoreNumberLabel.text=ChangeScoreFormat(score);
	}

	public void PunchScoreUI (){
		GameObject lbl = scoreNumberLabel.gameObject;
		// A one-second punch of 70 by 65 on the score number.
		iTween.PunchScale(lbl, iTween.Hash("amount", new Vector3(70,65,1),"time",1.0f));
	}
	
	/// <summary>
	/// On an English system the number uses the current culture's "N0" format, so 1234567 gives
	/// "1,234,567" under en-US. On any other system it uses en-US with "." as the group separator,
	/// giving "1.234.567".
	/// </summary>
	public string ChangeScoreFormat(long score) {
		NumberFormatInfo points = new CultureInfo("en-US", false).NumberFormat;
		points.NumberGroupSeparator = ".";
		
		string pointsStr = string.Empty;
		
		switch(Application.systemLanguage.ToString()) {
		case "English":
			pointsStr=(score.ToString("N0"));
			break;
		default:
			pointsStr = score.ToString("N0", points);
			break;
		}
		return pointsStr;
	}
	
	/// <summary>
	/// Runs after every Update, so the multiplier widgets have already moved this frame when their
	/// positions are copied.
	/// </summary>
	void LateUpdate() {
		if(bonusSpinLabel.activeSelf)
		{
			// The spin label takes the multiplier label's x, y position and scale but keeps its
			// own z.
			bonusSpinLabel.transform.position = new Vector3(multiplierLabel.transform.position.x, multiplierLabel.transform.position.y, bonusSpinLabel.transform.position.z);
			bonusSpinLabel.transform.localScale=new Vector3(multiplierLabel.transform.localScale.x, multiplierLabel.transform.localScale.y, bonusSpinLabel.transform.localScale.z);
			// The mask's z scale shows the remaining fraction of the spin bonus.
			bonusSpinMask.transform.localScale = new Vector3(bonusSpinMask.transform.localScale.x, bonusSpinMask.transform.localScale.y, maskCurrentDuration/maskMaxDuration);
			// Each overlay is shown only while its source widget is active. The time overlay also
			// copies the source text and colour, and the activation checks avoid calling SetActive
			// every frame.
			if(multiplierTimeUI.activeSelf)
			{
				if(!bonusSpinTime.gameObject.activeSelf)
				{
					bonusSpinTime.gameObject.SetActive(true);
				}
				bonusSpinTime.transform.position=multiplierTimeUI.transform.position;
				bonusSpinTime.transform.localScale=multiplierTimeUI.transform.localScale;
				bonusSpinTime.text=multipTimeLabel.text;
				bonusSpinTime.color= multipTimeLabel.color;
			}
			
			else if(bonusSpinTime.gameObject.activeSelf)
				bonusSpinTime.gameObject.SetActive(false);
			
			if(multiplierTimeBonusUI.activeSelf)
			{
				if(!bobusSpinTimeBonus.gameObject.activeSelf)
				{
					bobusSpinTimeBonus.gameObject.SetActive(true);
				}
				bobusSpinTimeBonus.transform.position=multiplierTimeBonusUI.transform.position;
				bobusSpinTimeBonus.transform.localScale=multiplierTimeBonusUI.transform.localScale;
			}
			else if(bobusSpinTimeBonus.gameObject.activeSelf)
				bobusSpinTimeBonus.gameObject.SetActive(false);
			
			if(multiplierTimerResetUI.activeSelf)
			{
				if(!bonusSpinTimerReset.gameObject.activeSelf)
				{
					bonusSpinTimerReset.gameObject.SetActive(true);
				}
				bonusSpinTimerReset.transform.position=multiplierTimerResetUI.transform.position;
				bonusSpinTimerReset.transform.localScale=multiplierTimerResetUI.transform.localScale;
			}
			else if(bonusSpinTimerReset.gameObject.activeSelf)
				bonusSpinTimerReset.gameObject.SetActive(false);
		}
		else
		{
			// Without the spin label, all three overlays are turned off.
			if(bonusSpinTime.gameObject.activeSelf)
			{
				bonusSpinTime.gameObject.SetActive(false);
			}
			if(bobusSpinTimeBonus.gameObject.activeSelf)
			{
				bobusSpinTimeBonus.gameObject.SetActive(false);
			}
			if(bonusSpinTimerReset.gameObject.activeSelf)
			{
				bonusSpinTimerReset.gameObject.SetActive(false);
			}
		}
	}
	public void UpdateMask(float newDuration)
	{
		maskCurrentDuration = newDuration;
	}

	/// <summary>
	/// The oncomplete target of both spin effect tweens. It shrinks the effect to zero after one
	/// second but leaves the object active.
	/// </summary>
	void DeactivateBonusSpinMultiplierFX()
	{
		iTween.ScaleTo(SpinBonusFX,iTween.Hash("scale",new Vector3(0,0,0),"time",0.4f,"easetype","easeInBounce","delay",1));
	}

	public void bonusSpinMultiplierFX()
	{
		SpinBonusFX.SetActive(true);
		SpinBonusFX.GetComponent<MarkerBonusFX>().ActivateFX();
		// Unlike the call in Start, this places the effect on the ball.
		SpinBonusFX.transform.position = GameObject.Find("Ball").transform.position;
		iTween.ScaleTo(SpinBonusFX,iTween.Hash("scale",new Vector3(4,4,4),"time",0.4f,"easetype","easeOutBounce","oncomplete","DeactivateBonusSpinMultiplierFX","oncompletetarget",gameObject));
	}


	/// <summary>
	/// Enabling shows the label as "x" followed by the multiplier, so 3 shows "x3", and turns the
	/// mask on. Disabling hides both.
	/// </summary>
	public void bonusSpinMultiplierUI(bool enable,float duration, int multiplier)
	{
		if(enable)
		{
			bonusSpinLabel.SetActive(true);
			debugmostrar.mostrar("SE PRENDE LA MASCARA");
			bonusSpinLabel.GetComponent<UILabel>().text = "x" + multiplier.ToString();
			bonusSpinMask.SetActive(true);
		}
		else
		{
			debugmostrar.mostrar("SE APAGA LA MASCARA");
			bonusSpinLabel.SetActive(false);
			bonusSpinMask.SetActive(false);
		}
	}
	
	public void ChangeMultiplierUI(int multiplier) {
		multiplierUI.SetActive(true);
		iTweenEvent.GetEvent(multiplierLabel, "Punch").Play();
		// 4 becomes "x4". The label also gets a punch.
		multipNumberLabel.text="x"+multiplier.ToString();
	}
	
	/// <summary>
	/// A time of 9 first makes the label white, scales it, punches it and marks it active. Later
	/// calls at 8 or more do nothing until a time below 8 clears timepunched.
	/// </summary>
	public void ChangeMutipTimeUI(float time) {
		if(time>=8.0f && !timepunched){
			TweenColor.Begin(multiplierTimeUI, 0.01f, new Color(1.0f, 1.0f, 1.0f, 1));
			iTween.ScaleTo(multiplierTimeUI, iTween.Hash("time", 0.2f, "scale", new Vector3(25.0f, 27.0f, 1.0f)));
			timepunched=true;
			isMultiplierTimeActive=true;
			iTweenEvent.GetEvent(multiplierTimeUI, "Punch").Play();
		}
		if(time<8.0f){
			timepunched=false;
		}
		// Below 3 seconds every call replays the time-up punch and restarts a one-second fade
		// towards red.
		if(time<3.0f){
			iTweenEvent.GetEvent(multiplierTimeUI, "PunchTimeUp").Play();
			TweenColor.Begin(multiplierTimeUI, 1.0f, new Color(1.0f, 0.0f, 0.3f, 1));
		}
		// Shows two decimals, so 2.5 shows "2.50". A negative time shows "0", stops the punch,
		// resets the scale and marks the timer inactive.
		if(time>=0) {
			multipTimeLabel.text=time.ToString("F2");
		} 
		else {
			multipTimeLabel.text="0";
			iTween.Stop(multiplierTimeUI, "Punch");
			multiplierTimeUI.transform.localScale= new Vector3(27.72594f, 25.27965f, 1f);
			isMultiplierTimeActive=false;
		}
	}
	
	/// <summary>
	/// Turns on the anchor and the child directly, because either may be inactive when the bonus
	/// arrives.
	/// </summary>
	public void ShowSmashTimeBonusUI() {
		multiplierUI.transform.FindChild("Anchor").gameObject.active=true;
		multiplierUI.transform.FindChild("Anchor/Multip_TimeBonus").gameObject.active=true;
		iTweenEvent.GetEvent(multiplierTimeBonusUI, "Entra").Play();
		TweenColor.Begin(multiplierTimeBonusUI, 0.1f, new Color(0.75f, 1.0f, 0.0f, 1));
	}
	
	public void ShowResetTimerUI() {
		multiplierUI.transform.FindChild("Anchor").gameObject.active=true;
		multiplierUI.transform.FindChild("Anchor/Multip_TimerReset").gameObject.active=true;
		// Started by name through playTimer, which stops a running exit tween first.
		StartCoroutine("playTimer");
		TweenColor.Begin(multiplierTimerResetUI, 0.1f, new Color(0.75f, 1.0f, 0.0f, 1));
	}
	
	/// <summary>
	/// Fades alpha to 0 over half a second. The objects stay active.
	/// </summary>
	public void HideResetTimerUI() {
		TweenColor.Begin(multiplierTimerResetUI, 0.5f,  new Color(0.75f, 1.0f, 0.0f, 0));
	}
	
	public void HideSmashTimeBonusUI() {
		TweenColor.Begin(multiplierTimeBonusUI, 0.5f,  new Color(0.75f, 1.0f, 0.0f, 0));
	}
	
	/// <summary>
	/// The parameter hides the field of the same name. Running "Sale" tweens are stopped, and after
	/// 0.02 s "Entra" plays on whichever widgets are still active.
	/// </summary>
	IEnumerator StopMultiplierExitTween(GameObject multiplierLabel) {
		multiplierLabel.active=true;
		iTween.StopByName(multiplierLabel,"Sale");
			iTween.StopByName(multiplierTimeUI,"Sale");
			yield return new WaitForSeconds(0.02f);
			if(multiplierLabel.activeSelf){
				iTweenEvent.GetEvent(multiplierLabel, "Entra").Play();
			}
			if(multiplierTimeUI.activeSelf){
				iTweenEvent.GetEvent(multiplierTimeUI, "Entra").Play();
			}
	}
	
	public void ShowMuliplierSenseiMiss() {
		multiplierUI.transform.FindChild("Anchor").gameObject.active=true;
		GameObject multLabel = multiplierUI.transform.FindChild("Anchor/Multip_Number_Label").gameObject;
		multLabel.active=true;
		StartCoroutine(StopMultiplierExitTween(multLabel));
	}
	
	public void ShowMultiplierTimeSenseiMiss() {
		multiplierTimeUI.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Shows the multiplier again through the same stop-then-enter routine and turns the timer
	/// widget on.
	/// </summary>
	public void ShowMultiplierUI() {
		multiplierUI.transform.FindChild("Anchor").gameObject.active=true;
		multiplierLabel.active=true;
		StartCoroutine(StopMultiplierExitTween(multiplierLabel));
		multiplierTimeUI.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Exit tweens play only while the timer widget is active.
	/// </summary>
	public void HideMultiplierUI() {
		if(multiplierTimeUI.active){
			if(multiplierUI.activeSelf){
			}
			iTweenEvent.GetEvent(multiplierLabel, "Sale").Play();
			iTweenEvent.GetEvent(multiplierTimeUI, "Sale").Play();
		}
	}
	
	/// <summary>
	/// Replaces the in-game panel with the end panel and tells it about the opening. It then writes
	/// the final stats, with the multiplier in the "TOP" label.
	/// </summary>
	public void ChangePanelEndUI(int hit, int multiplier, long score, int rank, string player, int level) {
		panelUI.SetActiveRecursively(false);
		panelEndUI.SetActiveRecursively(true);
		panelEndUI.SendMessage("OnWindowOpen");
		
		GameObject finalhitsLabel=panelEndUI.transform.FindChild("Stats_Right_Anchor/StatsTween/Hits_Number_Label").gameObject;
		GameObject finalmultiplierLabel=panelEndUI.transform.FindChild("Stats_Right_Anchor/StatsTween/TOP_Number_Label").gameObject;
		GameObject finalscoreLabel=panelEndUI.transform.FindChild("Stats_Right_Anchor/StatsTween/Score_Number_Label").gameObject;	
		GameObject finallevel=panelEndUI.transform.FindChild("Stats_Right_Anchor/StatsTween/lvl_Number_Label").gameObject;		
		
		finalScoreLabel=(UILabel)finalscoreLabel.GetComponent("UILabel");
		finalScoreLabel.text=ChangeScoreFormat(score);
		
		finalMultiplierLabel=(UILabel)finalmultiplierLabel.GetComponent("UILabel");
		finalMultiplierLabel.text=multiplier.ToString();
		
		finalHitsLabel=(UILabel)finalhitsLabel.GetComponent("UILabel");
		finalHitsLabel.text=hit.ToString();
		
		LevelLabel=(UILabel)finallevel.GetComponent("UILabel");
		LevelLabel.text=level.ToString();
		
		AgeCheckPanelEnd();
	}

	/// <summary>
	/// With "EULA" at 1 it shows the loading state while the weekly challenge widgets stay hidden.
	/// At 0 it turns off the challenge, share and leaderboard objects. GameObject.Find only finds
	/// active objects, so these must be active when it runs. Other values do nothing.
	/// </summary>
	private void AgeCheckPanelEnd(){
		if(EncryptedPlayerPrefs.GetInt("EULA",0)==1){
				ShowWeeklyChallengeUI(false);
				ShowWeeklyChallengeNoConnectionUI(false);
				ShowLoadingAnimation(true);}
		else if(EncryptedPlayerPrefs.GetInt("EULA", 0)==0){
			GameObject.Find("WeeklyChallengeTween").SetActive(false);
			GameObject.Find("Button_Share_Tween").SetActive(false);
			GameObject.Find("Button_Leader_Tween").SetActive(false);
		}
	}
	
	/// <summary>
	/// Starting the animation also starts the timeout on "FacebookGO", and stopping it finishes
	/// that timeout.
	/// </summary>
	public void ShowLoadingAnimation(bool state){
		loadingAnimation.SetActive(state);
		if(state)
		{
			GameObject.Find ("FacebookGO").SendMessage("StartTimeout");
		}
		else
		{
			GameObject.Find ("FacebookGO").SendMessage("FinishTimeout");
		}
	}
	
	public void ShowWeeklyChallengeUI(bool state){
		wcPlayers.SetActive(state);
		wcPrizes.SetActive(state);
	}
	
	public void ShowWeeklyChallengeNoConnectionUI(bool state){
		wcNoConnecton.SetActive(state);
	}
	
	/// <summary>
	/// Runs at most once: storing "stafflocked" as 1 makes later calls skip. It then loads the
	/// unlock scene on top of the current one.
	/// </summary>
	public void ShowStaffUnlocked() {
		if(staffUnlocked && EncryptedPlayerPrefs.GetInt("stafflocked",0)==0) {
			GameObject.Find("Belt").GetComponent<BeltUI>().currentUnlock="staff";
			EncryptedPlayerPrefs.SetInt("stafflocked",1);
			EncryptedPlayerPrefs.SetString("unlockedPaddle","staff");
			EncryptedPlayerPrefs.SetInt("newPaddleAlert",1);
			Application.LoadLevelAdditive("Unlocks_Survival");
		} 
	}
	
	public void UnlockStaff(bool staff) {
		staffUnlocked=staff;
	}
	
	/// <summary>
	/// Uses the same condition as ShowStaffUnlocked, so this is true exactly when that method would
	/// unlock.
	/// </summary>
	public bool IsStaffUnlocked() {
		if(staffUnlocked && EncryptedPlayerPrefs.GetInt("stafflocked",0)==0)
			return true;
		return false;
	}
	
	/// <summary>
	/// The next-up labels are found on the first call, when playerName is still null.
	/// ChangeNextUpUI uses them too, so this must run first. The key gets the "Surv_" prefix.
	/// </summary>
	public void LocalizeCurrentRecord(string key, long score) {
		if(!playerName) {
			playerName=nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject;
			NextScoreLabel=nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject;
			nextUpNameLabel=(UILabel)playerName.GetComponent("UILabel");
			nextUpScoreLabel=(UILabel)NextScoreLabel.GetComponent("UILabel");

			nextUpLabel=(UILocalize)playerName.GetComponent("UILocalize");
		}
		nextUpLabel.key="Surv_"+key;
		nextUpLabel.Localize();
		nextUpScoreLabel.text=ChangeScoreFormat(score);
	}
	
	public void ChangeNextUpUI(string player, long score) {
		nextUpNameLabel.text=player;
		nextUpScoreLabel.text=ChangeScoreFormat(score);
	}
	
	public void ShowScoreMarkerUI() {
		scoreMarkerUI.SetActiveRecursively(true);
	}
	
	public void HideScoreMarkerUI() {
		scoreMarkerUI.SetActiveRecursively(false);
	}

	/// <summary>
	/// Works like ChangeMutipTimeUI and shares timepunched with it. The punch plays only while the
	/// widget is active, and a negative time does not reset the scale.
	/// </summary>
	public void ChangeTargetFrenzyTime(float time){
		if(time>=8.0f && !timepunched){
			TweenColor.Begin(targetFrenzyUiTime, 0.01f, new Color(1.0f, 1.0f, 1.0f, 1));
			iTween.ScaleTo(targetFrenzyUiTime, iTween.Hash("time", 0.2f, "scale", new Vector3(25.0f, 27.0f, 1.0f)));
			timepunched=true;
			if(targetFrenzyUiTime.activeSelf){
				iTweenEvent.GetEvent(targetFrenzyUiTime, "Punch").Play();
			}			
		}
		if(time<8.0f){
			timepunched=false;
		}
		if(time<3.0f){
			iTweenEvent.GetEvent(targetFrenzyUiTime, "PunchTimeUp").Play();
			TweenColor.Begin(targetFrenzyUiTime, 1.0f, new Color(1.0f, 0.0f, 0.3f, 1));
		}
		if(time>=0) {
			targetFrenzyLabel.text=time.ToString("F2");
		} 
		else {
			targetFrenzyLabel.text="0";
			iTween.Stop(targetFrenzyUiTime, "Punch");
		}
	}

	/// <summary>
	/// Five seconds per level plus one: level 1 gives 10 s, and level 3 gives 20 s.
	/// </summary>
	public float TargetFrenzyTime(int level){
		float timeTarget;
		float timePerLevel;
		timePerLevel=5.0f;
		timeTarget=0.0f;
		timeTarget=timePerLevel*(level+1);
		return(timeTarget);
	}

	
	/// <summary>
	/// The shown label is the dummy label's text, then a space, then the level. Both labels then
	/// play their entry tween.
	/// </summary>
	void ActivateAndLocalizeFrenzyLabel(int level){
		targetFrenzyUI.SetActive(true);
		GameObject Target_Level_Label=targetFrenzyUI.transform.FindChild("Anchor/Frenzy_Label").gameObject;
		GameObject Target_Dummy_Label=targetFrenzyUI.transform.FindChild("Anchor/Dummy_Label").gameObject;
		UILabel Target_Level_Label_temp=Target_Dummy_Label.GetComponent<UILabel>();
		UILabel Target_Level_Label_show=Target_Level_Label.GetComponent<UILabel>();
		string target_level_string_temp = Target_Level_Label_temp.text + " "+level.ToString();
		Target_Level_Label_show.text=target_level_string_temp;
				
		iTweenEvent.GetEvent(Target_Level_Label, "Entra").Play();
		iTweenEvent.GetEvent(targetFrenzyUiTime, "Entra").Play();
	}

	
	/// <summary>
	/// Shakes the frenzy widget for the level's duration. When it ends, iTween calls
	/// HideScoreFrenzyUI on the "GameState" object, not on this component, so a handler there ends
	/// the frenzy.
	/// </summary>
	public void ShowScoreFrenzyUI() {
		float frenzyTime;
		int levelFrenzy=EncryptedPlayerPrefs.GetInt("markerfrenzylevel", 1);
		frenzyTime=TargetFrenzyTime(levelFrenzy);
		scoreFrenzyUI.SetActiveRecursively(true);
		ActivateAndLocalizeFrenzyLabel(levelFrenzy);
		GameObject.Find("GameState").GetComponent<MissionCenter>().ReportMarkerFrenzy(true);
		iTween.ShakeScale(scoreFrenzyUI, iTween.Hash("time", frenzyTime, "oncomplete", "HideScoreFrenzyUI", "oncompletetarget", GameObject.Find("GameState")));
	}
	
	public void HideScoreFrenzyUI() {
		// Guards against reporting the end of a frenzy twice.
		if(scoreFrenzyUI.active) {
			scoreFrenzyUI.SetActiveRecursively(false);
			GameObject.Find("GameState").GetComponent<MissionCenter>().ReportMarkerFrenzy(false);
		}
	}

	public void HideFrenzyTimer(){
		if(targetFrenzyUI.active){
		iTweenEvent.GetEvent(targetFrenzyUI.transform.FindChild("Anchor/Frenzy_Label").gameObject, "Sale").Play();
		iTweenEvent.GetEvent(targetFrenzyUiTime, "Sale").Play();
		}
	}
	
	public void HideBonusMultiplier(){
		bonusSpinLabel.SetActive(false);
	}
	
	/// <summary>
	/// The wheel widget is used only when the stored "isWheel" value is exactly "true".
	/// </summary>
	public void ShowWheelUI(){
		if(EncryptedPlayerPrefs.GetString("isWheel")=="true"){
			wheelUI.SetActive(true);
			iTweenEvent.GetEvent(wheelUI.transform.FindChild("Anchor/Indicator").gameObject, "stashInMove").Play();
			iTweenEvent.GetEvent(wheelUI.transform.FindChild("Anchor/Indicator").gameObject, "stashInScale").Play();
		}
	}

	public void HideWheelUI(){
		if(EncryptedPlayerPrefs.GetString("isWheel")=="true"){
			iTweenEvent.GetEvent(wheelUI.transform.FindChild("Anchor/Indicator").gameObject, "stashOutMove").Play();
			iTweenEvent.GetEvent(wheelUI.transform.FindChild("Anchor/Indicator").gameObject, "stashOutScale").Play();
			wheelUI.SetActive(false);
		}
	}
	
	void HidePowerButton() {
		powerButton.SetActive(false);
	}
	
	/// <summary>
	/// The button always appears. It loads a power only when the stored value is not "none", which
	/// is the default.
	/// </summary>
	void ShowPowerButton() {
		string power=EncryptedPlayerPrefs.GetString("power","none");
		
		powerButton.SetActive(true);
		if(power!="none")
		{
			powerButton.transform.FindChild("Anchor/Button").GetComponent<PowerButton>().ShowLoadedPowerButton(power);
		}
	}
	
	/// <summary>
	/// Stopping before changing the clip makes a new sound restart at once instead of waiting for
	/// the old one. The two ball sounds share one AudioSource, so the newer one cuts off the older.
	/// </summary>
	private void PlayLevelUpSound() {
		levelUI.GetComponent<AudioSource>().Stop();
		levelUI.GetComponent<AudioSource>().clip=levelUpSound;
		levelUI.GetComponent<AudioSource>().Play();
	}
	
	public void PlayBallDecreaseSound()
	{
		ballsLeftUI.GetComponent<AudioSource>().Stop();
		ballsLeftUI.GetComponent<AudioSource>().clip=ballDecreaseSound;
		ballsLeftUI.GetComponent<AudioSource>().Play();
	}
	
	public void PlayBallIncreaseSound()
	{
		ballsLeftUI.GetComponent<AudioSource>().Stop();
		ballsLeftUI.GetComponent<AudioSource>().clip=ballIncreaseSound;
		ballsLeftUI.GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// The multiplier comes as a string such as "25", which shows "+25x" and reports a miss for 25.
	/// int.Parse throws on text that is not a number.
	/// </summary>
	public void ActivateSenseiUI(string multiplier, int ballsLeft) {
		GameObject ball=GameObject.Find("Ball").gameObject;
		ball.GetComponent<TrailRenderer>().enabled=false;
		remainingBalls=ballsLeft;
		senseiUI.SetActiveRecursively(true);
		senseiMultiplierLabel=(UILabel)GameObject.FindGameObjectWithTag("multiplier").GetComponent("UILabel");
		senseiMultiplierLabel.text="+"+multiplier+"x";
		ReportMiss(int.Parse(multiplier));
	}
	
	/// <summary>
	/// Only 25, 50 and 75 map to miss tiers 1, 2 and 3. Any other value reports nothing.
	/// </summary>
	private void ReportMiss(int multiplier) {
		MissionCenter m=GameObject.Find("GameState").GetComponent<MissionCenter>();
		switch(multiplier) {
		case 25:
			m.ReportSenseiMiss(1);
			break;
		case 50:
			m.ReportSenseiMiss(2);
			break;
		case 75:
			m.ReportSenseiMiss(3);
			break;
		}
	}
	
	public void HideStage() {
		GameObject enviro=GameObject.Find("Stage/Enviro").gameObject;
		GameObject table=GameObject.FindGameObjectWithTag("table");
		GameObject paddle,ball,ballShadow;
		GameObject prefabs=GameObject.FindGameObjectWithTag("stageParent");
		
		paddle=GameObject.Find("Player1").gameObject;
		ball=GameObject.Find("Ball").gameObject;
		ballShadow=GameObject.Find("BallShadow").gameObject;
		
		// Turns off every child of the stage parent. On the castle stage, children whose names
		// contain "Lamp" stay on, and the lamp message is sent once for each child.
		foreach(Transform child in prefabs.transform)
		{
			if(EncryptedPlayerPrefs.GetString("stage")=="castle"){
				if(!child.name.Contains("Lamp"))
				{
					child.gameObject.SetActive(false);
				}
				GameObject.Find("Force").SendMessage("ShowLampsInSenseiMiss", false);
			}
			else{
				child.gameObject.SetActive(false);
			}
		}
		
		// The table is turned back on after the loop, since it may have been turned off there.
		table.active=true;
		
		foreach(Transform p in paddle.transform.FindChild("Paddle")) {
			p.gameObject.GetComponent<Renderer>().enabled=false;
		}
		
		paddle.GetComponent<Collider>().enabled=false;
		GameObject.FindGameObjectWithTag("trail").GetComponent<TrailRenderer>().enabled=false;
		
		paddle.GetComponent<Collider>().isTrigger=false;
		// Hides the paddle's renderers and collider and moves it to a fixed spot for the sensei
		// scene. DeactivateSenseiUI turns these back on but does not move the paddle back.
		paddle.transform.position=new Vector3(0.1171837f, 1.15f, 2.511978f);
		
		ball.GetComponent<Renderer>().enabled=false;
		ball.transform.FindChild("SpinMarker").GetComponent<Renderer>().enabled=false;
		ballShadow.GetComponent<Renderer>().enabled=false;
		
		ballsLeftUI.SetActiveRecursively(false);
		panelUI.transform.FindChild("Hits").gameObject.SetActiveRecursively(false);
		levelUI.SetActiveRecursively(false);
			if(nextUpUI.activeSelf){
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Sale").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Sale").Play();
			}		
			iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Sale").Play();
		scoreUI.SetActiveRecursively(false);
		focusUI.SetActiveRecursively(false);
		multiplierUI.SetActiveRecursively(false);
		scoreMarkerUI.SetActiveRecursively(false);
		scoreFrenzyUI.SetActiveRecursively(false);
		ExtraBallLabel.SetActive(false);
		HidePowerButton();
		multiplierTimeBonusUI.SetActive(false);
		HideBonusMultiplier();
		HideFrenzyTimer();
		HideWheelUI();
		BGImage.SetActiveRecursively(true);
		BGCamera.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Undoes HideStage: it reactivates the whole stage and the gameplay widgets and shows the ball
	/// again.
	/// </summary>
	public void DeactivateSenseiUI() {
		GameObject stage=GameObject.Find("Stage").gameObject;
		GameObject paddle,ball,ballShadow;
		Transform target=GameObject.Find("CameraTarget").transform;
		paddle=GameObject.Find("Player1").gameObject;
		ball=GameObject.Find("Ball").gameObject;
		ballShadow=GameObject.Find("BallShadow").gameObject;
		
		BGImage.SetActiveRecursively(false);
		BGCamera.SetActiveRecursively(false);
		stage.SetActiveRecursively(true);
		GameObject.Find("Force").SendMessage("ShowLampsInSenseiMiss", true);
		iTween.Stop(senseiUI,true);
		senseiUI.SetActiveRecursively(false);
		ExtraBallLabel.SetActive(true);
		// Restores the ball count saved by ActivateSenseiUI. ChangeBallsLeftUI still needs
		// "SurvivalTutorial" at 1.
		ChangeBallsLeftUI(remainingBalls);
		panelUI.transform.FindChild("Hits").gameObject.SetActiveRecursively(true);
		
		levelUI.SetActiveRecursively(true);
		
			if(nextUpUI.activeSelf){
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Name_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Next_Label").gameObject, "Entra").Play();
				iTweenEvent.GetEvent(nextUpUI.transform.FindChild("Anchor/Score_Label").gameObject, "Entra").Play();
			}	
		scoreUI.SetActiveRecursively(true);
		focusUI.SetActiveRecursively(true);
		ShowPowerButton();
		bonusSpinLabel.SetActive(true);
		multiplierTimeBonusUI.SetActive(true);
		if(scoreFrenzyUI.activeSelf){
			iTweenEvent.GetEvent(targetFrenzyUI.transform.FindChild("Anchor/Frenzy_Label").gameObject, "Entra").Play();			
			iTweenEvent.GetEvent(targetFrenzyUiTime, "Entra").Play();
		}
		// Uses the position saved by HideSenseiTable. Without that call it is the zero vector.
		target.position=targetDefaultPosition;
		
		foreach(Transform p in paddle.transform.FindChild("Paddle")) {
			p.gameObject.GetComponent<Renderer>().enabled=true;
		}
		
		paddle.GetComponent<Collider>().enabled=true;
		GameObject.FindGameObjectWithTag("trail").GetComponent<TrailRenderer>().enabled=true;
		
		paddle.GetComponent<Collider>().isTrigger=true;
		ball.GetComponent<Renderer>().enabled=true;
		ball.GetComponent<TrailRenderer>().enabled=true;
		ball.transform.FindChild("SpinMarker").GetComponent<Renderer>().enabled=true;
		ballShadow.GetComponent<Renderer>().enabled=true;
		
		// Marks the sensei miss as finished and asks this object's components to start the sensei
		// multiplier without a timer. SendMessage without options expects a receiver.
		senseiMissEnd=true;
		SendMessage("ActivateSenseiMultiplierNoTimer", true);
	}
	
	public bool IsSenseiMissEnd() {
		return senseiMissEnd;
	}
	
	public void SetSenseiMissEnd(bool miss) {
		senseiMissEnd=miss;
	}
	
	/// <summary>
	/// Saves the camera target position, then slides the target to x = -20 over 1.5 s after a 0.1 s
	/// delay, keeping y and z.
	/// </summary>
	public void HideSenseiTable() {
		Transform target=GameObject.Find("CameraTarget").transform;
		targetDefaultPosition=target.position;
		Vector3 targetDest=new Vector3(-20.0f, targetDefaultPosition.y, targetDefaultPosition.z);
		iTween.MoveTo(target.gameObject, iTween.Hash("position", targetDest,"easetype", "easeOutQuad","delay",0.1f, "time", 1.5f));
	}

	public void HidePanelUI() {
		panelUI.SetActiveRecursively(false);
	}

	public void ShowPanelRuletaUI() {
		panelRuletaUI.SetActiveRecursively(true);
		HideWinItemUI();
	}
	
	public void HidePanelRuletaUI() {
		panelRuletaUI.SetActiveRecursively(false);
	}

	/// <summary>
	/// Caps the shown count, so 1500 shows "x999" and 42 shows "x42".
	/// </summary>
	public void ChangeRuletaCoinUI(int coin) {
		GameObject lbl = coinUI.transform.FindChild("Coin_Label").gameObject;
		coinNumberLabel=(UILabel)lbl.GetComponent("UILabel");
		
		if(coin>=999) {
			coinNumberLabel.text="x999";
		} 
		else if(coin<999) {
			coinNumberLabel.text="x"+coin.ToString();
		}
	}
	
	/// <summary>
	/// Turns every reward child off and then turns the root back on, leaving an active container
	/// with nothing visible.
	/// </summary>
	public void HideWinItemUI() {
		winItemUI.SetActiveRecursively(false);
		winItemUI.active=true;
	}
	
	/// <summary>
	/// A new reward sound prefab is created on each call. Power 4 and unlisted values show no item,
	/// and only power 0 adds particles.
	/// </summary>
	public void ChangeWinItemUI(int power) {
		GameObject prefab;
		
		prefab=(GameObject)Instantiate(Resources.Load("Sound/RuletaReward",typeof(GameObject)));
		
		switch(power) {
		case 0:
			winItemUI.transform.FindChild("ExtraBall").gameObject.SetActiveRecursively(true);
			winItemUI.transform.FindChild("Particles").gameObject.SetActiveRecursively(true);
			break;
		case 1:
			winItemUI.transform.FindChild("MegaPaddle").gameObject.SetActiveRecursively(true);
			break;
		case 2:
			winItemUI.transform.FindChild("Flea").gameObject.SetActiveRecursively(true);
			break;
		case 3:
			winItemUI.transform.FindChild("MarkerFrenzy").gameObject.SetActiveRecursively(true);
			break;
		case 4:
			break;
		case 5:
			winItemUI.transform.FindChild("EvilSensei").gameObject.SetActiveRecursively(true);
			break;
		case 6:
			winItemUI.transform.FindChild("TrainingWheel").gameObject.SetActiveRecursively(true);
			break;
		}
	}
		
	/// <summary>
	/// Each unlock shows its name as raw text, stores its flag and stops listening, so it cannot
	/// fire again in this instance.
	/// </summary>
	void TheOneUnlocked () {
		ShowAchievementUI ("The One");
		EncryptedPlayerPrefs.SetInt("one", 1);
		listenfortheone = false;
	}
	
	void NeedforSpeedUnlocked () {
		ShowAchievementUI ("Need for Speed");
		EncryptedPlayerPrefs.SetInt("needforspeed", 1);
		listenforNeedforSpeed = false;
	}
	
	void SpinDoctorUnlocked () {
		ShowAchievementUI ("Spin Doctor");
		EncryptedPlayerPrefs.SetInt("spindoctor", 1);
		listenforSpinDoctor = false;
	}
	
	void TheWallUnlocked () {
		ShowAchievementUI ("The Wall");
		EncryptedPlayerPrefs.SetInt("thewall", 1);
		listenforthewall = false;
	}
	
	void TheGreatWallUnlocked () {
		ShowAchievementUI ("The Great Wall!");
		EncryptedPlayerPrefs.SetInt("thegreatwall", 1);
		listenforthegreatwall = false;
	}

	/// <summary>
	/// Skips the report when no achievements component is attached.
	/// </summary>
	void ReportAchievementAndroid(string achievementName){
		if(gpAchievements)
			gpAchievements.ReportAchievement(achievementName);
	}

	void CheckAchievementCompletion(){
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		Uploadedendurancestudent=gpAchievements.CheckAchievementCompletionProgress("endurancestudent");
		Uploadedendurancegraduate=gpAchievements.CheckAchievementCompletionProgress("endurancegraduate");
		Uploadedendurancechampion=gpAchievements.CheckAchievementCompletionProgress("endurancechampion");
		Uploadedendurancemaster=gpAchievements.CheckAchievementCompletionProgress("endurancemaster");	
	}
	
	/// <summary>
	/// Pads hours and minutes to two digits, so 3, 5, 7 gives "3D 05H 07M". The label changes only
	/// when the connection test passes and Facebook is logged in.
	/// </summary>
	public void ChangeRemainingTimeLabel(int day, int hour, int min) {
		string chHour = hour.ToString("D2");
		string chDay = day.ToString();
		string chMin = min.ToString("D2");
		if(TestConnection.TestInternetConnection() && Facebook.Unity.FB.IsLoggedIn) {
			timeLabel.text = chDay+"D "+chHour+"H "+chMin+"M";
		}
	}
	
	/// <summary>
	/// AddComponent adds another UILocalize on each call, while GetComponent returns the first one
	/// on the object. RemoveTimeLocalization destroys one only at the end of the frame, so add and
	/// remove calls should not fall in the same frame.
	/// </summary>
	public void ShowOfflineTime() {
		timeLabel.gameObject.AddComponent<UILocalize>();
		timeLabel.GetComponent<UILocalize>().key="Surv_WeekConn";
		timeLabel.GetComponent<UILocalize>().Localize();
	}
	
	public void RemoveTimeLocalization() {
		Destroy(timeLabel.GetComponent<UILocalize>());
	}
	
	public void AddTimeLocalization() {
		timeLabel.gameObject.AddComponent<UILocalize>();
		timeLabel.GetComponent<UILocalize>().key="Surv_WeekConn";
		timeLabel.GetComponent<UILocalize>().Localize();
	}
	
	public void LocalizeTimeLabel() {
		timeLabel.gameObject.AddComponent<UILocalize>();
		timeLabel.GetComponent<UILocalize>().key="Surv_WeeklyEnd";
		timeLabel.GetComponent<UILocalize>().Localize();
	}
	
	/// <summary>
	/// Shows the connection panel and localizes its label with the no-connection key.
	/// </summary>
	public void ActivateNoConnectionInfo(){
		connInfo.SetActiveRecursively(true);
		connInfo.transform.FindChild("Label").GetComponent<UILocalize>().key="ConfirmNoInternetConn";
		connInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
	}
	
	public void ActivateFacebookWelcomeWindow(){
		facebookWelcome.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Asks for the permission check only after "EULA" is set to 1 and Facebook is logged in.
	/// </summary>
	public void CheckFacebookPublishPermissionWindow(){
		if(EncryptedPlayerPrefs.GetInt("EULA", 0)==1 && Facebook.Unity.FB.IsLoggedIn){
				FacebookInit.CheckAppPermissions();
		}
	}
	
	/// <summary>
	/// Shows the window after 4.5 s. Deactivating it within that time does not stop the coroutine,
	/// so the window still opens afterwards.
	/// </summary>
	public void ActivateFacebookPublishPermissionWindow(){
		StartCoroutine(PermissionWindowCoroutine());
	}
	
	public void DeactivateFacebookPublishPermissionWindow(){
		fbPermissionWindow.SetActiveRecursively(false);
		// DontRequireReceiver keeps the close message from logging an error when nothing handles
		// it.
		fbPermissionWindow.SendMessage("OnWindowClose", SendMessageOptions.DontRequireReceiver);
	}
	
	IEnumerator PermissionWindowCoroutine(){
		yield return new WaitForSeconds(4.5f);
		fbPermissionWindow.SetActiveRecursively(true);
	}

}
