using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Shows gifted coins from the "giftcoins" preference one at a time, then clears them; in arcade or
/// survival scenes each coin also updates the prize display.
/// </summary>
public class CoinNotifications : MonoBehaviour {

	private GameObject notificationWindow;
	private PuntosSurvival puntosSurvival;
	private TournamentUI puntosArcade;
	private int giftedCoins;
	private string[] animations;
	private float animationTime;
	private int animationCount;
	private bool animatedBefore;
	private bool isArcade;
	private bool isSurvival;

	//Inicializamos las animaciones
	void Start() {
		// Index order matters: StartCoinAnimation picks a random index 0..2 into this array.
		animations = new string[3] ;
		animatedBefore = false;
		animations[0] = "recto";
		animations[1] = "izquierda";
		animations[2] = "derecha";
		giftedCoins = 0;
		animationCount = 0;

	}


	//Intentamos cargar los regalos de monedas que hay almacenados en el telefono
	private int LoadCoins(){
		// Defaults to 0 when nothing is stored, so no window is created.
		return EncryptedPlayerPrefs.GetInt ("giftcoins",0);
	}

	//Mostramos la notificacion en el menu principal con el mensaje
	private void ShowCoinsNotification () {
		// Counters are reset before loading so a second call starts from a clean state.
		giftedCoins = 0;
		animationCount = 0;
		animatedBefore = false;
		giftedCoins = LoadCoins ();
		//Comprobamos que script se necesita cargar en función de en que escena de juego estamos jugando.
		InitializeScripts ();
		//Comprobamos que el jugador tenga monedas por recibir
		if (giftedCoins > 0) {
				notificationWindow = (GameObject)Instantiate(Resources.Load("Other/CoinNotification", typeof(GameObject)));
				notificationWindow.name = "CoinNotification";
				ChangeCoinNotificationLabel(giftedCoins);
				iTweenEvent.GetEvent(GameObject.Find ("CoinNotification/Window"), "Entra").Play ();
				ChangeNotificationLabels();
				StartCoroutine (StartCoinAnimation ());
		}
	}
		
	//Cambiamos el texto de la notificacion para que esta se muestre mas natural al jugador.
	private void ChangeCoinNotificationLabel(int coinAmount){
		if (coinAmount == 1) {
			// The singular key is used only for exactly one coin; zero or negative amounts leave
			// the label unchanged.
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<UILocalize>().key = "CoinAlertSingle";
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<UILocalize>().Localize();
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<ScaleLabel>().GetScaleValueFromKey();
		} else 	if (coinAmount > 1) {
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<UILocalize>().key = "CoinAlert";
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<UILocalize>().Localize();
			GameObject.Find ("CoinNotification/Window/Label").GetComponent<ScaleLabel>().GetScaleValueFromKey();
		}
	}

	//Mostramos en la notificacion la cantidad de monedas regaladas
	private void ChangeNotificationLabels(){
		GameObject.Find ("Label_Coins_Number").GetComponent<UILabel>().text = giftedCoins.ToString() ;
	}
		
	//Destruimos notificacion cuando se acaban las animaciones
	private void DestroyNotification(){
		ResetCoinsAndValues ();
		// The string overload only stops coroutines started by name; RepeatAnimation is started
		// with an IEnumerator.
		StopCoroutine ("RepeatAnimation");
		iTweenEvent.GetEvent (GameObject.Find ("CoinNotification/Window"), "Sale").Play ();
		// The 4 second delay lets the "Sale" tween play before the window is removed.
		Destroy(GameObject.Find("CoinNotification"), 4f);
	}

	//Seteamos todo a 0 para volver a empezar
	private void ResetCoinsAndValues(){
		giftedCoins = 0;
		animationCount = 0;
		// Clearing the stored amount means the same gift is shown only once.
		EncryptedPlayerPrefs.SetInt("giftcoins", 0);
		animatedBefore = false;
	}
		
	//Iniciamos las animaciones de monedas
	private IEnumerator StartCoinAnimation(){
		// Upper bound is exclusive, so the result is 0, 1 or 2.
		int randomAnimation = UnityEngine.Random.Range (0, 3);
		//comprobamos si animamos por primera vez para hacer la espera, para que la notificacion salga y tarde 1.6 segundos en empezar a animar.
		if (animatedBefore == false ) {
				yield return new WaitForSeconds(1.6f);
				animatedBefore = true;
			GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/CoinMenu", typeof(GameObject)));
			
				PlayCoinAnimation (animations[randomAnimation]);
		} else {
			GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/CoinMenu", typeof(GameObject)));
				PlayCoinAnimation (animations[randomAnimation]);
		}
	}

	//Separamos la animacion y llamada al replay para estructurar mejor el codigo
	private void PlayCoinAnimation(string animationName){
		// Each coin is a copy of "CoinHD" placed under the same parent, so the template must exist
		// in the scene.
		GameObject g = (GameObject)Instantiate (GameObject.Find("CoinHD"), transform.position, transform.rotation );
		g.transform.parent = GameObject.Find("CoinHD").transform.parent;
		g.GetComponent<Animation> ().Play (animationName);
		//iniciamos el replay de la animacion a partir del tiempo que deseemos, primero llamamos al coroutine y le pasamos el tiempo por parametros
		animationTime = 0.2f;
		StartCoroutine (RepeatAnimation (animationTime));
	}

	//Iniciamos la coroutine para que aplique la animacion despues del tiempo de espera para repetir(en un bucle controlado por las monedas por mostrar aun)
	private IEnumerator RepeatAnimation(float time){
		// The count is increased before the display update, so the first coin reports 1, not 0.
		animationCount ++;
		if (isArcade || isSurvival) {
						ChangeCoinAmountRoulette (animationCount);
		}
		// Ends the loop: with 3 gifted coins, three animations play 0.2 s apart and then the
		// window closes.
		if (animationCount < giftedCoins) {
			yield return new WaitForSeconds(time);
			StartCoroutine (StartCoinAnimation ());
		} else {
			DestroyNotification();
		}

	}

	//Cargamos el script para reproducir la animacion de texto de la ruleta del modo arcade
	private void InitializeScripts(){
		//Cargamos el script solo cuando estemos en el modo arcade y survival
		if (Application.loadedLevelName.Contains ("Final")) {
			puntosArcade =  GameObject.Find ("GameState").GetComponent<TournamentUI>();
				isArcade = true;
		}
		if (Application.loadedLevelName.Contains ("Survival")) {
			puntosSurvival = GameObject.Find("GameState").GetComponent<PuntosSurvival>();
			isSurvival = true;
		}
	}
	private void ChangeCoinAmountRoulette(int amount){
		if (isArcade) {
			puntosArcade.ChangeCoinAmountRoulette(amount, giftedCoins);
		}else if(isSurvival){
			puntosSurvival.ShowCoinAmountPrize(amount);
		}
	}
	/// <summary>
	/// The flags are only cleared on returning to "MainMenu"; otherwise they keep their last value.
	/// </summary>
	private void OnLevelWasLoaded(int levelNumber){
			if (Application.loadedLevelName == "MainMenu") {
					isSurvival = false;
					isArcade = false;
			}
	}
}
