/*
 * Handles two paid recovery buttons on the lose panel, told apart by the object's name. A "back"
 * button reloads the level for 5 coins, and a "rewind" button restores the last-point checkpoint
 * for 3 coins. Each path deducts and saves coins, logs analytics and writes a suspend state.
 * Without enough coins, the confirmation object is shown instead.
 */
using UnityEngine;

public class Rewind : MonoBehaviour {
	private PlayerState playerState;
	private GameState gameState;
	private PuntosScript points;
	private TournamentUI tournamentUI;
	public Timer timer;
	private FlurryCenter flurryCenter;
	const int RETRY_COINS = 5;
	const int LAST_POINT_COINS = 3;
	private bool enoughCoins;
	
	public GameObject confirmation;
	
	void OnEnable(){
		// References are looked up by object name on each enable, so these objects must exist
		// before the button is enabled.
		playerState = GameObject.Find("Player1").GetComponent<PlayerState>(); // "player"
		gameState = GameObject.Find("GameState").GetComponent<GameState>(); // "game_state"
		points = GameObject.Find("GameState").GetComponent<PuntosScript>(); // "points"
		tournamentUI = GameObject.Find("GameState").GetComponent<TournamentUI>();
		flurryCenter = GameObject.Find ("Flurry").GetComponent<FlurryCenter>();
	}

	void OnClick(){
		// Name checks are lowercased; a name containing neither word does nothing.
		if (CheckCoinAmountRetry() && name.ToLower().Contains("back")){ //back
			RewindMatch();
		} else if ((CheckCoinAmountLast() && name.ToLower().Contains("rewind"))){ //rewind
			RewindToLastPoint();
		} else if ((!CheckCoinAmountLast() && name.ToLower().Contains("rewind"))
		|| (!CheckCoinAmountRetry() && name.ToLower().Contains("back"))){
			confirmation.SetActiveRecursively(true);
		}
	}
	
	void RewindMatch(){
		 string currentLevelName = Application.loadedLevelName;
		
		int coins = playerState.GetCoins();
		coins -= RETRY_COINS;
		playerState.SetCoins(coins);
		playerState.SaveCoins();
		
		playerState.resetStash();

		flurryCenter.SaveRewindAnalytics("Restart match");
		
		SuspendMatch.ClearServiceSuspendValues();
		SuspendMatch.ClearSuspendValuesRewind();
		// Saves suspend state 0 before reloading the same scene by name, whereas the last-point
		// path saves 1.
		SuspendMatch.SaveSuspendState(0);
		Application.LoadLevel(currentLevelName);
	}
	
	void RewindToLastPoint(){
		//primero descontar tiempo interludio
		timer.ResetTimer();
		
		int coins = playerState.GetCoins();
		coins -= LAST_POINT_COINS;
		playerState.SetCoins(coins);
		playerState.SaveCoins();
		
		flurryCenter.SaveRewindAnalytics("Last point");

		tournamentUI.ShowTournamentUI();
		points.LoadCheckpoint();
		
		
		// Undoes the end-of-game state so play can continue from the checkpoint: the outro camera
		// goes off, the main camera comes back on, and the win, saved and end flags are cleared.
		gameState.isMainCameraReactivated = true;
		gameState.DeactivateOutroCamera();
		gameState.ActivateMainCamera();
		gameState.aiWins = false;
		gameState.isProgressSaved = false;
		gameState.IsEndOfGame = false;
		
		SuspendMatch.SaveSuspendState(1);
		points.ShowScoreUIRewind();
		points.ShowServeUISuspendRewind();
		GameObject.Find("PanelLose").SetActive(false);
	}
	
	bool CheckCoinAmountRetry(){
		int coins = playerState.GetCoins();
		debugmostrar.mostrar("Rewind - rewind match; monedas restantes: "+coins);
		// Example: 5 coins pass this check, while 4 fail it and open the confirmation.
		if(coins >= RETRY_COINS) {
			return true;
		}
		return false;
	}
	
	bool CheckCoinAmountLast(){
		int coins = playerState.GetCoins();
		debugmostrar.mostrar("Rewind - last point; monedas restantes: "+coins);
		if(coins >= LAST_POINT_COINS){
			return true;
		}
		return false;
	}
}
