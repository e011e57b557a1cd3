/*
 * Tracks the player's three active missions during a survival run and marks each one complete when
 * gameplay reports show its goal was met. MissionCenterStart reads the three mission ids and their
 * hold values from EncryptedPlayerPrefs. GetListeningMissions then turns each id that is in a slot
 * and not on hold into a listen flag and sets its starting progress text. Gameplay code calls the
 * public Report methods, which update counters and run private Mission checks. A check that
 * reaches its goal clears its flag and calls CompleteMission, which sets the slot's hold key and
 * shows the completion UI. updateMissionProgress keeps one progress string per slot, and
 * getMissionProgress returns it built from live counters or from the PuntosSurvival end-of-run
 * records.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

public class MissionCenter : MonoBehaviour
{
	/// <summary>
	/// One listen flag per mission id. A flag is true only while its mission sits in an active slot
	/// whose hold value is 0 and has not been completed this run. Each check clears its flag before
	/// calling CompleteMission, so most missions complete at most once per run. The exception is
	/// shareScore: MissionScoreShared re-reads the slots and can set its flag again.
	/// </summary>
	private bool listenHitScoreTarget=false;
	private bool listenHitCoinTarget=false;
	private bool listenMake30Hits=false;
	private bool listen3MarkerRow=false;
	private bool listenPowerMarker=false;
	private bool listen3SmashHit=false;
	private bool listenShrinkSensei=false;
	private bool listenMake40Hits=false;
	private bool listenFocusMarker=false;
	private bool listenSuperPaddle=false;
	private bool listenMake50Hits=false;
	private bool listen10SmashHit=false;
	private bool listen2FocusHit=false;
	private bool listen16xMultiplier=false;
	private bool listenHitTargetSpin=false;
	private bool listenScorePassed=false;
	private bool listen30xMultiplier=false;
	private bool listenHitHolyTarget=false;
	private bool listenUseSenseiItem=false;
	private bool listenHitTargetLob=false;
	private bool listen5Bullseye=false;
	private bool listenScoreMillion=false;
	private bool listenMultiplier20Secs=false;
	private bool listenShareScore=false;
	private bool listen8MarkerRow=false;
	private bool listenExtraBallRoulette=false;
	private bool listenMake100Hits=false;
	private bool listenUseTimerReset=false;
	private bool listen12FocusHit=false;
	private bool listenHit3TargetSpin=false;
	private bool listenMeetEvilSensei=false;
	private bool listenGet2Coins=false;
	private bool listenGet2Power=false;
	private bool listenMultiplier40Secs=false;
	private bool listenGetTargetFrenzy=false;
	private bool listen10SpinMaster=false;
	private bool listenHit4TargetLob=false;
	private bool listen25SmashHit=false;
	private bool listen50xMultiplier=false;
	private bool listen25KnoMultiplier=false;
	private bool listenUseLightPaddle=false;
	private bool listen5TargetInFrenzy=false;
	private bool listenSenseiMiss=false;
	private bool listen25MarkerRow=false;
	private bool listenMoreMultiThanHit=false;
	private bool listenHit2HolyTarget=false;
	private bool listen75xMultiplier=false;
	private bool listenShrinkEvilSensei=false;
	private bool listenGymStage=false;
	private bool listen50XonlyX2X4=false;
	private bool listen20FocusHit=false;
	private bool listenTimerOneSec=false;
	private bool listenSenseiLv5Training=false;
	private bool listenHit5TargetSpin=false;
	private bool listenSenseiLevel7=false;
	private bool listenEvilSenseiMiss=false;
	private bool listen10Bullseye=false;
	private bool listenMultiplierStair=false;
	private bool listen25SpeedDemon=false;
	private bool listenGet3ExtraLife=false;
	private bool listen25LobShot=false;
	private bool listenShakeLights=false;
	private bool listen50HitsEvilSensei=false;
	private bool listen100xMultiplier=false;
	private bool listenX4SenseiShrink=false;
	private bool listenHit15TargetSpin=false;
	private bool listen75LobShot=false;
	private bool listen5FocusMarker=false;
	private bool listenHitAllTargetFrenzy=false;
	private bool listen50KnoMultiplier=false;
	private bool listenHit15TargetLob=false;
	private bool listen150xMultiplier=false;
	private bool listenHit3HolyTarget=false;
	private bool listenSenseiLevel12=false;
	private bool listenHitTargetEachKind=false;
	private bool listenMultiplier80Secs=false;
	private bool listenGet4Coins=false;
	private bool listen100xBefore100Hits=false;
	private bool listen2SenseiMiss=false;
	private bool listenSpinMulti50Hits=false;
	private bool listen100HitsEvilSensei=false;
	private bool listen25Bullseye=false;
	private bool listenX8SenseiShrink=false;
	private bool listen50xBefore50Hits=false;
	private bool listen3SenseiMiss=false;
	private bool listen200xMultiplier=false;
	private bool listenMake300Hits=false;
	private bool listen20Backflips=false;
	private bool listenGet4ExtraLife=false;
	private bool listen75SpinMaster=false;
	private bool listen20XonlyX2=false;
	private bool listenHit30TargetSpin=false;
	private bool listenHit30TargetLob=false;
	private bool listen250xMultiplier=false;
	private bool listen300xMultiplier=false;
	private bool listen50Bullseye=false;
	private bool listenGet6Coins=false;
	private bool listenMake100Spin=false;
	private bool listenSenseiLevel15=false;
	private bool listenSpinMulti75Hits=false;
	private bool listenScoreMillion50Hits=false;
	private bool listenMake400Hits=false;
	private bool listenSenseiMissLob=false;
	private bool listenSenseiMissSpin=false;
	private bool listenStairSpin=false;
	private bool listenStairLob=false;
	private bool listenNetPass=false;
	
	/// <summary>
	/// Set at the end of GetListeningMissions so that MissionCenterStart builds the flags only once
	/// per component instance.
	/// </summary>
	private bool listenersStarted=false;
	
	/// <summary>
	/// Mission ids for slots 1 to 3. They are matched by exact string equality against the literal
	/// ids used throughout the class. CompleteMission and updateMissionProgress act on the first
	/// slot whose id matches.
	/// </summary>
	private string currmission1;
	private string currmission2;
	private string currmission3;
	/// <summary>
	/// Hold values read from the mission1hold to mission3hold keys. A nonzero value keeps that
	/// slot's mission from getting a listen flag. CompleteMission writes 1 to the stored keys but
	/// does not change these fields, so they only take effect the next time the flags are built.
	/// </summary>
	private int holdMission1;
	private int holdMission2;
	private int holdMission3;
	
	/// <summary>
	/// Progress text for each slot, written by updateMissionProgress and returned by
	/// getMissionProgress. Missions that never call updateMissionProgress, such as netPass, leave
	/// their slot's text empty.
	/// </summary>
	private string progressMission1 = string.Empty;
	private string progressMission2 = string.Empty;
	private string progressMission3 = string.Empty;
	
	/// <summary>
	/// Looked up through the GameState object in MissionCenterStart. CompleteMission uses it to
	/// show each completion.
	/// </summary>
	private SurvivalUI survivalUI;
	/// <summary>
	/// Receives run records, such as the longest marker row and the multiplier time, that
	/// checkFinalRecords reads back for the end-of-run progress text.
	/// </summary>
	private PuntosSurvival puntosSurv;
	
	/// <summary>
	/// Targets hit in a row since the last ReportResetMarkersRow. Row missions and frenzy tracking
	/// read it.
	/// </summary>
	private int markerInRow;
	/// <summary>
	/// Run totals of targets hit right after a spin or lob ball hit. They drive the spin and lob
	/// target missions and are returned by TargetAnalytics.
	/// </summary>
	private int targetSpinCounter;
	private int targetLobCounter;
	/// <summary>
	/// Counts ReportNumberHits calls made while a spin multiplier is active.
	/// ReportResetSpinMultiTime zeros it.
	/// </summary>
	private int spinMultiHitCounter;
	/// <summary>
	/// Targets hit during marker frenzies. This class never resets it, so it adds up across every
	/// frenzy in the run.
	/// </summary>
	private int markerFrenzyCounter;
	private float spinMultiTime;
	private int bullseyeCounter;
	private int smashHitCounter;
	private int spinMasterCounter;
	private int spinCounter;
	private int focusMarkerCounter;
	private int holyMarkerCounter;
	private int coinMarkerCounter;
	private int powerMarkerCounter;
	private int speedDemonCounter;
	private int focusHitCounter;
	private int lobShotCounter;
	/// <summary>
	/// Latest total hit count passed to ReportNumberHits. The before-N-hits multiplier missions and
	/// the million-in-50-hits score mission read it.
	/// </summary>
	private int hitCounter;
	private int backflipCounter;
	private int extraLifeCounter;
	/// <summary>
	/// Progress along an x2, x4, x8 sequence for the plain, spin-only and lob-only stair missions.
	/// A value of 3 completes the sequence.
	/// </summary>
	private int stairCounter;
	private int stairSpinCounter;
	private int stairLobCounter;
	/// <summary>
	/// Value of markerInRow at the latest frenzy target. When a frenzy ends,
	/// MissionAllTargetInFrenzy compares it with markerFrenzyCounter.
	/// </summary>
	private int maxMarkerRow;
	/// <summary>
	/// Seconds added by ReportMultiplierTime since the last ReportResetMultiplierTime.
	/// </summary>
	private float multiplierTime;
	/// <summary>
	/// Starts at 99 so timerOneSec cannot complete before a real remaining time has been reported.
	/// ReportResetMultiplierTime sets it to 9.
	/// </summary>
	private float remainingMultiplierTime=99f;
	/// <summary>
	/// Row breaks reported while a frenzy is active. It is the miss count in the final
	/// hitAllTargetFrenzy progress text.
	/// </summary>
	private int markerFrenzyMissed;
	private int targetCounter;
	private int actualPaddle;
	private int senseiLevel;
	/// <summary>
	/// Set by any x2, x4 or x8 target. Once it is set, the no-multiplier score missions stop
	/// updating. Nothing in this class sets it back to false.
	/// </summary>
	private bool isMarkerHit;
	private bool isEvilSensei;
	private bool isGym;
	private bool isCastle;
	/// <summary>
	/// True between ReportSenseiShrink for the regular sensei and ReportResetSenseiShrink. It makes
	/// x4 and x8 targets count toward the shrunk-sensei missions.
	/// </summary>
	private bool isShrink;
	/// <summary>
	/// Describe the latest ball hit only. ReportHitBall clears both flags and then sets them from
	/// that hit. HitTargetWithSpin and HitTargetWithLob clear them after crediting a target.
	/// </summary>
	private bool wasSpinHit;
	private bool wasLobHit;
	/// <summary>
	/// True while spin multiplier time is being reported, so each ReportNumberHits call adds one to
	/// spinMultiHitCounter.
	/// </summary>
	private bool isSpinMultiplier;
	private bool isMarkerFrenzy;
	/// <summary>
	/// Record which target kinds were hit. MissionMarkerEach reads all seven. The x4 and x8 flags
	/// also block the only-x2 and only-x2/x4 missions until ReportResetMultiplierTime clears them.
	/// </summary>
	private bool wasX2Marker;
	private bool wasX4Marker;
	private bool wasX8Marker;
	private bool wasHolyMarker;
	private bool wasCoinMarker;
	private bool wasFocusMarker;
	private bool wasPowerMarker;
	
	private static Dictionary<string, int> po;
	
	/// <summary>
	/// Caches PuntosSurvival. Tracking starts on its own only when all three missionNcomplete keys
	/// read 0, where 0 is also the default. Otherwise other code has to call MissionCenterStart.
	/// </summary>
	void Start(){
		puntosSurv = this.GetComponent<PuntosSurvival>();
		if (EncryptedPlayerPrefs.GetInt("mission3complete", 0) == 0 && EncryptedPlayerPrefs.GetInt("mission1complete", 0) == 0 && EncryptedPlayerPrefs.GetInt("mission2complete", 0) == 0) {
			MissionCenterStart();
		}
	}
	
	/// <summary>
	/// Public entry point that loads the slots and builds the listen flags. It is guarded by
	/// listenersStarted, so repeated calls do nothing. When a key is missing, the slots default to
	/// hitScoreTarget, 16xMulti and make30Hits, and the holds default to 0.
	/// </summary>
	public void MissionCenterStart(){
		if (!listenersStarted) {
			survivalUI = GameObject.Find("GameState").GetComponent<SurvivalUI>();
			currmission1 = EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget");
			currmission2 = EncryptedPlayerPrefs.GetString("currmission2", "16xMulti");
			currmission3 = EncryptedPlayerPrefs.GetString("currmission3", "make30Hits");
			holdMission1 = EncryptedPlayerPrefs.GetInt("mission1hold" , 0);
			holdMission2 = EncryptedPlayerPrefs.GetInt("mission2hold" , 0);
			holdMission3 = EncryptedPlayerPrefs.GetInt("mission3hold" , 0);
			// Fetched again so the reference is set even if this method runs before Start.
			puntosSurv = this.GetComponent<PuntosSurvival>();
			GetListeningMissions();
		}
	}
	
	/// <summary>
	/// Each block sets one flag when any slot holds that id with its hold value at 0. Because
	/// &amp;&amp; binds tighter than ||, each pair reads as "this slot has the id and is not held".
	/// Missions with counters also get starting progress text. For example, make30Hits in slot 3
	/// with hold 0 sets listenMake30Hits and writes "0/30" into progressMission3. If the same id
	/// sits in two slots, there is still one flag, and updateMissionProgress writes only to the
	/// first matching slot.
	/// </summary>
	private void GetListeningMissions(){
		
		if (currmission1 == "hitScoreTarget" && holdMission1==0 || currmission2 == "hitScoreTarget" && holdMission2==0 || currmission3 == "hitScoreTarget" && holdMission3==0) {
			listenHitScoreTarget = true;
		}
		if (currmission1 == "hitCoinTarget" && holdMission1==0 || currmission2 == "hitCoinTarget" && holdMission2==0 || currmission3 == "hitCoinTarget" && holdMission3==0) {
			listenHitCoinTarget = true;
		}
		if (currmission1 == "make30Hits" && holdMission1==0 || currmission2 == "make30Hits" && holdMission2==0 || currmission3 == "make30Hits" && holdMission3==0) {
			listenMake30Hits = true;
			updateMissionProgress("make30Hits", "0/30");
		}
		if (currmission1 == "3MarkerRow" && holdMission1==0 || currmission2 == "3MarkerRow" && holdMission2==0 || currmission3 == "3MarkerRow" && holdMission3==0) {
			listen3MarkerRow = true;
			updateMissionProgress("3MarkerRow", "0/3");
		}
		if (currmission1 == "powerMarker" && holdMission1==0 || currmission2 == "powerMarker" && holdMission2==0 || currmission3 == "powerMarker" && holdMission3==0) {
			listenPowerMarker = true;
		}
		if (currmission1 == "3SmashHit" && holdMission1==0 || currmission2 == "3SmashHit" && holdMission2==0 || currmission3 == "3SmashHit" && holdMission3==0) {
			listen3SmashHit = true;
			updateMissionProgress("3SmashHit", "0/3");
		}
		if (currmission1 == "shrinkSensei" && holdMission1==0 || currmission2 == "shrinkSensei" && holdMission2==0 || currmission3 == "shrinkSensei" && holdMission3==0) {
			listenShrinkSensei = true;
		}
		if (currmission1 == "make40Hits" && holdMission1==0 || currmission2 == "make40Hits" && holdMission2==0 || currmission3 == "make40Hits" && holdMission3==0) {
			listenMake40Hits = true;
			updateMissionProgress("make40Hits", "0/40");
		}
		if (currmission1 == "focusMarker" && holdMission1==0 || currmission2 == "focusMarker" && holdMission2==0 || currmission3 == "focusMarker" && holdMission3==0) {
			listenFocusMarker = true;
		}
		if (currmission1 == "superPaddle" && holdMission1==0 || currmission2 == "superPaddle" && holdMission2==0 || currmission3 == "superPaddle" && holdMission3==0) {
			listenSuperPaddle = true;
		}
		if (currmission1 == "make50Hits" && holdMission1==0 || currmission2 == "make50Hits" && holdMission2==0 || currmission3 == "make50Hits" && holdMission3==0) {
			listenMake50Hits = true;
			updateMissionProgress("make50Hits", "0/50");
		}
		if (currmission1 == "10SmashHit" && holdMission1==0 || currmission2 == "10SmashHit" && holdMission2==0 || currmission3 == "10SmashHit" && holdMission3==0) {
			listen10SmashHit = true;
			updateMissionProgress("10SmashHit", "0/10");
		}
		if (currmission1 == "2FocusHit" && holdMission1==0 || currmission2 == "2FocusHit" && holdMission2==0 || currmission3 == "2FocusHit" && holdMission3==0) {
			listen2FocusHit = true;
			updateMissionProgress("2FocusHit", "0/2");
		}
		if (currmission1 == "16xMulti" && holdMission1==0 || currmission2 == "16xMulti" && holdMission2==0 || currmission3 == "16xMulti" && holdMission3==0) {
			listen16xMultiplier = true;
			updateMissionProgress("16xMulti", "0x");
		}
		if (currmission1 == "hitTargetSpin" && holdMission1==0 || currmission2 == "hitTargetSpin" && holdMission2==0 || currmission3 == "hitTargetSpin" && holdMission3==0) {
			listenHitTargetSpin = true;
		}
		if (currmission1 == "scorePassed" && holdMission1==0 || currmission2 == "scorePassed" && holdMission2==0 || currmission3 == "scorePassed" && holdMission3==0) {
			listenScorePassed = true;
		}
		if (currmission1 == "30xMulti" && holdMission1==0 || currmission2 == "30xMulti" && holdMission2==0 || currmission3 == "30xMulti" && holdMission3==0) {
			listen30xMultiplier = true;
			updateMissionProgress("30xMulti", "0x");
		}
		if (currmission1 == "hitHolyTarget" && holdMission1==0 || currmission2 == "hitHolyTarget" && holdMission2==0 || currmission3 == "hitHolyTarget" && holdMission3==0) {
			listenHitHolyTarget = true;
		}
		if (currmission1 == "useSenseiItem" && holdMission1==0 || currmission2 == "useSenseiItem" && holdMission2==0 || currmission3 == "useSenseiItem" && holdMission3==0) {
			listenUseSenseiItem = true;
		}
		if (currmission1 == "5Bullseye" && holdMission1==0 || currmission2 == "5Bullseye" && holdMission2==0 || currmission3 == "5Bullseye" && holdMission3==0) {
			listen5Bullseye = true;
			updateMissionProgress("5Bullseye", "0/5");
		}
		if (currmission1 == "scoreMillion" && holdMission1==0 || currmission2 == "scoreMillion" && holdMission2==0 || currmission3 == "scoreMillion" && holdMission3==0) {
			listenScoreMillion = true;
		}
		if (currmission1 == "multi20sec" && holdMission1==0 || currmission2 == "multi20sec" && holdMission2==0 || currmission3 == "multi20sec" && holdMission3==0) {
			listenMultiplier20Secs = true;
			updateMissionProgress("multi20sec", "0.0s");
		}
		if (currmission1 == "8MarkerRow" && holdMission1==0 || currmission2 == "8MarkerRow" && holdMission2==0 || currmission3 == "8MarkerRow" && holdMission3==0) {
			listen8MarkerRow = true;
			updateMissionProgress("8MarkerRow", "0/8");
		}
		if (currmission1 == "extraBallRoulette" && holdMission1==0 || currmission2 == "extraBallRoulette" && holdMission2==0 || currmission3 == "extraBallRoulette" && holdMission3==0) {
			listenExtraBallRoulette = true;
		}
		if (currmission1 == "make100Hits" && holdMission1==0 || currmission2 == "make100Hits" && holdMission2==0 || currmission3 == "make100Hits" && holdMission3==0) {
			listenMake100Hits = true;
			updateMissionProgress("make100Hits", "0/100");
		}
		if (currmission1 == "12FocusHit" && holdMission1==0 || currmission2 == "12FocusHit" && holdMission2==0 || currmission3 == "12FocusHit" && holdMission3==0) {
			listen12FocusHit = true;
			updateMissionProgress("12FocusHit", "0/12");
		}
		if (currmission1 == "evilSensei" && holdMission1==0 || currmission2 == "evilSensei" && holdMission2==0 || currmission3 == "evilSensei" && holdMission3==0) {
			listenMeetEvilSensei = true;
		}
		if (currmission1 == "25SmashHit" && holdMission1==0 || currmission2 == "25SmashHit" && holdMission2==0 || currmission3 == "25SmashHit" && holdMission3==0) {
			listen25SmashHit = true;
			updateMissionProgress("25SmashHit", "0/25");
		}
		if (currmission1 == "50xMulti" && holdMission1==0 || currmission2 == "50xMulti" && holdMission2==0 || currmission3 == "50xMulti" && holdMission3==0) {
			listen50xMultiplier = true;
			updateMissionProgress("50xMulti", "0x");
		}
		if (currmission1 == "25KnoMultiplier" && holdMission1==0 || currmission2 == "25KnoMultiplier" && holdMission2==0 || currmission3 == "25KnoMultiplier" && holdMission3==0) {
			listen25KnoMultiplier = true;
			// The no-multiplier score missions show the raw score rather than a ratio, so their
			// starting text is a bare "0".
			updateMissionProgress("25KnoMultiplier", "0");
		}
		if (currmission1 == "useLightPaddle" && holdMission1==0 || currmission2 == "useLightPaddle" && holdMission2==0 || currmission3 == "useLightPaddle" && holdMission3==0) {
			listenUseLightPaddle = true;
		}
		if (currmission1 == "25MarkerRow" && holdMission1==0 || currmission2 == "25MarkerRow" && holdMission2==0 || currmission3 == "25MarkerRow" && holdMission3==0) {
			listen25MarkerRow = true;
			updateMissionProgress("25MarkerRow", "0/25");
		}
		if (currmission1 == "moreMultiThanHit" && holdMission1==0 || currmission2 == "moreMultiThanHit" && holdMission2==0 || currmission3 == "moreMultiThanHit" && holdMission3==0) {
			listenMoreMultiThanHit = true;
		}
		if (currmission1 == "hit2HolyTarget" && holdMission1==0 || currmission2 == "hit2HolyTarget" && holdMission2==0 || currmission3 == "hit2HolyTarget" && holdMission3==0) {
			listenHit2HolyTarget = true;
			updateMissionProgress("hit2HolyTarget", "0/2");
		}
		if (currmission1 == "75xMulti" && holdMission1==0 || currmission2 == "75xMulti" && holdMission2==0 || currmission3 == "75xMulti" && holdMission3==0) {
			listen75xMultiplier = true;
			updateMissionProgress("75xMulti", "0x");
		}
		if (currmission1 == "shrinkEvilSensei" && holdMission1==0 || currmission2 == "shrinkEvilSensei" && holdMission2==0 || currmission3 == "shrinkEvilSensei" && holdMission3==0) {
			listenShrinkEvilSensei = true;
		}
		if (currmission1 == "stageGym" && holdMission1==0 || currmission2 == "stageGym" && holdMission2==0 || currmission3 == "stageGym" && holdMission3==0) {
			listenGymStage = true;
		}
		if (currmission1 == "20FocusHit" && holdMission1==0 || currmission2 == "20FocusHit" && holdMission2==0 || currmission3 == "20FocusHit" && holdMission3==0) {
			listen20FocusHit = true;
			updateMissionProgress("20FocusHit", "0/20");
		}
		if (currmission1 == "netPass" && holdMission1==0 || currmission2 == "netPass" && holdMission2==0 || currmission3 == "netPass" && holdMission3==0) {
			listenNetPass = true;
		}
		if (currmission1 == "SenseiLvl5Training" && holdMission1==0 || currmission2 == "SenseiLvl5Training" && holdMission2==0 || currmission3 == "SenseiLvl5Training" && holdMission3==0) {
			listenSenseiLv5Training = true;
			// The sensei-level missions start their progress at 1 rather than 0, unlike the
			// counter missions.
			updateMissionProgress("SenseiLvl5Training", "1/5");
		}
		if (currmission1 == "SenseiLvl7" && holdMission1==0 || currmission2 == "SenseiLvl7" && holdMission2==0 || currmission3 == "SenseiLvl7" && holdMission3==0) {
			listenSenseiLevel7 = true;
			updateMissionProgress("SenseiLvl7", "1/7");
		}
		if (currmission1 == "10Bullseye" && holdMission1==0 || currmission2 == "10Bullseye" && holdMission2==0 || currmission3 == "10Bullseye" && holdMission3==0) {
			listen10Bullseye = true;
			updateMissionProgress("10Bullseye", "0/10");
		}
		if (currmission1 == "25SpeedDemon" && holdMission1==0 || currmission2 == "25SpeedDemon" && holdMission2==0 || currmission3 == "25SpeedDemon" && holdMission3==0) {
			listen25SpeedDemon = true;
			updateMissionProgress("25SpeedDemon", "0/25");
		}
		if (currmission1 == "25LobShot" && holdMission1==0 || currmission2 == "25LobShot" && holdMission2==0 || currmission3 == "25LobShot" && holdMission3==0) {
			listen25LobShot = true;
			updateMissionProgress("25LobShot", "0/25");
		}
		if (currmission1 == "shakeLights" && holdMission1==0 || currmission2 == "shakeLights" && holdMission2==0 || currmission3 == "shakeLights" && holdMission3==0) {
			listenShakeLights = true;
		}
		if (currmission1 == "50HitsEvil" && holdMission1==0 || currmission2 == "50HitsEvil" && holdMission2==0 || currmission3 == "50HitsEvil" && holdMission3==0) {
			listen50HitsEvilSensei = true;
			updateMissionProgress("50HitsEvil", "0/50");
		}
		if (currmission1 == "X4SenseiShrink" && holdMission1==0 || currmission2 == "X4SenseiShrink" && holdMission2==0 || currmission3 == "X4SenseiShrink" && holdMission3==0) {
			listenX4SenseiShrink = true;
		}
		if (currmission1 == "100xMulti" && holdMission1==0 || currmission2 == "100xMulti" && holdMission2==0 || currmission3 == "100xMulti" && holdMission3==0) {
			listen100xMultiplier = true;
			updateMissionProgress("100xMulti", "0x");
		}
		if (currmission1 == "75LobShot" && holdMission1==0 || currmission2 == "75LobShot" && holdMission2==0 || currmission3 == "75LobShot" && holdMission3==0) {
			listen75LobShot = true;
			updateMissionProgress("75LobShot", "0/75");
		}
		if (currmission1 == "5focusMarker" && holdMission1==0 || currmission2 == "5focusMarker" && holdMission2==0 || currmission3 == "5focusMarker" && holdMission3==0) {
			listen5FocusMarker = true;
			updateMissionProgress("5focusMarker", "0/5");
		}
		if (currmission1 == "50KnoMultiplier" && holdMission1==0 || currmission2 == "50KnoMultiplier" && holdMission2==0 || currmission3 == "50KnoMultiplier" && holdMission3==0) {
			listen50KnoMultiplier = true;
			updateMissionProgress("50KnoMultiplier", "0");
		}
		if (currmission1 == "150xMulti" && holdMission1==0 || currmission2 == "150xMulti" && holdMission2==0 || currmission3 == "150xMulti" && holdMission3==0) {
			listen150xMultiplier = true;
			updateMissionProgress("150xMulti", "0x");
		}
		if (currmission1 == "SenseiLvl12" && holdMission1==0 || currmission2 == "SenseiLvl12" && holdMission2==0 || currmission3 == "SenseiLvl12" && holdMission3==0) {
			listenSenseiLevel12 = true;
			updateMissionProgress("SenseiLvl12", "1/12");
		}
		if (currmission1 == "hit3HolyTarget" && holdMission1==0 || currmission2 == "hit3HolyTarget" && holdMission2==0 || currmission3 == "hit3HolyTarget" && holdMission3==0) {
			listenHit3HolyTarget = true;
			updateMissionProgress("hit3HolyTarget", "0/3");
		}
		if (currmission1 == "multi40sec" && holdMission1==0 || currmission2 == "multi40sec" && holdMission2==0 || currmission3 == "multi40sec" && holdMission3==0) {
			listenMultiplier40Secs = true;
			updateMissionProgress("multi40sec", "0s");
		}
		if (currmission1 == "100x100hits" && holdMission1==0 || currmission2 == "100x100hits" && holdMission2==0 || currmission3 == "100x100hits" && holdMission3==0) {
			listen100xBefore100Hits = true;
			updateMissionProgress("100x100hits", "0x");
		}
		if (currmission1 == "25Bullseye" && holdMission1==0 || currmission2 == "25Bullseye" && holdMission2==0 || currmission3 == "25Bullseye" && holdMission3==0) {
			listen25Bullseye = true;
			updateMissionProgress("25Bullseye", "0/25");
		}
		if (currmission1 == "X8SenseiShrink" && holdMission1==0 || currmission2 == "X8SenseiShrink" && holdMission2==0 || currmission3 == "X8SenseiShrink" && holdMission3==0) {
			listenX8SenseiShrink = true;
		}
		if (currmission1 == "200xMulti" && holdMission1==0 || currmission2 == "200xMulti" && holdMission2==0 || currmission3 == "200xMulti" && holdMission3==0) {
			listen200xMultiplier = true;
			updateMissionProgress("200xMulti", "0x");
		}
		if (currmission1 == "50x50hits" && holdMission1==0 || currmission2 == "50x50hits" && holdMission2==0 || currmission3 == "50x50hits" && holdMission3==0) {
			listen50xBefore50Hits = true;
			updateMissionProgress("50x50hits", "0x");
		}
		if (currmission1 == "make300Hits" && holdMission1==0 || currmission2 == "make300Hits" && holdMission2==0 || currmission3 == "make300Hits" && holdMission3==0) {
			listenMake300Hits = true;
			updateMissionProgress("make300Hits", "0/300");
		}
		if (currmission1 == "250xMulti" && holdMission1==0 || currmission2 == "250xMulti" && holdMission2==0 || currmission3 == "250xMulti" && holdMission3==0) {
			listen250xMultiplier = true;
			updateMissionProgress("250xMulti", "0x");
		}
		if (currmission1 == "300xMulti" && holdMission1==0 || currmission2 == "300xMulti" && holdMission2==0 || currmission3 == "300xMulti" && holdMission3==0) {
			listen300xMultiplier = true;
			updateMissionProgress("300xMulti", "0x");
		}
		if (currmission1 == "50Bullseye" && holdMission1==0 || currmission2 == "50Bullseye" && holdMission2==0 || currmission3 == "50Bullseye" && holdMission3==0) {
			listen50Bullseye = true;
			updateMissionProgress("50Bullseye", "0/50");
		}
		if (currmission1 == "SenseiLvl15" && holdMission1==0 || currmission2 == "SenseiLvl15" && holdMission2==0 || currmission3 == "SenseiLvl15" && holdMission3==0) {
			listenSenseiLevel15 = true;
			updateMissionProgress("SenseiLvl15", "1/15");
		}
		if (currmission1 == "make400Hits" && holdMission1==0 || currmission2 == "make400Hits" && holdMission2==0 || currmission3 == "make400Hits" && holdMission3==0) {
			listenMake400Hits = true;
			updateMissionProgress("make400Hits", "0/400");
		}
		if (currmission1 == "100HitsEvil" && holdMission1==0 || currmission2 == "100HitsEvil" && holdMission2==0 || currmission3 == "100HitsEvil" && holdMission3==0) {
			listen100HitsEvilSensei = true;
			updateMissionProgress("100HitsEvil", "0/100");
		}
		if (currmission1 == "50Hits1000K" && holdMission1==0 || currmission2 == "50Hits1000K" && holdMission2==0 || currmission3 == "50Hits1000K" && holdMission3==0) {
			listenScoreMillion50Hits = true;
			updateMissionProgress("50Hits1000K", "0/100");
		}
		if (currmission1 == "hitTargetLob" && holdMission1==0 || currmission2 == "hitTargetLob" && holdMission2==0 || currmission3 == "hitTargetLob" && holdMission3==0) {
			listenHitTargetLob = true;
		}
		if (currmission1 == "shareScore" && holdMission1==0 || currmission2 == "shareScore" && holdMission2==0 || currmission3 == "shareScore" && holdMission3==0) {
			listenShareScore = true;
		}
		if (currmission1 == "useTimerReset" && holdMission1==0 || currmission2 == "useTimerReset" && holdMission2==0 || currmission3 == "useTimerReset" && holdMission3==0) {
			listenUseTimerReset = true;
		}
		if (currmission1 == "hit3TargetSpin" && holdMission1==0 || currmission2 == "hit3TargetSpin" && holdMission2==0 || currmission3 == "hit3TargetSpin" && holdMission3==0) {
			listenHit3TargetSpin = true;
			updateMissionProgress("hit3TargetSpin", "0/3");
		}
		if (currmission1 == "get2Coins" && holdMission1==0 || currmission2 == "get2Coins" && holdMission2==0 || currmission3 == "get2Coins" && holdMission3==0) {
			listenGet2Coins = true;
			updateMissionProgress("get2Coins", "0/2");
		}
		if (currmission1 == "get2Power" && holdMission1==0 || currmission2 == "get2Power" && holdMission2==0 || currmission3 == "get2Power" && holdMission3==0) {
			listenGet2Power = true;
			updateMissionProgress("get2Power", "0/2");
		}
		if (currmission1 == "targetFrenzy" && holdMission1==0 || currmission2 == "targetFrenzy" && holdMission2==0 || currmission3 == "targetFrenzy" && holdMission3==0) {
			listenGetTargetFrenzy = true;
		}
		if (currmission1 == "10SpinMaster" && holdMission1==0 || currmission2 == "10SpinMaster" && holdMission2==0 || currmission3 == "10SpinMaster" && holdMission3==0) {
			listen10SpinMaster = true;
			updateMissionProgress("10SpinMaster", "0/10");
		}
		if (currmission1 == "hit4TargetLob" && holdMission1==0 || currmission2 == "hit4TargetLob" && holdMission2==0 || currmission3 == "hit4TargetLob" && holdMission3==0) {
			listenHit4TargetLob = true;
			updateMissionProgress("hit4TargetLob", "0/4");
		}
		if (currmission1 == "hit5TargetFrenzy" && holdMission1==0 || currmission2 == "hit5TargetFrenzy" && holdMission2==0 || currmission3 == "hit5TargetFrenzy" && holdMission3==0) {
			listen5TargetInFrenzy = true;
			updateMissionProgress("hit5TargetFrenzy", "0/5");
		}
		if (currmission1 == "senseiMiss" && holdMission1==0 || currmission2 == "senseiMiss" && holdMission2==0 || currmission3 == "senseiMiss" && holdMission3==0) {
			listenSenseiMiss = true;
		}
		if (currmission1 == "hit5TargetSpin" && holdMission1==0 || currmission2 == "hit5TargetSpin" && holdMission2==0 || currmission3 == "hit5TargetSpin" && holdMission3==0) {
			listenHit5TargetSpin = true;
			updateMissionProgress("hit5TargetSpin", "0/5");
		}
		if (currmission1 == "evilSenseiMiss" && holdMission1==0 || currmission2 == "evilSenseiMiss" && holdMission2==0 || currmission3 == "evilSenseiMiss" && holdMission3==0) {
			listenEvilSenseiMiss = true;
		}
		if (currmission1 == "multiStair" && holdMission1==0 || currmission2 == "multiStair" && holdMission2==0 || currmission3 == "multiStair" && holdMission3==0) {
			listenMultiplierStair = true;
		}
		if (currmission1 == "3ExtraLife" && holdMission1==0 || currmission2 == "3ExtraLife" && holdMission2==0 || currmission3 == "3ExtraLife" && holdMission3==0) {
			listenGet3ExtraLife = true;
			updateMissionProgress("3ExtraLife", "0/3");
		}
		if (currmission1 == "hit15TargetSpin" && holdMission1==0 || currmission2 == "hit15TargetSpin" && holdMission2==0 || currmission3 == "hit15TargetSpin" && holdMission3==0) {
			listenHit15TargetSpin = true;
			updateMissionProgress("hit15TargetSpin", "0/15");
		}
		if (currmission1 == "hitAllTargetFrenzy" && holdMission1==0 || currmission2 == "hitAllTargetFrenzy" && holdMission2==0 || currmission3 == "hitAllTargetFrenzy" && holdMission3==0) {
			listenHitAllTargetFrenzy = true;
		}
		if (currmission1 == "hit15TargetLob" && holdMission1==0 || currmission2 == "hit15TargetLob" && holdMission2==0 || currmission3 == "hit15TargetLob" && holdMission3==0) {
			listenHit15TargetLob = true;
			updateMissionProgress("hit15TargetLob", "0/15");
		}
		if (currmission1 == "hitTargetEach" && holdMission1==0 || currmission2 == "hitTargetEach" && holdMission2==0 || currmission3 == "hitTargetEach" && holdMission3==0) {
			listenHitTargetEachKind = true;
			updateMissionProgress("hitTargetEach", "0/7");
		}
		if (currmission1 == "get4Coins" && holdMission1==0 || currmission2 == "get4Coins" && holdMission2==0 || currmission3 == "get4Coins" && holdMission3==0) {
			listenGet4Coins = true;
			updateMissionProgress("get4Coins", "0/4");
		}
		if (currmission1 == "2SenseiMiss" && holdMission1==0 || currmission2 == "2SenseiMiss" && holdMission2==0 || currmission3 == "2SenseiMiss" && holdMission3==0) {
			listen2SenseiMiss = true;
			updateMissionProgress("2SenseiMiss", "0/2");
		}
		if (currmission1 == "spinMulti50Hits" && holdMission1==0 || currmission2 == "spinMulti50Hits" && holdMission2==0 || currmission3 == "spinMulti50Hits" && holdMission3==0) {
			listenSpinMulti50Hits = true;
			updateMissionProgress("spinMulti50Hits", "0/50");
		}
		if (currmission1 == "50XonlyX2X4" && holdMission1==0 || currmission2 == "50XonlyX2X4" && holdMission2==0 || currmission3 == "50XonlyX2X4" && holdMission3==0) {
			listen50XonlyX2X4 = true;
			updateMissionProgress("50XonlyX2X4", "0x");
		}
		if (currmission1 == "3SenseiMiss" && holdMission1==0 || currmission2 == "3SenseiMiss" && holdMission2==0 || currmission3 == "3SenseiMiss" && holdMission3==0) {
			listen3SenseiMiss = true;
			updateMissionProgress("3SenseiMiss", "0/3");
		}
		if (currmission1 == "20Backflips" && holdMission1==0 || currmission2 == "20Backflips" && holdMission2==0 || currmission3 == "20Backflips" && holdMission3==0) {
			listen20Backflips = true;
			updateMissionProgress("20Backflips", "0/20");
		}
		if (currmission1 == "4ExtraLife" && holdMission1==0 || currmission2 == "4ExtraLife" && holdMission2==0 || currmission3 == "4ExtraLife" && holdMission3==0) {
			listenGet4ExtraLife = true;
			updateMissionProgress("4ExtraLife", "0/4");
		}
		if (currmission1 == "75SpinMaster" && holdMission1==0 || currmission2 == "75SpinMaster" && holdMission2==0 || currmission3 == "75SpinMaster" && holdMission3==0) {
			listen75SpinMaster = true;
			updateMissionProgress("75SpinMaster", "0/75");
		}
		if (currmission1 == "20XonlyX2" && holdMission1==0 || currmission2 == "20XonlyX2" && holdMission2==0 || currmission3 == "20XonlyX2" && holdMission3==0) {
			listen20XonlyX2 = true;
			updateMissionProgress("20XonlyX2", "0x");
		}
		if (currmission1 == "hit30TargetSpin" && holdMission1==0 || currmission2 == "hit30TargetSpin" && holdMission2==0 || currmission3 == "hit30TargetSpin" && holdMission3==0) {
			listenHit30TargetSpin = true;
			updateMissionProgress("hit30TargetSpin", "0/30");
		}
		if (currmission1 == "hit30TargetLob" && holdMission1==0 || currmission2 == "hit30TargetLob" && holdMission2==0 || currmission3 == "hit30TargetLob" && holdMission3==0) {
			listenHit30TargetLob = true;
			updateMissionProgress("hit30TargetLob", "0/30");
		}
		if (currmission1 == "get6Coins" && holdMission1==0 || currmission2 == "get6Coins" && holdMission2==0 || currmission3 == "get6Coins" && holdMission3==0) {
			listenGet6Coins = true;
			updateMissionProgress("get6Coins", "0/6");
		}
		if (currmission1 == "make100Spin" && holdMission1==0 || currmission2 == "make100Spin" && holdMission2==0 || currmission3 == "make100Spin" && holdMission3==0) {
			listenMake100Spin = true;
			updateMissionProgress("make100Spin", "0/100");
		}
		if (currmission1 == "spinMulti75Hits" && holdMission1==0 || currmission2 == "spinMulti75Hits" && holdMission2==0 || currmission3 == "spinMulti75Hits" && holdMission3==0) {
			listenSpinMulti75Hits = true;
			updateMissionProgress("spinMulti75Hits", "0/75");
		}
		if (currmission1 == "multi80sec" && holdMission1==0 || currmission2 == "multi80sec" && holdMission2==0 || currmission3 == "multi80sec" && holdMission3==0) {
			listenMultiplier80Secs = true;
			updateMissionProgress("multi80sec", "0s");
		}
		if (currmission1 == "senseiMissLob" && holdMission1==0 || currmission2 == "senseiMissLob" && holdMission2==0 || currmission3 == "senseiMissLob" && holdMission3==0) {
			listenSenseiMissLob = true;
		}
		if (currmission1 == "senseiMissSpin" && holdMission1==0 || currmission2 == "senseiMissSpin" && holdMission2==0 || currmission3 == "senseiMissSpin" && holdMission3==0) {
			listenSenseiMissSpin = true;
		}
		if (currmission1 == "timerOneSec" && holdMission1==0 || currmission2 == "timerOneSec" && holdMission2==0 || currmission3 == "timerOneSec" && holdMission3==0) {
			listenTimerOneSec = true;
		}
		if (currmission1 == "stairLob" && holdMission1==0 || currmission2 == "stairLob" && holdMission2==0 || currmission3 == "stairLob" && holdMission3==0) {
			listenStairLob = true;
		}
		if (currmission1 == "stairSpin" && holdMission1==0 || currmission2 == "stairSpin" && holdMission2==0 || currmission3 == "stairSpin" && holdMission3==0) {
			listenStairSpin = true;
		}
		
		// Set last so that MissionCenterStart does not repeat this work.
		listenersStarted = true;
	}
	
	/// <summary>
	/// Called for each ball hit. The flags say which kinds of hit this was, and more than one can
	/// be true. Each true flag adds to its run counter and checks its missions. Spin and lob hits
	/// also set wasSpinHit or wasLobHit, which the next target hit or sensei miss reads.
	/// </summary>
	public void ReportHitBall(bool smashHit, bool spinHit, bool focusHit, bool lobShot){
		// Clears the previous hit's flags first. Without this, a spin from an earlier hit would
		// still credit a target reached by a later plain hit.
		ResetSpinLobFlags();
		if (smashHit) {
			smashHitCounter++;
			MissionsSmashHitCount();
		}
		if (spinHit) {
			spinCounter++;
			wasSpinHit=true;
			MissionSpinHitCount();
		}
		if (focusHit) {
			focusHitCounter++;
			MissionFocusHitCount();
		}
		if (lobShot) {
			lobShotCounter++;
			wasLobHit=true;
			MissionLobHitCount();
		}
	}
	
	/// <summary>
	/// Called for each target hit. markerInRow and targetCounter go up before the type check. The
	/// else-if chain counts only the first true flag, in this order: x2, x4, x8, coin, holy, power,
	/// focus. Multiplier targets feed the score-target and stair missions. A holy target also
	/// counts as an extra life. After the type work come the row, spin and lob target, frenzy,
	/// one-second and each-kind checks.
	/// </summary>
	public void ReportHitMarker(bool x2, bool x4, bool x8, bool coinTarget, bool holyTarget, bool powerTarget, bool focusTarget){
		markerInRow++;
		targetCounter++;
		if (x2) {
			wasX2Marker=true;
			isMarkerHit=true;
			MissionsMarkerScore();
			MissionMultiplierStair(true,false,false);
			MissionStairSpin(true,false,false);
			MissionStairLob(true,false,false);
		} else if (x4) {
			// A shrunk regular sensei during an x4 or x8 target completes the matching shrink
			// mission. This is checked before the marker flags are set.
			if (isShrink) MissionSenseiShrunkX4();
			wasX4Marker=true;
			isMarkerHit=true;
			MissionsMarkerScore();
			MissionMultiplierStair(false,true,false);
			MissionStairSpin(false,true,false);
			MissionStairLob(false,true,false);
		} else if (x8) {
			if (isShrink) MissionSenseiShrunkX8();
			wasX8Marker=true;
			isMarkerHit=true;
			MissionsMarkerScore();
			MissionMultiplierStair(false,false,true);
			MissionStairSpin(false,false,true);
			MissionStairLob(false,false,true);
		} else if (coinTarget) {
			wasCoinMarker=true;
			coinMarkerCounter++;
			MissionsMarkerCoin();
		} else if (holyTarget) {
			wasHolyMarker=true;
			holyMarkerCounter++;
			extraLifeCounter++;
			MissionsMarkerHoly();
			MissionExtraLife();
		} else if (powerTarget) {
			wasPowerMarker=true;
			powerMarkerCounter++;
			MissionsMarkerPower();
		} else if (focusTarget) {
			wasFocusMarker=true;
			focusMarkerCounter++;
			MissionsMarkerFocus();
		}
		// Row missions are checked from the second consecutive target onward. A row of 1 leaves
		// their progress at the zero written by the last reset.
		if (markerInRow>=2) {
			MissionsMarkerInRow();
		}
		// These run after the stair checks above, because they clear wasLobHit and wasSpinHit,
		// which MissionStairSpin and MissionStairLob need.
		HitTargetWithLob ();
		HitTargetWithSpin ();
		// Each target during a frenzy adds one to the frenzy count and records the current row
		// length, which is compared when the frenzy ends.
		if (isMarkerFrenzy) {
			markerFrenzyCounter++;
			maxMarkerRow=markerInRow;
			Mission5TargetInFrenzy();
		}
		MissionTimerOneSecond();
		MissionMarkerEach();
	}
	
	
	
	/// <summary>
	/// hits is the run's total hit count, not a delta. Each hit mission shows hits over its goal
	/// and completes at or above it. For example, hits = 30 completes make30Hits, while make40Hits
	/// shows "30/40". spinMultiHitCounter adds one per call rather than using hits.
	/// </summary>
	public void ReportNumberHits(int hits){
		hitCounter = hits;
		if (isSpinMultiplier) {
			spinMultiHitCounter++;
		}
		if (listenMake30Hits) {
			updateMissionProgress("make30Hits", hits + "/30");
			if (hits>=30) {
				listenMake30Hits=false;
				CompleteMission("make30Hits");
			}
		}
		if (listenMake40Hits) {
			updateMissionProgress("make40Hits", hits + "/40");
			if (hits>=40) {
				listenMake40Hits=false;
				CompleteMission("make40Hits");
			}
		}
		if (listenMake50Hits) {
			updateMissionProgress("make50Hits", hits + "/50");
			if (hits>=50) {
				listenMake50Hits=false;
				CompleteMission("make50Hits");
			}
		}
		if (listenMake100Hits) {
			updateMissionProgress("make100Hits", hits + "/100");
			if (hits>=100) {
				listenMake100Hits=false;
				CompleteMission("make100Hits");
			}
		}
		if (listenMake300Hits) {
			updateMissionProgress("make300Hits", hits + "/300");
			if (hits>=300) {
				listenMake300Hits=false;
				CompleteMission("make300Hits");
			}
		}
		if (listenMake400Hits) {
			updateMissionProgress("make400Hits", hits + "/400");
			if (hits>=400) {
				listenMake400Hits=false;
				CompleteMission("make400Hits");
			}
		}
		// The evil-sensei hit missions update only while isEvilSensei is true, but they compare
		// the same run total, not hits made since the evil sensei appeared.
		if (listen50HitsEvilSensei && isEvilSensei) {
			updateMissionProgress("50HitsEvil", hits + "/50");
			if (hits>=50) {
				listen50HitsEvilSensei=false;
				CompleteMission("50HitsEvil");
			}
		}
		if (listen100HitsEvilSensei && isEvilSensei) {
			updateMissionProgress("100HitsEvil", hits + "/100");
			if (hits>=100) {
				listen100HitsEvilSensei=false;
				CompleteMission("100HitsEvil");
			}
		}
	}
	
	/// <summary>
	/// Called when a marker row breaks. It writes the row just ended into puntosSurv.MaxMarkInRow,
	/// counts a frenzy miss if a frenzy is active, zeros the row, and sets the row missions'
	/// progress back to 0.
	/// </summary>
	public void ReportResetMarkersRow(){
		puntosSurv.MaxMarkInRow = markerInRow;
		if (isMarkerFrenzy) markerFrenzyMissed++;
		markerInRow = 0;
		if (listen3MarkerRow) updateMissionProgress("3MarkerRow", markerInRow + "/3");
		if (listen8MarkerRow) updateMissionProgress("8MarkerRow", markerInRow + "/8");
		if (listen25MarkerRow) updateMissionProgress("25MarkerRow", markerInRow + "/25");
	}
	
	public void ReportNetPass(){
		if (listenNetPass){
			listenNetPass = false;
			CompleteMission("netPass");
		}
	}
	
	/// <summary>
	/// Adds one speed-demon event and completes 25SpeedDemon at 25.
	/// </summary>
	public void ReportSpeedDemon(){
		speedDemonCounter++;
		if (listen25SpeedDemon){
			updateMissionProgress("25SpeedDemon", speedDemonCounter + "/25");
			if (speedDemonCounter >= 25) {
				listen25SpeedDemon = false;
				CompleteMission("25SpeedDemon");
			}
		}
	}
	
	/// <summary>
	/// state true means a frenzy started and false means it ended. Starting completes targetFrenzy.
	/// MissionGetTargetFrenzy does no flag check of its own, so the listen test here is its only
	/// guard. Ending checks whether every frenzy target was hit.
	/// </summary>
	public void ReportMarkerFrenzy(bool state){
		isMarkerFrenzy = state;
		if (listenGetTargetFrenzy && isMarkerFrenzy) {
			MissionGetTargetFrenzy();
		}
		if (listenHitAllTargetFrenzy && !isMarkerFrenzy){
			MissionAllTargetInFrenzy();
		}
	}
	
	/// <summary>
	/// Adds one spin-master event. The same counter serves both the 10 and the 75 goals.
	/// </summary>
	public void ReportSpinMaster(){
		spinMasterCounter++;
		if (listen10SpinMaster){
			updateMissionProgress("10SpinMaster", spinMasterCounter + "/10");
			if (spinMasterCounter >= 10) {
				listen10SpinMaster = false;
				CompleteMission("10SpinMaster");
			}
		}
		if (listen75SpinMaster) {
			updateMissionProgress("75SpinMaster", spinMasterCounter + "/75");
			if (spinMasterCounter >= 75){
				listen75SpinMaster = false;
				CompleteMission("75SpinMaster");
			}
		}
	}
	
	/// <summary>
	/// Adds frame time to the running multiplier time and checks all three thresholds on every
	/// call. For example, 19.9 s plus 0.2 s gives 20.1 s and completes multi20sec. At 40 s the 20 s
	/// check runs again, but its flag is already false.
	/// </summary>
	public void ReportMultiplierTime(float deltaTime){
		multiplierTime += deltaTime;
		if(multiplierTime >= 20f) MissionMultiplier20();
		if(multiplierTime >= 40f) MissionMultiplier40();
		if(multiplierTime >= 80f) MissionMultiplier80();
	}
	
	/// <summary>
	/// Called when the multiplier chain ends. It writes the elapsed time to MaxMultiplierTime,
	/// zeros the timer, and sets the remaining time to 9. Clearing the x8 flag, and for the only-x2
	/// mission also the x4 flag, starts those missions fresh for the next chain.
	/// </summary>
	public void ReportResetMultiplierTime(){
		puntosSurv.MaxMultiplierTime = multiplierTime;
		multiplierTime = 0f;
		remainingMultiplierTime=9f;
		if (listen50XonlyX2X4) wasX8Marker=false;
		if (listen20XonlyX2) {
			wasX8Marker=false;
			wasX4Marker=false;
		}
	}
	
	/// <summary>
	/// Called while a spin multiplier runs. Setting isSpinMultiplier makes ReportNumberHits count
	/// hits into spinMultiHitCounter. The spin-multiplier missions complete on the first call where
	/// the accumulated time is positive and that count has reached 50 or 75.
	/// </summary>
	public void ReportSpinMultiplierTime(float deltaTime){
		isSpinMultiplier = true;
		spinMultiTime += deltaTime;
		debugmostrar.mostrar("spinMultiplier: " + spinMultiTime);
		if (spinMultiTime > 0f && spinMultiHitCounter >=50) {
			MissionSpinMultiplier50();
		}
		if (spinMultiTime > 0f && spinMultiHitCounter >= 75) {
			MissionSpinMultiplier75();
		}
	}
	
	/// <summary>
	/// Ends spin-multiplier counting. It writes the hits made during it to MaxHitWithSpinMulti and
	/// zeros the time and hit count.
	/// </summary>
	public void ReportResetSpinMultiTime(){
		isSpinMultiplier = false;
		puntosSurv.MaxHitWithSpinMulti = spinMultiHitCounter;
		spinMultiTime = 0;
		spinMultiHitCounter = 0;
	}
	
	/// <summary>
	/// Only a regular-sensei shrink sets isShrink, which the x4 and x8 target checks read. An
	/// evil-sensei shrink completes its own mission and does not set isShrink. When both flags are
	/// true, only the regular branch runs.
	/// </summary>
	public void ReportSenseiShrink(bool shrinkSensei, bool shrinkEvil){
		if (shrinkSensei) {
			isShrink = true;
			MissionSenseiShrink();
		} else if (shrinkEvil) {
			MissionEvilSenseiShrink();
		}
	}
	
	public void ReportResetSenseiShrink(){
		isShrink = false;
	}
	
	/// <summary>
	/// Stores whether the current sensei is the evil one, which gates the evil-only hit, miss and
	/// backflip logic, and checks the meet mission.
	/// </summary>
	public void ReportEvilSensei(bool isEvil){
		isEvilSensei = isEvil;
		MissionMeetEvilSensei();
	}
	
	/// <summary>
	/// miss is a count supplied by the caller. Evil-sensei misses go to one mission that ignores
	/// the count. Regular misses are compared against exact counts in MissionSenseiMiss.
	/// </summary>
	public void ReportSenseiMiss(int miss){
		if (isEvilSensei) {
			MissionEvilSenseiMiss();
		} else {
			MissionSenseiMiss(miss);
		}
	}
	
	/// <summary>
	/// Backflips count only while the regular sensei is active.
	/// </summary>
	public void ReportSenseiBackflip(){
		if (!isEvilSensei) {
			backflipCounter++;
			MissionBackflip();
		}
	}
	
	/// <summary>
	/// Marks the current stage. Stage strings other than castle and gym are ignored. This class
	/// never clears these flags.
	/// </summary>
	public void ReportStage(string stage){
		switch (stage) {
		case "castle":
			isCastle=true;
			break;
		case "gym":
			isGym=true;
			break;
		}
	}
	
	/// <summary>
	/// Castle shakes and gym visits complete their missions only after ReportStage has marked that
	/// stage.
	/// </summary>
	public void ReportCastleShake(){
		if (isCastle) {
			MissionStageCastle();
		}
	}
	
	public void ReportVisitGym(){
		if (isGym) {
			MissionStageGym();
		}
	}
	
	/// <summary>
	/// multiplier is the current value. Each threshold mission shows it and completes at or above
	/// its goal. The before-N-hits missions also read hitCounter, so the order of ReportNumberHits
	/// and ReportMultiplier calls matters.
	/// </summary>
	public void ReportMultiplier(int multiplier){
		if (listen16xMultiplier) {
			updateMissionProgress("16xMulti", multiplier + "x");
			if (multiplier >= 16){
				listen16xMultiplier = false;
				CompleteMission("16xMulti");
			}
		}
		if (listen30xMultiplier) {
			updateMissionProgress("30xMulti", multiplier + "x");
			if (multiplier >= 30){
				listen30xMultiplier = false;
				CompleteMission("30xMulti");
			}
		}
		if (listen50xMultiplier) {
			updateMissionProgress("50xMulti", multiplier + "x");
			if (multiplier >= 50){
				listen50xMultiplier = false;
				CompleteMission("50xMulti");
			}
		}
		if (listen75xMultiplier) {
			updateMissionProgress("75xMulti", multiplier + "x");
			if (multiplier >= 75){
				listen75xMultiplier = false;
				CompleteMission("75xMulti");
			}
		}
		if (listen100xMultiplier) {
			updateMissionProgress("100xMulti", multiplier + "x");
			if (multiplier >= 100){
				listen100xMultiplier = false;
				CompleteMission("100xMulti");
			}
		}
		if (listen150xMultiplier) {
			updateMissionProgress("150xMulti", multiplier + "x");
			if (multiplier >= 150){
				listen150xMultiplier = false;
				CompleteMission("150xMulti");
			}
		}
		if (listen200xMultiplier) {
			updateMissionProgress("200xMulti", multiplier + "x");
			if (multiplier >= 200) {
				listen200xMultiplier = false;
				CompleteMission("200xMulti");
			}
		}
		if (listen250xMultiplier) {
			updateMissionProgress("250xMulti", multiplier + "x");
			if (multiplier >= 250) {
				listen250xMultiplier = false;
				CompleteMission("250xMulti");
			}
		}
		if (listen300xMultiplier) {
			updateMissionProgress("300xMulti", multiplier + "x");
			if (multiplier >= 300) {
				listen300xMultiplier = false;
				CompleteMission("300xMulti");
			}
		}
		// While the multiplier and hits are both under 100, it records the multiplier as the best
		// so far. Reaching 100x with fewer than 100 hits completes the mission. If hits reach 100
		// first, the flag is cleared without completion, so the mission cannot finish this run.
		// For example, with hitCounter 90 and multiplier 120 it completes; with hitCounter 100 it
		// only stops listening.
		if (listen100xBefore100Hits) {
			if (multiplier < 100 && hitCounter < 100) {
				puntosSurv.MaxMultiplierBeforeHit100 = multiplier;
				updateMissionProgress("100x100hits", multiplier + "x");
			}
			if (multiplier >= 100 && hitCounter < 100) {
				listen100xBefore100Hits=false;
				CompleteMission("100x100hits");
			}
			if (hitCounter >= 100) {
				listen100xBefore100Hits=false;
			}
		}
		// Same rule with 50 as both limits. For example, with hitCounter 40 and multiplier 60 the
		// first test fails (60 < 50 is false), the second completes, and the third does nothing.
		if (listen50xBefore50Hits) {
			if (multiplier < 50 && hitCounter < 50) {
				puntosSurv.MaxMultiplierBeforeHit50 = multiplier;
				updateMissionProgress("50x50hits", multiplier + "x");
			}
			if (multiplier >= 50 && hitCounter < 50) {
				listen50xBefore50Hits=false;
				CompleteMission("50x50hits");
			}
			if (hitCounter >= 50) {
				listen50xBefore50Hits=false;
			}
		}
		// Checks the missions that allow only certain marker kinds, using the flags set by
		// ReportHitMarker.
		MissionMultiplierXn (multiplier);
	}
	
	/// <summary>
	/// Completes when the run's best multiplier is strictly greater than its best hit count. Equal
	/// values do not count.
	/// </summary>
	public void ReportMultiplierAndHits(int maxMultiplier, int maxHits){
		if (maxMultiplier > maxHits) {
			MissionMoreMultiplierThanHits();
		}
	}
	
	/// <summary>
	/// scorePassed completes its mission separately from the score-threshold checks, which run on
	/// every call.
	/// </summary>
	public void ReportScore(bool scorePassed, long score){
		if (scorePassed) {
			MissionScorePassed();
		}
		MissionsScoreTop(score);
	}
	
	public void ReportSharedScore(){
		MissionScoreShared();
	}
	
	/// <summary>
	/// useSenseiItem completes only when all four flags are false, meaning an item that is none of
	/// these kinds. After that, only the first true flag among bigPaddle, flea and timer is
	/// handled, and flea counts as the sensei shrink. extraBall has no branch here.
	/// </summary>
	public void ReportSenseiItem(bool extraBall, bool bigPaddle, bool flea, bool timer){
		if (!flea && !timer && !extraBall && !bigPaddle) {
			MissionUseSenseiItem();
		}
		if (bigPaddle) {
			MissionUseSenseiSuperPaddle();
		} else if (flea) {
			MissionSenseiShrink();
		} else if (timer) {
			MissionUseSenseiTimer();
		}
	}
	
	/// <summary>
	/// Adds one bullseye to the run total and checks the four bullseye goals.
	/// </summary>
	public void ReportBullseye(){
		bullseyeCounter++;
		MissionBullseye();
	}
	
	/// <summary>
	/// Stores the level so that MissionsPaddles can check it later, then checks the level missions.
	/// </summary>
	public void ReportSenseiLevel(int level){
		senseiLevel = level;
		MissionsSenseiLevel(level);
	}
	
	/// <summary>
	/// Stores the paddle so that the level-5 training check can read it, then checks the paddle
	/// missions.
	/// </summary>
	public void ReportActualPaddle(int paddle){
		actualPaddle = paddle;
		MissionsPaddles(actualPaddle);
	}
	
	/// <summary>
	/// A roulette extra ball completes its own mission and also adds one to the shared extra-life
	/// count.
	/// </summary>
	public void ReportRouletteExtraBall(){
		extraLifeCounter++;
		MissionRouletteExtraBall();
		MissionExtraLife();
	}
	
	public void ReportHitsExtraBall(){
		extraLifeCounter++;
		MissionExtraLife();
	}
	
	/// <summary>
	/// extraLifeCounter combines holy targets, roulette extra balls and hit-earned extra balls, so
	/// any mix of them counts toward the 3 and 4 goals.
	/// </summary>
	private void MissionExtraLife(){
		if (listenGet3ExtraLife) {
			updateMissionProgress("3ExtraLife", extraLifeCounter + "/3");
			if (extraLifeCounter >= 3) {
				listenGet3ExtraLife=false;
				CompleteMission("3ExtraLife");
			}
		}
		if (listenGet4ExtraLife) {
			updateMissionProgress("4ExtraLife", extraLifeCounter + "/4");
			if (extraLifeCounter >= 4) {
				listenGet4ExtraLife=false;
				CompleteMission("4ExtraLife");
			}
		}
	}
	
	private void MissionRouletteExtraBall(){
		if (listenExtraBallRoulette) {
			listenExtraBallRoulette=false;
			CompleteMission("extraBallRoulette");
		}	
	}
	
	/// <summary>
	/// Called for any x2, x4 or x8 target, so the first multiplier target completes hitScoreTarget.
	/// </summary>
	private void MissionsMarkerScore(){
		if (listenHitScoreTarget) {
			listenHitScoreTarget=false;
			CompleteMission("hitScoreTarget");
		}
	}
	
	/// <summary>
	/// hitCoinTarget completes on the first coin target. The count goals compare the run total, so
	/// one coin target can complete several goals at once.
	/// </summary>
	private void MissionsMarkerCoin(){
		if (listenHitCoinTarget) {
			listenHitCoinTarget=false;
			CompleteMission("hitCoinTarget");
		}
		
		if (listenGet2Coins) {
			updateMissionProgress("get2Coins", coinMarkerCounter + "/2");
			if (coinMarkerCounter>=2) {
				listenGet2Coins=false;
				CompleteMission("get2Coins");
			}
		}
		if (listenGet4Coins) {
			updateMissionProgress("get4Coins", coinMarkerCounter + "/4");
			if (coinMarkerCounter>=4) {
				listenGet4Coins=false;
				CompleteMission("get4Coins");
			}
		}
		if (listenGet6Coins) {
			updateMissionProgress("get6Coins", coinMarkerCounter + "/6");
			if (coinMarkerCounter>=6) {
				listenGet6Coins=false;
				CompleteMission("get6Coins");
			}
		}
	}
	
	/// <summary>
	/// Same pattern as the coin missions: the first power target, then a run count of 2.
	/// </summary>
	private void MissionsMarkerPower(){
		if (listenPowerMarker) {
			listenPowerMarker=false;
			CompleteMission("powerMarker");
		}
		if (listenGet2Power) {
			updateMissionProgress("get2Power", powerMarkerCounter + "/2");
			if (powerMarkerCounter>=2) {
				listenGet2Power=false;
				CompleteMission("get2Power");
			}
		}
	}
	
	/// <summary>
	/// Writes the current row into MaxMarkInRow only while a row mission is listening. With
	/// markerInRow 8, this completes 3MarkerRow if it is still listening, completes 8MarkerRow, and
	/// shows "8/25".
	/// </summary>
	private void MissionsMarkerInRow(){
		if (listen3MarkerRow) {
			updateMissionProgress("3MarkerRow", markerInRow + "/3");
			puntosSurv.MaxMarkInRow = markerInRow;
			if (markerInRow>=3) {
				listen3MarkerRow=false;
				CompleteMission("3MarkerRow");
			}
		}
		if (listen8MarkerRow) {
			updateMissionProgress("8MarkerRow", markerInRow + "/8");
			puntosSurv.MaxMarkInRow = markerInRow;
			if (markerInRow>=8) {
				listen8MarkerRow=false;
				CompleteMission("8MarkerRow");
			}
		}
		if (listen25MarkerRow) {
			updateMissionProgress("25MarkerRow", markerInRow + "/25");
			puntosSurv.MaxMarkInRow = markerInRow;
			if (markerInRow>=25) {
				listen25MarkerRow=false;
				CompleteMission("25MarkerRow");
			}
		}
	}
	
	/// <summary>
	/// The first focus target completes focusMarker. 5focusMarker uses the run count.
	/// </summary>
	private void MissionsMarkerFocus(){
		if (listenFocusMarker) {
			listenFocusMarker=false;
			CompleteMission("focusMarker");
		}
		if (listen5FocusMarker) {
			updateMissionProgress("5focusMarker", focusMarkerCounter + "/5");
			if (focusMarkerCounter>=5) {
				listen5FocusMarker=false;
				CompleteMission("5focusMarker");
			}
		}
	}
	
	/// <summary>
	/// The first holy target completes hitHolyTarget. The 2 and 3 goals use the run count.
	/// </summary>
	private void MissionsMarkerHoly(){
		if (listenHitHolyTarget) {
			listenHitHolyTarget=false;
			CompleteMission("hitHolyTarget");
		}
		if (listenHit2HolyTarget) {
			updateMissionProgress("hit2HolyTarget", holyMarkerCounter + "/2");
			if (holyMarkerCounter>=2) {
				listenHit2HolyTarget=false;
				CompleteMission("hit2HolyTarget");
			}
		}
		if (listenHit3HolyTarget) {
			updateMissionProgress("hit3HolyTarget", holyMarkerCounter + "/3");
			if (holyMarkerCounter>=3) {
				listenHit3HolyTarget=false;
				CompleteMission("hit3HolyTarget");
			}
		}
	}
	
	/// <summary>
	/// markerHits is the run total of targets hit after a spin ball hit. It is passed on every
	/// target hit, so progress text is rewritten even when this hit was not a spin. The
	/// single-target mission requires at least one.
	/// </summary>
	private void MissionMarkerSpin(int markerHits){
		if (listenHitTargetSpin && markerHits>=1) {
			listenHitTargetSpin=false;
			CompleteMission("hitTargetSpin");
		}
		if (listenHit3TargetSpin) {
			updateMissionProgress("hit3TargetSpin", markerHits + "/3");
			if (markerHits>=3) {
				listenHit3TargetSpin=false;
				CompleteMission("hit3TargetSpin");
			}
		}
		if (listenHit5TargetSpin) {
			updateMissionProgress("hit5TargetSpin", markerHits + "/5");
			if (markerHits>=5) {
				listenHit5TargetSpin=false;
				CompleteMission("hit5TargetSpin");
			}
		}
		if (listenHit15TargetSpin) {
			updateMissionProgress("hit15TargetSpin", markerHits + "/15");
			if (markerHits>=15) {
				listenHit15TargetSpin=false;
				CompleteMission("hit15TargetSpin");
			}
		}
		if (listenHit30TargetSpin) {
			updateMissionProgress("hit30TargetSpin", markerHits + "/30");
			if (markerHits>=30) {
				listenHit30TargetSpin=false;
				CompleteMission("hit30TargetSpin");
			}
		}
	}
	
	/// <summary>
	/// Same as the spin version, but counting targets hit after a lob.
	/// </summary>
	private void MissionMarkerLob(int markerHits){
		if (listenHitTargetLob && markerHits>=1) {
			listenHitTargetLob=false;
			CompleteMission("hitTargetLob");
		}
		if (listenHit4TargetLob) {
			updateMissionProgress("hit4TargetLob", markerHits + "/4");
			if (markerHits>=4) {
				listenHit4TargetLob=false;
				CompleteMission("hit4TargetLob");
			}
		}
		if (listenHit15TargetLob) {
			updateMissionProgress("hit15TargetLob", markerHits + "/15");
			if (markerHits>=15) {
				listenHit15TargetLob=false;
				CompleteMission("hit15TargetLob");
			}
		}
		if (listenHit30TargetLob) {
			updateMissionProgress("hit30TargetLob", markerHits + "/30");
			if (markerHits>=30) {
				listenHit30TargetLob=false;
				CompleteMission("hit30TargetLob");
			}
		}
	}
	
	/// <summary>
	/// Each goal compares the run bullseye total. Reaching 10 completes both 5Bullseye and
	/// 10Bullseye if both are listening.
	/// </summary>
	private void MissionBullseye(){
		if (listen5Bullseye) {
			updateMissionProgress("5Bullseye", bullseyeCounter + "/5");
			if (bullseyeCounter>=5) {
				listen5Bullseye=false;
				CompleteMission("5Bullseye");
			}
		}
		if (listen10Bullseye) {
			updateMissionProgress("10Bullseye", bullseyeCounter + "/10");
			if (bullseyeCounter>=10) {
				listen10Bullseye=false;
				CompleteMission("10Bullseye");
			}
		}
		if (listen25Bullseye) {
			updateMissionProgress("25Bullseye", bullseyeCounter + "/25");
			if (bullseyeCounter>=25) {
				listen25Bullseye=false;
				CompleteMission("25Bullseye");
			}
		}
		if (listen50Bullseye) {
			updateMissionProgress("50Bullseye", bullseyeCounter + "/50");
			if (bullseyeCounter>=50) {
				listen50Bullseye=false;
				CompleteMission("50Bullseye");
			}
		}
	}
	
	/// <summary>
	/// Called on every ReportMultiplierTime once the time is at least 20 s. The flag makes
	/// completion happen once.
	/// </summary>
	private void MissionMultiplier20(){
		if (listenMultiplier20Secs) {
			listenMultiplier20Secs=false;
			CompleteMission("multi20sec");
		}
	}
	
	private void MissionMultiplier40(){
		if (listenMultiplier40Secs) {
			listenMultiplier40Secs=false;
			CompleteMission("multi40sec");
		}
	}
	
	private void MissionMultiplier80(){
		if (listenMultiplier80Secs) {
			listenMultiplier80Secs=false;
			CompleteMission("multi80sec");
		}
	}
	
	/// <summary>
	/// Reached only from an x4 target while isShrink is true.
	/// </summary>
	private void MissionSenseiShrunkX4(){
		if (listenX4SenseiShrink){
			listenX4SenseiShrink=false;
			CompleteMission("X4SenseiShrink");
		}
	}
	
	private void MissionSenseiShrunkX8(){
		if (listenX8SenseiShrink){
			listenX8SenseiShrink=false;
			CompleteMission("X8SenseiShrink");
		}
	}
	
	/// <summary>
	/// Reached only during a frenzy. Because markerFrenzyCounter adds up across frenzies, targets
	/// from earlier frenzies in the run also count toward 5.
	/// </summary>
	private void Mission5TargetInFrenzy(){
		if (listen5TargetInFrenzy && isMarkerFrenzy) {
			updateMissionProgress("hit5TargetFrenzy", markerFrenzyCounter + "/5");
			if (markerFrenzyCounter>=5) {
				listen5TargetInFrenzy=false;
				CompleteMission("hit5TargetFrenzy");
			}
		}
	}
	
	/// <summary>
	/// Completes when at least one frenzy target was hit, the row length at the last one equals the
	/// frenzy target total, and Estados.Estado is 3. For example, 4 frenzy targets hit from an
	/// empty row give maxMarkerRow 4 and a count of 4, which completes. A row of 2 before the
	/// frenzy gives 6 against 4, which does not. A failed check leaves the flag set, so later
	/// frenzy ends check again.
	/// </summary>
	private void MissionAllTargetInFrenzy(){
		if (markerFrenzyCounter>0 && maxMarkerRow==markerFrenzyCounter && this.GetComponent<Estados>().Estado==3) {
			listenHitAllTargetFrenzy=false;
			CompleteMission("hitAllTargetFrenzy");
		}
	}
	
	private void MissionGetTargetFrenzy(){
		listenGetTargetFrenzy = false;
		CompleteMission("targetFrenzy");
	}
	
	/// <summary>
	/// Counts how many of the seven kinds have been hit this run and shows that count. It completes
	/// only when all seven flags are true. For example, x2, coin and holy hit so far shows "3/7".
	/// </summary>
	private void MissionMarkerEach(){
		if (listenHitTargetEachKind) {
			int targetsHit=0;
			if (wasX2Marker){
				targetsHit++;
			}
			if (wasX4Marker){
				targetsHit++;
			}
			if (wasX8Marker){
				targetsHit++;
			}
			if (wasCoinMarker){
				targetsHit++;
			}
			if (wasFocusMarker){
				targetsHit++;
			}
			if (wasHolyMarker){
				targetsHit++;
			}
			if (wasPowerMarker){
				targetsHit++;
			}
			updateMissionProgress("hitTargetEach", targetsHit + "/7");
			if (wasX2Marker && wasX4Marker && wasX8Marker && wasCoinMarker && wasFocusMarker && wasHolyMarker && wasPowerMarker) {
				listenHitTargetEachKind=false;
				CompleteMission("hitTargetEach");
			}
		}
	}
	
	/// <summary>
	/// While no x8 target has been hit since the last multiplier reset, the current multiplier is
	/// recorded as the only-x2/x4 best and completes at 50. After an x8 target the text shows 0x
	/// until ReportResetMultiplierTime clears the flag. The only-x2 mission works the same way,
	/// blocked by both x4 and x8 targets.
	/// </summary>
	private void MissionMultiplierXn(int multiplier){
		if (listen50XonlyX2X4) {
			if (!wasX8Marker) {
				puntosSurv.MaxMultiplierOnly2x4x = multiplier;
				updateMissionProgress("50XonlyX2X4", multiplier + "x");
				if (multiplier>=50) {
					listen50XonlyX2X4=false;
					CompleteMission("50XonlyX2X4");
				}
			} else {
				updateMissionProgress("50XonlyX2X4", "0x");
			}
		}
		if (listen20XonlyX2) {
			if (!wasX4Marker && !wasX8Marker) {
				puntosSurv.MaxMultiplierOnly2x = multiplier;
				updateMissionProgress("20XonlyX2", multiplier + "x");
				if (multiplier>=20) {
					listen20XonlyX2=false;
					CompleteMission("20XonlyX2");
				}
			} else {
				updateMissionProgress("20XonlyX2", "0x");
			}
		}
	}
	
	/// <summary>
	/// Adds one and then corrects the count by target kind. Sequence x2, x4, x8 gives 1, 2, 3 and
	/// completes. A repeated x2 goes from 2 back to 1, which restarts the stair. An x4 or x8 out of
	/// order drops it to 0. For example, x2 then x8 gives 2, which does not equal 3, so it becomes
	/// 0. Only multiplier targets call this, so other targets between steps do not break the
	/// sequence.
	/// </summary>
	private void MissionMultiplierStair(bool x2, bool x4, bool x8){
		if (listenMultiplierStair) {
			stairCounter++;
			if (x2 && stairCounter>1) {
				stairCounter=1;
			}
			if (x4 && stairCounter!=2) {
				stairCounter=0;
			}
			if (x8 && stairCounter!=3) {
				stairCounter=0;
			}
			if (stairCounter==3) {
				listenMultiplierStair=false;
				CompleteMission("multiStair");
			}
		}
	}
	
	/// <summary>
	/// All three goals compare the run smash total, so one hit can complete several goals at once.
	/// </summary>
	private void MissionsSmashHitCount(){
		if (listen3SmashHit) {
			updateMissionProgress("3SmashHit", smashHitCounter + "/3");
			if (smashHitCounter>=3) {
				listen3SmashHit=false;
				CompleteMission("3SmashHit");
			}
		}
		if (listen10SmashHit) {
			updateMissionProgress("10SmashHit", smashHitCounter + "/10");
			if (smashHitCounter>=10) {
				listen10SmashHit=false;
				CompleteMission("10SmashHit");
			}
		}
		if (listen25SmashHit) {
			updateMissionProgress("25SmashHit", smashHitCounter + "/25");
			if (smashHitCounter>=25) {
				listen25SmashHit=false;
				CompleteMission("25SmashHit");
			}
		}
	}
	
	/// <summary>
	/// Focus-hit goals compare the run total of focus ball hits, which is separate from focus
	/// targets.
	/// </summary>
	private void MissionFocusHitCount(){
		if (listen2FocusHit) {
			updateMissionProgress("2FocusHit", focusHitCounter + "/2");
			if (focusHitCounter>=2) {
				listen2FocusHit=false;
				CompleteMission("2FocusHit");
			}
		}
		if (listen12FocusHit) {
			updateMissionProgress("12FocusHit", focusHitCounter + "/12");
			if (focusHitCounter>=12) {
				listen12FocusHit=false;
				CompleteMission("12FocusHit");
			}
		}
		if (listen20FocusHit) {
			updateMissionProgress("20FocusHit", focusHitCounter + "/20");
			if (focusHitCounter>=20) {
				listen20FocusHit=false;
				CompleteMission("20FocusHit");
			}
		}
	}
	
	/// <summary>
	/// Counts every spin ball hit in the run, whether or not a target follows.
	/// </summary>
	private void MissionSpinHitCount(){
		if (listenMake100Spin) {
			updateMissionProgress("make100Spin", spinCounter + "/100");
			if (spinCounter>=100) {
				listenMake100Spin=false;
				CompleteMission("make100Spin");
			}
		}
	}
	
	/// <summary>
	/// Counts every lob ball hit in the run, whether or not a target follows.
	/// </summary>
	private void MissionLobHitCount(){
		if (listen25LobShot) {
			updateMissionProgress("25LobShot", lobShotCounter + "/25");
			if (lobShotCounter>=25) {
				listen25LobShot=false;
				CompleteMission("25LobShot");
			}
		}
		if (listen75LobShot) {
			updateMissionProgress("75LobShot", lobShotCounter + "/75");
			if (lobShotCounter>=75) {
				listen75LobShot=false;
				CompleteMission("75LobShot");
			}
		}
	}
	
	private void MissionMoreMultiplierThanHits(){
		if (listenMoreMultiThanHit) {
			listenMoreMultiThanHit=false;
			CompleteMission("moreMultiThanHit");
		}
	}
	
	/// <summary>
	/// Reached from both a regular-sensei shrink report and the flea sensei item.
	/// </summary>
	private void MissionSenseiShrink(){
		if (listenShrinkSensei) {
			listenShrinkSensei=false;
			CompleteMission("shrinkSensei");
		}
	}
	
	private void MissionEvilSenseiShrink(){
		if (listenShrinkEvilSensei) {
			listenShrinkEvilSensei=false;
			CompleteMission("shrinkEvilSensei");
		}
	}
	
	/// <summary>
	/// Completes only when the reported sensei is the evil one. A report of false does nothing.
	/// </summary>
	private void MissionMeetEvilSensei(){
		if (listenMeetEvilSensei && isEvilSensei) {
			listenMeetEvilSensei=false;
			CompleteMission("evilSensei");
		}
	}
	
	/// <summary>
	/// Level-5 training progress is shown only while actualPaddle is 0. Its completion is left to
	/// MissionsPaddles, which also requires paddle 0. Reaching level 5 on another paddle therefore
	/// does not complete it, but switching to paddle 0 later does, through ReportActualPaddle.
	/// </summary>
	private void MissionsSenseiLevel(int level){
		
		if (listenSenseiLv5Training){
			if (actualPaddle==0) updateMissionProgress("SenseiLvl5Training", level + "/5");
			if (level >= 5) {
				MissionsPaddles(actualPaddle);
			}
		}
		if (listenSenseiLevel7) {
			updateMissionProgress("SenseiLvl7", level + "/7");
			if (level >= 7) {
				listenSenseiLevel7=false;
				CompleteMission("SenseiLvl7");
			}
		}
		if (listenSenseiLevel12) {
			updateMissionProgress("SenseiLvl12", level + "/12");
			if (level >= 12) {
				listenSenseiLevel12=false;
				CompleteMission("SenseiLvl12");
			}
		}
		if (listenSenseiLevel15) {
			updateMissionProgress("SenseiLvl15", level + "/15");
			if (level >= 15) {
				listenSenseiLevel15=false;
				CompleteMission("SenseiLvl15");
			}
		}
	}
	
	/// <summary>
	/// The count missions use exact equality, so a count of 3 does not complete 2SenseiMiss if the
	/// count 2 was never reported. The lob and spin variants need the last ball hit to be a lob or
	/// spin and a positive count. A target hit after that ball clears those flags, so that ball no
	/// longer qualifies.
	/// </summary>
	private void MissionSenseiMiss(int missCounter){
		if (listenSenseiMiss) {
			if (missCounter==1) {
				listenSenseiMiss=false;
				CompleteMission("senseiMiss");
			}
		}
		if (listen2SenseiMiss) {
			updateMissionProgress("2SenseiMiss", missCounter + "/2");
			if (missCounter==2) {
				listen2SenseiMiss=false;
				CompleteMission("2SenseiMiss");
			}
		}
		if (listen3SenseiMiss) {
			updateMissionProgress("3SenseiMiss", missCounter + "/3");
			if (missCounter==3) {
				listen3SenseiMiss=false;
				CompleteMission("3SenseiMiss");
			}
		}
		if (listenSenseiMissLob) {
			if (wasLobHit && missCounter > 0) {
				listenSenseiMissLob=false;
				CompleteMission("senseiMissLob");
			}
		}
		if (listenSenseiMissSpin) {
			if (wasSpinHit && missCounter > 0) {
				listenSenseiMissSpin=false;
				CompleteMission("senseiMissSpin");
			}
		}
	}
	
	private void MissionEvilSenseiMiss(){
		if (listenEvilSenseiMiss) {
			listenEvilSenseiMiss=false;
			CompleteMission("evilSenseiMiss");
		}
	}
	
	/// <summary>
	/// Counts only regular-sensei backflips, because ReportSenseiBackflip filters out the evil
	/// sensei.
	/// </summary>
	private void MissionBackflip(){
		if (listen20Backflips) {
			updateMissionProgress("20Backflips", backflipCounter + "/20");
			if (backflipCounter>=20) {
				listen20Backflips=false;
				CompleteMission("20Backflips");
			}
		}
	}
	
	/// <summary>
	/// The light paddle mission completes only for paddle number 13. Level-5 training completes on
	/// paddle 0 once the stored level is at least 5.
	/// </summary>
	private void MissionsPaddles(int paddle){
		if (listenUseLightPaddle) {
			if (paddle==13) {
				listenUseLightPaddle=false;
				CompleteMission("useLightPaddle");
			}
		}
		if (listenSenseiLv5Training){
			if (paddle==0 && senseiLevel >= 5) {
				listenSenseiLv5Training=false;
				CompleteMission("SenseiLvl5Training");
			}
		}
	}
	
	/// <summary>
	/// Re-reads the three slots from prefs and sets the flag whenever any slot holds shareScore,
	/// without checking holds or listenersStarted. The share therefore completes even if tracking
	/// never started, and can complete again on a later share. Completion also tells the Belt
	/// object's BeltUI.
	/// </summary>
	private void MissionScoreShared(){
		currmission1 = EncryptedPlayerPrefs.GetString("currmission1", "hitScoreTarget");
		currmission2 = EncryptedPlayerPrefs.GetString("currmission2", "16xMulti");
		currmission3 = EncryptedPlayerPrefs.GetString("currmission3", "make30Hits");
		if (currmission1 == "shareScore" || currmission2 == "shareScore" || currmission3 == "shareScore")
		{
			listenShareScore = true;
		}
		if (listenShareScore) {
			listenShareScore=false;
			CompleteMission("shareScore");
			GameObject.Find("Belt").GetComponent<BeltUI>().CompleteFacebookShare();
		}
	}
	
	/// <summary>
	/// The pass itself is decided by the caller's flag. This method only completes the mission
	/// once.
	/// </summary>
	private void MissionScorePassed(){
		if (listenScorePassed) {
			listenScorePassed=false;
			CompleteMission("scorePassed");
		}
	}
	
	/// <summary>
	/// scoreMillion completes at 1,000,000. The 25K and 50K missions show and compare the score
	/// only while no multiplier target has been hit. After that they stop updating and cannot
	/// complete. 50Hits1000K needs 1,000,000 with at most 50 hits so far. For example, a score of
	/// 1,000,000 at hitCounter 51 does not complete it.
	/// </summary>
	private void MissionsScoreTop(long score){
		if (listenScoreMillion) {
			if (score>=1000000) {
				listenScoreMillion=false;
				CompleteMission("scoreMillion");
			}
		}
		if (listen25KnoMultiplier && !isMarkerHit) {
			updateMissionProgress("25KnoMultiplier", score.ToString());
			if (score>=25000) {
				listen25KnoMultiplier=false;
				CompleteMission("25KnoMultiplier");
			}
		}
		if (listen50KnoMultiplier && !isMarkerHit) {
			updateMissionProgress("50KnoMultiplier", score.ToString());
			if (score>=50000) {
				listen50KnoMultiplier=false;
				CompleteMission("50KnoMultiplier");
			}
		}
		if (listenScoreMillion50Hits) {
			if (score >= 1000000 && hitCounter <= 50) {
				listenScoreMillion50Hits=false;
				CompleteMission("50Hits1000K");
			}
		}
	}
	
	/// <summary>
	/// The big paddle item completes superPaddle. The caller decides which item branch applies.
	/// </summary>
	private void MissionUseSenseiSuperPaddle(){
		if (listenSuperPaddle) {
			listenSuperPaddle=false;
			CompleteMission("superPaddle");
		}
	}
	
	/// <summary>
	/// Reached from the timer branch of ReportSenseiItem.
	/// </summary>
	private void MissionUseSenseiTimer(){
		if (listenUseTimerReset) {
			listenUseTimerReset=false;
			CompleteMission("useTimerReset");
		}
	}
	
	private void MissionUseSenseiItem(){
		if (listenUseSenseiItem) {
			listenUseSenseiItem=false;
			CompleteMission("useSenseiItem");
		}
	}
	
	/// <summary>
	/// Reached only from ReportVisitGym after ReportStage("gym").
	/// </summary>
	private void MissionStageGym(){
		if (listenGymStage) {
			listenGymStage=false;
			CompleteMission("stageGym");
		}
	}
	
	/// <summary>
	/// Reached only from ReportCastleShake after ReportStage("castle").
	/// </summary>
	private void MissionStageCastle(){
		if (listenShakeLights) {
			listenShakeLights=false;
			CompleteMission("shakeLights");
		}
	}
	
	/// <summary>
	/// Credits this target to the spin count if the last ball hit was a spin, then clears the flag
	/// so later targets from the same ball are not credited. The missions are checked with the
	/// total either way.
	/// </summary>
	private void HitTargetWithSpin(){
		if (wasSpinHit) {
			targetSpinCounter++;
			wasSpinHit=false;
		}
		MissionMarkerSpin (targetSpinCounter);
	}
	
	/// <summary>
	/// Same as HitTargetWithSpin, for lob hits.
	/// </summary>
	private void HitTargetWithLob(){
		if (wasLobHit) {
			targetLobCounter++;
			wasLobHit=false;
		}
		MissionMarkerLob (targetLobCounter);
	}
	
	/// <summary>
	/// Called at the start of each ball hit so that the flags describe only that hit.
	/// </summary>
	private void ResetSpinLobFlags(){
		wasLobHit=false;
		wasSpinHit=false;
	}
	
	/// <summary>
	/// Reached only once the hit count in the current spin multiplier reaches 50.
	/// </summary>
	private void MissionSpinMultiplier50(){
		if (listenSpinMulti50Hits) {
			listenSpinMulti50Hits=false;
			CompleteMission("spinMulti50Hits");
		}
	}
	
	/// <summary>
	/// Reached only once the hit count in the current spin multiplier reaches 75.
	/// </summary>
	private void MissionSpinMultiplier75(){
		if (listenSpinMulti75Hits) {
			listenSpinMulti75Hits=false;
			CompleteMission("spinMulti75Hits");
		}
	}
	
	/// <summary>
	/// Accepts a new value only while the stored one is not negative. A negative report is stored
	/// once, and further reports are ignored until ReportResetMultiplierTime sets 9 again.
	/// </summary>
	public void ReportRemainingMultiplierTime(float remainingTime){
		if (remainingMultiplierTime >= 0f) remainingMultiplierTime = remainingTime;
	}
	
	/// <summary>
	/// Checked on each target hit. It completes when a target is hit while the last reported
	/// remaining multiplier time is at most 1 s.
	/// </summary>
	private void MissionTimerOneSecond(){
		if (listenTimerOneSec && remainingMultiplierTime <= 1f) {
			listenTimerOneSec = false;
			CompleteMission("timerOneSec");
		}
	}
	
	/// <summary>
	/// Like MissionMultiplierStair, except that each step's target must follow a spin ball hit. A
	/// multiplier target without a spin resets the count to 0. This runs before HitTargetWithSpin
	/// clears wasSpinHit.
	/// </summary>
	private void MissionStairSpin(bool x2, bool x4, bool x8){
		if (listenStairSpin) {
			if (wasSpinHit) {
				stairSpinCounter++;
				if (x2 && stairSpinCounter>1) {
					stairSpinCounter=1;
				}
				if (x4 && stairSpinCounter!=2) {
					stairSpinCounter=0;
				}
				if (x8 && stairSpinCounter!=3) {
					stairSpinCounter=0;
				}
				if (stairSpinCounter==3) {
					listenStairSpin=false;
					CompleteMission("stairSpin");
				}
			} else {
				stairSpinCounter=0;
			}
		}
	}
	
	/// <summary>
	/// Lob version of the stair: every step must follow a lob ball hit, and a multiplier target
	/// without a lob resets it to 0.
	/// </summary>
	private void MissionStairLob(bool x2, bool x4, bool x8){
		if (listenStairLob) {
			if (wasLobHit) {
				stairLobCounter++;
				if (x2 && stairLobCounter>1) {
					stairLobCounter=1;
				}
				if (x4 && stairLobCounter!=2) {
					stairLobCounter=0;
				}
				if (x8 && stairLobCounter!=3) {
					stairLobCounter=0;
				}
				if (stairLobCounter==3) {
					listenStairLob=false;
					CompleteMission("stairLob");
				}
			} else {
				stairLobCounter=0;
			}
		}
	}
	
	/// <summary>
	/// Sets the hold key of the first slot holding this id to 1, so the next time the flags are
	/// built that slot is skipped. It then shows the UI for "mission_" plus the id. Progress text
	/// and the in-memory hold fields stay as they are.
	/// </summary>
	private void CompleteMission(string mission){
		if (currmission1 == mission) {
			EncryptedPlayerPrefs.SetInt("mission1hold" , 1);
		} else if (currmission2 == mission) {
			EncryptedPlayerPrefs.SetInt("mission2hold" , 1);
		} else if (currmission3 == mission) {
			EncryptedPlayerPrefs.SetInt("mission3hold" , 1);
		} 
		survivalUI.ShowMissionUI("mission_"+mission);
	}
	
	/// <summary>
	/// Shows showInUI through ShowMissionUITemp. The mission id is not passed to the UI, and no
	/// hold key is written.
	/// </summary>
	private void CompleteMissionTemp(string mission, string showInUI){
		survivalUI.ShowMissionUITemp(showInUI);
	}
	
	/// <summary>
	/// Loads the Missions/Missions text asset from Resources, parses it as XML, and returns the
	/// inner text of each mission element in document order. A document with no mission elements
	/// gives an empty array.
	/// </summary>
	public string[] LoadMissionsFromFile(){
		TextAsset dadesMissions = (TextAsset) Resources.Load ("Missions/Missions");
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(dadesMissions.text);
		string[] dades;
		int index1;
		XmlNodeList nodeList = doc.GetElementsByTagName("mission");
		dades = new string[nodeList.Count];
		index1 = 0;
		foreach (XmlElement node in nodeList) {
			dades[index1] = node.InnerText;
			index1++;
		}
		return dades;
	}

	/// <summary>
	/// Returns three run totals in this order: all targets, targets after a spin hit, and targets
	/// after a lob hit.
	/// </summary>
	public int[] TargetAnalytics() {
		int[] analytics = new int[3];
		analytics [0] = targetCounter;
		analytics [1] = targetSpinCounter;
		analytics [2] = targetLobCounter;
		return analytics;
	}

	/// <summary>
	/// Writes the text to the first slot whose id matches. An id that is in no slot is ignored.
	/// </summary>
	private void updateMissionProgress(string missionName, string progress) {
		if (currmission1 == missionName){
			progressMission1 = progress;
		} else if (currmission2 == missionName) {
			progressMission2 = progress;
		} else if (currmission3 == missionName) {
			progressMission3 = progress;
		}
	}
	
	/// <summary>
	/// A non-final read refreshes the time-based text from live counters. A final read overwrites
	/// the text from the PuntosSurvival records. A slot outside 1 to 3 returns an empty string.
	/// </summary>
	public string getMissionProgress (int missionSlot, bool isFinal) {
		string result = string.Empty;
		if (!isFinal) {
			checkTimeMissions();
		} else {
			checkFinalRecords();
		}
		switch (missionSlot) {
		case 1:
			result = progressMission1;
			break;
		case 2:
			result = progressMission2;
			break;
		case 3:
			result = progressMission3;
			break;
		}
		return result;
	}

	/// <summary>
	/// "#.0" formats the time with one decimal place and no forced leading zero. For example, 12.34
	/// s shows "12.3s" and 0.5 s shows ".5s". The spin-multiplier text uses the live hit count.
	/// </summary>
	private void checkTimeMissions() {
		if (listenMultiplier20Secs) {
			updateMissionProgress("multi20sec", multiplierTime.ToString("#.0") + "s");
		}
		if (listenMultiplier40Secs) {
			updateMissionProgress("multi40sec", multiplierTime.ToString("#.0") + "s");
		}
		if (listenMultiplier80Secs) {
			updateMissionProgress("multi80sec", multiplierTime.ToString("#.0") + "s");
		}

		if (listenSpinMulti50Hits) {
			updateMissionProgress("spinMulti50Hits", spinMultiHitCounter + "/50");
		}
		if (listenSpinMulti75Hits) {
			updateMissionProgress("spinMulti75Hits", spinMultiHitCounter + "/75");
		}
	}
	
	/// <summary>
	/// Replaces live progress with the run's recorded bests for display at the end of a run. The
	/// frenzy text shows hits over hits plus misses. For example, 4 frenzy targets and 1 row break
	/// during a frenzy show "4/5".
	/// </summary>
	private void checkFinalRecords() {
		if (listenMultiplier20Secs) {
			updateMissionProgress("multi20sec", puntosSurv.MaxMultiplierTime.ToString("#.0") + "s");
		}
		if (listenMultiplier40Secs) {
			updateMissionProgress("multi40sec", puntosSurv.MaxMultiplierTime.ToString("#.0") + "s");
		}
		if (listenMultiplier80Secs) {
			updateMissionProgress("multi80sec", puntosSurv.MaxMultiplierTime.ToString("#.0") + "s");
		}
		
		if (listenSpinMulti50Hits) {
			updateMissionProgress("spinMulti50Hits", puntosSurv.MaxHitWithSpinMulti + "/50");
		}
		if (listenSpinMulti75Hits) {
			updateMissionProgress("spinMulti75Hits", puntosSurv.MaxHitWithSpinMulti + "/75");
		}
		if (listen50XonlyX2X4) {
			updateMissionProgress("50XonlyX2X4", puntosSurv.MaxMultiplierOnly2x4x + "x");
		}
		if (listen20XonlyX2) {
			updateMissionProgress("20XonlyX2", puntosSurv.MaxMultiplierOnly2x + "x");
		}
		if (listen100xBefore100Hits) {
			updateMissionProgress("100x100hits", puntosSurv.MaxMultiplierBeforeHit100 + "x");
		}
		if (listen50xBefore50Hits) {
			updateMissionProgress("50x50hits", puntosSurv.MaxMultiplierBeforeHit50 + "x");
		}
		if (listen8MarkerRow) {
			updateMissionProgress("8MarkerRow", puntosSurv.MaxMarkInRow + "/8");
		}
		if (listen3MarkerRow) {
			updateMissionProgress("3MarkerRow", puntosSurv.MaxMarkInRow + "/3");
		}
		if (listen25MarkerRow) {
			updateMissionProgress("25MarkerRow", puntosSurv.MaxMarkInRow + "/25");
		}
		if (listen16xMultiplier) {
			updateMissionProgress("16xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen30xMultiplier) {
			updateMissionProgress("30xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen50xMultiplier) {
			updateMissionProgress("50xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen75xMultiplier) {
			updateMissionProgress("75xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen100xMultiplier) {
			updateMissionProgress("100xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen150xMultiplier) {
			updateMissionProgress("150xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen200xMultiplier) {
			updateMissionProgress("200xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen250xMultiplier) {
			updateMissionProgress("250xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listen300xMultiplier) {
			updateMissionProgress("300xMulti", puntosSurv.maxMultiplier + "x");
		}
		if (listenHitAllTargetFrenzy) {
			updateMissionProgress("hitAllTargetFrenzy", markerFrenzyCounter + "/" + (markerFrenzyCounter+markerFrenzyMissed));
		}
	}
	
}
