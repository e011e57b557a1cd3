/*
 * Drives one player's super spin button. A click or the Tab key turns on that player's super power
 * through MouseMovement and hides the button, and in online matches it also tells the other side
 * through the ball's network sync. Start picks the Player1 or Player2 MouseMovement according to
 * isPlayer2. OnEnable re-arms the collider and keyboard input each time the button is shown, and
 * activation disarms both, so each showing turns the power on at most once.
 */
using UnityEngine;

public class SuperButton : MonoBehaviour {

	public bool isPlayer2 = false;
	private MouseMovement mouseMovement;
	//Para saber si es un juego online
	private GameType currentGame;
	private BallMovWithWaypoint pelota;
	//Para guardar una referencia al super spin button
	private GameObject buttonAnim;
	private TournamentUI tournamentUI;
	private bool acceptKeyboardInputs = false; //Para saber si debe de aceptar inputs del teclado

	void Start () {
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt ("currentgame");
		pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
		buttonAnim = GameObject.Find ("SuperSpinButtonBack");
		tournamentUI = GameObject.Find ("GameState").GetComponent<TournamentUI> ();

		if (!isPlayer2) {
			mouseMovement = GameObject.Find ("Player1").GetComponent<MouseMovement> ();
		} else {
			mouseMovement = GameObject.Find ("Player2").GetComponent<MouseMovement> ();
		}

	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Tab) && acceptKeyboardInputs) {
			ActivateSuperButton();
			// The sound prefab is spawned on every accepted Tab press, even when the power was
			// already on.
			GameObject soundcomp = (GameObject)Instantiate (Resources.Load ("Sound/UltraSmashButtonClip", typeof(GameObject)));
		}
	}

	void ActivateSuperButton()
	{
		if (currentGame == GameType.split) {
			if(!isPlayer2) {
				debugmostrar.mostrar ("Se clickeo el boton en el lado del player 1");
			}
			else {
				debugmostrar.mostrar ("Se clickeo el boton en el lado del player 2");
			}
		}
				//Ocultar el otro lado de ser necesario.
		if (!isPlayer2) {
		// Hides this side's super button on the HUD even when the power below is already on.
		tournamentUI.HideSuperButtonOnly();
		} else {
		tournamentUI.HideSuperButtonOnly2();
		}
			// The collider and keyboard input are turned off before the object is deactivated, so
			// a repeat click or Tab press cannot fire again until OnEnable.
			if(!mouseMovement.getSuperPower())
			{
			acceptKeyboardInputs = false;
			this.GetComponent<Collider>().enabled=false;
				mouseMovement.setSuperPower(true);
			if(currentGame == GameType.onlinematch)
			{
				debugmostrar.mostrar ("HICE CLICK EN EL BOTON DEL MEDIO DEL MOUSE (SUPER SPIN) ASI QUE MANDARE EL RPC!");
				pelota.netSync.SendSuperButtonClicked();
			}
				this.gameObject.SetActiveRecursively(false);
			}
	}

	void OnClick () {
		ActivateSuperButton ();
	}

	public MouseMovement getMouseMovement()
	{
		return mouseMovement;
	}

	void OnEnable () 
	{
		this.GetComponent<Collider> ().enabled = true;
		acceptKeyboardInputs = true;
	}
}
