/*
 * Runs the computer opponent in a paddle-and-ball match. OnEnable loads the character's stats and
 * its weakness, toughness and favourite lists, and Start wires up scene objects and scales
 * everything by difficulty. While the ball flies toward this side, Update calls HitChance to
 * decide hit or miss, then HitControl, which fills the shared fields shotType, gadgetType,
 * TargetX, hitForceZ, spinShot and nextSpin. OnTriggerEnter reads those fields when the ball child
 * reaches the paddle and fires the return. Serving is a second path: ServeBall holds the ball,
 * then Update deploys any gadget, calls servControl to choose the shot, and launches it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AI : MonoBehaviour
{
	/// <summary>
	/// Estados component on GameState. This class reads turno (2 is this AI's turn in every check
	/// here) and Estado (2 serve, 3 rally, 5 arms a difficulty readjust) and calls cambiarTurno
	/// before each return.
	/// </summary>
	private Estados Control;
	public BallMovWithWaypoint pelota;
	private PuntosScript ScoreController;
	private GameObject Body;
	private GameObject Enemy;
	private GameObject fireHit;	
	public GameObject bomb;
	public GameState GState;
	/// <summary>
	/// playerState1 is the opponent, read for focus and flagged for gadgets aimed at it.
	/// playerState2 is this AI (Start sets isHuman false), whose energy and focus are spent and
	/// refilled here.
	/// </summary>
	private PlayerState playerState1, playerState2;
	private Transform serveHand;
	private float diffModifier;

	public GameObject powerFX;
	private GameObject refillFX;
	/// <summary>
	/// Filled per character in CharacterStatus. HitChance checks them against the incoming shot: a
	/// weakness raises the miss odds and a toughness gives bonus energy and powPower.
	/// </summary>
	private List<AiSkills> defShotWeakness,defShotToughtness;
	private List<TournamentPowers> defPowerWeakness,defPowerToughtness;
	private List<AiSkills> favoriteShots;
	private List<TournamentPowers> favotitePowers, availablePowers;
	private PaddleAbility currentPadAbility;
	private float StartEndurance = 1, StartDefSpin=1, StartDefSmash=1, Startagility=1;
	/// <summary>
	/// Dificulty is the live value used by all rolls and ranges. It starts at BaseDificulty, which
	/// CharacterStatus clamps to 1..10, and is shifted by score in ajustarDificultad or by a bomb
	/// detonation in activatePollos.
	/// </summary>
	public int Dificulty,BaseDificulty;
	/// <summary>
	/// shotType values used here: 1 serve/soft, 2 weak, 3 good or gadget carrier, 4 super smash, 5
	/// super spin, 6 out, 7 super campeones. gadgetType values: 0 none, 1 bomb, 2 extension, 3
	/// multiball.
	/// </summary>
	public int shotType, gadgetType;
	public float Endurance = 1, DefSpin = 1, DefSmash = 1, agility = 1, DefMultiB = 1,DefSuperCampeones = 1 ;
	private float DefBomb = 1;
	private float defExtension = 0.5f;
	public float Agressive = 1, OfSpin = 1, Power = 1, Service = 1, HandServeTime,ServeAirTime;
	private float randomNumberMB = 1;
	public float maxPerStat = 0.05f;
	public float netPassChance = 0.1f;
	private bool gonnaHit = true;
	/// <summary>
	/// FutureBallPosX is the predicted landing x of the incoming ball, read once per shot in
	/// Update. It feeds the distance checks in HitChance and the aim in calcularTargetX mode 1.
	/// </summary>
	private float FutureBallPosX, RallyChance, SmashChance, AgilityChance;
	private float fuerzaZ = 2.6f;
	/// <summary>
	/// Overwritten from character data in CharacterStatus, then divided by 5 in Start. HitControl
	/// later reassigns gadgetChance to 0.5 or 0.8 on each good shot.
	/// </summary>
	public float gadgetChance = 1, bombChance = 1, extendChance = 1, multiChance = 1,refillChance = 1;
	private Hashtable characterStatus, currentMatchDetails;
	private bool iServ;
	public bool extendDeployed;
	private bool explosionEnabled;
	private bool bombEnabled;
	private float reductionBombChance = 1;
	private int limitReductionBomb;
	/// <summary>
	/// Charge meter. It grows by POW_POWER_PER_HIT on clean shots and by the toughness bonus in
	/// HitChance. Once it reaches hitSensitivity in HitControl it is zeroed and a favourite shot or
	/// power is played.
	/// </summary>
	private float powPower;
	public int EnergySkillLvl, BombSkillLvl, ExtensionSkillLvl,MultiSkillLvl;
	private static float POW_POWER_PER_HIT = 0.2f;
	private static float POW_POWER_TOUGHTNESS_BONUS = 0.1f;
	/// <summary>
	/// Number of AI hits the powered paddle lasts. rallyBigPaddle counts up per hit and
	/// EndPaddlePower runs when the two are equal.
	/// </summary>
	private int maxRallyBigPaddle = 5;
	public float hitForceZ;
	private float TargetX, nextSpin, spinChance, spinDif, maxGadgetChance;
	private bool BallOnAir, spinCalculated;
	public bool LimitedRally;
	private bool decisionTaken = false,gonnaServ = false,preparing=false,spinShot = false, adjDif=false;
	private bool ballInHand = false, isShrink, ShrinkAfterServ, isPaddlePowered;
	/// <summary>
	/// Odds used against the opponent's specials. holdSuperCampeones returns the ball only when a
	/// roll falls below probContraSuperCampeones. Start sets these from the Def stats after
	/// ajustarDificultad runs, so Start's values win at match start.
	/// </summary>
	private float probContraSSmash = 0.5f, probContraSSpin = 0.5f, probContraMultiBall = 0.33f, probContraExtension=0.5f,probContraSuperCampeones=0.5f;
	/// <summary>
	/// gadgetAmmount is the gadget stash. Bomb and multiball use decrement it, and deployment in
	/// Update and OnTriggerEnter requires it to be above zero.
	/// </summary>
	private float difficultyGadgetFactor = 1f, gadgetAmmount = 6f,maxGadgetAmmount= 6f;
	public bool hittingSuperCampeones = false;
	private bool activatePaddleAbility = false;
	private int rallyBigPaddle;
	private int trueBallID;
	
	public AudioClip hitHard, hitMiss, hitMid, hitSoft, fireStroke, shrinkOn, shrinkOff;
	private int faseDeServ;
	/// <summary>
	/// Counts lob returns in a row on the zero-force path of OnTriggerEnter. At 2 the next such
	/// return is forced to a normal shot and the counter resets.
	/// </summary>
	private int consecutiveLobs;
	private float focusPerHit = 0.1f;
	private float energyPerHit = 0.08f;
	
	private bool GadgetMadness = false;
	private string emoteName;
	public GameObject emoticon;
	private bool playEmote;
	private bool isRostizadosActive = false;
	
	/// <summary>
	/// Runs before Start, so BaseDificulty, the stats and the lists are already loaded when Start
	/// scales them.
	/// </summary>
	void OnEnable(){
		CharacterStatus();
	}
	
	
	void Start ()
	{
		Control = GameObject.Find("GameState").GetComponent<Estados>();
		ScoreController = GameObject.Find("GameState").GetComponent<PuntosScript>();
		LimitedRally = false;
		
		// The emoticon is reparented onto the character body so it floats above it and follows it.
		Body = GameObject.FindWithTag("Character");
		emoticon.transform.parent = Body.transform;
		emoticon.transform.localPosition = new Vector3(0.3f, 1.5f, 0);
		emoticon.transform.localEulerAngles = Vector3.zero;
		
		Enemy = GameObject.Find("Enemy");
		fireHit = GameObject.Find("FireHit");
		serveHand = GameObject.FindGameObjectWithTag("ServeHand").transform;
		playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
		playerState2 = (PlayerState)GameObject.Find("Player2").GetComponent("PlayerState");
		playerState2.isHuman = false;
		refillFX = GameObject.FindWithTag("RefillFX");
		
		// Gadget madness gives a 99-item stash. Otherwise the stash and the ball's lob time scale
		// come from base difficulty, which overrides the stash CharacterStatus set. Example:
		// BaseDificulty 4 gives STASH_LV1*2 and LOB_TIME_SCALE 2.4.
		if(playerState1.isGadgedMadness)
		{
			gadgetAmmount = 99;
			maxGadgetAmmount=gadgetAmmount;
			GadgetMadness = true;
			
		}else if(BaseDificulty <= 2){
			gadgetAmmount = PlayerState.STASH_LV0*1;
			pelota.LOB_TIME_SCALE = 2.8f;
			
		}else if(BaseDificulty <= 5){
			gadgetAmmount = PlayerState.STASH_LV1*2;
			pelota.LOB_TIME_SCALE = 2.4f;
			
		}else if(BaseDificulty <= 8){
			gadgetAmmount = PlayerState.STASH_LV2*4;
			pelota.LOB_TIME_SCALE = 2.0f;
			
		}else{
			gadgetAmmount = PlayerState.STASH_LV3*4;
			pelota.LOB_TIME_SCALE = 1.8f;
		}
		
		iServ = false;
		Dificulty = BaseDificulty;
		// Bases below 4 switch the ball to its slow mode for easier matches.
		if(BaseDificulty < 4){
			pelota.usingSlowMode = true;
		}
		
		debugmostrar.mostrar(probContraMultiBall);
		focusPerHit = 0.1f;
		energyPerHit = 0.08f;
		// Scales the per-character gadget chances down by 5; for example a bombChance of 3 becomes
		// 0.6. maxGadgetChance is the sum of the scaled refill, multi, bomb and extend chances.
		gadgetChance = gadgetChance/5;
		bombChance = bombChance/5;
		extendChance = extendChance/5;
		multiChance = multiChance/5;
		refillChance = refillChance/5;
		
		maxGadgetChance = refillChance+multiChance+bombChance+extendChance;
		
		ajustarDificultad();
		
		// Level 1 keeps the powered paddle for 5 hits and level 2 for 10. Any other level keeps
		// the field's initial 5.
		if(EnergySkillLvl == 1){
			maxRallyBigPaddle = 5;
		}else if(EnergySkillLvl == 2){
			maxRallyBigPaddle = 10;
			debugmostrar.mostrar("PC ES SUPER PRO CON LA BIG PADDLE!! OMAIGO SU RALLY ES DE: "+maxRallyBigPaddle);
		}
		
		// Divisors depend on base difficulty, so stronger opponents defend better. Example:
		// DefMultiB 3 gives 0.6 at base 5 or less and 1.0 above it.
		if(BaseDificulty <= 5){
			probContraMultiBall = DefMultiB/5;
			probContraSuperCampeones = DefSuperCampeones/6;
			probContraExtension = defExtension/5;
		}else{
			probContraMultiBall = DefMultiB/3;
			probContraSuperCampeones = DefSuperCampeones/4;
			probContraExtension = defExtension/3;
		}
	}
	
	void Update ()
	{
		// A bomb armed by HitControl (30% per decision) detonates once the ball crosses to
		// positive z on the opponent's turn. This clears all bomb state so it fires only once.
		if(explosionEnabled){
			if(pelota.transform.position.z > 0 && Control.turno == 1 && pelota.BombStatus()){
				debugmostrar.mostrar("EXPLOSION ABSOLUTA DE LA MUERTE");
				pelota.deactivateBomb(2);
				playerState1.IsBombActiveAi(false);
				GameObject.Find("Player1").GetComponent<MouseMovement>().detonateBall(pelota.transform.position.z, 2);
				BombEffect();
				gadgetType = 0;
				explosionEnabled = false;
				bombEnabled = false;
			}
		}
		
		// Decision gate, one per incoming shot. RegistrarTiro sets BallOnAir and clears
		// decisionTaken and spinCalculated; HitChance then sets decisionTaken, so this block does
		// not repeat for the same shot.
		if(BallOnAir && pelota.getInfoHumano && !decisionTaken && !spinCalculated && Control.turno == 2 && pelota.getSpin){
			debugmostrar.mostrar("Pensando AI");		
			FutureBallPosX = pelota.endPosX();
			fuerzaZ = pelota.obtenerFuerzaHit();	
			spinDif = Mathf.Abs(FutureBallPosX - pelota.endPosX());
			spinCalculated = true;
			
			HitChance();
			
			// A planned miss turns into a forced-fail swing when the body is within 0.9 of the
			// landing point. Example: body x 0.5 and landing 1.2 differ by 0.7, so
			// HitControl(true) plays an out or soft shot.
			if(gonnaHit){
				HitControl(false);
			}else if(Mathf.Abs(Body.transform.position.x - FutureBallPosX) <= 0.9f){
				gonnaHit = true;
				HitControl(true);
			} 
		}
		// Estado 5 sets adjDif. The readjust is applied once, when Estado next reaches 1 or 2, so
		// difficulty follows the score between points and not mid-rally.
		if(adjDif){
			if(Control.Estado == 1 || Control.Estado == 2){
				ajustarDificultad();
				adjDif = false;
			}
		}
		if(Control.Estado == 5){
			adjDif = true;
		}
		
		// First serve frame: the ball is centred and ServeBall starts. ServeBall sets preparing at
		// once, so this branch starts it only once per serve.
		if(Control.Estado == 2 && !preparing){
			
			pelota.transform.position = new Vector3(0f,0f,0f);
			StartCoroutine(ServeBall() );	
			
		}else if(Control.Estado == 2 && ballInHand){
			pelota.transform.position = serveHand.position;

		}else if(gonnaServ && Control.Estado == 2){
			gonnaServ = false;
			if(!isShrink){
				pelota.TweenServ(1, ServeAirTime);
			}else{
				pelota.TweenServ(2, 1.5f);
			}
		}
		
		// Fires when the toss reports readyToServ. It switches the turn, deploys the gadget left
		// by the last decision if stash remains, lets servControl pick the shot, then launches it
		// by shotType.
		if(preparing && pelota.readyToServ){
			
				if(ScoreController.getLightExtensionPlayer2()){
					ScoreController.UpdateLightExtensionRallies();
				}

			Control.cambiarTurno();

			if(gadgetType != 0 && gadgetAmmount > 0)
			{
				if(gadgetType == 3)
				{
					gadgetAmmount--;
					pelota.activateMultiBall(1);
					TargetX = 0;
				}
				
				if(gadgetType == 1){
						
					pelota.activateBomb(2);
						
				}
				
				if(gadgetType == 2){
					
					ScoreController.activateLightExtension2();
						
					pelota.reloadTableBounds();
						
					extendDeployed = true;
					
				}										
			}
			
			resetChances();
			servControl();
			
			// A zero force launches nothing from this chain.
			if(hitForceZ == 0){
				
			}else if(shotType == 4 && gadgetType != 3){
				
				playerState2.restarEnergy(0.5f);
				hitForceZ = 2.5f;
				pelota.activateSuperSmashShot(1);
				pelota.generarTargetShot(1, hitForceZ, TargetX, 1);
				ScoreController.PlayerPowerActivate(2);
				consecutiveLobs = 0;

			} else if(shotType == 5 && gadgetType != 3) 
			{
				playerState2.restarEnergy(1);
				pelota.activateSuperPowerPlayer2();
				hitForceZ = 2.5f;
				pelota.activateSuperSpinShot();
				ScoreController.PlayerPowerActivate(2);
				consecutiveLobs = 0;
			}else if(shotType != 7){
				pelota.generarTargetShot(1, hitForceZ, TargetX,1);
			}else if(shotType == 7 && gadgetType != 3){
				debugmostrar.mostrar("SUPER CAMPEONES AI VERSION");
				playerState2.restarEnergy(1);
				pelota.generarTargetShot(1, 3f, 0,7);
				pelota.getSpin = true;
				ScoreController.PlayerPowerActivate(2);
				consecutiveLobs = 0;
				
			}else if(spinShot){
				if(gadgetType != 3)
				{
					StartCoroutine(SpinBall());
				}
				spinShot = false;
			}
			
			// Counts this serve toward the powered-paddle rally limit.
			if(isPaddlePowered){
				rallyBigPaddle+=1;
			}
			
			// The sound tier follows the chosen force; see playSound.
			playSound(hitForceZ);
			preparing = false;

			
		}
	}
	
	/// <summary>
	/// Clears bomb state so Update no longer tries to detonate.
	/// </summary>
	public void endBombPremature(){
		debugmostrar.mostrar("AI LOST HIS/HER BOMB! THE HORROR!!");
		gadgetType = 0;
		explosionEnabled = false;
		bombEnabled = false;
	}
	
	void resetChances(){
		RallyChance = 0;SmashChance = 0;AgilityChance = 0;
	}
	
	/// <summary>
	/// Re-arms the decision gate in Update for a new incoming shot.
	/// </summary>
	public void RegistrarTiro(){
		debugmostrar.mostrar("REGISTRAR TIRO");
		BallOnAir = true;
		this.decisionTaken = false;
		this.spinCalculated = false;
	}
	
	public float getProbContraMultiBall(){
		return probContraMultiBall;
	}
	
	/// <summary>
	/// Sets gonnaHit and decisionTaken for the incoming shot. chanceToHit starts at 1. Each special
	/// on the ball applies one of three outcomes: a weakness adds to rallyProb and marks favShot; a
	/// toughness subtracts only agilityProb (0.05) and grants powPower and sometimes 0.2 energy;
	/// otherwise smashProb (0.15) is subtracted. Endurance is added, then long rallies and low
	/// difficulty are subtracted. May also start or end the powered paddle.
	/// </summary>
	private void HitChance (){
		
		pelota.isObstruct = false;
		float Rvalue = Random.value;
		float rallyProb = 0.3f;
		float smashProb = 0.15f;
		float agilityProb = 0.05f;
		float difProb = 0.3f;
		float gadgetProb = 0f;
		bool favShot = false;
		
		gadgetType = 0;
		
		// Per-rally penalty weight, which is larger at low difficulty: 0.5 below 5, 0.4 below 8,
		// 0.3 otherwise.
		if(Dificulty < 5){
			gadgetProb = 0.5f;
		}else if(Dificulty < 8){
			gadgetProb = 0.4f; 
		}else{
			gadgetProb = 0.3f; 
		}
		
		playEmote = false;
		
		float chanceToHit = 1.0f;
		debugmostrar.mostrar("CALCULO EL CHANCE DE PEGARLE COMO AI");
		// Looks up the ball child for each special check to read its active super power.
		if(GameObject.Find("Ball/Hija").GetComponent<BallChild>().getSuperCampeones()){
			if(defPowerWeakness.Contains(TournamentPowers.superSpin)){
				rallyProb = rallyProb + 0.2f;
				favShot = true;
			}else if(defPowerToughtness.Contains(TournamentPowers.superSpin)){
				playerState2.sumarEnergy(0.2f);
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb*1.5f;
			}
		}
		
		if(GameObject.Find("Ball/Hija").GetComponent<BallChild>().getSuperSmashShot()){
			if(defPowerWeakness.Contains(TournamentPowers.superSmash)){
				rallyProb = rallyProb + 0.15f;
				favShot = true;				
			}else if(defPowerToughtness.Contains(TournamentPowers.superSmash)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}
		
		if(GameObject.Find("Ball/Hija").GetComponent<BallChild>().getMultiBall()){
			if(defPowerWeakness.Contains(TournamentPowers.multiball)){
				rallyProb = rallyProb + 0.15f;
				favShot = true;
			}else if(defPowerToughtness.Contains(TournamentPowers.multiball)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				playerState2.sumarEnergy(0.2f);
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}
		
		if(pelota.lightextensionhitted){
			if(defPowerWeakness.Contains(TournamentPowers.extensions)){
				rallyProb = rallyProb + 0.1f;
				favShot = true;
			}else if(defPowerToughtness.Contains(TournamentPowers.extensions)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				playerState2.sumarEnergy(0.2f);
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}
		
		
		if(pelota.currentShotType == ShotTypes.spin){
			if(defShotWeakness.Contains(AiSkills.spin)){
				rallyProb = rallyProb + 0.1f;
				favShot = true;
			}else if(defShotToughtness.Contains(AiSkills.spin)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				playerState2.sumarEnergy(0.2f);
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}
		
		if(pelota.currentShotType == ShotTypes.lob){
			if(defShotWeakness.Contains(AiSkills.lob)){
				rallyProb = rallyProb + 0.1f;
				favShot = true;
			}else if(defShotToughtness.Contains(AiSkills.lob)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				playerState2.sumarEnergy(0.2f);
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb/1;
			}
		}
		
		if(pelota.currentShotType == ShotTypes.stealth || pelota.currentShotType == ShotTypes.teleporting || pelota.currentShotType == ShotTypes.deflection){
			if(defShotWeakness.Contains(AiSkills.special)){
				rallyProb = rallyProb + 0.25f;
				favShot = true;
			}else if(defShotToughtness.Contains(AiSkills.special)){
				powPower+=POW_POWER_TOUGHTNESS_BONUS;
				playerState2.sumarEnergy(0.2f);
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}
		
		// Speed check for shots that are neither lob nor spin: 2.75 or more counts as a power
		// shot. Lob and spin balls always take the 0.15 penalty here as well.
		if(pelota.currentShotType != ShotTypes.lob && pelota.currentShotType != ShotTypes.spin){
			if(fuerzaZ >= 2.75f){
				if(defShotWeakness.Contains(AiSkills.power)){
					rallyProb = rallyProb + 0.1f;
					favShot = true;
				}else{
					chanceToHit -= smashProb;
				}
			}else if(defShotToughtness.Contains(AiSkills.power)){
				chanceToHit -= agilityProb;
			}else{
				chanceToHit -= smashProb;
			}
		}else{
			chanceToHit -= smashProb;
		}
		
		// Reach check. A landing point 2 or more from the body counts as a skill shot.
		if(Mathf.Abs(Body.transform.position.x - FutureBallPosX) >= 2f){
			if(defShotWeakness.Contains(AiSkills.skillShot)){
				rallyProb = rallyProb + 0.15f;
				favShot = true;
			}else{
				chanceToHit -= smashProb;
			}
		}else if(defShotToughtness.Contains(AiSkills.skillShot)){
			chanceToHit -= agilityProb;
		}else{
			chanceToHit -= smashProb;
		}
		
		// Worked case: a plain 2.5-force ball near the body gives 1 - 0.15 - 0.15 = 0.7, plus
		// Endurance 1 gives 1.7. At Dificulty 8 with rally 8 it loses 0.3*4 = 1.2 and 0.3*0.2 =
		// 0.06, ending at 0.44, so 44% hits. With rally 4 it ends at 1.04 and every roll hits.
		chanceToHit += 0.5f + (0.5f*Endurance);
		
		chanceToHit -= (gadgetProb*(ScoreController.ObtenerRally()/2));
		chanceToHit -= difProb*((10 - Dificulty)/10f);
		
		// Favourite (weakness) shots ignore chanceToHit and the AI hits only if the roll reaches
		// rallyProb. Example: a spin weakness gives 0.4, plus 0.15 at Dificulty 5, so 0.55 and 45%
		// hits. A miss here also arms the emote.
		if(favShot){
			rallyProb += difProb*((10 - Dificulty)/10f);
			if(Rvalue >= rallyProb){
				gonnaHit = true;
				decisionTaken = true;
			}else{
				gonnaHit = false;
				decisionTaken = true;
				playEmote = true;
			}
		}else if(Rvalue <= chanceToHit){
			gonnaHit = true;
			decisionTaken = true;
		}else{
			gonnaHit = false;
			decisionTaken = true;
		}
		
		// With at least 0.25 energy, the powered paddle starts when a roll beats 0.95 -
		// 0.05*Dificulty. That is a 30% chance at Dificulty 5 and 55% at 10.
		if(playerState2.getEnergy() >= 0.25 && !isPaddlePowered){
		  if(Random.value >  0.95f - (0.05f*Dificulty)){
			 activatePaddleMode();
		  }
		}
		
			if(isPaddlePowered && rallyBigPaddle == maxRallyBigPaddle){
				EndPaddlePower();
			}

	}
	
	/// <summary>
	/// Chooses shotType, gadgetType, TargetX, hitForceZ and spin. There are three routes: a
	/// forced-fail swing; a charged powPower swing using favourites; or a normal roll between a
	/// good shot, or a gadget or power, and a weak shot. hitSensitivity is 1.0 at Dificulty 10 and
	/// 1.9 at Dificulty 1, so a full charge takes 5 or 10 clean hits of 0.2.
	/// </summary>
	private void HitControl(bool forcedFail)
	{
		float chanceToFail = 1.0f;
		float thePower = Random.value;
		float hitSensitivity = 1+(10 - Dificulty)*0.1f;
		
		// 75% of forced fails go out, aimed beyond the table edge by calcularTargetX mode 3. The
		// rest become soft shots with zero force, which OnTriggerEnter turns into a lob or a
		// normal shot.
		if(forcedFail){
			if(thePower <= 0.75f){
				//Out shot
				debugmostrar.mostrar("OUT SHOT");
				shotType = 6;
				gadgetType = 0;
				hitForceZ = calcularHitForce(2);
				if(Control.Estado == 2){	
					hitForceZ = calcularHitForce(1);
					TargetX = calcularTargetX(3);
				}else{
					hitForceZ = calcularHitForce(1);
					TargetX = calcularTargetX(3);
				}
				
			}else {
				gadgetType = 0;
				//soft shot
				shotType = 1;
				debugmostrar.mostrar("Fallaste?");
				hitForceZ = 0;
				TargetX = calcularTargetX(1);
			}
			
		}else if(powPower >= hitSensitivity){
			powPower = 0;
			
			thePower = Random.value;
			
			if(thePower <= 0.5f && favotitePowers.Count > 0){
					
				TargetX = calcularTargetX(2);
				hitForceZ = calcularHitForce(2);
				
				powerControl(favotitePowers[Random.Range(0, favotitePowers.Count-1)]);
				
		}else{
				TargetX = calcularTargetX(2);
				hitForceZ = calcularHitForce(2);
						
				if(favoriteShots.Count > 0){					
					skillControl(favoriteShots[Random.Range(0, favoriteShots.Count-1)]);
				}else{
					powerControl(favotitePowers[Random.Range(0, favoriteShots.Count-1)]);
				}
			}
			
		}else{
			
			// Clean-shot odds are 1 - (0.15 + 0.055*(10 - Dificulty)). That is 0.85 at Dificulty
			// 10 and 0.575 at Dificulty 5.
			chanceToFail -= 0.15f + (0.55f*((10 - Dificulty)*0.1f));
			
			
			if(thePower <= chanceToFail){
				print("Tiro fino");
				//soft shot
				powPower+=POW_POWER_PER_HIT;
				thePower = Random.value;
				gadgetChance = 0.5f;
				
				if(favoriteShots.Contains(AiSkills.gadget)){
					gadgetChance = 0.8f;
				}
				
				// && binds tighter than ||. A power is used when (energy is at least 0.70 and the
				// roll is under gadgetChance and Dificulty is above 4), or when gadget madness is
				// on and the roll is under 0.7.
				if(playerState2.getEnergy() >= 0.70f && thePower < gadgetChance && Dificulty > 4 || (GadgetMadness && thePower < 0.7f)){
					
					
					TournamentPowers tempPower = availablePowers[Random.Range(0, availablePowers.Count-1)];
					
					// In madness with 0.7 energy or less, the costly super spin and super smash
					// (0.75 and 0.6) are swapped for multiball.
					if(GadgetMadness && playerState2.getEnergy() <= 0.7f){
						if(tempPower == TournamentPowers.superSpin || tempPower == TournamentPowers.superSmash){
							tempPower = TournamentPowers.multiball;
						}
					}
					powerControl(tempPower);
					
				}else{
					shotType = 3;
					
					hitForceZ = calcularHitForce(2);
					debugmostrar.mostrar("Good Shot: "+hitForceZ);
					
					if(Control.Estado == 2){	
						TargetX = calcularTargetX(2);
					}else{
						TargetX = calcularTargetX(2);
					}
					
						calcularSpin(2);
				}
				
				
			}else if(Random.value > 0.3f && GadgetMadness){
				TournamentPowers tempPower = availablePowers[Random.Range(0, availablePowers.Count-1)];
				if(tempPower == TournamentPowers.superSpin || tempPower == TournamentPowers.superSmash){
					tempPower = TournamentPowers.multiball;
				}
				powerControl(tempPower);
			}else{
				// Weak shot. It still charges powPower and refunds 0.3 energy, aims with mode 1,
				// and may be flagged as a net pass when no spin was chosen.
				powPower += POW_POWER_PER_HIT;
				playerState2.sumarEnergy(0.3f);
				
				shotType = 2;
				debugmostrar.mostrar("Normalllll");
				//weak shot
				hitForceZ = 2.2f;
				
				if(Control.Estado == 2){	
					hitForceZ = calcularHitForce(1);
					TargetX = calcularTargetX(1);
				}else{
					hitForceZ = calcularHitForce(1);
					TargetX = calcularTargetX(1);
				}
				
				calcularSpin(1);
				
				if(!spinShot && Random.value <= netPassChance){
					pelota.setNextShotNetPass(true);
				}
				
			}
			
		}
		
		// Each decision re-rolls detonation. An armed bomb gets a 30% chance to be set for
		// detonation in Update.
		double rvalue = Random.Range(0f,1f);
		explosionEnabled = false;
		
		if(rvalue <= 0.3 && bombEnabled){
			explosionEnabled = true;
			debugmostrar.mostrar("EXPLOTARE LA BOMBA!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
	}

	/// <summary>
	/// Sets the shot fields for one power and charges energy. Nothing happens while Rostizados is
	/// active, which lasts from a bomb detonation until revertPollos. Refill and the early returns
	/// for teleporting balls leave shotType, TargetX and hitForceZ as the caller set them.
	/// </summary>
	void powerControl(TournamentPowers power){
		if(!isRostizadosActive){
			switch(power)
			{
				case TournamentPowers.bomb:
					shotType = 3;
					
					// A bomb is armed only if the ball is not already carrying one. It costs stash
					// and 0.45 energy and marks the opponent's state.
					if(!pelota.BombStatus()){
						gadgetType = 1;
						gadgetAmmount--;
						bombEnabled = true;
						debugmostrar.mostrar ("IA : BOMB");
						
						playerState1.IsBombActiveAi(true);
						playerState2.restarEnergy(0.45f);
					}
					
									
				break;
				case TournamentPowers.superSmash:
					if(pelota.currentShotType == ShotTypes.teleporting)
					{
						return;
					}
					
					debugmostrar.mostrar("Super Smash Shot CPU");
					shotType = 4;	
					gadgetType = 0;
					
					hitForceZ = calcularHitForce(1);
					TargetX = calcularTargetX(1);
					
					playerState2.restarEnergy(0.60f);
					calcularSpin(1);
					break;
				
				case TournamentPowers.extensions:	
					
					if(pelota.currentShotType == ShotTypes.teleporting) {
						return;
					}
					
					// An extension is placed only when the opponent has none marked. Otherwise the
					// 0.25 energy is added instead.
					if(!playerState1.GetLightExtensionActiveAi()) 
					{
						gadgetType = 2;
						
						shotType = 3;
						debugmostrar.mostrar ("IA : EXTEND");
						
						playerState2.restarEnergy(0.25f);
						playerState1.IsLightExtensionActiveAi(true);
					}else{
						
						playerState2.sumarEnergy(0.25f);
						
					}
					
						
				break;
				
				case TournamentPowers.multiball:
					
					if(pelota.currentShotType == ShotTypes.teleporting)
					{
						return;
					}
					
					gadgetType = 3;
					shotType = 3;
					debugmostrar.mostrar ("IA : MULTIBALL");
					
					playerState2.restarEnergy(0.5f);
					playerState1.IsMultiballActiveAi(true);
					
					break;
				
				case TournamentPowers.superSpin:
					
					// Super campeones cancels any pending gadget, aims at centre, and costs 0.75
					// energy.
					shotType = 7;
					if(gadgetType != 0){
						gadgetType = 0;
						debugmostrar.mostrar("Se nulifico el gadget que inicialmente se iba a usar debido a supercampeones");
					}
					
					playerState2.restarEnergy(0.75f);
					debugmostrar.mostrar("ASI ES, SUPEEEEER CAMPEEEEEONES!");
					
					TargetX = 0;
					hitForceZ = calcularHitForce(1);
					
					break;
				
				case TournamentPowers.refill:
					
					// Refill tops energy to 1 and adds 0.7 charge, so two refills in a row can
					// trigger a charged swing at Dificulty 10.
					playerState2.setEnergy(1);
					powPower += 0.7f;
					
					break;
			}
		}
	}
	
	/// <summary>
	/// Maps a favourite shot type to fixed forces: power 2.9 with no spin, spin 2.8 with mode-2
	/// spin. skillShot uses 2.6 with spin when OfSpin exceeds Power, otherwise 2.7 flat.
	/// </summary>
	void skillControl(AiSkills skill)
	{
		switch(skill)
		{
			case AiSkills.power:
				shotType = 3;
				
				hitForceZ = 2.9f;
				TargetX = calcularTargetX(1);
				spinShot = false;
			break;
			case AiSkills.spin:
				shotType = 3;
				hitForceZ = 2.8f;
				TargetX = calcularTargetX(2);
				calcularSpin(2);
			break;
			case AiSkills.skillShot:
				shotType = 3;
				
				if(OfSpin > Power){
					hitForceZ = 2.6f;
					TargetX = calcularTargetX(1);
					calcularSpin(2);
				}else{
					hitForceZ = 2.7f;
					TargetX = calcularTargetX(2);
					spinShot = false;
				}
				
			break;
			case AiSkills.special:
				
				shotType = 3;
				
				// With no paddle ability the special falls back to a favourite power. Otherwise
				// activatePaddleAbility is set, and OnTriggerEnter consumes it after the return is
				// launched.
				if((int)currentPadAbility == (int)PaddleAbility.none){
					powerControl(favotitePowers[Random.Range(0, favoriteShots.Count-1)]);
				}else{
					activatePaddleAbility = true;
					TargetX = Random.Range(-0.98f, 0.98f);
					spinShot = false;
				}
				
			break;
			case AiSkills.gadget:
				powerControl(favotitePowers[Random.Range(0, favoriteShots.Count-1)]);
			break;
		}
	}

	/// <summary>
	/// Picks a new body x between 0 and x/Dificulty on the same side and tweens there over 2 s.
	/// Example: x 1.2 at Dificulty 4 gives 0..0.3.
	/// </summary>
	private void acercarCentro (){
		
		Vector3 temp = Body.transform.position;
		
		if(temp.x > 0){
			temp.x = Random.Range(0f, temp.x/Dificulty);
		}else{
			temp.x = Random.Range(temp.x/Dificulty, 0f);
		}
		
		iTween.MoveTo(Body.gameObject, new Hashtable{{"position", temp}, {"time", 2f}});
		
	}
	
	/// <summary>
	/// Picks x within 1.5/Dificulty/10 of centre on the current side and tweens there over 2 s.
	/// Example: Dificulty 5 gives 0..0.03.
	/// </summary>
	private void alejarCentro (){
		
		Vector3 temp = Body.transform.position;
		
		if(temp.x > 0){
			temp.x = Random.Range(0f, 1.5f/Dificulty/10);
		}else{
			temp.x = Random.Range(-1.5f/Dificulty/10, 0f);
		}
		
		iTween.MoveTo(Body.gameObject, new Hashtable{{"position", temp}, {"time", 2f}});
	}
	
	/// <summary>
	/// Flips iServ every 2 points up to 20 total points, and on every call after that. Example:
	/// totals 4 and 6 flip and 5 does not. Not serving moves toward centre, serving moves away.
	/// </summary>
	public void calcularPosicionSaque(int sumaPuntaje){
		
		if(sumaPuntaje <= 20){
		
			if(sumaPuntaje%2 == 0){
				if(iServ){
					iServ = false;
				}else{
					iServ = true;
				}
			}
		}else{
			if(iServ){
				iServ = false;
			}else{
				iServ = true;
			}
		}
		if(!iServ){
			acercarCentro();
		}else{
			alejarCentro();
		}
	}
	
	/// <summary>
	/// Chooses the serve. rGadget defaults to 2, so a normal serve is certain unless energy is at
	/// least 0.5 and Dificulty is above 4; then 25% of rolls go special. A pending multiball
	/// (gadgetType 3) matches neither branch and keeps the previous shot fields.
	/// </summary>
	void servControl (){
		
		pelota.isObstruct = false;
		if(pelota.isBombPlayer1 || pelota.isBombPlayer2){
			iTween.RotateBy(bomb, new Hashtable{{"z", -10}, {"x", -20}, {"time", 0.6f}, {"easetype", "easeOutExpo"}});
		}
		
		float rvalue = Random.value;
		float rGadget = 2;
		
		if(playerState2.getEnergy() >= 0.5f && Dificulty > 4){ 
			rGadget = Random.value;
		}
		
		if(rGadget >= 0.25f && gadgetType != 3){
			
			shotType = 1;
			// Service widens both ranges. Example: Service 3 gives force 2.3..2.43 and aim 0..0.6,
			// mirrored half the time, with mode-2 spin from Service 3 up.
			hitForceZ = Random.Range(2.3f, 2.4f + (0.01f*Service));
			TargetX = Random.Range(0f, 0f + (0.2f*Service));
			
			if(Random.value < 0.5f){
				TargetX = TargetX*-1;
			}
			
			if(Service >= 3)
			{
				calcularSpin(2);
			}
			
		}else if(gadgetType != 3){
			
			rGadget = Random.value;
			
			// Energy below 1, or a 30% roll, picks super smash, whose aim is never mirrored. Only
			// a full bar can pick super campeones.
			if(playerState2.getEnergy() < 1f || rGadget <= 0.3f){
				//SuperSmash
				shotType = 4;
				hitForceZ = Random.Range(2.3f, 2.4f + (0.01f*Service));
				TargetX = Random.Range(0f, 0f + (0.2f*Service));
				
				if(Service >= 3)
				{
					calcularSpin(2);
				}
				
			}else{
				//SuperCampeones
				shotType = 7;
				
				if(gadgetType != 0){
						gadgetType = 0;
					debugmostrar.mostrar("Se nulifico el gadget que inicialmente se iba a usar debido a supercampeones");
				}
				
				debugmostrar.mostrar("ASI ES, SUPEEEEER CAMPEEEEEONES! EN SAQUE");
				
				hitForceZ = Random.Range(2.3f, 2.4f + (0.01f*Service));
				TargetX = 0;
			}
			
			
			
		}
		
	}
	
	
	/// <summary>
	/// Tiers by force: 2.7 or more hard, above 2.4 mid, 2.0 or more soft, otherwise the miss clip.
	/// So a zero-force lob plays the miss clip and exactly 2.4 plays soft.
	/// </summary>
	void playSound(float fuerza){
		
		if(fuerza >= 2.7f){
			GetComponent<AudioSource>().clip = hitHard;
			GetComponent<AudioSource>().Play();
		}else if(fuerza > 2.4f){
			GetComponent<AudioSource>().clip = hitMid;
			GetComponent<AudioSource>().Play();
		}else if(fuerza >= 2.0f){
			GetComponent<AudioSource>().clip = hitSoft;
			GetComponent<AudioSource>().Play();
		}else{
			GetComponent<AudioSource>().clip = hitMiss;
			GetComponent<AudioSource>().Play();
		}
		
	}
	
	/// <summary>
	/// Handles a received super campeones. It waits a random 1..timeToHitSuperCampeones, then keeps
	/// gonnaHit only if a roll is below probContraSuperCampeones. A gonnaHit already false from the
	/// earlier decision loses as well. A return waits out part of the remaining window and sends a
	/// 2.3-force shot with shockwave.
	/// </summary>
	private IEnumerator holdSuperCampeones(){
		debugmostrar.mostrar("COMPUTADORA LUCHANDO CONTRA SUPER CAMPEONES");
		hittingSuperCampeones = true;
		float rval = Random.Range(1f, pelota.timeToHitSuperCampeones);
		yield return new WaitForSeconds(rval);
		float Rvalue = Random.Range(0.0f, 1.0f);
		if(Rvalue >= probContraSuperCampeones){
			gonnaHit = false;
			decisionTaken = true;
		}
		if(gonnaHit){
			yield return new WaitForSeconds(Random.Range(0f, pelota.timeToHitSuperCampeones-rval));
			pelota.hittingSuperCampeones = false;
			debugmostrar.mostrar("FUAAA DEVOLVERE SUPER CAMPEONES");
			pelota.deactivateSuperCampeonesUI();
			hittingSuperCampeones = false;
			pelota.generarTargetShot(1, 2.3f, Random.Range(-0.5f, 0.5f),1,1);
			activatePollos(false);
			pelota.activateShockwave();
			UltraSmashWinSound();
		}else{
			pelota.hittingSuperCampeones = false;
			debugmostrar.mostrar("FUAAA NO DEVOLVERE SUPER CAMPEONES");
			pelota.deactivateSuperCampeonesUI();
			hittingSuperCampeones = false;
			pelota.lostSuperCampeones();
		}
	}
	
	/// <summary>
	/// Executes the return when the ball child "Hija" touches the paddle during a rally (Estado 3)
	/// on the AI's turn while not out. It first resets the shared ball visuals. Special incoming
	/// shots then get their own handling; otherwise the fields from HitControl drive the shot. A
	/// planned miss marks the ball out.
	/// </summary>
	void OnTriggerEnter (Collider other){
		
		debugmostrar.mostrar ("PC RECIBIO ALGO:"+other.name);
		if (other.name == "Hija" && !pelota.isOut && Control.Estado == 3 && Control.turno == 2){
			
			ScoreController.UpdateLightExtensionRallies();
			
			if(gonnaHit){
				pelota.restoreDefaults();
			}
			
			if(pelota.isBombPlayer1 || pelota.isBombPlayer2){
				iTween.RotateBy(bomb, new Hashtable{{"z", -10}, {"x", -20}, {"time", 0.6f}, {"easetype", "easeOutExpo"}});
			}
			
			if(pelota.usingTurboMode) {
				pelota.changeTrailColor(PowerUpType.Turbo,PowerUpType.None);
			}else{
				pelota.changeTrailColor(PowerUpType.None,PowerUpType.Turbo);
			}
			pelota.SpinMarker.deactivateMarker();
			ScoreController.PlayerPowerDeactivate(2);
			
			// A multiball is cleared only on a successful return.
			if(other.GetComponent<BallChild>().getMultiBall() && gonnaHit){
				pelota.deactivateMultiBall();
				playerState1.IsMultiballActivePlayer(false);
			}
			// Fire shots are returned even on a planned miss, as a 2.6 mode-2 shot instead of a
			// 2.3 mode-1 return.
			if(other.GetComponent<BallChild>().getFireShot()){
				Body.GetComponentInChildren<ParticleSystem>().Play();
				pelota.GetComponentInChildren<ParticleSystem>().Stop();
				
				GetComponent<AudioSource>().clip = fireStroke;
				GetComponent<AudioSource>().Play();
				
				Control.cambiarTurno();
				
				if(gonnaHit){
					
					pelota.generarTargetShot(1, 2.3f, Random.Range(-0.5f, 0.5f),1);
				}else{
					pelota.generarTargetShot(1, 2.6f, Random.Range(-0.5f, 0.5f),2);
				}
				
			}else if(other.GetComponent<BallChild>().getIceShot()){
			}else if(other.GetComponent<BallChild>().getSuperSmashShot()){
				
				Control.cambiarTurno();
				
				// On a super smash return, a toughness against it lets the AI play its planned
				// shot. Otherwise it sends a fixed 2.3 return with the extra 1.35 argument.
				if(gonnaHit){
					pelota.deactivateSuperSmashShot();
				    
					fireHit.transform.position = other.transform.position;
					fireHit.GetComponentInChildren<ParticleSystem>().Play(true);
					
				    if(defPowerToughtness.Contains(TournamentPowers.superSmash)){						
						pelota.generarTargetShot(1, hitForceZ, TargetX,1);
					}else{
						pelota.generarTargetShot(1, 2.3f, Random.Range(-0.5f, 0.5f),1,1.35f);
					}
				}
			}else if(other.GetComponent<BallChild>().getSuperSpinShot()){
				
				
				pelota.deactivateSuperSpinShot(1);
				Control.cambiarTurno();
				
				if(gonnaHit){
					pelota.generarTargetShot(1, 2.3f, Random.Range(-0.5f, 0.5f),1,1);
				}
				
			}else if(other.GetComponent<BallChild>().getSuperCampeones()){
				debugmostrar.mostrar("COMPUTADORA RECIBE UN SUPER CAMPEONES");
				// The return is deferred to holdSuperCampeones, which decides after a delay.
				pelota.recieveSuperCampeones();
				pelota.hittingSuperCampeones = true;
				pelota.deactivateSuperCampeones();
				StartCoroutine("holdSuperCampeones");
				Control.cambiarTurno();
				
			}else if(gonnaHit){
				
				if(gadgetType == 3)
				{
					TargetX = 0;
				}
				
				Control.cambiarTurno();
				
				// Deploys the pending gadget at hit time, as the serve path in Update does.
				// Multiball here also needs shotType 2 or 3 and centres the aim.
				if(gadgetType != 0 && gadgetAmmount > 0)
				{
					if(gadgetType == 3)
					{
						TargetX = 0;
					}
					
					if(gadgetType == 3 && (shotType == 3 || shotType == 2))
					{
						gadgetAmmount--;
						
						pelota.activateMultiBall(1);
					
						TargetX = 0;
					}
					
					if(gadgetType == 1){
						
						pelota.activateBomb(2);
						
					}
					
					if(gadgetType == 2){
						
						ScoreController.activateLightExtension2();
						
						pelota.reloadTableBounds();
						
						extendDeployed = true;
						
					}										
				}
				
			
					// A focused opponent (at least 0.25 for soft shots, 0.5 for good shots)
					// triggers the sharper play here. For good shots: 60% go to the far corner at
					// 0.95 opposite the ball's x, 20% go as a super smash unless multiball is
					// pending, and the rest go as special shot 5 with the multiball flag.
					if((playerState1.getFocus() >= 0.25 && shotType == 1) || (shotType == 3 && playerState1.getFocus() >= 0.50)){
					
					if(shotType == 3){
					
					float Rvalue = Random.value;
					
					if(Rvalue < 0.6f){
						if(pelota.transform.position.x > 0){
							pelota.generarTargetShot(1, 2.71f, -0.95f,1);
						}else{
							pelota.generarTargetShot(1, 2.71f, 0.95f,1);
						}
						
					}else if(Rvalue < 0.8f && gadgetType != 3){
						pelota.generarTargetShot(1, 2.5f, TargetX,1);
						pelota.activateSuperSmashShot(1);
						ScoreController.PlayerPowerActivate(2);
						consecutiveLobs = 0;
						
					}else{
						
						playerState1.IsMultiballActiveAi(true);
						pelota.generarSpecialShoot(1, 2.5f, 0,5);
					}
					pelota.generarSlowMo(true);
					playSound(hitForceZ);
					
				}
				
				if(shotType == 4){
				    pelota.generarSlowMo(true);  
					playSound(hitForceZ); 
				}
				
				// Soft shot against a focused opponent: 50% net shot (mode 2). Otherwise 90% a
				// lob, unless multiball, is aimed by ball x: within ±1 the aim is clamped to ±0.6
				// below Dificulty 6 or ±1.0 from 6, and beyond ±1 the aim is pinned to that edge.
				// Lob force is 2.5 + 0.02*Dificulty, for example 2.7 at 10.
				if(shotType == 1){
					if(Random.value > 0.5f){
						debugmostrar.mostrar("NET SHOT A "+TargetX);
						pelota.generarTargetShot(1, hitForceZ, TargetX,2);
					}else{
							if(Random.value < 0.9f && gadgetType != 3){
								if(other.transform.position.x < 1f && other.transform.position.x > -1f){
										debugmostrar.mostrar("Lob shot dentro del area segura de la mesa");
										if(Dificulty < 6){
											TargetX = Mathf.Clamp(TargetX, -0.6f, 0.6f);
										}else{
											TargetX = Mathf.Clamp(TargetX, -1.0f, 1.0f);
										}
										
								}else if(other.transform.position.x > 1f){
										debugmostrar.mostrar("Lob shot dentro del area peligrosa derecha");
										TargetX = 1.0f;
									}else if(other.transform.position.x < -1f){
										debugmostrar.mostrar("Lob shot dentro del area peligrosa izquierda");
										TargetX = -1.0f;
									}
									pelota.generarTargetShot(1, 2.5f + Dificulty*0.02f, TargetX, 2);
					
							}else{
								pelota.generarTargetShot(1, hitForceZ, TargetX,1);
							}
						playSound(hitForceZ);
					}
				}
				
				
			}else{
					
					// Zero-force soft shots become lobs 80% of the time, at most twice in a row.
					// Other shots fire at the planned force, then SpinBall adds the side spin 0.1
					// s later.
					if(shotType < 4){
						if(hitForceZ == 0){
							if(Random.value < 0.8f && consecutiveLobs < 2 && gadgetType != 3)
							{
								consecutiveLobs +=1;
								if(other.transform.position.x < 1f && other.transform.position.x > -1f){
										debugmostrar.mostrar("Lob shot dentro del area segura de la mesa");
										TargetX = Mathf.Clamp(TargetX, -1.0f, 1.0f);
								}else if(other.transform.position.x > 1f){
										debugmostrar.mostrar("Lob shot dentro del area peligrosa derecha");
										TargetX = 1.0f;
									}else if(other.transform.position.x < -1f){
										debugmostrar.mostrar("Lob shot dentro del area peligrosa izquierda");
										TargetX = -1.0f;
									}
									pelota.generarTargetShot(1, 2.5f + Dificulty*0.02f, TargetX, 2);
							
							}else{
								consecutiveLobs = 0;
								pelota.generarTargetShot(1, hitForceZ, TargetX,1);
							}
							
						}else{
							consecutiveLobs = 0;
							pelota.generarTargetShot(1, hitForceZ, TargetX,1);
							
							if(spinShot){
								if(gadgetType != 3)
								{
									StartCoroutine(SpinBall());
								}
								spinShot = false;
							}
						}
						
					}
					
					else if(shotType == 4 && gadgetType != 3){
						
						debugmostrar.mostrar("SUPER SMASH SHOT");
						
						playerState2.restarEnergy(0.5f);
						pelota.generarTargetShot(1, 2.5f, TargetX,1);
						pelota.activateSuperSmashShot(1);
						
						ScoreController.PlayerPowerActivate(2);
						consecutiveLobs = 0;
						
						if(spinShot){
							StartCoroutine(SpinBall());
							spinShot = false;
						}
					}else if(shotType == 5 && gadgetType != 3) 
					{
						pelota.activateSuperPowerPlayer2();
						
						debugmostrar.mostrar("SUPER SPIN SHOT");
						
						playerState2.restarEnergy(1);
						
						pelota.generarTargetShot(1, 2.5f, TargetX,1);
						pelota.activateSuperSpinShot();
						
						ScoreController.PlayerPowerActivate(2);
						consecutiveLobs = 0;
						
						if(spinShot){
							StartCoroutine(SpinBall());
							spinShot = false;
						}
					}else if(shotType == 7 && gadgetType != 3)
					{
						debugmostrar.mostrar("SUPER CAMPEONES AI VERSION");
						
						playerState2.restarEnergy(1);
						pelota.generarTargetShot(1, 2.5f, TargetX,7);
						pelota.getSpin = true;
						
						consecutiveLobs = 0;
						UltraSmashHitSound();
						UltraSmashPitchSound();
						// The POW effect runs only when the UI_Off preference is 0.
						if(EncryptedPlayerPrefs.GetInt("UI_Off", 0)==0){
							StartCoroutine("ActivatePowFx");
						}
						
					}else if(shotType == 6){
						// Out shots choose mode 3 or 4 at random.
						if(Random.value < 0.5f)
						{
							pelota.generarOutCPU(1, 2.5f, TargetX,3);
						}else{
							pelota.generarOutCPU(1, 2.5f, TargetX,4);
						}
						consecutiveLobs = 0;
						
					}
					
					playSound(hitForceZ);
					
					// A paddle ability requested by skillControl fires once, after this return is
					// launched.
					if(activatePaddleAbility){
						pelota.activatePadAbility(currentPadAbility);
						activatePaddleAbility = false;
					}
					
				}
				
			}else{
				// Planned miss: the ball is marked out and set to physics mode 1.
				pelota.isOut = true;
				pelota.setMyPhysics(1);
			}
			
			// Every successful return adds 0.1 focus and 0.08 energy and counts toward the
			// powered-paddle limit.
			if(gonnaHit){
				if(isPaddlePowered){
					rallyBigPaddle+=1;
				}
				playerState2.sumarFocus(focusPerHit);
				playerState2.sumarEnergy(energyPerHit);
			}
		}
		
	}
	
	/// <summary>
	/// Turns the effect off for one frame, then back on, so it restarts. It is placed at the ball
	/// and scaled 1.5 when the ball is at negative z.
	/// </summary>
	IEnumerator ActivatePowFx(){
		GameObject pow = GameObject.Find("FX/PowFX");
		pow.SetActiveRecursively(false);
		yield return null;
		pow.SetActiveRecursively(true);
		Vector3 ballPos = GameObject.Find("Ball").transform.position;
		pow.transform.position = ballPos;
		if(ballPos.z < 0){
			pow.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}else{
			pow.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
	
	/// <summary>
	/// Sets preparing at once so Update starts only one serve. It keeps ballInHand for
	/// HandServeTime, then sets gonnaServ to trigger the toss.
	/// </summary>
	IEnumerator ServeBall(){
		
		preparing = true;
		ballInHand = true;
		
		if(isShrink){
			yield return new WaitForSeconds(HandServeTime);
		}else{
			
			yield return new WaitForSeconds(HandServeTime);
		}
		
		ballInHand = false;
		gonnaServ = true;
	}
	/// <summary>
	/// Waits 0.1 s so the side spin lands after the target shot it modifies. Multiball balls get no
	/// spin.
	/// </summary>
	IEnumerator SpinBall(){
		yield return new WaitForSeconds(0.1f);
		if(!pelota.isMultiBall){
			pelota.generarSideSpin(2, nextSpin);
		}
		spinShot = false;
	}
	
	/// <summary>
	/// Acts only when the ball is at negative z. It applies the Rostizados penalty and clears the
	/// opponent's bomb flag.
	/// </summary>
	public void detonateBall(){
		if(pelota.transform.position.z < 0){
		activatePollos(true);
		playerState1.IsBombActiveAi(false);
		}
	}
	
	/// <summary>
	/// Restarts the Rostizados child effect. On a detonation it lowers Dificulty by the opponent's
	/// BombSkillLvl+1, one more for a bomb weakness or one less for a toughness, clamped 1..10.
	/// Example: 7 with BombSkillLvl 1 gives 5, or 4 with the weakness. It also blocks powerControl
	/// until revertPollos.
	/// </summary>
	void activatePollos(bool Detonate){
		Body.transform.FindChild("Rostizados").gameObject.SetActiveRecursively(false);
		Body.transform.FindChild("Rostizados").gameObject.SetActiveRecursively(true);
		if(Detonate){
			Dificulty = Mathf.Clamp(Dificulty-(playerState1.BombSkillLvl+1), 1, 10);
			
			if(defPowerWeakness.Contains(TournamentPowers.bomb)){
					Dificulty = Mathf.Clamp(Dificulty-1, 1, 10);
			}else if(defPowerToughtness.Contains(TournamentPowers.bomb)){
				Dificulty = Mathf.Clamp(Dificulty+1, 1, 10);
			}
			isRostizadosActive = true;
			Debug.LogWarning("Rostizados - activo: "+isRostizadosActive);
		}
	}
	public void revertPollos(){
		Dificulty = BaseDificulty;
		isRostizadosActive = false;
		Debug.LogWarning("Rostizados - activo: "+isRostizadosActive);
	}
	
	/// <summary>
	/// Costs 0.25 energy and doubles Power, plus OfSpin from EnergySkillLvl 2. Service and
	/// Agressive are doubled and clamped to 1..5. Example: Service 1.2 becomes 2.4. rallyBigPaddle
	/// restarts at 0.
	/// </summary>
	void activatePaddleMode(){
		if(!isPaddlePowered){
		
			playerState2.restarEnergy(0.25f);
			
			if(EnergySkillLvl >=2){
				Power *= 2;
				OfSpin *= 2;
			}else{
				Power *= 2;
			}


			Service = Mathf.Clamp(Service*2, 1, 5) ;
		Agressive = Mathf.Clamp(Agressive*2, 1, 5);
		
		powerFX.SetActiveRecursively(true);
		powerFX.GetComponent<ParticleSystem>().Play(true);
		iTween.RotateBy(powerFX, new Hashtable{{"z", 3}, {"time", 10f}, {"looptype","loop"}, {"easetype", "linear"}});
		
		rallyBigPaddle = 0;
		
		GetComponent<AudioSource>().clip = shrinkOff;
		GetComponent<AudioSource>().Play();
			
			isPaddlePowered = true;
		}
	}
	
	/// <summary>
	/// Halves Power, and OfSpin when it was doubled, and halves Agressive. Service is reloaded from
	/// the character's raw service stat, so the difficulty scaling from CharacterStatus is not
	/// reapplied.
	/// </summary>
	public void EndPaddlePower(){
		
		if(isPaddlePowered){
			rallyBigPaddle = 0;

			if(EnergySkillLvl >=2){
				Power /= 2;
				OfSpin /= 2;
			}else{
				Power /= 2;
			}

			Service = (int)characterStatus["service"];
			Agressive /= 2;
			powerFX.GetComponent<ParticleSystem>().Stop(true);
			powerFX.SetActiveRecursively(false);
			
			GetComponent<AudioSource>().clip = shrinkOn;
			GetComponent<AudioSource>().Play();
			
			isPaddlePowered = false;
		}
	}

	//Mode 1 = poder normal, 2 = sliced
	
	private float calcularTargetX(int mode){
			
			// rval is 0.03 per difficulty point and feeds mode 2 only; mode 1 draws its own rval2.
			float rval = Dificulty*0.03f;
			float rval2 = 0;
			
			if(mode == 1){
				rval2 = Random.value;

				float temp, temp2;
				
				// Mode 1 without extension uses the ±0.9 half-table. A ball landing past ±0.5 is
				// aimed at that same side, pulled toward centre by temp2 =
				// 0.5*((Dificulty*Agressive - 2)/48)*random; at Dificulty 5 and Agressive 2 temp2
				// is at most 0.083. A central ball gets an offset of
				// rval2*Dificulty*0.032*Agressive; for example 0.16 plus landing 0.2 gives 0.36,
				// mirrored half the time.
				if(!ScoreController.getLightExtensionPlayer2()){
					
					if(FutureBallPosX < -0.5f){
						temp2 = 0.5f*((Dificulty*Agressive-2)/48)*Random.value;
						temp = Mathf.Clamp(-rval2*0.9f + temp2, -0.9f, 0);
					}else if(FutureBallPosX > 0.5f){
						temp2 = 0.5f*((Dificulty*Agressive-2)/48)*Random.value;
						temp = Mathf.Clamp(rval2*0.9f - temp2, 0, 0.9f);
					}else{
						temp = Mathf.Clamp(rval2*(Dificulty*0.016f*Agressive)/0.5f+FutureBallPosX, -0.9f, 0.9f);
						if(Random.value < 0.5){
							temp = temp * -1;
						}
					}
				}else{
					// With an extension the half-table is 1.54 wide. Side limits are -1.54 and
					// 0.90, and the central case adds a 0.64 shift.
					if(FutureBallPosX < -1.54f){
						temp2 = 0.5f*((Dificulty*Agressive-2)/48)*Random.value;
						temp = Mathf.Clamp(-rval2*1.54f + temp2, -1.54f, 0);
					}else if(FutureBallPosX > 0.90f){
						temp2 = 0.5f*((Dificulty*Agressive-2)/48)*Random.value;
						temp = Mathf.Clamp(rval2*1.54f - temp2, 0, 1.54f);
					}else{
						temp = Mathf.Clamp(rval2*(Dificulty*0.016f*Agressive)/0.5f+FutureBallPosX+0.64f, -1.54f, 1.54f);
						if(Random.value < 0.5){
							temp = temp * -1;
						}
					}
				}
				
				return temp;
				
			}else if(mode == 2){
			
			// rval is clamp01(0.03*Dificulty + random), so higher difficulty favours the upper
			// bands. Aggression tiers 1..5 choose a magnitude band that moves toward the edge. The
			// extension shifts the bands by 0.64. Example: Agressive 3 with rval 0.8 gives
			// 0.8..0.9. Above 5 no tier matches and the previous TargetX is reused.
			rval = Mathf.Clamp01(rval+Random.value);
			
			if(Agressive <= 1){
				if(!ScoreController.getLightExtensionPlayer2()){
					if(rval < 0.8f){
						TargetX = Random.Range(0f, 0.7f);
					}else{
						
						TargetX = Random.Range(0.65f, 0.7f);
					}
				}else{
					if(rval < 0.8f){
						TargetX = Random.Range(0.64f, 1.34f);
					}else{
						
						TargetX = Random.Range(1.29f, 1.34f);
					}
				}
			}else if(Agressive <= 2){
				
				if(!ScoreController.getLightExtensionPlayer2()){
					if(rval > 0.75f){
						TargetX = Random.Range(0.75f, 0.8f);
					}else if(rval > 0.5f){
						TargetX = Random.Range(0.7f, 0.75f);
					}else{
						TargetX = Random.Range(0, 0.7f);
					}
				}else{
					if(rval > 0.75f){
						TargetX = Random.Range(1.39f, 1.44f);
					}else if(rval > 0.5f){
						TargetX = Random.Range(1.34f, 1.39f);
					}else{
						TargetX = Random.Range(0.64f, 1.34f);
					}
				}
			}else if(Agressive <= 3){
				
				
				if(!ScoreController.getLightExtensionPlayer2()){
					if(rval > 0.75f){
						TargetX = Random.Range(0.8f, 0.9f);
					}else if(rval > 0.5f){
						TargetX = Random.Range(0.7f, 0.85f);
					}else{
						TargetX = Random.Range(0.3f, 0.8f);
					}
				}else{
					if(rval > 0.75f){
						TargetX = Random.Range(1.44f, 1.54f);
					}else if(rval > 0.5f){
						TargetX = Random.Range(1.34f, 1.49f);
					}else{
						TargetX = Random.Range(0.94f, 1.44f);
					}
				}
				
			}else if(Agressive <= 4){
				
				if(!ScoreController.getLightExtensionPlayer2()){
					if(rval < 0.5f){
						TargetX = Random.Range(0.3f, 0.85f);
					}else{
						TargetX = Random.Range(0.85f, 0.9f);
					}
				}else{
					if(rval < 0.5f){
						TargetX = Random.Range(0.94f, 1.49f);
					}else{
						TargetX = Random.Range(1.49f, 1.54f);
					}
				}
			}else if(Agressive <= 5){
				if(!ScoreController.getLightExtensionPlayer2()){
					if(rval < 0.2f){
						TargetX = Random.Range(0.4f, 0.9f);
					}else{
						TargetX = Random.Range(0.9f, 0.91f);
					}
				}else{
					if(rval < 0.2f){
						TargetX = Random.Range(1.04f, 1.54f);
					}else{
						TargetX = Random.Range(1.54f, 1.55f);
					}
				}
			}
			
			
			// The band magnitude is mirrored to either side with equal odds.
			if(Random.value < 0.5f){
				return TargetX;
			}else{
				return -1*TargetX;
			}
			
			
			}
			
			else{
				
				// Mode 3 aims past the table edge for out shots: 1.14..1.3, or 1.65..1.8 with an
				// extension, on a random side.
				if(Random.value < 0.5f){
					if(ScoreController.getLightExtensionPlayer2()){
						TargetX = Random.Range(1.65f, 1.8f);
					}else{
						TargetX = Random.Range(1.14f, 1.3f);
					}
				}else{
					if(ScoreController.getLightExtensionPlayer2()){
						TargetX = Random.Range(-1.65f, -1.8f);
					}else{
						TargetX = Random.Range(-1.14f, -1.3f);
					}
				}
				return TargetX;
			}
	}
	
	/*
	 * Mode 1 = Poder normal
	 * Mode 2 = Sliced o fast
	 */
	float calcularHitForce (int mode){
		
		float rval = 0f;
		float temp = 2f;
		
		// Mode 1 rises with Power and Dificulty only lifts the lower bound. Example: Power 2 at
		// Dificulty 5 gives 2.15..2.3, and at Dificulty 10 exactly 2.3. Power above 5 matches no
		// tier and returns the default 2.0.
		if(mode == 1){
			if(Power <= 1){
				
				temp = Random.Range(2.0f+(Dificulty*0.02f), 2.2f);
				
			}else if(Power <= 2){
				
				temp = Random.Range(2.0f+(Dificulty*0.03f), 2.3f);
				
			}else if(Power <= 3){

				temp = Random.Range(2.1f+(Dificulty*0.03f), 2.4f);
				
			}else if(Power <= 4){
				
				temp = Random.Range(2.2f+(Dificulty*0.03f), 2.5f);
				
			}else if(Power <= 5){
				
				temp = Random.Range(2.3f+(Dificulty*0.03f), 2.6f);
				
			}
			
		}else{
			
			// Mode 2 is faster. Power 2, 4 and 5 sometimes use a higher band (20%, 15% and 35% of
			// rolls). Example: Power 3 at Dificulty 5 gives 2.5..2.7.
			rval = Random.value;
			
			if(Power <= 1){
				
				temp = Random.Range(2.1f+(Dificulty*0.04f), 2.5f);
				
			}else if(Power <= 2){
				
				if(rval < 0.8f){
					temp = Random.Range(2.1f+(Dificulty*0.04f), 2.5f);
				}else{
					temp = Random.Range(2.4f+(Dificulty*0.02f), 2.6f);
				}
				
			}else if(Power <= 3){
				
				temp = Random.Range(2.3f+(Dificulty*0.04f), 2.7f);
				
			}else if(Power <= 4){
				
				if(rval < 0.85f){
					temp = Random.Range(2.3f+(Dificulty*0.04f), 2.6f);
				}else{
					temp = Random.Range(2.5f+(Dificulty*0.03f), 2.8f);
				}
				
			}else if(Power <= 5){
				
				if(rval < 0.65f){
					temp = Random.Range(2.3f+(Dificulty*0.04f), 2.6f);
				}else{
					temp = Random.Range(2.5f+(Dificulty*0.03f), 2.8f);
				}
				
			}
		}
		
		
		return temp;
	}
	
	/// <summary>
	/// Spin is only chosen from Dificulty 5; below that spinShot is cleared. Mode 1 fires when a
	/// roll beats 0.95 - 0.02*Dificulty - 0.01*OfSpin; at Dificulty 5 and OfSpin 2 that is 0.83, a
	/// 17% chance. It spins 2..3.5+OfSpin/2, negative when the aim is right of 0.6 and random in
	/// the middle. Mode 2 uses 0.85, so 27% in the same case, spins up to 6.5+OfSpin/2 and follows
	/// the aim's sign.
	/// </summary>
	void calcularSpin (int mode){
		if(Dificulty >= 5){
			
			float rval = Random.value;
			if(mode == 1){
				
				if(rval > 0.95f-(Dificulty*0.02f)-(OfSpin*0.01f)){
					
					nextSpin = Random.Range(2f, 3.5f+OfSpin/2);
					if(TargetX > 0.6f){
						nextSpin = nextSpin*-1;
					}else if(TargetX > -0.6f && Random.value < 0.5f){
						nextSpin = nextSpin*-1;
					}
					spinShot = true;
					
				}
				
			}else if(mode == 2 && rval > 0.85f-(Dificulty*0.02f)-(OfSpin*0.01f)){
				
				if(TargetX < 0f){
					nextSpin = Random.Range(2f, 6.5f+OfSpin/2)*-1;
				}else{
					nextSpin = Random.Range(2f, 6.5f+OfSpin/2);
				}
				spinShot = true;		
				
				
			}
		}else{
			spinShot = false;
		}

		// Mode 3 forces a fixed 8.75 spin with the sign opposite the aim.
		if(mode == 3){
			spinShot = true;
			if(TargetX < 0)
			{
				nextSpin = 8.75f;
			}else{
				nextSpin = -8.75f;
			}
		}
	}
	
	/// <summary>
	/// Sets Dificulty from the point gap between GetPuntosJugador and GetPuntosOponente. Only gaps
	/// of exactly -6, -4, -2, 0, 4 and 6 change it, by -3, -2, -1, 0, +1 and +2 from BaseDificulty,
	/// clamped 1..10. Every other gap, including odd ones and 2, leaves the current values.
	/// Example: base 5 at -4 gives 3.
	/// </summary>
	void ajustarDificultad(){
		int puntosRelativos = ScoreController.GetPuntosJugador() - ScoreController.GetPuntosOponente();
		switch(puntosRelativos){
			//3 waaaay behind
			case -6:
				Dificulty = Mathf.Clamp(BaseDificulty - 3, 1, 10);
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*0.6f);
			
			probContraMultiBall = Mathf.Clamp(probContraMultiBall+=0.1f, 1, 4);
			probContraExtension = Mathf.Clamp(probContraExtension+=0.1f, 1, 4);
			break;
			
			//2 waaaay behind
			case -4:
				Dificulty = Mathf.Clamp(BaseDificulty - 2, 1, 10);
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*0.7f);
			
			probContraMultiBall = Mathf.Clamp(probContraMultiBall+=0.05f, 1, 4);
			probContraExtension = Mathf.Clamp(probContraExtension+=0f, 1, 4);
			break;
			
			//1 waaaay behind	
			case -2:
				Dificulty = Mathf.Clamp(BaseDificulty - 1, 1, 10);
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*0.8f);
				probContraMultiBall = Mathf.Clamp(probContraMultiBall+=0.05f, 1, 4);
				probContraExtension = Mathf.Clamp(probContraExtension+=0.05f, 1, 4);
				
			break;
			
			case 0:
				Dificulty = BaseDificulty;
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*1);
				
				probContraMultiBall = DefMultiB/5;
				probContraExtension = defExtension;
			break;
			
			
			//1 waaaay above
			case 4:
				Dificulty = Mathf.Clamp(BaseDificulty + 1, 1, 10);
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*3.5f);
				probContraMultiBall = Mathf.Clamp(probContraMultiBall-=0.05f, 1, 4);
				probContraExtension = Mathf.Clamp(probContraExtension-=0.05f, 1, 4);
			break;
			
			//2 waaaay above
			case 6:
				Dificulty = Mathf.Clamp(BaseDificulty + 2, 1, 10);
				difficultyGadgetFactor = ((BaseDificulty/10.0f)*5f);
				probContraMultiBall = Mathf.Clamp(probContraMultiBall-=0.1f, 1, 4);
				probContraExtension = Mathf.Clamp(probContraExtension-=0.1f, 1, 4);
				
			break;
			
			default:
				
			break;
		}
	}
	
	public bool getShrink(){
		return isShrink;
	}
	
	public bool getIsPaddlePowered(){
		return isPaddlePowered;
	}
	
	/// <summary>
	/// Each read draws a fresh random value and caches it in randomNumberMB.
	/// </summary>
	public float RandomNumberMB {
		get {
			randomNumberMB = Random.value;
			return randomNumberMB;
		}
	}
	
	/// <summary>
	/// Loads the opponent for the current cup match from EncryptedPlayerPrefs and GameData. Base
	/// difficulty is the match difficulty times diffModifier, rounded and clamped 1..10. The
	/// Hashtable values are unboxed with casts, so they must be stored as int, or float for the
	/// serve times, or the cast throws.
	/// </summary>
	void CharacterStatus(){
		diffModifier = EncryptedPlayerPrefs.GetFloat("diffModifier", 1f);
		characterStatus = new Hashtable();
		currentMatchDetails = new Hashtable();
		
		string currentCup = EncryptedPlayerPrefs.GetString("currentcup");
		string currentMatchID = "currentmatch"+currentCup;

		int currentMatch = EncryptedPlayerPrefs.GetInt(currentMatchID);

		GameData.SetCurrentCup(currentCup);
		GameData.SetCurrentMatch(currentMatch);

		currentMatchDetails = GameData.ReturnCupData();
		string charName = EncryptedPlayerPrefs.GetString(currentCup + "match" + currentMatch);

		debugmostrar.mostrar("AI cargando a: "+charName);

		int baseDifficulty = (int)currentMatchDetails["dificulty"];
		debugmostrar.mostrar("diffModifier"+diffModifier);
		float difficultyAdjusted = (float)(baseDifficulty*diffModifier);
		// Mathf.RoundToInt rounds halves to even. Example: difficulty 6 with modifier 1.25 gives
		// 7.5, which becomes 8; 6.5 would become 6.
		int difficultyAdjustedInt = Mathf.RoundToInt(difficultyAdjusted);
		debugmostrar.mostrar("difficultyAdjusted"+difficultyAdjustedInt);
		
		BaseDificulty = Mathf.Clamp(difficultyAdjustedInt, 1, 10);
		debugmostrar.mostrar("////////////////////////////////////Dificultad original: "+baseDifficulty+" Dificultad base ajustada: "+BaseDificulty);
		GameData.SetCharacterName(charName);

		characterStatus = GameData.ReturnCharacterData();

		StartEndurance = (int)characterStatus["endurance"];
		StartDefSpin = (int)characterStatus["defSpin"];
		StartDefSmash = (int)characterStatus["defSmash"];
		Startagility = (int)characterStatus["agility"];

		Agressive = (int)characterStatus["aggressive"];
		OfSpin = (int)characterStatus["ofSpin"];
		Power = (int)characterStatus["power"];
		Service = (int)characterStatus["service"];
		HandServeTime = (float)characterStatus["serveHand"];
		ServeAirTime = (float)characterStatus["serveAir"];

		DefMultiB = (int)characterStatus["defMultiB"];
		defExtension = (int)characterStatus["defExtension"];

		gadgetChance = (int)characterStatus["gadgetChance"];
		bombChance = (int)characterStatus["bombChance"];
		extendChance = (int)characterStatus["extenChance"];
		multiChance = (int)characterStatus["multiChance"];
		refillChance = (int)characterStatus["refillChance"];

		DefSuperCampeones = (int)characterStatus["defSuperCampeones"];
		DefBomb = (int)characterStatus["defBomb"];


		Endurance = StartEndurance;
		DefSpin = StartDefSpin;
		DefSmash = StartDefSmash;
		agility = Startagility;

		// Per-character weakness, toughness, favourite and available lists, skill levels and
		// emote. A name matching no case leaves the lists unassigned, and HitChance reads them on
		// every shot.
		switch((string)characterStatus["name"])
		{
		case "mrtee":
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.extensions

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.spin

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.superSpin

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.power

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.power

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.superSmash

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.refill,
				TournamentPowers.multiball,
				TournamentPowers.superSpin

			};

			EnergySkillLvl = 3;
			BombSkillLvl = 1;
			MultiSkillLvl = 1;
			ExtensionSkillLvl = 1;

			emoteName = "Mad";
			break;
			
		case "feyfey":
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.superSpin,
				TournamentPowers.extensions

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.skillShot

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.bomb

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.power,
				AiSkills.lob

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.spin

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.multiball

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.refill,
				TournamentPowers.superSpin,
				TournamentPowers.superSmash

			};

			EnergySkillLvl = 2;
			BombSkillLvl = 1;
			MultiSkillLvl = 3;
			ExtensionSkillLvl = 1;

			emoteName = "Wtf";
			break;
			
		case "slay":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.multiball

			};

			defShotWeakness = new List<AiSkills>{
				

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				
			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.skillShot,
				AiSkills.spin,
				AiSkills.lob

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.special,
				AiSkills.special,
				AiSkills.skillShot

			};

			favotitePowers = new List<TournamentPowers>{
				
};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.refill,
				TournamentPowers.multiball,
				TournamentPowers.extensions,
				TournamentPowers.superSpin

			};

			currentPadAbility = PaddleAbility.teleport;

			EnergySkillLvl = 1;
			BombSkillLvl = 1;
			MultiSkillLvl = 2;
			ExtensionSkillLvl = 2;

			emoteName = "Mad";
			// The clean-hit charge is static and is raised by half for this character.
			POW_POWER_PER_HIT *= 1.5f;
			break;
			
		case "drq":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.superSmash

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.power

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.extensions,
				TournamentPowers.multiball,
				TournamentPowers.bomb

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.skillShot

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.special,
				AiSkills.gadget

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.extensions,
				TournamentPowers.bomb,
				TournamentPowers.multiball

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.refill,
				TournamentPowers.multiball,
				TournamentPowers.extensions,
				TournamentPowers.superSpin

			};

			currentPadAbility = PaddleAbility.deflection;

			EnergySkillLvl = 1;
			BombSkillLvl = 3;
			MultiSkillLvl = 2;
			ExtensionSkillLvl = 3;

			emoteName = "Mad";
			break;
			
		case "yu":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.extensions

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.power,				
				AiSkills.spin

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.multiball

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.spin

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.spin,
				AiSkills.skillShot

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.multiball

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.refill,
				TournamentPowers.superSpin,
				TournamentPowers.superSmash,
				TournamentPowers.multiball

			};

			EnergySkillLvl = 1;
			BombSkillLvl = 1;
			MultiSkillLvl = 1;
			ExtensionSkillLvl = 1;

			emoteName = "Ups";
			break;
			
		case "yoko":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.superSpin

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.skillShot,				
				AiSkills.spin

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.bomb

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.lob

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.spin,
				AiSkills.skillShot

			};

			favotitePowers = new List<TournamentPowers>{
				
			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.refill,
				TournamentPowers.multiball,
				TournamentPowers.superSpin,
				TournamentPowers.superSmash

			};

			EnergySkillLvl = 1;
			BombSkillLvl = 1;
			MultiSkillLvl = 1;
			ExtensionSkillLvl = 1;

			emoteName = "Cry";
			break;
			
		case "hal":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.superSpin

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.lob,
				AiSkills.special
			};
			
			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.extensions,
				TournamentPowers.multiball,
				TournamentPowers.bomb,
				TournamentPowers.superSmash

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.skillShot,
				AiSkills.power

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.special,
				AiSkills.gadget

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.extensions,
				TournamentPowers.bomb,
				TournamentPowers.multiball

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.refill,
				TournamentPowers.multiball,
				TournamentPowers.extensions,
				TournamentPowers.superSpin

			};

			currentPadAbility = PaddleAbility.stealth;

			EnergySkillLvl = 3;
			BombSkillLvl = 3;
			MultiSkillLvl = 3;
			ExtensionSkillLvl = 3;

			emoteName = "Mad";
			break;
			
		case "ken":
			
			//WEAKNESSES
			defPowerWeakness = new List<TournamentPowers>{
				TournamentPowers.extensions

			};

			defShotWeakness = new List<AiSkills>{
				AiSkills.lob

			};

			//TOUGTHNESS
			defPowerToughtness = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.superSpin

			};

			defShotToughtness = new List<AiSkills>{
				AiSkills.power

			};

			//FAVORITES
			favoriteShots = new List<AiSkills>{
				AiSkills.gadget

			};

			favotitePowers = new List<TournamentPowers>{
				TournamentPowers.bomb,
				TournamentPowers.extensions,
				TournamentPowers.multiball

			};

			availablePowers = new List<TournamentPowers>{
				TournamentPowers.superSmash,
				TournamentPowers.refill,
				TournamentPowers.superSpin

			};

			EnergySkillLvl = 2;
			BombSkillLvl = 1;
			MultiSkillLvl = 1;
			ExtensionSkillLvl = 1;

			emoteName = "Wtf";
			break;
		}//end switch charname


		// Without gadget madness the stash comes from character data. Start later overwrites it by
		// base difficulty.
		if(EncryptedPlayerPrefs.GetInt("Gmadness", 0) == 0)
		{
			maxGadgetAmmount = (int)characterStatus["gadgetAmmount"];
			gadgetAmmount = maxGadgetAmmount;
			GadgetMadness = false;
		}

		// Bases 1..4 soften the character. Example: at base 2, Agressive 3 becomes 1.5 and Service
		// 4 becomes 1.6. Base 5 keeps Agressive unchanged and higher bases are untouched.
		switch(BaseDificulty)
		{
		case 1:
			Agressive = Agressive/2.5f;
			Service = Service/5f;
			defExtension = Mathf.Clamp(defExtension-0.05f, 1,4);
			break;
		case 2:
			Agressive = Agressive/2f;
			Service = Service/2.5f;
			defExtension = Mathf.Clamp(defExtension-0.04f, 1,4);
			break;
		case 3:
			Agressive = Agressive/1.5f;
			Service = Service/1.5f;
			defExtension = Mathf.Clamp(defExtension-0.03f, 1,4);
			break;
		case 4:
			Agressive = Agressive/1.2f;
			defExtension = Mathf.Clamp(defExtension-0.02f, 1,4);
			break;
		case 5:
			Agressive = Agressive/1.0f;
			break;
		}
	}//end CharacterStatus

	public float getHandServTime(){
		return HandServeTime;
	}
	public float getAirServTime(){
		return ServeAirTime;
	}
	public bool GonnaHit {
		get{
			return gonnaHit;
		}
		set{
			gonnaHit = value;
		}
	}

	/// <summary>
	/// Re-reads the opponent's state and applies the 99-item madness stash if set.
	/// </summary>
	public void setGMadnessMode()
	{
		playerState1 = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
		if(playerState1.isGadgedMadness)
		{
			gadgetAmmount = 99;
			maxGadgetAmmount=gadgetAmmount;
			GadgetMadness = true;
		}
	}

	/// <summary>
	/// Shows the emote armed when HitChance misses a weakness shot, then clears the flag so it
	/// plays once.
	/// </summary>
	void playEmoteWindow(){

		if(playEmote){
			emoticon.SetActive(true); 
			emoticon.SendMessage("Activate", emoteName); 
			playEmote = false; 
		}

	}


	/// <summary>
	/// Disables the blast child if present, then re-enables the whole BombFX tree so the blast
	/// restarts.
	/// </summary>
	private void BombEffect(){
		if(GameObject.Find("BombFX/BombBlast")){
			GameObject.Find("BombFX/BombBlast").gameObject.SetActiveRecursively(false);
		}
		GameObject.Find("BombFX").gameObject.SetActiveRecursively(true);
		
	}
	
	/// <summary>
	/// Each of these instantiates a prefab loaded from Resources by path; a missing resource makes
	/// Instantiate throw.
	/// </summary>
	void UltraSmashHitSound(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/UltraSmashHitClip", typeof(GameObject)));
	}
	void UltraSmashReceiveSound(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/UltraSmashReceiveClip", typeof(GameObject)));
	}
	void UltraSmashPitchSound(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/UltraSmashPitchClip", typeof(GameObject)));
	}
	void UltraSmashWinSound(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/UltraSmashWinClip", typeof(GameObject)));
	}
	void UltraSmashLoseSound(){
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/UltraSmashLoseClip", typeof(GameObject)));
	}
	
}
