/*
 * Runs one gadget button in a player's stash panel: bomb, table extension, multiball or energy
 * refill. A click or keyboard choice picks the Use method matching the button's transform name.
 * That method checks the gadget isn't already active and stock is above zero, then spends one item
 * from the PlayerState stock, updates the count label, triggers the effect and disables the
 * button. Update re-enables the button once the effect ends if stock remains. Unity runs OnEnable
 * before Start, so the game type, ball and audio source it loads are ready for Start, the
 * suspended-match restore and the Use methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class StashSelection : MonoBehaviour {

	public GadgetButton gadgetButton;
	public PlayerState player1;
	/// <summary>
	/// These stay null unless OnEnable finds this button's name together with a gadget level of at
	/// least 1; UpdateCant repeats the same checks, so it only writes to labels that were looked
	/// up.
	/// </summary>
	private UILabel bombsLeft, extLeft, multiLeft, refillLeft;
	public bool isPlayer2;
	private GameType currentGame;
	private BallMovWithWaypoint pelota;
	private AudioSource parentAudioSource;
	private NetworkGrading netGrading;
	/// <summary>
	/// Mirrors whether the button's collider is enabled and changes only through
	/// SetStashButtonCollider. Keyboard choice uses it to decide on the click sound, and
	/// CheckButtonReactivation uses it so the fades run once per change rather than every frame.
	/// </summary>
	private bool isColliderActivated=true;
	/// <summary>
	/// True while multiballIndicatorDisable is running, so Update doesn't start the coroutine again
	/// on each frame of its 0.5 second wait.
	/// </summary>
	private bool isMultiballIndOff=false;
	

	BonusUI bonus;
	PuntosScript puntos;
	FlurryCenter flurryCenter;
	GameCenterConnection gamecenterconnection;
	GooglePlayAchievments gpAchievements;
	//For Android Achievements//
	bool Uploadedgadgeteer = false;
	bool Uploadedbombardier = false;
	bool UploadedenergyMaster = false;
	bool Uploadedoutofbounds = false;
	bool Uploadedghostninja = false;
	/// <summary>
	/// Running use counts, loaded from encrypted prefs at Start and saved in OnDisable. A report is
	/// sent only while the count is at or below its limit (200 for gadgeteer, 50 for the others),
	/// so the 51st bomb still raises bombardier but sends nothing.
	/// </summary>
	int gadgeteer = 0;
	int bombardier = 0;
	int energyMaster = 0;
	int outofbounds = 0;
	int ghostninja = 0;	
	private string refill;
	private string bomb;
	private string multi;
	private string extension;
	private string gadget;

	static Dictionary<string, int> sf;	

	/// <summary>
	/// Saving on disable lets the counts from this session reach the next Start.
	/// </summary>
	void OnDisable(){
		EncryptedPlayerPrefs.SetInt("gadgeteer", gadgeteer);
		EncryptedPlayerPrefs.SetInt("bombardier", bombardier);
		EncryptedPlayerPrefs.SetInt("energyMaster", energyMaster);
		EncryptedPlayerPrefs.SetInt("outofbounds", outofbounds);
		EncryptedPlayerPrefs.SetInt("ghostninja", ghostninja);
	}
		
	/// <summary>
	/// CheckAchievementCompletion comes first so the counters are loaded before any gadget use.
	/// netGrading is fetched only in online matches, and every call to it is guarded by the same
	/// game type check.
	/// </summary>
	void Start () {
		CheckAchievementCompletion();
		bonus = GameObject.Find("GameState").GetComponent<BonusUI>();
		puntos = GameObject.Find("GameState").GetComponent<PuntosScript>();
		
		// These strings are passed to analytics as the category and item name of each use.
		refill = "Refill";
		bomb = "Bomb";
		multi = "Multi Ball";
		extension = "Extension";
		gadget = "Gadget";


		//Flurry Settings
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();

		LoadSuspendedMatch();

		if (currentGame == GameType.onlinematch) {
			netGrading = GameObject.Find("GameState").GetComponent<NetworkGrading>();
		}
	}
	
	/// <summary>
	/// The player's stock of the gadgets reported to online grading: extensions, multiballs and
	/// refills.
	/// </summary>
	private int GadgetStock() {
		return player1.ExtensionCantidad + player1.MultiCantidad + player1.RefilCantidad;
	}
	
	private void OnClick() {	

		parentAudioSource.Play();

		// While gadgetButton is still activating a power, presses do nothing, so no second item
		// can be spent during that animation.
		if(!gadgetButton.powerIsBeingActivate){
			
			// In online matches, every gadget except the bomb is reported to grading below once its
			// stock drops. The bomb is synced separately through SendBombActivated inside UseBombGadget.
			int stockBefore = GadgetStock();

			// Button names are distinct, so at most one Use method runs; a button with any other
			// name spends nothing.
			if (transform.name == "Button_Bomb"){
				UseBombGadget();
			} 
			
			if (transform.name == "Button_Ext"){
				UseExtesnionGadget();
			}
			
			if (transform.name == "Button_Multi"){
				UseMultiballGadget();
			} 
			
			if (transform.name == "Button_Cola"){
				UseEnergyGadget();
			} 	

			// Comparing stock before and after shows whether an item was really spent. For
			// example, pressing extension while its light is already on leaves the stock
			// unchanged, so nothing is reported.
			if(currentGame == GameType.onlinematch && transform.name != "Button_Bomb" && GadgetStock() < stockBefore) {
				netGrading.reportGadgetUseByPlayer();
			}
		}
	}

	/// <summary>
	/// Uses the same dispatch as OnClick, but the sound plays only while the collider is enabled,
	/// so choosing a disabled gadget is silent.
	/// </summary>
	private void ChooseGadgetKeyboard()
	{
		if (isColliderActivated) {
			parentAudioSource.Play();
		}

		if(!gadgetButton.powerIsBeingActivate){
			
			int stockBefore = GadgetStock();
			
			if (transform.name == "Button_Bomb"){
				UseBombGadget();
			} 
			
			if (transform.name == "Button_Ext"){
				UseExtesnionGadget();
			}
			
			if (transform.name == "Button_Multi"){
				UseMultiballGadget();
			} 
			
			if (transform.name == "Button_Cola"){
				UseEnergyGadget();
			} 	
			
			if(currentGame == GameType.onlinematch && transform.name != "Button_Bomb" && GadgetStock() < stockBefore) {
				netGrading.reportGadgetUseByPlayer();
			}
		}
	}
	
	private void UseBombGadget(){
		// && binds tighter than ||, so a player 1 button checks isBombPlayer1 and a player 2
		// button checks isBombPlayer2; a bomb already armed on this side blocks another.
		if (!isPlayer2 && !pelota.isBombPlayer1 || isPlayer2 && !pelota.isBombPlayer2) {
			if (player1.BombCantidad>0){

				flurryCenter.SaveItemUsedAnalytics (gadget, bomb);

				// Uses in split mode never count toward achievements; the other Use methods follow
				// the same rule.
				if(currentGame != GameType.split) {
					gadgeteer++;
					bombardier++;
					if (!Uploadedgadgeteer && gadgeteer <= 200) {
						ReportAchievementAndroid ("gadgeteer");
					}
					if (!Uploadedbombardier && bombardier <= 50) {
						ReportAchievementAndroid ("bombardier");
					}	
				}

				player1.BombCantidad = player1.BombCantidad-1;
				
				// Stock is written to storage only outside split, online and gadget madness, so
				// spending in those modes isn't kept.
				if (currentGame != GameType.split && currentGame != GameType.onlinematch && !player1.isGadgedMadness) {
					player1.saveBombQuantity();
				}
				
				if (!isPlayer2)
					GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash/Parent/Button_Bomb/LabelLeft_Bomb").GetComponent<UILabel>().text="x"+player1.BombCantidad;
				else
					GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Stash/Parent/Button_Bomb/LabelLeft_Bomb").GetComponent<UILabel>().text="x"+player1.BombCantidad;
				
				if (!player1.isPlayer2) {
					pelota.activateBomb(1);					
					if (currentGame == GameType.tournament) {
						player1.IsBombActivePlayer (true);
					}					
				} else {
					pelota.activateBomb(2);
				}		

				if(currentGame == GameType.onlinematch) {
					pelota.netSync.SendBombActivated();
				}

				//Activate Ball
				(gadgetButton.gameObject).SetActiveRecursively(true);	
				iTweenEvent.GetEvent(gadgetButton.gameObject, "stashInMove").Play();
				iTweenEvent.GetEvent(gadgetButton.gameObject, "stashInScale").Play();			
				
				gadgetButton.ActivateButtonFromStash("Detonator");
				
				// Passing the remaining count lets the label turn pink when the last bomb is
				// spent.
				DeactivateStashButton(player1.BombCantidad);
				
			}
		}
	}
	
	private void UseExtesnionGadget(){
		// Outside split mode the branch below tests only the first LightExtension and finds the
		// label by its bare name rather than its full path.
		if (!isPlayer2 && !puntos.LightExtension.active || isPlayer2 && !puntos.LightExtension2.active) {
			if (player1.ExtensionCantidad>0){

				flurryCenter.SaveItemUsedAnalytics (gadget, extension);

				if(currentGame != GameType.split) {
					gadgeteer++;
					outofbounds++;
					if (!Uploadedgadgeteer && gadgeteer <= 200) {
						ReportAchievementAndroid ("gadgeteer");
					}
					if (!Uploadedoutofbounds && outofbounds <= 50) {
						ReportAchievementAndroid ("outofbounds");
					}
				}

				// In split mode stock is never saved, and the side that lights up is chosen by the
				// PlayerState's isPlayer2.
				if(currentGame == GameType.split) {
					player1.ExtensionCantidad = player1.ExtensionCantidad-1;
					if (!isPlayer2)
						GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash/Parent/Button_Ext/LabelLeft_Ext").GetComponent<UILabel>().text="x"+player1.ExtensionCantidad;
					else
						GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Stash/Parent/Button_Ext/LabelLeft_Ext").GetComponent<UILabel>().text="x"+player1.ExtensionCantidad;


					if (!player1.isPlayer2) {
						debugmostrar.mostrar("Player 1 activa su extension de mesa");

						puntos.activateLightExtension();		
					} else {
						debugmostrar.mostrar("Player 2 activa su extension de mesa");
						puntos.activateLightExtension2();		
					}
						
				} else if (currentGame!=GameType.survival && !puntos.LightExtension.active) {
					// In survival mode neither branch runs, so no item is spent and no light turns
					// on. DeactivateStashButton still disables the button, and
					// CheckButtonReactivation enables it again on the next frame.
					player1.ExtensionCantidad = player1.ExtensionCantidad-1;
					
					if (!player1.isGadgedMadness && currentGame != GameType.onlinematch) {
						player1.saveLightExtensionQuantity();

					}
					
					GameObject.Find("LabelLeft_Ext").GetComponent<UILabel>().text="x"+player1.ExtensionCantidad;	
					
					GameObject.Find("GameState").GetComponent<PuntosScript>().activateLightExtension();
					
					if (currentGame == GameType.tournament && !player1.isPlayer2) {
						player1.IsLightExtensionActivePlayer(true);
					}
					
					if(currentGame == GameType.onlinematch) {
						pelota.netSync.SendActivateExtensions();
					}
				}	
				
				DeactivateStashButton(player1.ExtensionCantidad);			
			}
		}
	}
	
	private void UseMultiballGadget(){
		// Multiball is blocked while MouseMovement is already in multiball mode.
		if (!player1.GetComponent<MouseMovement>().isMultiball && player1.MultiCantidad>0){

			flurryCenter.SaveItemUsedAnalytics (gadget, multi);

			if(currentGame != GameType.split) {
				gadgeteer++;
				ghostninja++;
				if (!Uploadedgadgeteer && gadgeteer <= 200) {
					ReportAchievementAndroid ("gadgeteer");
				}
				if (!Uploadedghostninja && ghostninja <= 50) {
					ReportAchievementAndroid ("ghostninja");
				}
			}

			// In survival mode the counters and the tournament flag still update, but no item is
			// spent and multiball doesn't start.
			if (currentGame!=GameType.survival) {
				player1.MultiCantidad = player1.MultiCantidad-1;
				
				if (currentGame != GameType.split && currentGame != GameType.onlinematch && !player1.isGadgedMadness) {
					
					player1.saveMultiQuantity();
				}
				
				if (!isPlayer2)
					GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash/Parent/Button_Multi/LabelLeft_Multi").GetComponent<UILabel>().text="x"+player1.MultiCantidad;
				else
					GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Stash/Parent/Button_Multi/LabelLeft_Multi").GetComponent<UILabel>().text="x"+player1.MultiCantidad;
				
				player1.GetComponent<MouseMovement>().setMultiball(true);
				gadgetButton.displayMultiballIndicator(false);
			}
			
			if (currentGame == GameType.tournament && !player1.isPlayer2) {
				player1.IsMultiballActivePlayer(true);
			}		
			
			DeactivateStashButton(player1.MultiCantidad);			
		}
	}
	
	private void UseEnergyGadget(){
		// A refill is allowed only when focus or energy is below 1. Each use adds 1.0 to both.
		if (!(player1.getFocus()>=1) || !(player1.getEnergy()>=1)){
			if (player1.RefilCantidad>0){
				// The sound plays before the game mode is checked, so it also plays in survival,
				// where nothing is spent.
				PlayEnergySound();

				flurryCenter.SaveItemUsedAnalytics (gadget, refill);

				if(currentGame != GameType.split) {
					gadgeteer++;
					energyMaster++;
					if (!Uploadedgadgeteer && gadgeteer <= 200) {
						ReportAchievementAndroid ("gadgeteer");
					}
					if (!UploadedenergyMaster && energyMaster <= 50) {
						ReportAchievementAndroid ("energyMaster");
					}
				}

				// Split mode chooses the bonus and effects for the side given by isPlayer2; every
				// other mode uses the player 1 bonus and RefillFXP1.
				if (currentGame==GameType.split) {
					player1.RefilCantidad = player1.RefilCantidad-1;
					
					if (!isPlayer2)
						GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/Stash/Parent/Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text="x"+player1.RefilCantidad;
					else
						GameObject.Find("UI Root (2D)P2/CameraP2/Anchor/PanelUIP2/Stash/Parent/Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text="x"+player1.RefilCantidad;
					
					player1.sumarFocus(1.0f);	
					player1.sumarEnergy(1.0f);
					
					if (!isPlayer2){
						bonus.bonusRefill();	
						GameObject refill1=GameObject.Find("FX/RefillFXP1");
						refill1.SetActiveRecursively(true);
						refill1.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
						refill1.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();
					}else{
						bonus.bonusRefillP2();
						GameObject refill2=GameObject.Find("FX/RefillFXP2");
						refill2.SetActiveRecursively(true);
						refill2.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
						refill2.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();
					}
				}else if (currentGame!=GameType.survival){
					player1.RefilCantidad = player1.RefilCantidad-1;
				
					if (!player1.isGadgedMadness && currentGame != GameType.onlinematch) {
						
						player1.saveRefillQuantity();
					}	

					GameObject.Find("LabelLeft_Cola").GetComponent<UILabel>().text="x"+player1.RefilCantidad;			
					
					player1.sumarFocus(1.0f);	
					player1.sumarEnergy(1.0f);
					
					bonus.bonusRefill();
					GameObject refill=GameObject.Find("FX/RefillFXP1");
					refill.SetActiveRecursively(true);
					refill.transform.FindChild("LevelUp").GetComponent<Animation>().Play("LevelUp4");
					refill.transform.FindChild("LevelUp/Particles").GetComponent<ParticleSystem>().Play();

					if(currentGame == GameType.onlinematch) {
						pelota.netSync.SendRefill();
					}
				}
				DeactivateStashButton(player1.RefilCantidad);			
			}
		}
	}

	/// <summary>
	/// Plays the shrink tween on the indicator's first grandchild, waits 0.5 seconds, then hides
	/// the indicator and clears the guard flag.
	/// </summary>
	IEnumerator multiballIndicatorDisable()
	{
		isMultiballIndOff = true;
		iTweenEvent.GetEvent(gadgetButton.MultiballIndicator.transform.GetChild(0).transform.GetChild(0).gameObject, "ScaleDownSale").Play();
		yield return new WaitForSeconds(0.5f);
		gadgetButton.MultiballIndicator.SetActive (false);
		isMultiballIndOff = false;
	}

	void Update () {

		// The indicator is hidden once multiball mode has ended, even if it ended somewhere other
		// than this script.
		if(gadgetButton.MultiballIndicator.activeSelf && !player1.GetComponent<MouseMovement>().isMultiball && !isMultiballIndOff){
			StartCoroutine("multiballIndicatorDisable");
		}

		CheckButtonReactivation();
	}
	
	void OnEnable(){
		// The game type is stored in prefs as an int and cast back to the enum.
		currentGame = (GameType) EncryptedPlayerPrefs.GetInt("currentgame");
		pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
		parentAudioSource = transform.parent.GetComponent<AudioSource>();

		if (name.Contains("Cola") && EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) >= 1){
			refillLeft = transform.FindChild("LabelLeft_Cola").GetComponent<UILabel>();
		}

		if (name.Contains("Bomb") && EncryptedPlayerPrefs.GetInt("BombLvl", 0) >= 1){
			bombsLeft = transform.FindChild("LabelLeft_Bomb").GetComponent<UILabel>();
		}

		if (name.Contains("Ext") && EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) >= 1){
			extLeft = transform.FindChild("LabelLeft_Ext").GetComponent<UILabel>();
		}

		if (name.Contains("Multi") && EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) >= 1){
			multiLeft = transform.FindChild("LabelLeft_Multi").GetComponent<UILabel>();
		}

		// Refreshing here makes the labels show current stock whenever the button is enabled.
		UpdateCant();
	}

	public void UpdateCant(){
		Debug.Log("Update Cant");

		if (name.Contains("Bomb") && EncryptedPlayerPrefs.GetInt("BombLvl", 0) >= 1){
			bombsLeft.text = "x" + player1.BombCantidad;
		}
		
		if (name.Contains("Ext") && EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) >= 1){
			extLeft.text = "x" + player1.ExtensionCantidad;
		}
		
		if (name.Contains("Multi") && EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) >= 1){
			multiLeft.text = "x" + player1.MultiCantidad;
		}
		
		if (name.Contains("Cola") && EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) >= 1){
			refillLeft.text = "x" + player1.RefilCantidad;
		}
	}

	/// <summary>
	/// Runs in tournaments only. A save is restored when its state is 1 and the saved cup name,
	/// lowercased, equals the stored current cup, which isn't lowercased. The saved data is then
	/// cleared, so it is restored once.
	/// </summary>
	private void LoadSuspendedMatch(){
		
		if (currentGame == GameType.tournament) {
			
			SuspendMatch  sm1 =gameObject.GetComponent<SuspendMatch>();
			
			sm1 = GameObject.Find("Loader").GetComponent<SuspendMatch>();

			string sCurrentCup = "";
			sCurrentCup = SuspendMatch.GetSuspendedCup();
			sCurrentCup = sCurrentCup.ToLower();

			string sMyCup = "";
			sMyCup = EncryptedPlayerPrefs.GetString("currentcup");

			if (sm1.GetSuspendState() == 1 && sCurrentCup.Equals(sMyCup) )
			{

				
				bool[] Powerstatus = sm1.LoadMatchPowerValues ();
				
				SetSuspendedPowerValues(Powerstatus);
				
				sm1.ClearAllCupSavedData();
				
			}
		}
	}

	/// <summary>
	/// Layout: index 0 is multiball, 1 energy drink, 2 and 3 the light extensions for players 1 and
	/// 2, 4 and 5 the bombs for players 1 and 2; the array needs at least six entries.
	/// </summary>
	private void SetSuspendedPowerValues(bool[] power)
	{
		bool _multi, _energdrink, _ext, _ext2, _det, _det2;
		_multi = power [0];
		_energdrink = power [1];
		_ext = power [2];
		_ext2 = power [3];
		_det = power [4];
		_det2 = power [5];

		// Multiball is always set to the saved value, whether true or false.
		if (_multi) {
			player1.GetComponent<MouseMovement> ().setMultiball (true);
		} else if (!_multi) {
			player1.GetComponent<MouseMovement> ().setMultiball (false);
		}
	
		if (_ext) {
			puntos.activateLightExtension ();
		}

		if (_ext2) {
			puntos.activateLightExtension2 ();
		}

		// A player 1 bomb is restored with the same UI sequence as UseBombGadget, plus hiding the
		// Ruleta renderer, but no item is spent.
		if (_det) {
			pelota.activateBomb (1);
			//Activate Ball
			(gadgetButton.gameObject).SetActiveRecursively(true);	
			iTweenEvent.GetEvent(gadgetButton.gameObject, "stashInMove").Play();
			iTweenEvent.GetEvent(gadgetButton.gameObject, "stashInScale").Play();

			gadgetButton.ActivateButtonFromStash("Detonator");

			(gadgetButton.transform.FindChild ("ButtonClick/Ruleta")).GetComponent<Renderer> ().enabled = false;

			DeactivateStashButton(player1.BombCantidad);
		}

		if (_det2) {
			pelota.activateBomb (2);
		}

		//Get Stash Selection Right if Gadgetmadness was activated and finished
		if(EncryptedPlayerPrefs.GetInt("ResetGMadness",0) == 1)
		{
			// When ResetGMadness is 1 the stash is read again and the labels are refreshed.
			player1.leerStash();
			UpdateCant();
		}
	}

	private void ReportAchievementAndroid(string achievementName)
	{
		// Without an achievements component, progress reports are skipped.
		if (gpAchievements) {
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	/// <summary>
	/// Reads the completion flags from Google Play, then restores the counters that OnDisable
	/// saved; GetInt is called without a default.
	/// </summary>
	private void CheckAchievementCompletion()
	{
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
		
		Uploadedgadgeteer = gpAchievements.CheckAchievementCompletionProgress("gadgeteer");
		Uploadedbombardier = gpAchievements.CheckAchievementCompletionProgress("bombardier");
		UploadedenergyMaster = gpAchievements.CheckAchievementCompletionProgress("energyMaster");
		Uploadedoutofbounds = gpAchievements.CheckAchievementCompletionProgress("outofbounds");
		Uploadedghostninja = gpAchievements.CheckAchievementCompletionProgress("ghostninja");

		gadgeteer = EncryptedPlayerPrefs.GetInt("gadgeteer");
		bombardier = EncryptedPlayerPrefs.GetInt("bombardier");
		energyMaster = EncryptedPlayerPrefs.GetInt("energyMaster");
		outofbounds = EncryptedPlayerPrefs.GetInt("outofbounds");
		ghostninja = EncryptedPlayerPrefs.GetInt("ghostninja");
	}

	private void PlayEnergySound()
	{
		// Each refill creates a new instance of the EnergyDrinkClip prefab loaded from Resources.
		GameObject energySound = (GameObject)Instantiate(Resources.Load("Sound/EnergyDrinkClip", typeof(GameObject)));
	}

	/// <summary>
	/// Fades the icon to 40% alpha over 0.5 seconds; FadeInStashIcon returns it to full alpha.
	/// </summary>
	private void FadeOutStashIcon(){
		GameObject icon = transform.FindChild("Icon").gameObject;
		TweenColor.Begin (icon, 0.5f, new Color(1f,1f,1f,0.4f));
	}

	private void FadeInStashIcon(){
		GameObject icon = transform.FindChild("Icon").gameObject;
		TweenColor.Begin (icon, 0.5f, new Color(1f,1f,1f,1f));
	}

	/// <summary>
	/// Tints the last child whose name contains "Label", falling back to this object; the tint
	/// isn't undone when the button is enabled again.
	/// </summary>
	private void ColorStashLabelOnZero(){
		GameObject label = gameObject;
		foreach (Transform child in transform) {
			if(child.name.Contains("Label")){
				label = child.gameObject;
			}
		}

		TweenColor.Begin (label, 0.5f, new Color(0.929f,0.117f,0.474f,1f));
	}

	private void SetStashButtonCollider(bool state){
		gameObject.GetComponent<Collider>().enabled = state;
		isColliderActivated = state;
	}

	/// <summary>
	/// Disables clicks and dims the icon; a count of zero also marks the label as empty.
	/// </summary>
	private void DeactivateStashButton(int itemCant){
		SetStashButtonCollider(false);
		FadeOutStashIcon();
		if(itemCant == 0){
			ColorStashLabelOnZero();
		}
	}

	private void ActivateStashButton(){
		SetStashButtonCollider(true);
		FadeInStashIcon();
	}

	/// <summary>
	/// Runs every frame. While this gadget isn't active, it enables the button when stock is above
	/// zero and disables it at zero. For example, after a bomb is used, isBombPlayer1 keeps the
	/// button disabled; when that clears with two bombs left, the button is enabled on the next
	/// frame.
	/// </summary>
	private void CheckButtonReactivation(){

		switch (name){
			case "Button_Cola":
				if(!(player1.getFocus() >= 1) || !(player1.getEnergy() >= 1)){
					if(player1.RefilCantidad > 0 && !isColliderActivated){
						ActivateStashButton();
					}
					if(player1.RefilCantidad == 0 && isColliderActivated){
						DeactivateStashButton(0);
					}
				}
				break;
			case "Button_Bomb":
				if (!isPlayer2 && !pelota.isBombPlayer1 || isPlayer2 && !pelota.isBombPlayer2) {
					if(player1.BombCantidad > 0 && !isColliderActivated){
						ActivateStashButton();
					}
					if(player1.BombCantidad == 0 && isColliderActivated){
						DeactivateStashButton(0);
					}
				}
				break;
			case "Button_Ext":
				if (!isPlayer2 && !puntos.LightExtension.active || isPlayer2 && !puntos.LightExtension2.active) {
					if(player1.ExtensionCantidad > 0 && !isColliderActivated){
						ActivateStashButton();
					}
					if(player1.ExtensionCantidad == 0 && isColliderActivated){
						DeactivateStashButton(0);
					}
				}
				break;
			case "Button_Multi":
				if (!player1.GetComponent<MouseMovement>().isMultiball) {
					if(player1.MultiCantidad > 0 && !isColliderActivated){
						ActivateStashButton();
					}
					if(player1.MultiCantidad == 0 && isColliderActivated){
						DeactivateStashButton(0);
					}
				}
				break;
		}
	}
}
