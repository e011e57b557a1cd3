/*
 * Opens and closes an in-match store from a button, for tournament or survival games, chosen by
 * the saved "currentgame" value. Start finds the scene objects by path and may hide the button's
 * parent; in tournament it can also show a sensei tip. OnClick semi-pauses the game, hides the
 * mode's UI, saves the stash (and, in tournament, energy) panel positions and tweens the panels
 * offscreen. The completion callback of the stash tween then calls LoadStore, which creates the
 * store. OutOfStore undoes this in reverse, relying on the positions OnClick saved; storeMenuOpen
 * and storeIsCreated are the state that links the calls.
 */
using UnityEngine;
using System.Collections;

public class UIStoreButton : MonoBehaviour {
	/// <summary>
	/// Found by name in Start; every UI, pause and mode-specific component used here is fetched
	/// from this object.
	/// </summary>
	private GameObject gameState;
	private GameObject storeMenu;
	private TournamentUI tournamentUI;
	private GameStateUI gameStateUI;
	private SurvivalUI survivalUI;
	private GameObject Player1;
	private PlayerState Player1State;
	/// <summary>
	/// Set true when the store opens (or by deactivateButton) and false only at the end of
	/// OutOfStore, so OnClick ignores clicks while it is true.
	/// </summary>
	public bool storeMenuOpen;
	/// <summary>
	/// True only once LoadStore has run, so OutOfStore skips Destroy if the store is closed before
	/// the offscreen tween completes.
	/// </summary>
	private bool storeIsCreated;
	private GameObject InterfaceUI;
	private GameObject EnergyUI;
	private PuntosScript puntosScript;
	private PuntosSurvival puntosSurvival;
	/// <summary>
	/// Gadget counts read from prefs in tournament Start and used only for the sensei-tip check.
	/// </summary>
	int BombCantidad;
	int ExtensionCantidad;
	int MultiCantidad;
	int RefilCantidad;
	/// <summary>
	/// Read once in Start; any value other than survival or tournament makes the mode branches in
	/// Start, OnClick and OutOfStore do nothing.
	/// </summary>
	private GameType currentGame;
	
	//Primera vez que se guardan los puntos del UI de Herramientas
	private Vector3 interfacePositionUI;
	/// <summary>
	/// Captured in OnClick just before the panels are moved to x = -500 and used by OutOfStore to
	/// move them back; energyPositionUI is only set in tournament.
	/// </summary>
	private Vector3 energyPositionUI;
	
	
	// Use this for initialization
	void Start () {
		gameState = GameObject.Find("GameState");
		Player1 = GameObject.Find ("Player1");
		Player1State = Player1.GetComponent<PlayerState>();
		gameStateUI = gameState.gameObject.GetComponent<GameStateUI>();
		currentGame = (GameType) EncryptedPlayerPrefs.GetInt ("currentgame");
		storeMenuOpen = false;
		storeIsCreated = false;
		if(currentGame == GameType.survival)
		{
			InterfaceUI = GameObject.Find ("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible");
			survivalUI = gameState.gameObject.GetComponent<SurvivalUI>();
			puntosSurvival = gameState.gameObject.GetComponent<PuntosSurvival>();
			// In survival the button is hidden unless the power is one of these three values.
			if(puntosSurvival.power != "none" && puntosSurvival.power != "evilsensei" && puntosSurvival.power != "frenzy") {
				apagarBoton();
			}
		}
		else if(currentGame == GameType.tournament)
		{
			puntosScript = gameState.gameObject.GetComponent<PuntosScript>();
			// In tournament the button is hidden when gameIsStarting() is false, and the panels
			// are then never looked up.
			if(!puntosScript.gameIsStarting()) {
				apagarBoton();
			}
			else {
				InterfaceUI = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash"); 
				EnergyUI = GameObject.Find ("UI Root (2D)/Camera/Anchor/PanelUI/Energy");
				tournamentUI = gameState.gameObject.GetComponent<TournamentUI>();
				BombCantidad = EncryptedPlayerPrefs.GetInt("Bomb", 0);
				ExtensionCantidad = EncryptedPlayerPrefs.GetInt("Exten", 0);
				MultiCantidad = EncryptedPlayerPrefs.GetInt("Multi", 0);
				RefilCantidad = EncryptedPlayerPrefs.GetInt("Refill", 0);
				if (Player1State.BombSkillLvl != 0 || Player1State.MultiSkillLvl != 0 || Player1State.EnergySkillLvl != 0 || Player1State.ExtensionSkillLvl != 0 ){
					// && binds tighter than ||, so each gadget is tested with its own skill: the
					// tip shows if any unlocked skill has fewer than two of its gadget, e.g.
					// BombSkillLvl 1 with BombCantidad 1.
					if(BombCantidad < 2 && Player1State.BombSkillLvl >0 || MultiCantidad < 2 && Player1State.MultiSkillLvl >0 || RefilCantidad < 2 && Player1State.EnergySkillLvl > 0|| ExtensionCantidad < 2 && Player1State.ExtensionSkillLvl > 0)
					{
						gameStateUI.ActivateSenseiTip("InGameTip_StoreGadget");
						GameObject.Find("SenseiInGame").SetActiveRecursively(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Looks the component up on Player1 on each call rather than caching it.
	/// </summary>
	public MouseMovement playerMouseMovementScript () {
		return Player1.GetComponent<MouseMovement>();
	}
	
	void OnClick() {
		// Opens only when the store is closed and the player's MouseMovement reports isFirstShot.
		if(!storeMenuOpen && Player1.GetComponent<MouseMovement>().isFirstShot) {
			storeMenuOpen = true;
			// The player collider stops being a trigger while the store is open; OutOfStore sets
			// it back.
			Player1.GetComponent<Collider>().isTrigger = false;
			gameState.GetComponent<GamePause>().semiPauseGame();
			gameStateUI.DeactivateFocusUI();
			gameState.GetComponent<GameStateUI>().HidePauseButtonUI();
			Hashtable hash;
			if (currentGame == GameType.tournament) {
				tournamentUI.HideTournamentUI();
				gameStateUI.HidePowerButtonUI();
				interfacePositionUI = InterfaceUI.transform.position;
				energyPositionUI = EnergyUI.transform.position;
				hash = new Hashtable();
				hash.Add("position", new Vector3(-500,0,0));
				// A near-zero time makes the move effectively instant, and ignoretimescale lets it
				// run regardless of Time.timeScale.
				hash.Add("time", 0.00001f);
				hash.Add ("ignoretimescale",true);
				iTween.MoveTo(EnergyUI.transform.gameObject, hash);
				hash = new Hashtable();
				hash.Add("position", new Vector3(-500,0,0));
				hash.Add("time", 0.00001f);
				// Only the stash tween has a completion callback, so LoadStore runs once per open,
				// on this object, after the stash panel has moved.
				hash.Add("oncomplete","LoadStore");
				hash.Add("oncompletetarget", this.gameObject);
				hash.Add ("ignoretimescale",true);
				iTween.MoveTo(InterfaceUI.transform.gameObject, hash);
			} else if (currentGame == GameType.survival) {
				survivalUI.HideSurvivalUI();
				interfacePositionUI = InterfaceUI.transform.position;
				hash = new Hashtable();
				hash.Add("position", new Vector3(-500,0,0));
				hash.Add("time", 0.00001f);
				hash.Add("oncomplete","LoadStore");
				hash.Add("oncompletetarget", this.gameObject);
				hash.Add ("ignoretimescale",true);
				iTween.MoveTo(InterfaceUI.transform.gameObject, hash);
			}

		}
	}
	
	public void OutOfStore() {
		// Destroying only when LoadStore has run avoids destroying a store that was never created.
		if (storeIsCreated) {
			EliminateStore();
		}
		gameState.GetComponent<GamePause>().semiUnpauseGame();
		gameState.GetComponent<GameStateUI>().ShowPauseButtonUI();
		gameStateUI.ActivateFocusUI();
		Hashtable hash;
		if (currentGame == GameType.tournament) {
			// Labels are refreshed before the tournament UI is shown again so the counts reflect
			// purchases made in the store.
			actualizarGadgtetsTournamentUI();
			tournamentUI.ShowTournamentUI();
			gameStateUI.ShowPowerButtonUI();
			hash = new Hashtable();
			hash.Add("position", energyPositionUI);
			hash.Add("time", 0.0001f);
			hash.Add ("ignoretimescale",true);
			iTween.MoveTo(EnergyUI.transform.gameObject, hash);
			hash = new Hashtable();
			hash.Add("position", interfacePositionUI);
			hash.Add("time", 0.0001f);
			hash.Add ("ignoretimescale",true);
			iTween.MoveTo(InterfaceUI.transform.gameObject, hash);
		} else if (currentGame == GameType.survival) {
			actualizarGadgtetsSurvivalUI();
			survivalUI.ShowSurvivalUI();
			hash = new Hashtable();
			hash.Add("position", interfacePositionUI);
			hash.Add("time", 0.0001f);
			hash.Add ("ignoretimescale",true);
			iTween.MoveTo(InterfaceUI.transform.gameObject, hash);
			// After the stash panel is moved back, its stash button is sent "ampliarStash".
			InterfaceUI.transform.FindChild("Parent/Button_Stash").gameObject.SendMessage("ampliarStash");
		}
		Player1.GetComponent<Collider>().isTrigger = true;
		// Cleared last, so a click only reopens the store after every restore step has run.
		storeMenuOpen = false;
	}
	
	/// <summary>
	/// Rereads the stash and all four skill levels from prefs (default 0), rebuilds the stash, then
	/// writes "x" plus the count on each gadget label whose skill level is at least 1.
	/// </summary>
	private void actualizarGadgtetsTournamentUI() {
		GameObject stash;
		Player1State.leerStash();
		Player1State.EnergySkillLvl = EncryptedPlayerPrefs.GetInt ("EnergyLvl",0);
		Player1State.BombSkillLvl = EncryptedPlayerPrefs.GetInt ("BombLvl",0);
		Player1State.MultiSkillLvl = EncryptedPlayerPrefs.GetInt ("MultiballLvl",0);
		Player1State.ExtensionSkillLvl = EncryptedPlayerPrefs.GetInt ("ExtensionsLvl",0);
		stash = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash/Parent");
		stash.GetComponent<StashBuilder>().ReDoStash();
		if(Player1State.BombSkillLvl >= 1){
			stash.transform.FindChild("Button_Bomb/LabelLeft_Bomb").GetComponent<UILabel>().text = "x" + Player1State.BombCantidad;
		}
		if(Player1State.EnergySkillLvl >= 1){
			stash.transform.FindChild("Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text = "x" + Player1State.RefilCantidad;
		}
		if(Player1State.ExtensionSkillLvl >= 1){
			stash.transform.FindChild("Button_Ext/LabelLeft_Ext").GetComponent<UILabel>().text = "x" + Player1State.ExtensionCantidad;
		}
		if(Player1State.MultiSkillLvl >= 1){
			stash.transform.FindChild("Button_Multi/LabelLeft_Multi").GetComponent<UILabel>().text = "x" + Player1State.MultiCantidad;
		}
	}
	
	private void actualizarGadgtetsSurvivalUI() {
		// Runs only if the survival stash exists; wheels default to 2 while the other counts
		// default to 0.
		if (GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent")) {
			GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent/Button_Extra/LabelLeft_Extra").GetComponent<UILabel>().text = "x" + EncryptedPlayerPrefs.GetInt("extraballs", 0);
			GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent/Button_Big/LabelLeft_Big").GetComponent<UILabel>().text = "x" + EncryptedPlayerPrefs.GetInt("bigpaddles", 0);
			GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent/Button_Flea/LabelLeft_Flea").GetComponent<UILabel>().text = "x" + EncryptedPlayerPrefs.GetInt("fleas", 0);
			GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent/Button_Timer/LabelLeft_Timer").GetComponent<UILabel>().text = "x" + EncryptedPlayerPrefs.GetInt("timers", 0);
			GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StashRetraible/Parent/Button_Wheel/LabelLeft_Wheel").GetComponent<UILabel>().text = "x" + EncryptedPlayerPrefs.GetInt("wheels", 2);
		}
	}
	
	private void apagarBoton() {
		// Disables the button's parent, hiding the whole button group rather than just this
		// button.
		gameObject.transform.parent.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Only sets the open flag, which makes OnClick ignore later clicks.
	/// </summary>
	private void deactivateButton() {
		storeMenuOpen = true;
	}
	
	private void LoadStore() {
				
		// Loads the "Store/NewStore" prefab from Resources; each call creates a new instance, and
		// storeMenu keeps only the latest one.
		storeMenu = (GameObject)Instantiate(Resources.Load("Store/NewStore", typeof(GameObject)));
		storeMenu.name = "Store";
		storeMenu.tag = "TiendaDinamica";
		storeIsCreated = true;
	}
	
	/// <summary>
	/// Clears the flag before destroying, so a later OutOfStore will not try to destroy the same
	/// store again.
	/// </summary>
	public void EliminateStore() {
		storeIsCreated = false;
		Destroy(storeMenu);
	}
}
