/*
 * Handles the click that leaves the roulette: it banks the coins, destroys the spawned roulette
 * loop, then advances to the end screen. Start reads currentgame once. Survival caches
 * PuntosSurvival from GameState there, while tournament looks up GameState and Player1 on every
 * click. Any other game type only destroys the loop.
 */
using UnityEngine;

public class RouletteToRetry : MonoBehaviour {
	private PuntosSurvival puntosSurvival;
	private GameType currentgame;

	void Start () {
		currentgame = (GameType) EncryptedPlayerPrefs.GetInt ("currentgame");
		if (currentgame == GameType.survival) {
			puntosSurvival = GameObject.Find ("GameState").GetComponent<PuntosSurvival>();
		}
	}
	
	void OnClick () {
		SaveCoins ();
		DestroyRouletteLoop ();
		AdvanceToEndPanel ();
	}

	void AdvanceToEndPanel () {
		if (currentgame == GameType.survival) {
			puntosSurvival.ToEndGame ();
		} else if (currentgame == GameType.tournament) {
			GameObject.Find ("GameState").GetComponent<TournamentUI> ().HidePanelRuletaUI ();
			GameObject.Find ("GameState").GetComponent<GameStateUI> ().ActivateWinLoseFromRuleta ();
		}
	}

	void SaveCoins () {
		if (currentgame == GameType.survival) {
			puntosSurvival.SaveCoins();
		} else if (currentgame == GameType.tournament) {
			GameObject.Find ("Player1").GetComponent<PlayerState> ().SaveCoins ();
		}
	}

	void DestroyRouletteLoop () {
		if (GameObject.Find ("RuletaLoop(Clone)")) {
			Destroy (GameObject.Find ("RuletaLoop(Clone)"));
		}
	}
}
