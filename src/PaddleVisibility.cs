/*
 * Drives the look of a paddle that is a child of a player object. Each frame, Update either pins
 * the paddle to its parent while a power is active or runs OnScreenTouch. OnScreenTouch reads
 * mouse, touch or position input by platform and game type, then plays named iTweenEvent pairs to
 * switch between a resting and an active look. The hide, standby and stateChanged flags carry that
 * state between frames. Public methods grow or shrink the parent's BoxCollider for powers and
 * super smashes, and pause or resume the tweens. Start must run first, because it resolves the
 * parent, the trail, the game state and the default collider size.
 */
using UnityEngine;
using System.Collections;										// Required for the IEnumerable sections

public class PaddleVisibility : MonoBehaviour
{
	/// <summary>
	/// These are compared with Application.platform. On any other platform, OnScreenTouch does
	/// nothing and PaddlePowerDeactivated only re-enables the collider.
	/// </summary>
	private RuntimePlatform windowsEditor;
	private RuntimePlatform windowsPlayer; 
	private RuntimePlatform android;
	private RuntimePlatform ios;
	private RuntimePlatform osxPlayer;
	private RuntimePlatform osxEditor;
	/// <summary>
	/// The trail's object receives StartEmitter and StopEmitter messages, and the trail coroutines
	/// toggle its Renderer. ChangePaddleTrail can replace it.
	/// </summary>
	private Component paddleTrail;
	/// <summary>
	/// While true, Update skips all input handling and keeps the paddle at the parent's position.
	/// </summary>
	public bool isPaddlePowered;
	private bool isPowerActivated;
	/// <summary>
	/// Delay in seconds that both trail coroutines wait before switching the renderer.
	/// </summary>
	public float trailTime; 
	private float powerTime;
	/// <summary>
	/// standby selects the rotation tween in Update, and stateChanged makes each switch run only
	/// once. Because both start true, the first resting frame starts the flip loop.
	/// </summary>
	private bool standby = true;
	private bool stateChanged = true;
	public bool isPlayer2;
	/// <summary>
	/// Set by paddlePowerGrow for player 2 and cleared by paddlePowerShrink.
	/// </summary>
	public bool isPaddlePowerPlayer2;
	public bool isSuperSmashRdy;
	
	/// <summary>
	/// Read once in Start from the saved "currentgame" int. It selects the split, online match,
	/// tutorial or default branches throughout this class.
	/// </summary>
	private GameType currentgame;
	
	/* FADE */
	private bool hide = true;
	private bool show = true;
	
	MouseMovement mousemovement;
	
	bool pollosactivados;
	
	/// <summary>
	/// Set by Pause and cleared by Resume. While it is set, a desktop press in non-split mode still
	/// marks the paddle active but skips the grow and fade tweens and the trail start.
	/// </summary>
	bool isPaused;
		
	void Start()
	{
		// MouseMovement, the trail sibling and the collider all come from the parent object.
		mousemovement = transform.parent.GetComponent<MouseMovement>();
		windowsEditor = RuntimePlatform.WindowsEditor;
		windowsPlayer = RuntimePlatform.WindowsPlayer;
		android = RuntimePlatform.Android;
		ios = RuntimePlatform.IPhonePlayer;
		osxPlayer = RuntimePlatform.OSXPlayer;
		osxEditor = RuntimePlatform.OSXEditor;
		// Starts the floating tween right away, before any input is read.
		iTweenEvent.GetEvent(gameObject, "floatpaddle").Play();
		// The parent needs a child named PaddleTrail that has a TrailRenderer.
		paddleTrail = transform.parent.FindChild("PaddleTrail").GetComponent<TrailRenderer>(); 
		// The Estado value on this component gates several return-to-rest transitions. The values
		// tested are 1, 2 and 3.
		control = GameObject.Find("GameState").GetComponent<Estados>();
		currentgame = (GameType)EncryptedPlayerPrefs.GetInt ("currentgame");
		
		isPowerActivated = false;
		
		player = transform.parent.gameObject;
		
		powerTime = 10f;		

		// player is assigned just above, and it must be set before this call, which reads its
		// BoxCollider to record the default z size.
		PaddleBoxInitialValues();
	}
	
	/// <summary>
	/// Its BigPaddleEffect grows and shrinks the visible power effect. paddlePowerGrow activates it
	/// recursively.
	/// </summary>
	public GameObject paddleEffect;
	GameObject player;
	private Estados control;
	void Update()
	{
		if (isPaddlePowered == false)
		{
			OnScreenTouch();
			
		} else {
			// Clearing standby makes the rotation block below stop the flip and turn the paddle to
			// -90 on z, once.
			standby = false;
			gameObject.transform.position = transform.parent.position;
		}
		
		if (standby)
		{
			if (stateChanged)
			{
				// Named "flip" so the other branch can stop it. It loops a RotateBy of 2 on z over
				// 2 s, after a 5 s delay.
				iTween.RotateBy(gameObject, iTween.Hash("name", "flip", "z", 2f, "time", 2, "delay", 5f, "easetype", "easeOutQuint", "looptype", "loop"));
				stateChanged = false;
			}
			
		} else {
			if (stateChanged == false)
			{
			iTween.StopByName(gameObject, "flip");
			// Fixed rotation held while the paddle is active or powered.
			iTween.RotateTo(gameObject, iTween.Hash("z", -90f, "time", 2, "easetype", "easeOutQuint"));
			stateChanged = true;
			}				
		}
		
		// Deactivates the parent's Rostizados child when the paddle crosses its threshold. In
		// split mode that is z <= 0 for player 1 and z >= 0 for player 2. Otherwise only player 2
		// is checked, at z > -0.5.
		if (currentgame == GameType.split)
		{
			if (isPlayer2==false)
			{
				// Rostizados must exist under the parent, because Transform.FindChild returns null
				// when no child matches.
				if (transform.position.z <= 0 && ((Component)player.transform.FindChild("Rostizados")).gameObject.active)
				{
					debugmostrar.mostrar("Los pollos del player 1 han sido desvanecidos por raqueta invasora");
					((Component)player.transform.FindChild("Rostizados")).gameObject.SetActiveRecursively(false);
				}
			}
			if (isPlayer2==true)
			{
				if (transform.position.z >= 0 && ((Component)player.transform.FindChild("Rostizados")).gameObject.active)
				{
					debugmostrar.mostrar("Los pollos del player 2 han sido desvanecidos por raqueta invasora");
					((Component)player.transform.FindChild("Rostizados")).gameObject.SetActiveRecursively(false);
				}
			}
		} else {
			if (isPlayer2==true)
			{
				if (transform.position.z > -0.5f && ((Component)player.transform.FindChild("Rostizados")).gameObject.active)
				{
					debugmostrar.mostrar("Los pollos han sido desvanecidos por raqueta invasora");
					((Component)player.transform.FindChild("Rostizados")).gameObject.SetActiveRecursively(false);
				}
			}
		}
	}
		
	
	// Getters & Setters
	public bool IsPaddlePowered
	{
		get {return isPaddlePowered;}
		set {isPaddlePowered = value;}
	}
	public float PowerTime
	{
		get {return powerTime;}
		set {powerTime = value;}
	}
	
	void OnScreenTouch()
	{		
		//EDITOR O PLAYER - WINDOWS / OSX
		if(Application.platform == windowsEditor || Application.platform == osxEditor ||Application.platform == windowsPlayer ||Application.platform == osxPlayer)
		{
			// In non-split desktop play, player 1 follows the left mouse button and player 2
			// follows its own z position.
			if (currentgame!=GameType.split)
			{
				if (isPlayer2 == false)
				{
					// hide true is the resting look: minscale, fadein, trail stopped. hide false
					// is the active look: maxscale, fadeout, trail started. While
					// hittingsupercampeones is true, the paddle is forced to rest before any
					// button check.
					if (mousemovement.hittingsupercampeones == true && hide == false) {
						debugmostrar.mostrar ("RAQUETA VISIBLE");
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						standby = true;
						hide = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
					else if (Input.GetMouseButtonDown(0) && hide == true && !mousemovement.hittingsupercampeones)
					{
						if (isPaused == false)
						{
							iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
							iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
							SendMessageToTrailEmitter("StartEmitter");
						}
						
						// Snaps to the parent even while paused, so the paddle sits on the player
						// in the frame it becomes active.
						gameObject.transform.position = transform.parent.position;
						
						standby = false;
						hide = false;
					}
					else if (Input.GetMouseButtonUp(0) && hide == false && control.Estado != 3)
					{
						// GetMouseButtonUp is true only on the release frame, and Estado 3 blocks
						// this return to rest. Unlike the other rest paths here, this one also
						// replays floatpaddle.
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						iTweenEvent.GetEvent(gameObject, "floatpaddle").Play();
						standby = true;
						hide = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
					// Control de casos en los que no hay el pulsado del raton
					if (Input.GetMouseButton(0) == false)
					{
						// Puts the paddle at rest on any frame where the button is up and the
						// paddle is active, limited to Estado 1 or 2. It does not play the float
						// tween.
						if (control.Estado == 1 || control.Estado == 2)
						{
							if (hide == false)
							{
								iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
								iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
								standby = true;
								hide = true;
								SendMessageToTrailEmitter("StopEmitter");
							}
						}
					}
					
				} else {
					// Example: z -0.4 makes the paddle active and z -0.6 rests it. The hide test
					// makes each transition play only once.
					if (transform.position.z > -0.5f && hide == true)
					{
						iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
						hide = false;
						SendMessageToTrailEmitter("StartEmitter");
					} else if (transform.position.z <= -0.5f && hide == false)
					{
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						hide = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
				}	
			} else if (currentgame==GameType.split)
			{
				// Split desktop play applies the player 1 rules to both players, without the
				// isPaused check on press.
				if (mousemovement.hittingsupercampeones == true && hide == false) {
					iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
					iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
					standby = true;
					hide = true;
					SendMessageToTrailEmitter("StopEmitter");
				}
				else if (Input.GetMouseButtonDown(0) && hide == true && !mousemovement.hittingsupercampeones)
				{
					iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
					iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
					gameObject.transform.position = transform.parent.position;
					
					standby = false;
					hide = false;
					SendMessageToTrailEmitter("StartEmitter");
				}
				else if (Input.GetMouseButtonUp(0) && hide == false && control.Estado != 3)
				{
					iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
					iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
					iTweenEvent.GetEvent(gameObject, "floatpaddle").Play();
					standby = true;
					hide = true;
					SendMessageToTrailEmitter("StopEmitter");
				}
				// Control de casos en los que no hay el pulsado del raton
				if (Input.GetMouseButton(0) == false)
				{
					if (control.Estado == 1 || control.Estado == 2)
					{
						if (hide == false)
						{
							iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
							iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
							standby = true;
							hide = true;
							SendMessageToTrailEmitter("StopEmitter");
						}
					}
				}
			}
		}
		
		//ANDROID - IOS
		else if(Application.platform == android ||Application.platform == ios)
		{
			if (currentgame!=GameType.split)
			{
				if (isPlayer2 == false)
				{
					// On mobile, player 1 depends only on whether any touch is present, not on
					// where it is.
					if (Input.touchCount > 0 && hide == true)
					{
						iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
						
						standby = false;
						hide = false;
						SendMessageToTrailEmitter("StartEmitter");
					}
					else if (Input.touchCount == 0 && hide == false && control.Estado != 3)
					{
						// When all touches are released outside Estado 3, the paddle rests and its
						// local position is zeroed, which puts it back on the parent.
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						transform.localPosition = new Vector3(0f, 0f, 0f);
						iTweenEvent.GetEvent(gameObject, "floatpaddle").Play();
						standby = true;
						hide = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
					
					if (Input.touchCount == 0)
					{
						if (control.Estado == 1 || control.Estado == 2)
						{
							if (hide == false)
							{
								iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
								iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
								gameObject.transform.position = transform.parent.position;
								
								standby = true;
								hide = true;
								SendMessageToTrailEmitter("StopEmitter");
							}
						}
					}
				} else if (currentgame == GameType.onlinematch) {
					if (transform.position.z > -0.5f && hide == true)
					{
						iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
						hide = false;
						SendMessageToTrailEmitter("StartEmitter");
					} else if (transform.position.z <= -0.5f && hide == false)
					{
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						hide = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
				}
				
				
			} else if (currentgame==GameType.split)
			{
				// Split play on mobile keys off mousemovement.pf1. Any value other than 9 shows a
				// hidden paddle. At 9, each player is shown by position: player 2 above z -0.5,
				// player 1 below z 0.5. Otherwise the paddle rests, except in Estado 3.
				if (mousemovement.pf1 != 9 && hide == true) {
					iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
					iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
					standby = false;
					hide = false;
					SendMessageToTrailEmitter("StartEmitter");
				}
				else if (mousemovement.pf1 == 9)
				{
					if( (((isPlayer2 == true) && transform.position.z > -0.5) || ((isPlayer2 == false) && transform.position.z < 0.5 && hide == true)) )
					{
						iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
						hide = false;
						SendMessageToTrailEmitter("StartEmitter");
					}
					else if (control.Estado != 3 && hide == false)
					{
						iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
						iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
						gameObject.transform.position = transform.parent.position;
						hide = true;
						iTweenEvent.GetEvent(gameObject, "floatpaddle").Play();
						standby = true;
						SendMessageToTrailEmitter("StopEmitter");
					}
				}
				
				// Forces rest when pf1 is 9 and Estado matches the player: 1 for player 1, or 2
				// for player 2 when its paddle is active.
				if ((isPlayer2==false && mousemovement.pf1 == 9 && control.Estado == 1) ||(isPlayer2==true && mousemovement.pf1 == 9 && control.Estado == 2 && hide == false))
				{
					iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
					iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
					standby = true;
					hide = true;
					SendMessageToTrailEmitter("StopEmitter");
				}
			}
		}
	}

	/// <summary>
	/// Waits trailTime seconds, then shows the trail renderer unless the saved UI_Off int is
	/// nonzero. A missing key counts as 0.
	/// </summary>
	IEnumerator activateTrail()
	{
		yield return new WaitForSeconds(trailTime);
		if (EncryptedPlayerPrefs.GetInt("UI_Off", 0) == 0) {
			paddleTrail.GetComponent<Renderer>().enabled = true;
		}
	}
	
	/// <summary>
	/// Waits trailTime seconds, then hides the trail renderer with no other condition.
	/// </summary>
	IEnumerator deactivateTrail()
	{
		yield return new WaitForSeconds(trailTime);
		paddleTrail.GetComponent<Renderer>().enabled = false;
	}
	
	/// <summary>
	/// Enables the parent collider, stretches its BoxCollider to z 1.5, and starts the effect and
	/// the poweredpaddle tween. fadepaddle plays except for player 2 outside split mode. This
	/// method does not set isPaddlePowered.
	/// </summary>
	public void paddlePowerGrow()
	{
		player.GetComponent<Collider>().enabled = true;
		BoxCollider playerCollider = player.GetComponent<Collider>() as BoxCollider;
		
		isPowerActivated = true;
		paddleEffect.SetActiveRecursively (true);
		paddleEffect.GetComponent<BigPaddleEffect>().BigPaddleGrow();
		playerCollider.size = new Vector3 (playerCollider.size.x, playerCollider.size.y, 1.5f);
		
		iTweenEvent.GetEvent(gameObject, "poweredpaddle").Play();
		if (!isPlayer2 || currentgame == GameType.split)
		{
			iTweenEvent.GetEvent(gameObject, "fadepaddle").Play();
		}
		
		if (isPlayer2) { isPaddlePowerPlayer2 = true; }
	}
	
	/// <summary>
	/// Enlarges the same collider to z 1.5 and marks it, so superSmashColliderOff knows to restore
	/// it.
	/// </summary>
	public void superSmashColliderOn()
	{
		player.GetComponent<Collider>().enabled = true;
		BoxCollider playerCollider = player.GetComponent<Collider>() as BoxCollider;
		
		playerCollider = player.GetComponent<Collider>() as BoxCollider;
		playerCollider.size = new Vector3 (playerCollider.size.x, playerCollider.size.y, 1.5f);
		isSuperSmashRdy = true;
	}
	
	public void superSmashColliderOff()
	{
		// While a paddle power is active, the size is left alone, since that power sets the same
		// 1.5 z. The ready flag is cleared in every case.
		if (!IsPaddlePowered)
		{
			if (isSuperSmashRdy) {
				player.GetComponent<Collider>().enabled = true;
				BoxCollider playerCollider = player.GetComponent<Collider>() as BoxCollider;
				
				debugmostrar.mostrar ("Restoring from supersmash collider increase");
				// Restores the z recorded in Start, then disables the collider.
				playerCollider.size = new Vector3 (playerCollider.size.x, playerCollider.size.y, paddleDefaultBoxSizeZ);
				player.GetComponent<Collider>().enabled = false;
			}
		}
		isSuperSmashRdy = false;
	}
	
	/// <summary>
	/// Shrinks the effect and clears the player 2 marker, then runs the full deactivation, which
	/// calls BigPaddleShrinnk a second time.
	/// </summary>
	public void paddlePowerShrink()
	{
		paddleEffect.GetComponent<BigPaddleEffect>().BigPaddleShrinnk();
		if (isPaddlePowerPlayer2) { isPaddlePowerPlayer2 = false; }
		PaddlePowerDeactivated();
	}
	
	/// <summary>
	/// Always re-enables the collider. On desktop and mobile it also plays minscale, clears both
	/// power flags, restores the default z and sets hide false. In Estado 3 it replays the active
	/// tweens.
	/// </summary>
	public void PaddlePowerDeactivated()
	{
		player.GetComponent<Collider>().enabled = true;
		BoxCollider playerCollider = player.GetComponent<Collider>() as BoxCollider;
		
		if(Application.platform == windowsEditor ||Application.platform == osxEditor ||Application.platform == windowsPlayer ||Application.platform == osxPlayer)
		{
			iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
			isPaddlePowered = false;
			isPowerActivated = false;
			paddleEffect.GetComponent<BigPaddleEffect>().BigPaddleShrinnk();
			playerCollider.size = new Vector3 (playerCollider.size.x, playerCollider.size.y, paddleDefaultBoxSizeZ);
			
			
			if  (control.Estado == 3) {
				iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
				iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
			}
			
			hide = false;
			
		} else if (Application.platform == android || Application.platform == ios)
		{
			iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
			isPaddlePowered = false;
			isPowerActivated = false;
			paddleEffect.GetComponent<BigPaddleEffect>().BigPaddleShrinnk();
			player.GetComponent<Collider>().enabled = true;
			playerCollider.size = new Vector3 (playerCollider.size.x, playerCollider.size.y, paddleDefaultBoxSizeZ);
			
			
			hide = false;
			
			if (control.Estado == 3) {
				iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
				iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
			}
		}
	}
	
	/// <summary>
	/// Acts only while powered. Outside online matches it also resets the player's rallyBigPaddle
	/// to 0.
	/// </summary>
	public void EndPaddlePower ()
	{
		if (IsPaddlePowered) {
			paddlePowerShrink();
			IsPaddlePowered = false;
			if (currentgame != GameType.onlinematch) {
				player.GetComponent<MouseMovement>().rallyBigPaddle = 0;
			}
		}
	}
	
	/// <summary>
	/// The collider's z at Start, before any power or super smash enlarges it. Both restore paths
	/// write this value back.
	/// </summary>
	float paddleDefaultBoxSizeZ;
	public void PaddleBoxInitialValues()
	{
		BoxCollider playerCollider = player.GetComponent<Collider>() as BoxCollider;
		paddleDefaultBoxSizeZ = playerCollider.size.z;
	}

	/// <summary>
	/// Stops FadeTo and ScaleTo tweens at once. The 0.1 s wait only delays the end of the
	/// coroutine.
	/// </summary>
	IEnumerator RestartTweens()
	{
		iTween.Stop(gameObject, "FadeTo");
		iTween.Stop(gameObject, "ScaleTo");
		yield return new WaitForSeconds(0.1f);
	}
	
	/// <summary>
	/// The resting tween pair, also used by Pause.
	/// </summary>
	void PaddleEnter()
	{
		iTweenEvent.GetEvent(gameObject, "minscalepaddle").Play();
		iTweenEvent.GetEvent(gameObject, "fadeinpaddle").Play();
	}
	
	void PaddleOut()
	{
		iTweenEvent.GetEvent(gameObject, "maxscalepaddle").Play();
		iTweenEvent.GetEvent(gameObject, "fadeoutpaddle").Play();
	}
	
	public void Pause()
	{
		PaddleEnter();
		isPaused = true;
	}
	
	public void Resume()
	{
		// The active pair replays only if a button or touch is held at the moment of resuming.
		if (Input.GetMouseButton(0) || Input.touchCount > 0)
		{
			PaddleOut();
		}
		isPaused = false;
	}
	
	/// <summary>
	/// Hides the first child's renderer, and also the second child's in tutorial games. Both
	/// children need a Renderer.
	/// </summary>
	void turnOffPaddle ()
	{
		transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = false;
		if (currentgame == GameType.tutorial)
		{
			transform.GetChild(1).gameObject.GetComponent<Renderer>().enabled = false;
		}
	}
	
	/// <summary>
	/// Reverses turnOffPaddle for the same children.
	/// </summary>
	void turnOnPaddle ()
	{
		transform.GetChild(0).gameObject.GetComponent<Renderer>().enabled = true;
		if (currentgame == GameType.tutorial)
		{
			transform.GetChild(1).gameObject.GetComponent<Renderer>().enabled = true;
		}
	}

	/// <summary>
	/// Replaces the trail used by the emitter messages and coroutines. The given object needs a
	/// TrailRenderer.
	/// </summary>
	private void ChangePaddleTrail (GameObject trail)
	{
		paddleTrail = trail.GetComponent<TrailRenderer> ();
	}
	
	/// <summary>
	/// Tutorial games send nothing. Elsewhere the message goes to the trail's object and is ignored
	/// if no matching method exists.
	/// </summary>
	private void SendMessageToTrailEmitter (string method)
	{
		if (currentgame != GameType.tutorial)
		{
			paddleTrail.gameObject.SendMessage (method, SendMessageOptions.DontRequireReceiver);
		}
	}
}
