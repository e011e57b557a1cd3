/*
 * Relays ball events between the two peers of an online match through a Unity NetworkView. Public
 * methods send an RPC to the other peer, and the matching [RPC] methods on that peer apply the
 * event to the ball, its child, the players and the scoring script. Positions that cross the wire
 * are mirrored by negating x and z, so each peer sees its own player on the same side. HitBall and
 * setSpinControl mirror before sending, while BallHit and StopSuperSpinRPC mirror on receipt.
 * Start must run before any RPC arrives, because every handler uses the references it looks up.
 */
using UnityEngine;

public class NetBall : MonoBehaviour {
	/// <summary>
	/// Set by the peer's SetFocus RPC, together with remotePathACK.
	/// </summary>
	public bool willBeFocus = false;
	public bool ballWasHit;
	/// <summary>
	/// Raised by StopSuperSpinRPC when the opponent stopped the ball with a super spin; nothing in
	/// this class clears it.
	/// </summary>
	public bool stopHitWithSuperSpin = false;
	public bool wasANet = false;
	/// <summary>
	/// Set true by the Obstruction RPC and never cleared in this class.
	/// </summary>
	public bool wasObstr = false;
	
	public float forceZ;
	//The value is 0 for normal, 1 for chop, 2 for lob, 3 for special and 4 for Super Tablero obstruction shots.
	//The value is 5 for a bomb shot, 6 for SpinControl, 7 for ShockShot and 8 for targetshot.
	public int shotTypeRecieved;
	
	/// <summary>
	/// Acknowledgement flag that only SetFocus raises, when the peer's focus message arrives.
	/// </summary>
	public bool remotePathACK;
	public Vector3[] path;	
	private Estados estado;
	private PuntosScript puntosScript;
	private BallMovWithWaypoint pelota;
	private BallChild pelotaHija;
	private GameObject Player1;
	private GameObject Player2;
	
	/// <summary>
	/// Game time elapsed from timeHitBall to the moment HitBall runs; it is only logged.
	/// </summary>
	public double delay;
	
	public double timeHitBall;
	
	public float timeRecieved;
	
	/// <summary>
	/// Chooses the hit protocol in HitBall, and nothing here changes it from true. With true,
	/// BallInfoHit is sent with a pre-mirrored impact point and the peer replays the shot. With
	/// false, BallHit is sent with the raw impact point.
	/// </summary>
	bool usingLocalCalculation = true;
	
	/// <summary>
	/// Time.time at which the last BallHit or BallInfoHit arrived.
	/// </summary>
	public double timeRPC;
	
	
	/// <summary>
	/// Receives reports of the opponent's gadget and energy use from several handlers below.
	/// </summary>
	NetworkGrading netGrading;
	
	// Use this for initialization
	void Start () {		
		path = new Vector3[2];
		// Every lookup is by scene name, so GameState, Ball, Ball/Hija, Player1 and Player2 must
		// exist when Start runs. A missing object leaves a null that fails when the first RPC uses
		// it.
		estado = GameObject.Find("GameState").GetComponent<Estados>();
		puntosScript = GameObject.Find("GameState").GetComponent<PuntosScript>();
		pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
		pelotaHija = GameObject.Find("Ball/Hija").GetComponent<BallChild>();
		Player1 = GameObject.Find("Player1");
		Player2 = GameObject.Find("Player2");
		netGrading = GameObject.Find("GameState").GetComponent<NetworkGrading>();
	}
	
	public void HitBall(float newForceZ, int type, bool withNetPass, PaddleAbility ability)
	{
		delay = Time.time - timeHitBall;
		debugmostrar.mostrar("Delay to send RPC: " + delay);
		forceZ = newForceZ;
		// The local player's focus is sent along so the peer can store it as remoteFocus on its
		// Player2.
		float focus = Player1.GetComponent<PlayerState>().getFocus();
		if (!usingLocalCalculation)
		{
			int realBallInt = 0;
			// Only the bomb shot (type 5) asks the clone script which ball is real. Any other type
			// sends 0, which matches none of the receiver's realBall checks.
			if (type == 5)
			{
				realBallInt = pelota.myClone.GetComponent<BallCloneScript>().realBallInt();
			}
			GetComponent<NetworkView>().RPC("BallHit", RPCMode.Others, forceZ, pelota.posAtImpact,focus, realBallInt,type);
		}
		else
		{
			int realBallInt = 0;
			if (type == 5)
			{
				realBallInt = pelota.myClone.GetComponent<BallCloneScript>().realBallInt();
			}
			// Mirrors the ball's current position, not posAtImpact, which is only logged. For
			// example, (1, 0.5, -3) is sent as (-1, 0.5, 3), so BallInfoHit can place the ball
			// without converting it.
			Vector3 playerImpactPos = new Vector3(pelota.transform.position.x* -1, pelota.transform.position.y, pelota.transform.position.z* -1);
			debugmostrar.mostrar("ONLINE: Realiza un tiro tipo:" + type + " Pos:" +pelota.posAtImpact + " con fuerza: " + newForceZ);
			// The ability is sent as an int and cast back to PaddleAbility in BallInfoHit.
			GetComponent<NetworkView>().RPC("BallInfoHit", RPCMode.Others,forceZ,playerImpactPos,focus,realBallInt,type,withNetPass,(int)ability);
		}
	}
	
	/// <summary>
	/// Negates the direction force, the spin and the x/z of the start point so the peer receives
	/// them in its own frame. The log shows the negated forceX but the original SpinValue.
	/// </summary>
	public void setSpinControl(int type, float forceX, float SpinValue, Vector3 initialPos)
	{
		//Mirror shot
		forceX *= -1;
		float SpinInvertido = SpinValue * -1;
		initialPos = new Vector3(initialPos.x*-1, initialPos.y,initialPos.z*-1);
		debugmostrar.mostrar("ONLINE: Se envio info direccion tipo:" + type + " fuerzaX:" + forceX + " con Spin: " + SpinValue+ " en la pos: " + initialPos);
		GetComponent<NetworkView>().RPC("RemoteSpinControl", RPCMode.Others, type, forceX, SpinInvertido, initialPos);
	}
	
	[RPC] void SetFocus(bool focus)
	{
		debugmostrar.mostrar("Recibimos llamado para focus");
		willBeFocus = focus;
		remotePathACK = true;			
	}
	
	public void SetRemoteFocus(bool isFocus)
	{
		debugmostrar.mostrar("Envio el focus: " + isFocus);
		GetComponent<NetworkView>().RPC("SetFocus", RPCMode.Others, isFocus);
	}
	
	public void SpinMarkerActive(float val)
	{
		GetComponent<NetworkView>().RPC("SpinMarkerActiveRPC", RPCMode.Others, val);
	}
	
	public void HitNet()
	{
		debugmostrar.mostrar("sending RPC because I hit the net. turno is:" + estado.turno + "Estado is:" + estado.Estado);
		// Paired with wasNet on the peer, which plays the net sound and awards a net point.
		GetComponent<NetworkView>().RPC("wasNet",RPCMode.Others);	
	}
	
	public void hitIllegalBounce()
	{
		GetComponent<NetworkView>().RPC("IllegalBounceRPC",RPCMode.Others);	
	}
	
	public void hitOut()
	{
		GetComponent<NetworkView>().RPC("OutRPC",RPCMode.Others);	
	}
	
	public void noHit()
	{
		debugmostrar.mostrar("Enviando RPC de normal point");
		GetComponent<NetworkView>().RPC("NoHitRPC",RPCMode.Others);	
	}
	
	public void HitObstruction()
	{
		GetComponent<NetworkView>().RPC("Obstruction",RPCMode.Others);
	}
	
	public void SuperCampeonesResults(bool win)
	{
		debugmostrar.mostrar("ENVIANDO RESULTADOS DE SUPER CAMPEONES: " + win);
		GetComponent<NetworkView>().RPC("SuperCampeonesResultsRPC",RPCMode.Others, win);			
	}
	
	/// <summary>
	/// Receiving side of SuperCampeonesResults. It always clears the super-campeones hitting flags
	/// on the ball and the remote player. A loss always calls lostSuperCampeones, whatever the last
	/// shot type was.
	/// </summary>
	[RPC] public void SuperCampeonesResultsRPC(bool win)
	{
		debugmostrar.mostrar("RESULTADOS DE SUPER CAMPEONES RECIBIDO REMOTAMENTE: " + win);
		pelota.hittingSuperCampeones = false;	
		Player2.GetComponent<RemotePlayer>().hittingsupercampeones = false;
		debugmostrar.mostrar("EL TIPO DE TIRO DE DEVOLUCION SI GANASTE ES :" + shotTypeRecieved);
		if(shotTypeRecieved != 7 && shotTypeRecieved != 9)
		{
			if (win)
			{
				Player2.transform.FindChild("Rostizados").gameObject.SetActiveRecursively(true);
			}
			pelotaHija.setSuperCampeones(false);
			pelota.activateShockwave();	
			pelota.superPowerUIPlayer1 = false;
            pelota.superPowerUIPlayer2 = false;
		}
		if (!win)
		{
			pelota.lostSuperCampeones();	
		}
	}
	
	[RPC] void SpinMarkerActiveRPC(float valor)
	{
		pelota.SpinMarker.activarMarker(valor);	
	}
	
	/// <summary>
	/// Switches the ball's physics mode to 3 and zeroes the z of the last bounce point before
	/// puntosScript awards the net point.
	/// </summary>
	[RPC] void wasNet()
	{			
		debugmostrar.mostrar("RPC recieved because opponent net was hit. turno is:" + estado.turno + "Estado is:" + estado.Estado);
		pelota.setMyPhysics(3);
        pelotaHija.playNetSound();
        pelota.lastBouncePoint.z = 0;
		puntosScript.netPoint();
	}
	
	[RPC] void IllegalBounceRPC()
	{
		// Finds Hija by name instead of using pelotaHija. It marks the table as hit before the
		// illegal-bounce point is scored, and only afterwards flags the ball as out.
		GameObject.Find("Hija").GetComponent<BallChild>().IsTableHit = true;    
		debugmostrar.mostrar("RPC recieved because opponent made an illegal bounce. turno is:" + estado.turno + "Estado is:" + estado.Estado);
		puntosScript.ilegalBouncePoint();
		debugmostrar.mostrar("PLAYER 2 HIT POS " + Player2.GetComponent<RemotePlayer>().player2HitPos);
		pelota.isOut = true;
	}
	
	[RPC] void OutRPC()
	{	
		puntosScript.outPoint();
	}
	
	[RPC] void NoHitRPC()
	{
		debugmostrar.mostrar("Recibi RPC de normal point");
		puntosScript.normalPoint();
	}
	
	[RPC] void Obstruction()
	{
		debugmostrar.mostrar("RPC recieved because opponent made an obstruction. turno is:" + estado.turno + "Estado is:" + estado.Estado);
		// Only raises the flag; this handler scores nothing itself.
		wasObstr = true;
	}
	
	[RPC]void SuperButtonClickedRPC()
	{
		debugmostrar.mostrar("SUPERBUTTON ACTIVADO REMOTAMENTE. Deberia detenerse remotamente.");
		pelota.activateSuperPowerPlayer2();
	}
	
	public void SuperButtonClicked()
	{
		GetComponent<NetworkView>().RPC("SuperButtonClickedRPC",RPCMode.Others);			
	}
	
	public void StopSuperSpin(Vector3 ballPos)
	{
		debugmostrar.mostrar("Enviare un RPC para que mi contrincante detenga la pelota en la pos: " + ballPos );
		GetComponent<NetworkView>().RPC("StopSuperSpinRPC",RPCMode.Others, ballPos);			
	}
	
	[RPC]void StopSuperSpinRPC(Vector3 ballPos)
	{
		debugmostrar.mostrar("Recibi un RPC de que debo detener la pelota por el SUPER SPIN");
		stopHitWithSuperSpin = true;
		// The sender's stop position is mirrored into local coordinates, e.g. (2, 1, -4) becomes
		// (-2, 1, 4).
		pelota.transform.position = new Vector3(-ballPos.x,ballPos.y,-ballPos.z);	
	}
	
	public void ActivateBomb()
	{
		GetComponent<NetworkView>().RPC("ActivateBombRPC",RPCMode.Others);
	}
	
	[RPC]void ActivateBombRPC()
	{
		pelota.activateBomb(2);
	}
	
	public void DetonateBomb(float zpos, int commander)
	{
		GetComponent<NetworkView>().RPC("DetonateBombRPC",RPCMode.Others, zpos);
	}
	
	[RPC] void DetonateBombRPC(float detonPosZ)
	{
		// Order: the bomb state goes off, the gadget use is reported, the blast is shown, then
		// both the local and the remote player react to the detonation at detonPosZ.
		pelota.deactivateBomb(2);
		netGrading.reportGadgetUseByOpponent();
		BombEffect();		
		
		Player1.GetComponent<MouseMovement>().detonateBall(detonPosZ, 2);		
		Player2.GetComponent<RemotePlayer>().detonateBall(detonPosZ);
	}
	
	public void ActivateExtensions()
	{
		GetComponent<NetworkView>().RPC("ActivateExtensionsRPC",RPCMode.Others);    
	}
	
	[RPC] void ActivateExtensionsRPC()
	{    
		puntosScript.activateLightExtension2();	
		netGrading.reportGadgetUseByOpponent();
	}
	
	public void Refill()
	{
		GetComponent<NetworkView>().RPC("RefillRPC",RPCMode.Others);   
	}
	
	/// <summary>
	/// Shows the refill effect on the opponent's side (RefillFXP2) and counts it as gadget use; the
	/// FX/RefillFXP2 object must be present for Find to return it.
	/// </summary>
	[RPC] void RefillRPC()
	{
		//Remotely rifill your own bar
		GameObject newEffect = GameObject.Find("FX/RefillFXP2");
		newEffect.SetActiveRecursively(true);
		newEffect.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
        newEffect.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();
		netGrading.reportGadgetUseByOpponent();
	}
	
	
	/// <summary>
	/// Receiver for HitBall's non-local path, so the position arrives unmirrored and is flipped
	/// here. Unlike BallInfoHit, it generates no shot and does not change the turn; it stores the
	/// hit data, sets the ball moving and raises ballWasHit.
	/// </summary>
	[RPC] void BallHit(float newForceZ, Vector3 hitPos, float remoteFocus, int realBall, int type)
	{
		//Set Correct ball from the person who recieves it
		if (type == 5)
		{
			// realBall 1 makes the second ball real, 2 the first and 3 the center. Any other value
			// changes nothing, but needToReset is still cleared.
			if (realBall == 1)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setSecondReal();
			}
			else if (realBall == 2)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setFirstReal();			
			}
			else if (realBall == 3)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setCenterReal();			
			}
			pelota.myClone.GetComponent<BallCloneScript>().needToReset = false;
		}
		
		forceZ = newForceZ;
		shotTypeRecieved = type;		
		timeRPC = Time.time;
		pelota.isTableTouch=false;	
		pelota.isMoving = true;
		debugmostrar.mostrar("REMOTE ballhit - Type: " + shotTypeRecieved);
		Vector3 invertedPos = new Vector3 (hitPos.x*-1,hitPos.y,hitPos.z*-1);
		Player2.GetComponent<RemotePlayer>().player2HitPos = invertedPos;
		Player2.GetComponent<PlayerState>().remoteFocus = remoteFocus;
		ballWasHit = true;		
	}
	
	/// <summary>
	/// Receiver for HitBall's default path. The sender already mirrored hitPos, so it is used as is
	/// for the ball, its clones and player2HitPos. Steps: reset the disconnect timer, count the
	/// rally, end multi-ball, move the balls, possibly block a super-campeones, pick the real bomb
	/// ball, replay the shot by type, then apply the paddle ability and store the hit data.
	/// </summary>
	[RPC] public void BallInfoHit(float newForceZ, Vector3 hitPos, float remoteFocus, int realBall, int type, bool withNetPass,int ability)
	{
		debugmostrar.mostrar("ONLINE: LLego un disparo tipo: " + type + " fuerza: " + newForceZ + " pos: " + hitPos +"y el estado es:"+ estado.Estado);
		pelotaHija.ResetDisconnectTimer();
		PaddleAbility paddleAbility = (PaddleAbility)ability;
		puntosScript.UpdateLightExtensionRallies();
		
		// Any received hit ends multi-ball if the local player's ball child has it active.
		if(Player1.GetComponent<MouseMovement>().pelotaHija.getMultiBall())
		{
			pelota.deactivateMultiBall();
		}
		
		//Actualiza posiciones de pelotas de los audiencias
		pelota.transform.position = hitPos;
		// GetComponent yields null when myClone lacks the script, and then the clones are left
		// where they are.
		if (pelota.myClone.GetComponent<BallCloneScript>() != null)
		{
			pelota.myClone.GetComponent<BallCloneScript>().ballClone.transform.position = hitPos;
			pelota.myClone.GetComponent<BallCloneScript>().clone2.transform.position = hitPos;
		}
		
		//RECIEVED BLOKED SUPER CAMPEONES!
		if(pelotaHija.getSuperCampeones() && estado.turno == 2)
		{   			
			if (pelota.transform.position.z < 0 && type != 8) //Para que solo detenga el caso en el que el swipe recibido no fue de taget shot
			{
				pelota.recieveSuperCampeones();
				debugmostrar.mostrar("RECIBI SUPER CAMPEONES! WOHOOOOO");
				pelota.deactivateSuperCampeones();
				// Types 7 and 9 keep isSuperCampeones set, and every other blocked type clears it
				// before the remote hitting sequence starts with 1.
				if (type != 7 && type != 9)
				{
					pelota.isSuperCampeones = false;
				}
				pelota.starthittingSuperCampeonesRemoto(1);				
			}			
		}
		
		//Set Correct ball from the person who recieves it
		if (type == 5)
		{
			if (realBall == 1)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setSecondReal();
			}
			else if (realBall == 2)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setFirstReal();			
			}
			else if (realBall == 3)
			{
				pelota.myClone.GetComponent<BallCloneScript>().setCenterReal();			
			}
			
			pelota.myClone.GetComponent<BallCloneScript>().needToReset = false;
		}
		
		//Send it to the correct type of shot
		switch (type)
		{
		// Each shot case replays the swing locally with side 1 and zero x force, then passes the
		// turn. Case 0 only raises ballWasHit. Case 33 fires with zero force and keeps the turn.
		// Unknown types do nothing here but are still stored below.
		case 1:
			//If the enemy is using its net pass
			if (withNetPass)
			{
				pelota.setNextShotNetPass(true);
			}		
			pelota.generarDisparo(1,newForceZ,0);
			estado.cambiarTurno();
			ballWasHit = true;			
			break;
		case 2:		
			pelota.generarLob(1,newForceZ,0);
			estado.cambiarTurno();
			ballWasHit = true;			
			break;
		case 7: //Espeat Shoot
			pelota.generarSpecialShoot(1,newForceZ, 0, 7);
			estado.cambiarTurno();
			ballWasHit = true;			
			// Type 7 reports a full unit of opponent energy and type 3 half of one.
			netGrading.reportEnergyUseByOpponent(1f);
			break;
		case 3: //Espeat Shoot
			pelota.generarSpecialShoot(1,newForceZ, 0, 3);
			estado.cambiarTurno();
			ballWasHit = true;			
			netGrading.reportEnergyUseByOpponent(0.5f);
			break;
		case 5: //Bomb
			pelota.generarSpecialShoot(1,newForceZ, 0, 5);
			estado.cambiarTurno();
			ballWasHit = true;			
			netGrading.reportGadgetUseByOpponent();
			break;
		case 0:
			debugmostrar.mostrar("RECIBI PELOTA DE TIPO 0 ESTO ES SOLO PARA SUPER CAMPEONES????????????????????????");
			ballWasHit = true;			
			break;
		case 8: //Target Shot
			pelota.generarTargetShot(1,newForceZ, 0, 1);
			estado.cambiarTurno();
			ballWasHit = true;			
			break;
		case 9: //Super Campeones
			pelota.deactivateSuperCampeonesUI();
			pelota.generarSpecialShoot(1,newForceZ, 0, 9);
			estado.cambiarTurno();
			ballWasHit = true;			
			break;
		case 33: //Pull Shot
			pelota.generarDisparo(1, 0, 0);
			ballWasHit = true;
			break;
		default:
			break;
		}
		
		// Only stealth, deflection and teleport have a ball-side effect; other abilities are
		// ignored.
		if(paddleAbility == PaddleAbility.stealth || paddleAbility == PaddleAbility.deflection || paddleAbility == PaddleAbility.teleport)
		{
			pelota.activatePadAbility(paddleAbility);
		}
		
		// These fields are written after the switch, so during the generar* calls they still hold
		// the previous hit's values.
		forceZ = newForceZ;
		shotTypeRecieved = type;		
		timeRPC = Time.time;
		pelota.isTableTouch=false;
		
		
		
		
		/////////////////////////////////Focus
		
		Player2.GetComponent<RemotePlayer>().player2HitPos = hitPos;
		Player2.GetComponent<PlayerState>().remoteFocus = remoteFocus;
	}
	
	
	[RPC] public void RemoteSpinControl (int type, float forceX, float SpinX, Vector3 initialPos)
	{	debugmostrar.mostrar("ONLINE: Recibio info de direccion y spin Tipo: " + type + " fuerzaX: " + forceX + " Spin: " + SpinX);
		pelotaHija.ResetDisconnectTimer();
		// The values from setSpinControl arrive already mirrored and go straight to the ball.
		pelota.generarRemoteSideSpin(type, forceX, SpinX, initialPos);
	}
	
	/// <summary>
	/// Turns BombBlast off when it is found, then activates the whole BombFX tree, which turns
	/// BombBlast on again because SetActiveRecursively reaches children.
	/// </summary>
	private void BombEffect()
	{
		//Hace el efecto de la explosion
		if(GameObject.Find("BombFX/BombBlast"))
		{
			GameObject.Find("BombFX/BombBlast").gameObject.SetActiveRecursively(false);
		}
		GameObject.Find("BombFX").gameObject.SetActiveRecursively(true);	
	}

}
