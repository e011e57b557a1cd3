/*
 * Runs a cycle of on-screen target markers. A named tween on this object waits a random delay,
 * then one of up to three variants (energy, gadget, coin) is picked and placed at a random point
 * between two range anchors, and its center shrinks over the marker's duration. The variant lives
 * in the shared Marker, MarkerTime, MarkerCenter, SoundHit and MarkerDuration fields, so
 * SelectMarker must run before MarkerActive and before any hit or exit handling. A hit grants
 * energy, arms the power button or awards coins. Expiry or a forced off counts a miss. Either path
 * sets NextMarker again, outside tutorial mode, so Update schedules the next marker.
 */
using System;
using UnityEngine;

public class MarkerPower : MonoBehaviour
{
	GameObject Marker;          //Marker que se muestra enfrente de la pantalla cuando la bola entra en tiempo bala.
	GameObject MarkerTime;      //Circunferencia del marcador, lo recorre en el lapso de tiempo bala.
	GameObject MarkerCenter;    //Marker azul en el centro del marcador, que se muestra hasta que la bola pasa sobre el.
	/// <summary>
	/// Energy variant and its parts, looked up by child path in Start; Marker points to this
	/// variant until SelectMarker first runs.
	/// </summary>
	GameObject MarkerEx;
	GameObject MarkerExTime;
	GameObject MarkerExCenter;
	GameObject MarkerExArrow;
	GameObject MarkerExAro1;
	GameObject MarkerExAro2;
    GameObject MarkerExGlow;
    GameObject MarkerExStar;
	GameObject MarkerGx;                //Marcador de activacion del Gadget
	GameObject MarkerGxTime;
	GameObject MarkerGxCenter;
	GameObject MarkerGadget;
	GameObject MarkerTimeGadget;
	GameObject MarkerCenterGadget;
	GameObject MarkerGadgetLight;
	/// <summary>
	/// Looked up only in tournament games; in other modes the coin fields stay null.
	/// </summary>
	GameObject MarkerCoin;				//Marcador de monedas
	GameObject MarkerTimeCoin;
	GameObject MarkerCenterCoin;
	GameObject MarkerCoinAnimation;
	GameObject MarkerObject;
	BallMovWithWaypoint ballMovement;
	PuntosScript Puntos;
	Estados gstate;
	BonusUI Bonus;
	
	public EnergyFill energyFill;
	
	AudioClip SoundEntra;			//Sonidos de entrada y salida del marcador en pantalla.
	public AudioClip SoundEntraNormal;
	public AudioClip SoundSale;
	public AudioClip SoundHit;		//Sonido que se activa cuando la bola pasa sobre el marcador.
	public AudioClip SoundHit2x;		//Sonido que se activa cuando la bola pasa sobre el marcador.
	public AudioClip SoundHit8x;
	public AudioClip SoundMana;		//Sonido que se activa cuando la bola pasa sobre el marcador.

	public GameObject Ball;
	public bool isPlayer2;
	
	float posX;
	float posZ;
	
	float markerSelection;
	
	GameObject TopLefttRange;
	GameObject BottomRightRange;
	
	/// <summary>
	/// When true, the next Update with state 3 starts the delay tween and clears this flag, so only
	/// one delay runs at a time.
	/// </summary>
	bool NextMarker = true;
	
	PlayerState playerState;
	
	GameType currentgame;
	
	float qm=0;						//Probabilidad de QuickMarker, en decimal (0 a 1).
	float nextMarkerTime;			//Tiempo despues tras el cual aparece el marker.
	float timeRangeMin = 3f;		//Tiempo minimo al que aparecera el siguiente Marker.
	float timeRangeMax = 6f;		//Tiempo maximo al que aparecera el siguiente Marker.
	/// <summary>
	/// A roll at or below this value gives the short qmTime delay instead of a 3 to 6 second one.
	/// </summary>
	float qmChance = .1f;
	float qmTime= 0.3f;
		
	/// <summary>
	/// Set by a hit; it keeps MarkerOut and CallNextMarker from treating a hit marker as missed.
	/// </summary>
	bool wasHit = false;
	/// <summary>
	/// Guards MarkerHit so one marker can be hit only once, and tells MarkerOff whether to count a
	/// miss.
	/// </summary>
	bool markerIsActive = false;
	
	float MarkerDuration = 4;		//Duracion en pantalla de los markers.
	
	GameObject powerbutton;
	Vector3 scaleReset = new Vector3(0, 0, 0);
	
	/// <summary>
	/// While true, FixedUpdate slows the coin animation step by step from aniSpeed toward zero.
	/// </summary>
	bool slowmo;
	float aniSpeed;
	
	/// <summary>
	/// Makes PauseTime and ResumeTime run once per change instead of every frame.
	/// </summary>
	bool wasPaused;
	bool wasResumed;
	
	public bool unlockTutGadgets;
	
	/// <summary>
	/// Cumulative thresholds on one 0 to 1 roll: at or below gadgetChance gives a gadget, else at
	/// or below energyChance gives energy, and anything above gives a coin (tournament only).
	/// </summary>
	float energyChance;
	float gadgetChance;

	GameCenterConnection gamecenterconnection;
	GooglePlayAchievments gpAchievements;
	bool Uploadedeagleeyed;
	
	
	/// <summary>
	/// Both counters count gadget markers only.
	/// </summary>
	public int targetMarkersHitted = 0;
	public int targetMarkersCreated = 0;
	
	/// <summary>
	/// Running total for the eagleeyed achievement, loaded from and saved to EncryptedPlayerPrefs.
	/// </summary>
	int eagleeyed=0;
	
	bool  markerGettingOut;
	// Use this for initialization
	void Start ()
	{
        // Runs first so gpAchievements and the stored eagleeyed count are ready; it needs a
        // "GooglePlay" object in the scene.
        CheckAchievementCompletion();
		gstate = GameObject.Find("GameState").GetComponent<Estados>();
		currentgame = GameObject.Find("GameState").GetComponent<GameState>().GetCurrentGame();
		Bonus = GameObject.Find("GameState").GetComponent<BonusUI>();
		ballMovement = Ball.gameObject.GetComponent<BallMovWithWaypoint>();
		Puntos = GameObject.Find("GameState").GetComponent<PuntosScript>();
		
		//Markers Objetivo
		MarkerEx= transform.FindChild("Marker").gameObject;
		MarkerExTime = transform.FindChild("Marker/Marker_Time").gameObject;
		MarkerExCenter = transform.FindChild("Marker/Marker_centro").gameObject;
		MarkerExArrow = transform.FindChild("Marker/Arrow").gameObject;
		MarkerExAro1 = transform.FindChild("Marker/EnergyMarker/Aro1").gameObject;
		MarkerExAro2 = transform.FindChild("Marker/EnergyMarker/Aro2").gameObject;
		MarkerExGlow = transform.FindChild("Marker/EnergyMarker/Energia/HeadGlow").gameObject;
		MarkerExStar = transform.FindChild("Marker/EnergyMarker/Energia/HeadStar").gameObject;
		MarkerDuration = 4;	
		
		//Markers Poder
		MarkerGadget = transform.FindChild("MarkerPower").gameObject;
		MarkerTimeGadget = transform.FindChild("MarkerPower/Marker_Time").gameObject;
		MarkerCenterGadget = transform.FindChild("MarkerPower/Marker_centro").gameObject;
		MarkerGadgetLight = transform.FindChild("MarkerPower/MarkerPowerLight").gameObject;
		
		// Coin markers can only be chosen in tournament games, so only that mode looks them up.
		if(currentgame == GameType.tournament)
		{
			//Markers Monedas
			MarkerCoin = transform.FindChild("MarkerCoin").gameObject;
			MarkerTimeCoin = transform.FindChild("MarkerCoin/Marker_Time").gameObject;
			MarkerCenterCoin = transform.FindChild("MarkerCoin/Marker_centro").gameObject;
			MarkerCoinAnimation = transform.FindChild("MarkerCoin/coin").gameObject;
		}
		
		TopLefttRange = transform.FindChild("TopLeft_Range").gameObject;
		BottomRightRange = transform.FindChild("BottomRight_Range").gameObject;
		
		// Split games use the second player's UI root for player 2; every other case uses the
		// first root.
		if(currentgame != GameType.split)
		{
			powerbutton = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/PowerButton");
		}
		if((currentgame == GameType.split)&&(isPlayer2))
		{
			powerbutton = GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/PowerButton");
		}
		if((currentgame == GameType.split)&&(!isPlayer2))
		{
			powerbutton = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/PowerButton");
		}
		scaleReset = new Vector3(0,0,0);
		
		if(!isPlayer2)
		{
			playerState = (PlayerState)GameObject.Find("Player1").GetComponent("PlayerState");
		}
		else if(isPlayer2)
		{
			playerState = (PlayerState)GameObject.Find("Player2").GetComponent("PlayerState");
		}
		
		
		// Starts on the energy variant, so SoundHit is replaced by SoundMana before any hit.
		MarkerObject = this.gameObject;
		Marker = MarkerEx;
		MarkerTime = MarkerExTime;
		MarkerCenter = MarkerExCenter;
		SoundHit = SoundMana;
		
		SoundEntra = SoundEntraNormal;
		// Must come after currentgame and isPlayer2 are known, because the thresholds depend on
		// both.
		setMarkerChances();
	}
	
	void OnDisable()
	{
        // Saves the eagleeyed count whenever the component is disabled, so progress survives
        // between sessions.
        EncryptedPlayerPrefs.SetInt("eagleeyed", eagleeyed);
		Disable();
	}
	
	
	void OnEnable()
	{
		// Resets the cycle so the first Update after enabling schedules a new marker; stopping
		// tweens with children included drops any pending timer or marker animation.
		wasHit = false;
		markerIsActive =false;
		NextMarker = true;
		MarkerDuration = 4;	
		timeRangeMin = 3f;
		timeRangeMax = 6f;
		nextMarkerTime = 3;
		iTween.Stop (this.gameObject, true);
	}

	void Disable()
	{
		iTween.Stop(this.gameObject,true);
		NextMarker = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Revision del QuickMarker
		if(NextMarker && gstate.Estado == 3)
		{
			// With qm fixed at 0 the tutorial always takes the short-delay branch, unless the
			// current marker is a gadget.
			if(currentgame == GameType.tutorial)
			{
				qm = 0;
			}
			else
			{
				qm = UnityEngine.Random.Range(0f,1f);
			}
			if(qm <= qmChance)
			{
				// After a gadget or coin marker the quick delay is skipped; for example, qm 0.05
				// after a coin still waits 3 to 6 seconds.
				if((Marker != MarkerGadget) && (Marker != MarkerCoin))
				{
					debugmostrar.mostrar(qm);
					// The MoveTo serves as a timer named NxtTimer; its completion calls MarkerIn,
					// and MarkerOff stops it by that name.
					iTween.MoveTo(this.gameObject,iTween.Hash("name","NxtTimer", "x",0, "y",0,"z",0, "time",qmTime,"oncomplete","MarkerIn","oncompletetarget",this.gameObject));
					NextMarker = false;
				}
				else
				{
					nextMarkerTime = UnityEngine.Random.Range(timeRangeMin, timeRangeMax);
					iTween.MoveTo(this.gameObject,iTween.Hash("name","NxtTimer","x",0, "y",0,"z",0, "time",nextMarkerTime,"oncomplete","MarkerIn","oncompletetarget",this.gameObject));
					NextMarker = false;
				}
			}
			else
			{
				nextMarkerTime = UnityEngine.Random.Range(timeRangeMin, timeRangeMax);
				iTween.MoveTo(this.gameObject,iTween.Hash("name","NxtTimer","x",0, "y",0,"z",0, "time",nextMarkerTime,"oncomplete","MarkerIn","oncompletetarget",this.gameObject));
				NextMarker = false;
			}
		}
		
		// Pone en Pausa el animation de las monedas.
		if (!wasPaused && (ballMovement.getBulletTime() == true) || gstate.Estado != 3 && !wasPaused)
		{
			PauseTime();
		}
		
		// Regresa al tiempo normal el animation de las monedas.
		if(wasPaused && (ballMovement.getBulletTime() == false) && gstate.Estado == 3)
		{
			ResumeTime();
		}

		
		
	}
	
	void FixedUpdate()
	{
		if(slowmo)
		{
			// Starting from 0.45, aniSpeed drops 0.0015 per physics step and reaches below 0.01
			// after 294 steps; from then on the speed is held at 0.
			if(aniSpeed >= .01f)
			{
				aniSpeed-= .0015f;
				foreach (AnimationState ani in MarkerCoinAnimation.GetComponent<Animation>())
				{
					ani.speed = aniSpeed;
				}
			}
			else
			{
				foreach (AnimationState ani in MarkerCoinAnimation.GetComponent<Animation>())
				{
					ani.speed = 0f;
				}
			}
		}
	}
	
	void PauseTime()
	{
		// Pauses the duration ring, this object's timer tweens and the center shrink, including
		// its children.
		iTween.Pause(MarkerTime, "MoveTo");
		iTween.Pause(this.gameObject, "MoveTo");
		iTween.Pause(MarkerCenter, true);
		
		// The coin animation is not frozen; it slows through FixedUpdate.
		if(Marker == MarkerCoin)
		{
			slowmo = true;
			aniSpeed =.45f;
		}
		
		wasPaused = true;
	}
	
	void ResumeTime()
	{
		iTween.Resume(MarkerTime, "MoveTo");
		iTween.Resume(this.gameObject, "MoveTo");
		iTween.Resume(MarkerCenter, true);
		
		if(Marker == MarkerCoin)
		{
			slowmo = false;
			foreach (AnimationState ani in MarkerCoinAnimation.GetComponent<Animation>())
			{
				ani.speed =1;
				aniSpeed = 1;
			}
		}
		wasPaused = false;
	}
	
	void setMarkerChances()
	{
		// Tournament examples: coin ability gives 20% gadget, 40% energy, 40% coin; gadget ability
		// gives 30/40/30; any other ability gives 20/50/30.
		if(currentgame == GameType.tournament)
		{
			switch(GameObject.Find("GameState").GetComponent<GameState>().P1PaddleAbility)
			{
			case PaddleAbility.coinChance:
				gadgetChance = .2f;
				energyChance = .6f;
				break;
			case PaddleAbility.gadgetChance:
				gadgetChance = .3f;
				energyChance = .7f;
				break;
			default:
				gadgetChance = .2f;
				energyChance = .7f;
				break;
			}
		}
		else if(currentgame == GameType.onlinematch)
		{
			// Outside tournaments SelectMarker uses only gadgetChance, so here the gadget rate is
			// 55% with the gadget ability and 45% without.
			if(GameObject.Find("GameState").GetComponent<GameState>().P1PaddleAbility == PaddleAbility.gadgetChance)
			{
				gadgetChance = .55f;
				energyChance = .45f;
			}
			else
			{
				gadgetChance = .45f;
				energyChance = .55f;
			}
		}
		else if(currentgame == GameType.split)
		{
			// Split play uses the same values as tournaments, but only gadgetChance matters, so
			// the gadget rate is 20% or 30%.
			if(!isPlayer2)
			{
				switch(GameObject.Find("GameState").GetComponent<GameState>().P1PaddleAbility)
				{
				case PaddleAbility.coinChance:
					gadgetChance = .2f;
					energyChance = .6f;
					break;
				case PaddleAbility.gadgetChance:
					gadgetChance = .3f;
					energyChance = .7f;
					break;
				default:
					gadgetChance = .2f;
					energyChance = .7f;
					break;
				}
			}
			else
			{
				switch(GameObject.Find("GameState").GetComponent<GameState>().P2PaddleAbility)
				{
				case PaddleAbility.coinChance:
					gadgetChance = .2f;
					energyChance = .6f;
					break;
				case PaddleAbility.gadgetChance:
					gadgetChance = .3f;
					energyChance = .7f;
					break;
				default:
					gadgetChance = .2f;
					energyChance = .7f;
					break;
				}
			}
		}
	}
	
	void MarkerIn()
	{
		// Selection has to come first, since MarkerActive animates whichever variant the shared
		// fields now hold.
		SelectMarker();
		MarkerActive();
	}
	
	void SelectMarker()
	{
		markerSelection = UnityEngine.Random.Range(0f,1f);
		
		if(currentgame == GameType.tournament)
		{
			// A gadget is offered only while the power button is inactive; otherwise a low roll
			// falls through to energy, so 0.1 with energyChance 0.7 gives energy.
			if((markerSelection <= gadgetChance) && (powerbutton.GetComponent<PowerIsActive>().powerActive == false))
			{
				Marker = MarkerGadget;
				MarkerTime = MarkerTimeGadget;
				MarkerCenter = MarkerCenterGadget;
				SoundHit = SoundHit2x;
				SoundEntra = SoundEntraNormal;
				MarkerDuration = 4;	
			}
			else if(markerSelection <= energyChance)
			{
				Marker = MarkerEx;
				MarkerTime = MarkerExTime;
				MarkerCenter = MarkerExCenter;
				SoundHit = SoundMana;
				SoundEntra = SoundEntraNormal;
				MarkerDuration = 4;	
			}
			else 
			{
				Marker = MarkerCoin;
				MarkerTime = MarkerTimeCoin;
				MarkerCenter = MarkerCenterCoin;
				SoundHit = SoundHit8x;
				SoundEntra = SoundEntraNormal;
				// A shorter duration: the center shrinks over 2.7 seconds instead of 3.3.
				MarkerDuration = 3.4f;
				
				//Resetear el animation del Gadget Coin
				MarkerCoinAnimation.GetComponent<Animation>().Rewind();
			}
		}
		else if(currentgame == GameType.tutorial)
		{
			// The roll never exceeds 1, so this passes whenever gadgets are unlocked and the power
			// is inactive; if not, the previous variant's fields stay as they are.
			if((markerSelection <= 1) && (powerbutton.GetComponent<PowerIsActive>().powerActive == false) && unlockTutGadgets)
			{
				Marker = MarkerGadget;
				MarkerTime = MarkerTimeGadget;
				MarkerCenter = MarkerCenterGadget;
				SoundHit = SoundHit2x;
				SoundEntra = SoundEntraNormal;
				// 999 keeps the tutorial gadget on screen until it is hit.
				MarkerDuration = 999;	
			}
		}
		else if((markerSelection <= gadgetChance) && (powerbutton.GetComponent<PowerIsActive>().powerActive == false))
		{
			Marker = MarkerGadget;
			MarkerTime = MarkerTimeGadget;
			MarkerCenter = MarkerCenterGadget;
			SoundHit = SoundHit2x;
			SoundEntra = SoundEntraNormal;
			MarkerDuration = 4;	
		}
		else
		{
			Marker = MarkerEx;
			MarkerTime = MarkerExTime;
			MarkerCenter = MarkerExCenter;
			SoundHit = SoundMana;
			SoundEntra = SoundEntraNormal;
			MarkerDuration = 4;	
		}
		
	}
	
	void MarkerActive()
	{
		markerIsActive = true;
		wasHit = false;
		markerGettingOut = false;
		
		// Picks a random point on x and z between the two anchor objects' local positions.
		posX = UnityEngine.Random.Range(BottomRightRange.transform.localPosition.x, TopLefttRange.transform.localPosition.x);
		posZ = UnityEngine.Random.Range(BottomRightRange.transform.localPosition.z, TopLefttRange.transform.localPosition.z);
		
		//Mueve el marcador a un lugar aleatorio dentro del rango.
		iTween.MoveTo(Marker,new Vector3(posX, 0.95f, posZ),0);
		
		iTweenEvent.GetEvent(Marker, "AlphaReset").Play();
		// Snaps the marker to zero scale so its MarkerActive event starts from nothing.
		iTween.ScaleTo(Marker,iTween.Hash("x",0, "y",0,"z",0, "time",0));
		Marker.GetComponent<Collider>().enabled = true;
		iTweenEvent.GetEvent(Marker, "MarkerActive").Play();
		Marker.GetComponent<AudioSource>().clip = SoundEntra;
		Marker.GetComponent<AudioSource>().Play();
		
		//Aniimaciones del tiempo en el marcador
		MarkerTime.transform.localPosition = new Vector3 (0,0,0);
		iTweenEvent.GetEvent(MarkerTime, "RotateLoop").Play();
		iTweenEvent.GetEvent(MarkerTime, "TimeUp").Play();
		// With the default duration of 4, the ring moves for 3.3 seconds after a 1 second delay,
		// in step with the center shrink.
		iTween.MoveTo(MarkerTime, iTween.Hash("z", 0, "time", MarkerDuration - .7f, "islocal",true,"delay",1f,"easetype","easeInQuad"));
		
		//Animacion del marcador azul en el centro
		iTween.ScaleTo(MarkerCenter,iTween.Hash("x",.4358563f, "y",.4358563f,"z",.4358563f, "time",.2,"easetype","spring"));
		MarkerCenter.GetComponent<Collider>().enabled = true;
		iTweenEvent.GetEvent(MarkerCenter, "SubeCentro").Play();
		// This named MkrTimer is the marker's lifetime: when the center reaches zero, MarkerOut
		// runs on this object unless a hit or MarkerOff stops it first.
		iTween.ScaleTo(MarkerCenter,iTween.Hash("name","MkrTimer", "x",0, "y",0,"z",0, "time",MarkerDuration - .7f,"delay",1f, "easetype","easeInQuad","oncomplete","MarkerOut","oncompletetarget",MarkerObject));
		
		if(Marker == MarkerEx)
		{
			iTween.ScaleTo(MarkerExArrow,iTween.Hash("x",.6, "y",.6,"z",.6, "time",.01f));
            TweenColor.Begin(MarkerExGlow,.5f,new Color(1,.5f,0,.5f));
            TweenColor.Begin(MarkerExStar, .5f, new Color(.8f, 1f, 0, .15f));
			iTweenEvent.GetEvent(MarkerExArrow, "Entra").Play();
			iTweenEvent.GetEvent(MarkerExArrow, "ScaleLate").Play();
			iTweenEvent.GetEvent(MarkerExArrow, "RotateLoop").Play();
			iTweenEvent.GetEvent(MarkerExAro1, "RotateLoop").Play();
			iTweenEvent.GetEvent(MarkerExAro2, "RotateLoop").Play();
		}
		else if(Marker == MarkerGadget)
		{
			// Counted at creation so it can be compared with targetMarkersHitted.
			targetMarkersCreated = targetMarkersCreated +1;
			iTweenEvent.GetEvent(MarkerGadgetLight, "Entra").Play();
		}
		else if(Marker == MarkerCoin)
		{
			MarkerCoinAnimation.GetComponent<Animation>().Play("active");
		}
	}
	
	void MarkerHit()
	{
		//Activar Gadget o Coins
		
		if(markerIsActive == true)
		{	
			Puntos.registrarMarker(true);
			wasHit = true;
			markerIsActive = false;
			// Stopping the center tweens cancels MkrTimer, so MarkerOut never runs for a marker
			// that was hit.
			iTween.Stop(MarkerCenter);
			iTweenEvent.GetEvent(Marker, "HitScale").Play();
			iTweenEvent.GetEvent(Marker, "HitFade").Play();
			Marker.GetComponent<AudioSource>().clip = SoundHit;
			Marker.GetComponent<AudioSource>().Play();
			
			if(Marker == MarkerEx)
			{
				energyFill.isMarkerHit = true;
				// Each energy hit adds 0.35 to the player's energy.
				playerState.sumarEnergy(.35f);
                TweenColor.Begin(MarkerExGlow, .9f, new Color(1, .5f, 0,0));
                TweenColor.Begin(MarkerExStar, .9f, new Color(.8f, 1f, 0, 0));
			}
			else if (Marker == MarkerGadget)
			{
				targetMarkersHitted = targetMarkersHitted +1;
				iTweenEvent.GetEvent(MarkerGadgetLight, "HitScale").Play();
				
				powerbutton.SetActiveRecursively(true);
                powerbutton.transform.FindChild("Anchor/Button").GetComponent<GadgetButton>().InitFromMarker();
				
				if((currentgame == GameType.tutorial))
				{
					GameObject.Find("GameState").GetComponent<TutorialUI>().ActivatedMarker();
				}
			}
			else if (Marker.name == MarkerCoin.name)
			{
				MarkerCoinAnimation.GetComponent<Animation>().CrossFade("Hit", 0.2f);
				playerState.AddCoins();
				// Without a PuntosSurvival component the coin bonus goes to BonusUI; with one, it
				// goes to the survival super paddle bonus.
				if(GameObject.Find("GameState").GetComponent<PuntosSurvival>() == null)
				{
					Bonus.bonusCoin();
				}
				else
				{
					GameObject.Find("GameState").GetComponent<PuntosSurvival>().bonusSuperPaddle();
				}
			}
			
			nextMarkerTime = 3f;
			// In tutorial mode nothing schedules the next marker here, so a new one appears only
			// after something else sets NextMarker.
			if(currentgame != GameType.tutorial)
			{
				NextMarker = true;
			}
		}
	}
	
	public void MarkerOut()
	{
		// Reached when MkrTimer completes; a marker that was hit keeps playing its hit animation
		// instead.
		if(wasHit == false)
		{
			iTweenEvent.GetEvent(Marker, "MarkerOut").Play();
			if(Marker == MarkerEx)
			{
				iTweenEvent.GetEvent(MarkerExArrow, "Sale").Play();
			}
			// A ScaleTo with no target serves as a 0.3 second delay before CallNextMarker rearms
			// the cycle.
			iTween.ScaleTo (this.gameObject,iTween.Hash("time",.3f,"oncomplete","CallNextMarker","oncompletetarget",this.gameObject));
			markerGettingOut = true;
			
			SoundOut();
			MarkerMiss();
		}
	}
	
	public void MarkerOff()
	{
		// Forced removal: a miss is counted only when a marker was still live, and the named
		// timers are stopped so neither MarkerOut nor MarkerIn fires afterwards.
		iTweenEvent.GetEvent(Marker, "MarkerOut").Play();
		if(Marker == MarkerEx)
		{
			iTweenEvent.GetEvent(MarkerExArrow, "Sale").Play();
		}
		if(markerIsActive == true)
		{
			SoundOut();
			MarkerMiss();
			markerGettingOut = true;
		}
		// Unlike MarkerOut, the callback here rearms the cycle whether or not the marker was hit.
		iTween.ScaleTo (this.gameObject,iTween.Hash("time",.3f,"oncomplete","CallOnMarker","oncompletetarget",this.gameObject));
		iTween.StopByName(MarkerCenter, "MkrTimer");
		iTween.StopByName(this.gameObject, "NxtTimer");
		iTween.StopByName(Marker, "MarkerActive");
		
	}
	
	void SoundOut()
	{
		Marker.GetComponent<AudioSource>().clip = SoundSale;
		Marker.GetComponent<AudioSource>().Play();
	}
	
	public void registrarHit()
	{
		MarkerHit();
	}
	
	public void registrarBulleye()
	{
		// Survival games give no bulls-eye bonus.
		if(currentgame != GameType.survival)
		{
			if(!isPlayer2)
			{
				Bonus.bonusBullsEye();
				
				// Achievement! - Eagle Eyed
				if(currentgame == GameType.tournament)
				{
					// Each tournament bulls-eye by player 1 adds one, and it is reported while the
					// count is at most 50 and the achievement was not already complete.
					eagleeyed++;
					if(eagleeyed<=50 && !Uploadedeagleeyed)
					{
						ReportAchievementAndroid("eagleeyed");
					}
				}
				
			}
			else
			{
				Bonus.bonusBullsEyeP2();
			}
		}
	}
	
	void CallNextMarker()
	{
		// Checks wasHit again, because a hit during the 0.3 second exit delay has already rearmed
		// the cycle.
		if(wasHit == false)
		{
			markerIsActive = false;
			if(currentgame != GameType.tutorial)
			{
				NextMarker = true;
			}
		}
	}
	
	void CallOnMarker()
	{
		markerIsActive = false;
		
		if(currentgame != GameType.tutorial)
		{
			NextMarker = true;
		}
	}
	
	public void MarkerMiss ()
	{
		Puntos.registrarMarker(false);
	}
	
	/// <summary>
	/// Hides the marker instantly, with no sound and no miss counted, then allows the next one
	/// outside tutorial mode.
	/// </summary>
	public void MarkerDisable()
	{
		Marker.transform.localScale = new Vector3(0,0,0);
		markerIsActive = false;
		if(currentgame != GameType.tutorial)
		{
			NextMarker = true;
		}
	}
	public bool WasHit
	{
		get{ return wasHit;}
		set{wasHit=value;}
	}
	
	void ReportAchievementAndroid(string achievementName)
	{
		// Unity's object-to-bool check skips reporting when the component is missing or destroyed.
		if (gpAchievements){
			gpAchievements.ReportAchievement(achievementName);
		}
	}
	
	void CheckAchievementCompletion()
	{
		// Reads whether eagleeyed is already complete so registrarBulleye can stop reporting it.
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		
		Uploadedeagleeyed = gpAchievements.CheckAchievementCompletionProgress("eagleeyed");
		eagleeyed = EncryptedPlayerPrefs.GetInt("eagleeyed");
		
	}
}
