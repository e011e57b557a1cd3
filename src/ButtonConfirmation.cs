/*
 * Drives a set of dialog buttons from one script: OnClick picks its behaviour by substrings of the
 * GameObject name, so one component serves decline, OK, exit, back, paddle, main-menu,
 * connection-lost and skill-confirm buttons. The skill-confirm path reads the chosen skill from
 * EncryptedPlayerPrefs and raises that skill's level through one of the sumar methods. Each sumar
 * method reports the new level to the story, analytics and level-up components cached in Start.
 * The path then either refreshes the skill buttons or closes the store. Start must run before a
 * click, because it caches those components and the menu objects that the confirm path hides and
 * later restores.
 */
using UnityEngine;
using System.Collections;

public class ButtonConfirmation : MonoBehaviour {
	
	public GameObject confirmation;

	//botones de los skills
	public GameObject Bomb;
	public GameObject Extensions;
	public GameObject Energy;
	public GameObject Multiball;
	public GameObject Stash;
	
	/// <summary>
	/// These four are looked up only in Start, and only for a COMFIRMSKILL object: PanelLose
	/// outside MainMenu, the other three inside it.
	/// </summary>
	GameObject MenuButtonBack; //Boton de regresar para el UISKILL en modo jugador
	GameObject MenuButtonStore; //Boton de la tienda
	GameObject StoreTitle; //Boton de titulo de la tienda
	GameObject PanelLose; //Ventana Continue

	string skillBomb;
	string skillEnergy;
	string skillExtension;
	string skillMulti;
	string skillStash;
	FlurryCenter flurryCenter;
	MATCenter hasOffersCenter;
	/// <summary>
	/// True only when a MobileAppTracker object existed at Start; ReportHasOffersLevelUp checks it
	/// so level-up reporting is skipped instead of using an unset component.
	/// </summary>
	bool hasOffersCenterInitialized;
	FacebookInit facebookGO;
	
	void Start () {
		
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		facebookGO = GameObject.Find("FacebookGO").GetComponent<FacebookInit>();
		InitializeHasOffersCenter();

		Debug.Log("ButtonConfirmation activated from: " + gameObject.name);

		// Skill labels sent to analytics and level-up reports; they differ from the lowercase
		// selectedSkill values compared in OnClick.
		skillBomb = "Bomb";
		skillEnergy = "Energy";
		skillExtension = "Extension";
		skillMulti = "Multi Ball";
		skillStash = "Stash";
		if(gameObject.name.Contains("COMFIRMSKILL"))
		{
			if(Application.loadedLevelName != "MainMenu")
			{
				PanelLose = GameObject.Find ("UI Root (2D)/Camera/Anchor").transform.FindChild("PanelLose").gameObject;
			}
			else
			{
				// In the main menu the back, profile and banner objects are hidden while the skill
				// confirmation is shown; OnClick turns them back on once no skill points remain.
				MenuButtonBack = GameObject.Find("TopLeft_Anchor/Button_Back_Cup");
				MenuButtonStore = GameObject.Find("TopRight_Anchor/Button_Profile");

				StoreTitle = GameObject.Find("CenterAnchor/Banner");
				if(MenuButtonBack != null)
				{
					Debug.Log ("Deactivating button back from " + gameObject.name);
					MenuButtonBack.SetActiveRecursively(false);
				}
				if(MenuButtonStore != null)
				{
					MenuButtonStore.SetActiveRecursively(false);
				}
				if(StoreTitle != null)
				{
					StoreTitle.SetActiveRecursively(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Each name test is independent, so a name matching several substrings runs every matching
	/// block in order; "Back_Paddle" also contains "Back", so it hides the confirmation children
	/// before clearing the unlocked paddle.
	/// </summary>
	void OnClick(){
		
		if(gameObject.name.Contains("DeclineButton")){
			DisableConfirmation();
			GameObject.Find("Network").GetComponent<NetSync>().CancelRematch();
			
			// Every active Button-tagged object is assigned in turn, so the last active one found
			// ends up as the back-button target.
			foreach(GameObject obj in GameObject.FindGameObjectsWithTag("Button")){
				if(obj.activeInHierarchy){
					GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget = obj;
				}
			}
			
		}
		
		if(gameObject.name.Contains("OK")){
			// The tween is given only a time and an oncomplete, so DisableConfirmation runs on
			// this object after 0.3 seconds.
			iTween.MoveTo(gameObject, 
				new Hashtable(){
					{"oncomplete", "DisableConfirmation"},
					{"time", .3f}
				}
				);
			SendMessageUpwards("OnWindowClose");
		}

		if(gameObject.name.Contains("Exit"))
		{
			Application.Quit();
		}
		
		//al tocar COMFIRMSKILL
		if(gameObject.name.Contains("COMFIRMSKILL"))
		{
			// && binds tighter than ||, so this passes when a real skill is selected (neither
			// "empty" nor "blocked") or when all five skill levels are 3; with Energy at 2 and
			// nothing selected it fails and the click does nothing.
			if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") != "empty" && EncryptedPlayerPrefs.GetString("selectedSkill","empty") != "blocked" ||
			   (EncryptedPlayerPrefs.GetInt("EnergyLvl")==3 && EncryptedPlayerPrefs.GetInt("BombLvl")==3 && EncryptedPlayerPrefs.GetInt("MultiballLvl")==3 && EncryptedPlayerPrefs.GetInt("StashLvl")==3 && EncryptedPlayerPrefs.GetInt("ExtensionsLvl")==3))
			{  
				
				//Asigna los puntos disponibles y continua
				EncryptedPlayerPrefs.SetInt("SPleft",EncryptedPlayerPrefs.GetInt ("TempSP",0)); 
				

				/////////////////////////////////////////// SKILL EVENTS

				if(Application.loadedLevelName != "MainMenu" && !PanelLose.activeSelf && GameObject.Find("XPTween")) //si estamos en la partida,
				   																						//poner el tweener en false
				{
					// SPleft has just been copied from TempSP. The MainMenu test is evaluated
					// first, which matters because PanelLose is only looked up outside the menu;
					// in a match with the lose panel hidden, the XP bar stops waiting for a skill
					// choice.
					GameObject.Find ("XPTween").GetComponent<xpBar>().waitForSkill = false;
				}

				// All five tests compare the same stored value, so at most one matches; "empty",
				// reachable through the all-maxed case, raises no level.
				if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") == "energy")
				{
					sumarEnergy();
				}
				
				if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") == "multiball")
				{
					sumarMultiball();
				}
				
				if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") == "bomb")
				{
					sumarBomb();
				}
				
				if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") == "extension")
				{
					sumarExtensions();
				}
				
				if(EncryptedPlayerPrefs.GetString("selectedSkill","empty") == "stash")
				{
					sumarStash();
				}
				
				
				// The store closes when no points remain or every skill is at level 3; it tries
				// the in-match store button, then the online store button, and otherwise falls
				// back to BackToMenu on UISKILL.
				if(EncryptedPlayerPrefs.GetInt("SPleft",0) == 0 ||
				   (EncryptedPlayerPrefs.GetInt("EnergyLvl")==3 && EncryptedPlayerPrefs.GetInt("BombLvl")==3 && EncryptedPlayerPrefs.GetInt("MultiballLvl")==3 && EncryptedPlayerPrefs.GetInt("StashLvl")==3 && EncryptedPlayerPrefs.GetInt("ExtensionsLvl")==3)){
					
					debugmostrar.mostrar("Ya no quedan skill points.");
					//Ya no queda nada que asignar, la tienda se cierra
					GameObject store = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StoreButton/Parent/Store_Button");
					
					
					if(store != null && store.GetComponent<UIStoreButton>().storeMenuOpen)
					{
						store.GetComponent<UIStoreButton>().OutOfStore();
					}
					else
					{
						store = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Buttons/TopRight_Anchor/Button_Store");
						if(store != null && store.GetComponent<StoreButtonOnline>().storeMenuOpen)
						{
							store.GetComponent<StoreButtonOnline>().OutOfStore();
						}
						else
						{
							GameObject.Find("UISKILL").GetComponent<BackToMenu>().RestoreMenu();
						}
					}
					

					// In a match, UISKILL is destroyed for tournament and online games, and a
					// tournament skill point won by roulette first moves on to the win/lose panel;
					// other game types keep the window. In the menu it is always destroyed.
					if(Application.loadedLevelName != "MainMenu") 
					{
                        GameType gameType = GameObject.Find("GameState").GetComponent<GameState>().GetCurrentGame();
                        
						//tournament
						if(gameType == GameType.tournament) 
						{
							if(GameObject.Find("Player1").GetComponent<PlayerState>().IsRouletteSkillPoint())
							{ //si se consiguio el skillpoint por ruleta
								GameObject.Find("GameState").GetComponent<TournamentUI>().SkillToPanelWinLose();
								Destroy(GameObject.Find("UISKILL")); 
							}
							else
							{
								Destroy(GameObject.Find("UISKILL"));
							}
						}

						//online
						else if(gameType == GameType.onlinematch) 
						{
							Destroy(GameObject.Find("UISKILL"));
						}
					}
					else //en el menu
					{
						Destroy(GameObject.Find("UISKILL"));
					}
					
				}
				
				// With points left, each skill button is switched off and on again so its enable
				// handling runs again against the levels just saved; the five levels are logged
				// first.
				if(EncryptedPlayerPrefs.GetInt("SPleft",0) > 0)
				{
					
					debugmostrar.mostrar(EncryptedPlayerPrefs.GetInt("EnergyLvl"));
					debugmostrar.mostrar(EncryptedPlayerPrefs.GetInt("BombLvl"));
					debugmostrar.mostrar(EncryptedPlayerPrefs.GetInt("MultiballLvl"));
					debugmostrar.mostrar(EncryptedPlayerPrefs.GetInt("ExtensionsLvl"));
					debugmostrar.mostrar(EncryptedPlayerPrefs.GetInt("StashLvl"));
					
					//Desactivar todos los botones de la tienda
					Bomb.SetActiveRecursively(false);
					Extensions.SetActiveRecursively(false);
					Energy.SetActiveRecursively(false);
					Multiball.SetActiveRecursively(false);
					Stash.SetActiveRecursively(false);
					
					//Volver a activar todos los botones de la tienda
					Bomb.SetActiveRecursively(true);
					Extensions.SetActiveRecursively(true);
					Energy.SetActiveRecursively(true);
					Multiball.SetActiveRecursively(true);
					Stash.SetActiveRecursively(true);
					
				}
				else //se esta en el modo jugador
				{
					// With no points left, menu mode restores the three objects hidden in Start;
					// in a match, a visible lose panel has its continue timer marked as confirmed.
					if(MenuButtonBack != null)
					{
						MenuButtonBack.SetActiveRecursively(true);
						MenuButtonStore.SetActiveRecursively(true);
						StoreTitle.SetActiveRecursively(true);
					}
					else if(PanelLose.activeInHierarchy)
					{
						PanelLose.transform.FindChild("Continue/TopRightAnchor/BarCont").GetComponent<Timer>().Confirmed = true;
					}
				}
			}
		}
		
		////////////
		
		if(gameObject.name.Contains("Back")){
			// Only the children of confirmation are hidden, not confirmation itself; the parent's
			// name then decides which manager gets a follow-up message.
			for (int i = 0; i < confirmation.transform.childCount; i++) {
				confirmation.transform.GetChild(i).gameObject.SetActive(false);
			}
			SendMessageUpwards("OnWindowClose",SendMessageOptions.DontRequireReceiver);
			
			if(transform.parent.name.Contains("Facebook") && GameObject.Find("MenuPrefs")){
				GameObject.Find("MenuPrefs").SendMessage("ActivateGpWindowCoroutine");
			}

			if(transform.parent.name.Contains("ConnInfo") && GameObject.Find("MenuPrefs")){
				GameObject.Find("MenuPrefs").SendMessage("ReactivateProfileWindow");
			}
			if(transform.parent.name.Contains("ConnectionInfo") && GameObject.Find("FriendsManager")) {
				GameObject.Find("FriendsManager").SendMessage("ShowListGridNoGamecenter");
			}
			
		}

		if(gameObject.name.Contains("Back_Paddle")){
			//KILLS TEMPORARY MANS
			EncryptedPlayerPrefs.SetString("unlockedPaddle", string.Empty);
			transform.parent.gameObject.SetActive(false);
		}

		if(gameObject.name.Contains("Button_main"))
		{
			// Disconnect is called only when a peer connection exists; the main menu loads either
			// way.
			if(Network.peerType != NetworkPeerType.Disconnected)
			{
				Network.Disconnect();
			}
			Application.LoadLevel("MainMenu");
		}
		
		if(gameObject.name.Contains("ConnectionLostOK"))
		{
			// This disconnects whether or not a connection exists, destroys the Connection object
			// and resets opponentranking to 0 before loading MainMenu.
			Network.Disconnect();
			Destroy(GameObject.Find("Connection"));
			
			EncryptedPlayerPrefs.SetInt("opponentranking",0);
			
			Application.LoadLevel("MainMenu");
		}
	}
	
	 /// <summary>
	 /// Raises the level by one from a default of 0 and reports the new value; with EnergyLvl at 1
	 /// the stored level becomes 2, the story object is "EnergyLvl2" and analytics receive "2". The
	 /// other four sumar methods repeat these steps with their own key and label.
	 /// </summary>
	 void sumarEnergy()
	{
		EncryptedPlayerPrefs.SetInt ("EnergyLvl",EncryptedPlayerPrefs.GetInt ("EnergyLvl",0) + 1);
		facebookGO.PublishStory("earn", "skill", "EnergyLvl" + EncryptedPlayerPrefs.GetInt("EnergyLvl",0));

		flurryCenter.SaveSkillPointAnalytics(skillEnergy, EncryptedPlayerPrefs.GetInt ("EnergyLvl",0).ToString());
		ReportHasOffersLevelUp(skillEnergy, EncryptedPlayerPrefs.GetInt ("EnergyLvl",0));
	}
	
	void sumarBomb()
	{
		EncryptedPlayerPrefs.SetInt ("BombLvl",EncryptedPlayerPrefs.GetInt ("BombLvl",0) + 1);
		facebookGO.PublishStory("earn", "skill", "BombLvl" + EncryptedPlayerPrefs.GetInt("BombLvl",0));

		flurryCenter.SaveSkillPointAnalytics(skillBomb, EncryptedPlayerPrefs.GetInt ("BombLvl",0).ToString());
		ReportHasOffersLevelUp(skillBomb, EncryptedPlayerPrefs.GetInt ("BombLvl",0));
	}
	
	void sumarMultiball()
	{
		EncryptedPlayerPrefs.SetInt ("MultiballLvl",EncryptedPlayerPrefs.GetInt ("MultiballLvl",0) + 1);
		facebookGO.PublishStory("earn", "skill", "MultiballLvl" + EncryptedPlayerPrefs.GetInt("MultiballLvl",0));

		flurryCenter.SaveSkillPointAnalytics(skillMulti, EncryptedPlayerPrefs.GetInt ("MultiballLvl",0).ToString());
		ReportHasOffersLevelUp(skillMulti, EncryptedPlayerPrefs.GetInt ("MultiballLvl",0));
	}
	
	void sumarExtensions()
	{
		EncryptedPlayerPrefs.SetInt ("ExtensionsLvl",EncryptedPlayerPrefs.GetInt ("ExtensionsLvl",0) + 1);
		facebookGO.PublishStory("earn", "skill", "ExtensionsLvl" + EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0));

		flurryCenter.SaveSkillPointAnalytics(skillExtension, EncryptedPlayerPrefs.GetInt ("ExtensionsLvl",0).ToString());
		ReportHasOffersLevelUp(skillExtension, EncryptedPlayerPrefs.GetInt ("ExtensionsLvl",0));
	}
	
	void sumarStash()
	{
		EncryptedPlayerPrefs.SetInt ("StashLvl",EncryptedPlayerPrefs.GetInt ("StashLvl",0) + 1);
		facebookGO.PublishStory("earn", "skill", "StashLvl" + EncryptedPlayerPrefs.GetInt("StashLvl",0));

		flurryCenter.SaveSkillPointAnalytics(skillStash, EncryptedPlayerPrefs.GetInt ("StashLvl",0).ToString());
		ReportHasOffersLevelUp(skillStash, EncryptedPlayerPrefs.GetInt ("StashLvl",0));
	}
	
	void DisableConfirmation()
	{
		// Reached through the OK tween's oncomplete and called directly by the decline button.
		confirmation.SetActiveRecursively(false);
	}

	/// <summary>
	/// The tracker is looked up once from Start; if no MobileAppTracker object exists the flag
	/// stays false.
	/// </summary>
	void InitializeHasOffersCenter() {
		if(GameObject.Find("MobileAppTracker")) {
			hasOffersCenter = GameObject.Find("MobileAppTracker").GetComponent<MATCenter>();
			hasOffersCenterInitialized = true;
		}
	}

	void ReportHasOffersLevelUp(string item, int itemValue) {
		
		if(hasOffersCenterInitialized) {
			hasOffersCenter.MeasureLevelUpEvent(item, itemValue);
		}
	}
		
}
