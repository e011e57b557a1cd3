/*
 * Keeps menu-side player settings and saved progress in EncryptedPlayerPrefs, reading and writing
 * string keys directly. Only the volume, sensitivity, autopower and button-flip values are also
 * held in memory. On startup, Awake makes sure a single Achievements object exists and unpauses
 * time. Start then seeds any missing progress keys, reapplies the default unlocks and selects room
 * 1. The four in-memory values are changed through setters and reach storage only when the
 * matching Save method is called. LoadLvl picks the tutorial or main menu by the firstrun flag,
 * and ConsoleOnSubmit maps typed debug commands onto the private reset, unlock and cheat helpers,
 * some of which end by reloading scene 0.
 */
using UnityEngine;

public class MenuPrefs : MonoBehaviour   
{
	/// <summary>
	/// Working copies of the settings, filled only through the Set methods; the Save methods
	/// persist them, and nothing in this class loads stored values back into these fields.
	/// </summary>
	float volume, sensi, autopower, powerButtonFlip;
	/// <summary>
	/// Fallbacks used by the Load methods when a key is missing or the read throws; defaultSensi is
	/// also written back by ResetProfile.
	/// </summary>
	float defaultVolume = 0.7f, defaultSensi = 1.5f, defaultAutopower = 1.0f, defaultPowerButtonFlip = 1.0f;
	 /// <summary>
	 /// Fetched in Start from this same GameObject; LoadLvl and the "Reset all" command call Reset
	 /// on it, so both rely on Start having run first.
	 /// </summary>
	 ResetProgress resetonfirst;
	
	/// <summary>
	/// Looks the achievements object up by name so that only one copy is created across scene
	/// loads.
	/// </summary>
	void Awake(){
		// Check for persistant Achievements
		if ( GameObject.Find ("Achievements") == null  )
		{
			GameObject achievements = (GameObject)  Instantiate(Resources.Load("Other/Achievements",typeof(GameObject)) );
			// Renamed because Instantiate appends "(Clone)" to the name, which would make the next
			// Find miss it and create a second copy.
			achievements.name = "Achievements";
		}
		
		// Restores normal time flow in case an earlier scene left the game paused or slowed.
		Time.timeScale = 1;
	}
	
	void Start(){
		// Must be fetched before LoadLvl or the console can call Reset through it.
		resetonfirst = gameObject.GetComponent<ResetProgress>();
		InitialProgress();
		// DefaultUnlocks runs on every Start, after the progress keys are seeded, so the cup,
		// paddle and stages it unlocks are forced back to unlocked each time the menu loads.
		DefaultUnlocks();
		
		// Room 1 is selected on every menu start, replacing whatever was stored.
		EncryptedPlayerPrefs.SetInt("roomselected",1);

	}

    /// <summary>
    /// Restarts the current online game session.
    /// </summary>
    void RestartGameSession()
    {
        // One local-time string is used for both the current and old session dates, so right after
        // a restart the two are equal; its format follows the device culture.
        string gameSessionDate = System.DateTime.Now.ToString();

        // Reset the current online game session 
        GameSessions.SetGameSession(1);

        GameSessions.SetGameSessionDate(gameSessionDate);

        GameSessions.SetOldGameSessionDate(gameSessionDate);
    }

    /// <summary>
    /// Sets player progress (XP, level and SP left).
    /// </summary>
    void InitialProgress(){
		// Memory card created the first time the game is run
		// Starting player XP level in case this file doesn't exist
		
		try {
			// The read value is discarded: the default is written only in the catch, when the read
			// throws NullReferenceException, so an existing saved value is never overwritten.
			// Every numeric key below follows the same pattern.
			EncryptedPlayerPrefs.GetInt("playerXPlvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("playerXPlvl",1);	
		}
		try {
			EncryptedPlayerPrefs.GetInt("playerXP",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("playerXP",0);	
		}
		try {
			EncryptedPlayerPrefs.GetInt("SPleft",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("SPleft",0);	
		}
		try {
			EncryptedPlayerPrefs.GetInt("EnergyLvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("EnergyLvl",1);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt("BombLvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("BombLvl",1);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt("MultiballLvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("MultiballLvl",1);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt("ExtensionsLvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("ExtensionsLvl",1);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt("StashLvl",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("StashLvl",1);	
		}



		try {
			EncryptedPlayerPrefs.GetInt ("credits", 0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("credits", 0);	
		}
		
	
		try {
			EncryptedPlayerPrefs.GetInt ("extraballs", 0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("extraballs", 0);	
		}
		
		
		// Strings use a null check instead of the exception pattern: the key gets an empty name
		// only when the read returns null.
		if (EncryptedPlayerPrefs.GetString("battleName") == null) {
			EncryptedPlayerPrefs.SetString("battleName", "");	
		}

		// Challenge Missions
		
		try {
			EncryptedPlayerPrefs.GetInt ("missionlevel",1);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("missionlevel",1);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt ("levelProgress",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("levelProgress",0);	
		}
		

		// This read already carries a fallback, so the setter runs only if GetString still returns
		// null despite it.
		if (EncryptedPlayerPrefs.GetString ("currmission1", "hitScoreTarget") == null) {
			EncryptedPlayerPrefs.SetString ("currmission1", "hitScoreTarget");
		}
		
		if (EncryptedPlayerPrefs.GetString ("currmission2", "16xMulti") == null) {
			EncryptedPlayerPrefs.SetString ("currmission2", "16xMulti");
		}
		
		if (EncryptedPlayerPrefs.GetString ("currmission3", "make30Hits") == null) {
			EncryptedPlayerPrefs.SetString ("currmission3", "make30Hits");
		}
		
		try {
			EncryptedPlayerPrefs.GetInt ("mission1complete",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("mission1complete",0);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt ("mission2complete",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("mission2complete",0);	
		}
		
		try {
			EncryptedPlayerPrefs.GetInt ("mission3complete",0);
		} catch (System.NullReferenceException) {
			EncryptedPlayerPrefs.SetInt("mission3complete",0);	
		}
		

		// While firstrun is 0, this block runs on every Start and resets the game type to 3, the
		// character to sensei and the battle name to empty; nothing in this class sets firstrun to
		// a nonzero value.
		if (EncryptedPlayerPrefs.GetInt ("firstrun", 0) == 0) {
			print ("first run");
			EncryptedPlayerPrefs.SetInt ("currentgame", 3);
            EncryptedPlayerPrefs.SetString("character", "sensei");
			EncryptedPlayerPrefs.SetString("battleName", "");
		}
		
	  
		
    }

    public void LoadLvl() {
		// Uses the same firstrun test as InitialProgress: 0 calls resetonfirst.Reset and loads the
		// Tutorial scene, and any other value loads MainMenu.
		if (EncryptedPlayerPrefs.GetInt ("firstrun", 0) == 0) {
			resetonfirst.Reset();
			Application.LoadLevel ("Tutorial");
		} else {
			Application.LoadLevel ("MainMenu");	
		}
	     
    }
	
    public void SaveVolumePrefs()
    {
        // Writes the field as last set by SetVolume, not a freshly loaded value; if SetVolume was
        // never called, this stores 0.
        EncryptedPlayerPrefs.SetFloat("volume", volume);
    }

    public float LoadVolumePrefs()
    {
        try
        {
            // Returns the stored volume, or defaultVolume when the key is absent.
            return EncryptedPlayerPrefs.GetFloat("volume",defaultVolume);
        }
        catch (System.NullReferenceException)
        {
            // If the read throws, the default is written first and then read back, so the key
            // exists afterwards.
            EncryptedPlayerPrefs.SetFloat("volume", defaultVolume);
            return EncryptedPlayerPrefs.GetFloat("volume", defaultVolume);
        }
    }

    public void SetVolume(float newVolume)
    {
        volume = newVolume;
    }

    public float GetVolume()
    {
        return volume;
    }

    public void SaveSensiPrefs()
    {
		debugmostrar.mostrar("Se guardo el sensi con valor :" + sensi);
        // Stores the value already mapped by SetSensi, not the raw slider position.
        EncryptedPlayerPrefs.SetFloat("sensi", sensi);
    }

    public float LoadSensiPrefs()
    {
        try
        {
            return EncryptedPlayerPrefs.GetFloat("sensi", defaultSensi);
        }
        catch (System.NullReferenceException)
        {
            EncryptedPlayerPrefs.SetFloat("sensi", defaultSensi);
            return EncryptedPlayerPrefs.GetFloat("sensi", defaultSensi);
        }
    }

    public void SetSensi(float newSensi, float maxsensi)
    {
		// Maps a 0..1 slider value onto 0.5..maxsensi: 0 gives 0.5 and 1 gives maxsensi. With
		// newSensi 0.5 and maxsensi 3, the result is 0.5 × 2.5 + 0.5 = 1.75. Values outside 0..1
		// are not clamped.
		sensi = newSensi * (maxsensi - 0.5f) + 0.5f;
    }

    public float GetSensi()
    {
        return sensi;
    }
	

    public void SaveControlPrefs()
    {
		// Snaps the toggle to 0 or 1 at the 0.5 threshold and updates the field as well, so 0.7
		// becomes 1 and 0.3 becomes 0. A NaN fails both comparisons, so nothing is written for it.
		if (autopower >= 0.5f) {
			autopower = 1;
			EncryptedPlayerPrefs.SetFloat("autopower", autopower);
		} else if (autopower < 0.5f) {
			autopower = 0;
			EncryptedPlayerPrefs.SetFloat("autopower", autopower);
		}
		
		
		// Applies the same snapping to the power-button flip, stored under "powerbuttonflip".
		if (powerButtonFlip >= 0.5f) {
			powerButtonFlip = 1;
			EncryptedPlayerPrefs.SetFloat("powerbuttonflip", powerButtonFlip);
		} else if (powerButtonFlip < 0.5f) {
			powerButtonFlip = 0;
			EncryptedPlayerPrefs.SetFloat("powerbuttonflip", powerButtonFlip);
		}


		

	    

    }

	
    public float LoadAutoPowerPrefs()
    {
        try
        {
            // The fallback here is defaultAutopower (1), so a missing key reads as the default.
            return EncryptedPlayerPrefs.GetFloat("autopower", defaultAutopower);
        }
        catch (System.NullReferenceException)
        {
            // A throwing read persists the default, then returns it through the same read.
            EncryptedPlayerPrefs.SetFloat("autopower", defaultAutopower);
            return EncryptedPlayerPrefs.GetFloat("autopower", defaultAutopower);
        }
    }

    public void SetAutoPower(float newAutoPower)
    {
        autopower = newAutoPower;
    }

    public float GetAutoPower()
    {
        return autopower;
    }

    public float LoadPowerButtonFlipPrefs()
    {
        try
        {
            // As with autopower, the fallback is defaultPowerButtonFlip.
            return EncryptedPlayerPrefs.GetFloat("powerbuttonflip",defaultPowerButtonFlip);
        }
        catch (System.NullReferenceException)
        {
            EncryptedPlayerPrefs.SetFloat("powerbuttonflip", defaultPowerButtonFlip);
            return EncryptedPlayerPrefs.GetFloat("powerbuttonflip", defaultPowerButtonFlip);
        }
    }

    public void SetPowerButtonFlip(float newPowerFlip)
    {
        powerButtonFlip = newPowerFlip;
    }

    public float GetPowerButtonFlip()
    {
        return powerButtonFlip;
    }

  


    public void SaveSelectedGamePrefs(int selectedGame)
    {
        // Stored as a plain int; LoadSelectedGamePrefs casts the number straight to GameType with
        // no range check.
        EncryptedPlayerPrefs.SetInt("currentgame", selectedGame);
    }

    public GameType LoadSelectedGamePrefs()
    {
        return (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
    }
	
	public void SaveSelectedCupPrefs(string selectedCup)
    {
        EncryptedPlayerPrefs.SetString("currentcup", selectedCup);
    }

    public string LoadSelectedCupPrefs()
    {
        return EncryptedPlayerPrefs.GetString("currentcup");
    }
	
    public void SaveCurrentCharacter()
    {
        // Always stores "sensei", the same value InitialProgress sets on first run; no parameter
        // chooses a character.
        EncryptedPlayerPrefs.SetString("character", "sensei");
    }

    public void SaveCurrentMatchPrefs(int currentMatch)
    {
        EncryptedPlayerPrefs.SetInt("currentmatch", currentMatch);
    }
	
	public void SaveCurrentMatchPrefs(string cup, int currentMatch)
    {
		// The key is "currentmatch" with the cup name appended, so cup "mrtee" gives
		// "currentmatchmrtee", one of the keys ClearAllCupData resets to 1. The overload without a
		// cup uses plain "currentmatch".
		string playerPrefsKey	=	"currentmatch";
		playerPrefsKey			+= 	cup;
        EncryptedPlayerPrefs.SetInt( playerPrefsKey, currentMatch);
    }

    public int LoadCurrentMatch()
    {
        return EncryptedPlayerPrefs.GetInt("currentmatch");
    }
	public int LoadCurrentMatch(string cup)
    {
		// Builds the per-cup key the same way as the saving overload, so both must receive the
		// same cup string.
		string playerPrefsKey	=	"currentmatch";
		playerPrefsKey			+= 	cup;
        return EncryptedPlayerPrefs.GetInt(playerPrefsKey);
    }
	
	 public void SaveSelectedStagePrefs(string selectedStage)
    {
        EncryptedPlayerPrefs.SetString("stage", selectedStage);
    }
	 
	 public void SaveSelectedPaddlePrefs(int selectedPaddle)
    {
        EncryptedPlayerPrefs.SetInt("paddle", selectedPaddle);
    }

    public int LoadSelectedPaddlePrefs()
    {
        return EncryptedPlayerPrefs.GetInt("paddle");
    }
	
	public void SaveSelectedPaddle2Prefs (int selectedPaddle)
	{
		EncryptedPlayerPrefs.SetInt ("paddle2", selectedPaddle);
	}

    public void SaveEndCup(int endgame)
    {
        EncryptedPlayerPrefs.SetInt("endcup", endgame);
    }

    public int LoadEndCup()
    {
        return EncryptedPlayerPrefs.GetInt("endcup", 0);
    }
	
	public int LoadLockStatusCup(string cup){
	// Lock status lives under the cup name itself: 1 means unlocked and 0 locked. A missing key
	// reads as 0, so a cup counts as locked until it is unlocked.
	return EncryptedPlayerPrefs.GetInt(cup,0);
	}
	
	
	public void SaveLockStatusCup(string cup){
		EncryptedPlayerPrefs.SetInt(cup,0);
	}
	public void SaveUnlockStatusCup(string cup){
		EncryptedPlayerPrefs.SetInt(cup,1);
	}
	
	/// <summary>
	/// Paddle and stage keys follow the same 1 = unlocked, 0 = locked rule. The names passed in end
	/// in "locked", but an unlocked item stores 1 under them.
	/// </summary>
	public int  LoadLockStatusPaddle(string paddle){
		return EncryptedPlayerPrefs.GetInt(paddle,0);
	}
	
	
	public void SaveLockStatusPaddle(string paddle){
		EncryptedPlayerPrefs.SetInt(paddle,0);
	}
	public void SaveUnlockStatusPaddle(string paddle){
		EncryptedPlayerPrefs.SetInt(paddle,1);
	}
	
	public int LoadLockStatusStage(string stage){
		return EncryptedPlayerPrefs.GetInt(stage,0);
	}
	
	
	public void SaveLockStatusStage(string stage){
		EncryptedPlayerPrefs.SetInt(stage,0);
	}
	public void SaveUnlockStatusStage(string stage){
		EncryptedPlayerPrefs.SetInt(stage,1);
	}

    // Marks the default paddles as bought.
    private void BoughtPaddles()
    {
        // Sets the bought flag for seven paddles. This runs on every Start through DefaultUnlocks,
        // and ResetPaddles clears only five other bought flags, so these seven stay bought.
        EncryptedPlayerPrefs.SetInt("trainingbought", 1);
        EncryptedPlayerPrefs.SetInt("basebought", 1);
        EncryptedPlayerPrefs.SetInt("bigbought", 1);
        EncryptedPlayerPrefs.SetInt("championbought", 1);
        EncryptedPlayerPrefs.SetInt("masterbought", 1);
        EncryptedPlayerPrefs.SetInt("idolbought", 1);
        EncryptedPlayerPrefs.SetInt("staffbought", 1);
        

    }

    private void DefaultUnlocks()
    {
        // The first cup, the training paddle and four stages are forced unlocked here; because
        // Start calls this each time, a debug lock on these keys lasts only until the next menu
        // load.
        SaveUnlockStatusCup("mrtee");
		
		SaveUnlockStatusPaddle("traininglocked");
		


        BoughtPaddles();
		
        SaveUnlockStatusStage("alleylocked");
        SaveUnlockStatusStage("tourlocked");
        SaveUnlockStatusStage("dojolocked");
        SaveUnlockStatusStage("gardenlocked");

	}


    /// <summary>
    /// Analyzes the debug console input and runs the matching debug command.
    /// </summary>
    public void ConsoleOnSubmit()
    { //analyze input
		// Commands must match the input text exactly, including case and spaces. The first match
		// wins and unknown text does nothing. Each test looks the object up again by name, so the
		// scene needs an object called InputDebug with a UIInput component.
		if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Unlock cups"){
			debugmostrar.mostrar("Cups unlocked");
			UnlockAllCups();
		} else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset all"){
			debugmostrar.mostrar("All game saved data has been reset");
			// Delegates to the ResetProgress component fetched in Start.
			resetonfirst.Reset();
		 } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset cups"){
			debugmostrar.mostrar("Cups locked");
			ResetCups();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset profile"){
			debugmostrar.mostrar("Player profile has been reset");
			ResetProfile();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Unlock paddles"){
			debugmostrar.mostrar("Paddles are unlocked");
			UnlockAllPaddles();
		   } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset SP"){
			debugmostrar.mostrar("Reset SP");
			ResetSP();
		   } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset paddles"){
			debugmostrar.mostrar("Paddles are locked");
			ResetPaddles();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Unlock stages"){
			debugmostrar.mostrar("Stages unlocked");
			UnlockAllStages();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Reset stages"){
			debugmostrar.mostrar("Stages locked");
			ResetStages();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Unlock gadgets"){
			debugmostrar.mostrar("Gadgets unlocked");
			UnlockGadgets();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Power gadgets"){
			debugmostrar.mostrar("Bomb, extension, multiball and energy levels maxed out");
			UnlockGadgetsPowerfull();
		  } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "First run"){
			debugmostrar.mostrar("First Run");
			FirstRun();
		 } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Lvl 12"){
			debugmostrar.mostrar("Lvl 12");
			SetLevel();
		} else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "No coins"){
		    // The coin commands show no debug message; "1942" sets coins to exactly 1000 rather
		    // than adding to them.
		    ResetCoins();
		} else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "1942"){
			IncreaseCoins();
		} else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Unlock rooms"){
			UnlockOnlineRooms();
		} else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Lock rooms"){
			LockOnlineRooms();
       } else if(GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Screenshots"){
			// Flips the stored UI_Off flag.
			ToggleOnOffGameUI();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Notifications off") {
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Notifications on") {
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fps on") {
            ShowFps();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fps off") {
            HideFps();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fb score") {
            // SendMessage with default options expects a ShowTopTenFacebook receiver on FacebookGO
            // and logs an error if there is none.
            GameObject.Find("FacebookGO").SendMessage("ShowTopTenFacebook");
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fbnormalweek") {
            ChallengeEndNormal();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fblastweek") {
            ChallengeEndLastWeek();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fbnoprize") {
            ChallengeEndNoPrize();
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Fbclean") {
            // Resets the weekly counters, then reloads the first scene in the build.
            EncryptedPlayerPrefs.SetInt("weeksCounter", 0);
            EncryptedPlayerPrefs.SetInt("fbscoreWeek", 1);
            Application.LoadLevel(0);
        } else if (UnityEngine.GameObject.Find ("InputDebug").GetComponent<UIInput> ().text == "Fblogout") {
			// Logs out only when the Facebook SDK reports an active login.
			if (Facebook.Unity.FB.IsLoggedIn) {
				Facebook.Unity.FB.LogOut();
				print ("Logged out from Facebook");
				
			}
			
		} else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "Spanish") {
            debugmostrar.mostrar("Language set to Spanish");
            // The choice is both saved under "Language" and applied at once through SetLanguage.
            EncryptedPlayerPrefs.SetString("Language", "Spanish");
            SetLanguage.ChangeLanguaje(SetLanguage.SPANISH);
        } else if (GameObject.Find("InputDebug").GetComponent<UIInput>().text == "English") {
            debugmostrar.mostrar("Language set to English");
            EncryptedPlayerPrefs.SetString("Language", "English");
            SetLanguage.ChangeLanguaje(SetLanguage.ENGLISH);
        }
    }
    private void ResetSP() {
        EncryptedPlayerPrefs.SetInt("SPleft", 0);
    }
    private void ResetCoins() {
        EncryptedPlayerPrefs.SetInt("coins", 0);
    }
    private void IncreaseCoins() {
        EncryptedPlayerPrefs.SetInt("coins", 1000);
    }
    private void ToggleOnOffGameUI() {
        // Only 0 and 1 are toggled; any other stored value is left as it is.
        int gameUIOnOff = EncryptedPlayerPrefs.GetInt("UI_Off", 0);
        if (gameUIOnOff == 0) {
            EncryptedPlayerPrefs.SetInt("UI_Off", 1);
        } else if (gameUIOnOff == 1) {
            EncryptedPlayerPrefs.SetInt("UI_Off", 0);
        }
    }
    private void ShowFps() {
        EncryptedPlayerPrefs.SetInt("showFps", 1);
    }
    private void HideFps() {
        EncryptedPlayerPrefs.SetInt("showFps", 0);
    }

  
	/// <summary>
	/// Returns saved data to a fresh-install state, then reloads scene 0. With firstrun at 0, the
	/// next LoadLvl goes to the Tutorial and InitialProgress reapplies its first-run block. Once
	/// Start runs again, DefaultUnlocks re-unlocks the default cup, paddle and stages that the
	/// reset helpers left alone.
	/// </summary>
	void FirstRun()
	{
        EncryptedPlayerPrefs.SetInt("firstrun", 0);
        EncryptedPlayerPrefs.SetInt("suspendedmatch", 0);
        EncryptedPlayerPrefs.SetInt("weeksCounter", 0);
        EncryptedPlayerPrefs.SetInt("fbscoreWeek", 1);
        EncryptedPlayerPrefs.SetInt("fbscore", 0);

        RestartGameSession();

        ResetCups();
        // ResetProfile also resets sensi, coins, credits and the online room lock, besides the XP
        // and gadget levels.
        ResetProfile();
        ResetPaddles();
        ResetStages();
        ResetSenseiStash();
        ClearAllCupData();
        SuspendMatch.ClearData();
        SuspendMatch.SaveSuspendState(0);
        SuspendMatch.SetFirstSuspendLoad(1);
        EncryptedPlayerPrefs.SetInt("ResetGMadness", 0);
        ResetSplitPowers();
        EncryptedPlayerPrefs.SetInt("SurvivalTutorial", 0);
        EncryptedPlayerPrefs.SetInt("senseiItemUnlock", 0);
        EncryptedPlayerPrefs.SetInt("fbwindow",0);
        EncryptedPlayerPrefs.SetInt("gpluswindow",0);
        EncryptedPlayerPrefs.SetInt("Turbo",0);
        EncryptedPlayerPrefs.SetInt("UI_Off",0);
        EncryptedPlayerPrefs.SetInt("GamecenterLoggedOut", 0);

    // Runs only after all writes above, reloading the first scene in the build settings.
    Application.LoadLevel(0);
	}
	

    private void ResetSplitPowers(){
        // Both split codes are set to "none", the same value ResetProfile uses for extrapower and
        // power.
        EncryptedPlayerPrefs.SetString("splitcodeP1", "none");
        EncryptedPlayerPrefs.SetString("splitcodeP2", "none");
    }
  private void ResetSenseiStash(){
   // Wheels restart at 2, while the other stash counts restart at 0.
   EncryptedPlayerPrefs.SetInt("wheels",2);
   EncryptedPlayerPrefs.SetInt("extraballs",0);
   EncryptedPlayerPrefs.SetInt("timers",0);
   EncryptedPlayerPrefs.SetInt("fleas",0);
   EncryptedPlayerPrefs.SetInt("bigpaddles",0);

}
	

	
	private void ResetProfile() {
	// Gadget levels drop to 0 here, whereas InitialProgress writes 1 only for missing keys, so
	// after this reset they stay 0 until changed elsewhere.
	EncryptedPlayerPrefs.SetInt("EnergyLvl",0);
		EncryptedPlayerPrefs.SetInt("BombLvl",0);
		EncryptedPlayerPrefs.SetInt("MultiballLvl",0);
		EncryptedPlayerPrefs.SetInt("ExtensionsLvl",0);
		EncryptedPlayerPrefs.SetInt("StashLvl",0);
		EncryptedPlayerPrefs.SetInt("SPleft",0);
		EncryptedPlayerPrefs.SetInt("playerXPlvl",1);
		EncryptedPlayerPrefs.SetInt("playerXP",0);
		EncryptedPlayerPrefs.SetInt("Refill",0);
		EncryptedPlayerPrefs.SetInt("Bomb",0);
		EncryptedPlayerPrefs.SetInt("Multi",0);
		EncryptedPlayerPrefs.SetInt("Exten",0);
		// Credits restart at 500, not the 0 that InitialProgress seeds for a missing key.
		EncryptedPlayerPrefs.SetInt("credits",500);
		EncryptedPlayerPrefs.SetInt("missionlevel",1);
		EncryptedPlayerPrefs.SetInt("levelProgress",0);
		// Sets the three current missions to the same defaults InitialProgress seeds.
		EncryptedPlayerPrefs.SetString("currmission1","hitScoreTarget");
        EncryptedPlayerPrefs.SetString("currmission2","16xMulti");
		EncryptedPlayerPrefs.SetString("currmission3","make30Hits");
		EncryptedPlayerPrefs.SetInt("mission1hold",0);
		EncryptedPlayerPrefs.SetInt("mission2hold",0);
		EncryptedPlayerPrefs.SetInt("mission3hold",0);
		EncryptedPlayerPrefs.SetInt("markerfrenzylevel",1);
		EncryptedPlayerPrefs.SetString("extrapower","none");
		EncryptedPlayerPrefs.SetFloat("sensi",defaultSensi);
		EncryptedPlayerPrefs.SetInt("coins",0);	
        EncryptedPlayerPrefs.SetInt("ResetGMadness", 0);
		EncryptedPlayerPrefs.SetInt("playerranking",0);
		EncryptedPlayerPrefs.SetFloat("elapsedTime",0);
		EncryptedPlayerPrefs.SetInt("playerranking",0);
		EncryptedPlayerPrefs.SetInt("scoredPoints",0);
		EncryptedPlayerPrefs.SetInt("gamesWon",0);
		EncryptedPlayerPrefs.SetInt("gamesLost",0);
		EncryptedPlayerPrefs.SetString("record","0");
		EncryptedPlayerPrefs.SetInt("totalTargets",0);
		EncryptedPlayerPrefs.SetInt("onlineStreak",0);
		EncryptedPlayerPrefs.SetInt("maxOnlineStreak",0);
		EncryptedPlayerPrefs.SetInt("totalBallHits",0);
		// Relocks online rooms as part of the profile reset.
		LockOnlineRooms();
		EncryptedPlayerPrefs.SetInt("iosLoginGooglePlay",0);
		EncryptedPlayerPrefs.SetInt("tempPaddle",0);
		EncryptedPlayerPrefs.SetInt("giftcoins",0);
        EncryptedPlayerPrefs.SetString("power", "none");
        EncryptedPlayerPrefs.SetInt("newPaddleAlert", 0);
    }
	
	private void UnlockAllCups (){
		// Unlocks all five cups, including mrtee, which DefaultUnlocks already unlocks on every
		// Start.
		SaveUnlockStatusCup("mrtee");
		SaveUnlockStatusCup("pandarean");
		SaveUnlockStatusCup("twilight");
		SaveUnlockStatusCup("q");
		SaveUnlockStatusCup("singularity");
	}
	
	private void ResetCups(){
        
        // Locks four cups; mrtee is left unlocked.
        SaveLockStatusCup("pandarean");
        SaveLockStatusCup("twilight");
        SaveLockStatusCup("q");
        SaveLockStatusCup("singularity");
	}
	
	private void UnlockAllPaddles (){
				
		SaveUnlockStatusPaddle("katanarelocked");
		SaveUnlockStatusPaddle("spoonlocked");
		SaveUnlockStatusPaddle("slayerlocked");
		SaveUnlockStatusPaddle("qlocked");
		SaveUnlockStatusPaddle("hackedlocked");
		
		SaveUnlockStatusPaddle("championlocked");
		SaveUnlockStatusPaddle("masterlocked");
		SaveUnlockStatusPaddle("idollocked");
		SaveUnlockStatusPaddle("stafflocked");
		
		SaveUnlockStatusPaddle("baselocked");
		SaveUnlockStatusPaddle("biglocked");
		
		// Besides the lock keys, this empties unlockedPaddle and sets the five special paddles'
		// Available flags to 1.
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "");
		EncryptedPlayerPrefs.SetInt ("katanareAvailable",1);
		EncryptedPlayerPrefs.SetInt("spoonAvailable",1);
		EncryptedPlayerPrefs.SetInt("slayerAvailable",1);
		EncryptedPlayerPrefs.SetInt ("qAvailable",1);
		EncryptedPlayerPrefs.SetInt ("hackedAvailable",1);
	}
	
	private void ResetPaddles(){
		
		// Reverses UnlockAllPaddles and also clears the bought and Shown flags of the five special
		// paddles. It leaves traininglocked untouched and ends by selecting paddle 0.
		SaveLockStatusPaddle("hackedlocked");
		SaveLockStatusPaddle("slayerlocked");
		SaveLockStatusPaddle("qlocked");
		SaveLockStatusPaddle("katanarelocked");
		SaveLockStatusPaddle("spoonlocked");
		

		SaveLockStatusPaddle("championlocked");
		SaveLockStatusPaddle("masterlocked");
		SaveLockStatusPaddle("idollocked");
		SaveLockStatusPaddle("stafflocked");
		
		SaveLockStatusPaddle("baselocked");
		SaveLockStatusPaddle("biglocked");
		
		EncryptedPlayerPrefs.SetInt ("hackedbought",0);
		EncryptedPlayerPrefs.SetInt ("slayerbought",0);
		EncryptedPlayerPrefs.SetInt ("qbought",0);
		EncryptedPlayerPrefs.SetInt ("katanarebought",0);
		EncryptedPlayerPrefs.SetInt ("spoonbought",0);
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "");
		EncryptedPlayerPrefs.SetInt("katanareAvailable",0);
		EncryptedPlayerPrefs.SetInt("spoonAvailable",0);
		EncryptedPlayerPrefs.SetInt("slayerAvailable",0);
		EncryptedPlayerPrefs.SetInt("qAvailable",0);
		EncryptedPlayerPrefs.SetInt("hackedAvailable",0);
		EncryptedPlayerPrefs.SetInt("katanareShown",0);
		EncryptedPlayerPrefs.SetInt("spoonShown",0);
		EncryptedPlayerPrefs.SetInt("slayerShown",0);
		EncryptedPlayerPrefs.SetInt("qShown",0);
		EncryptedPlayerPrefs.SetInt("hackedShown",0);
		
		SaveSelectedPaddlePrefs(0);
	}
	
	
	private void UnlockAllStages () {
		// gardenlocked is also forced unlocked by DefaultUnlocks on every Start.
		SaveUnlockStatusStage("castlelocked");
		SaveUnlockStatusStage("lablocked");
		SaveUnlockStatusStage("gymlocked");
		SaveUnlockStatusStage("gardenlocked");
	}
	
	private void ResetStages () {
		// Locks three stages; the four stages that DefaultUnlocks unlocks are not touched.
		SaveLockStatusStage("castlelocked");
		SaveLockStatusStage("lablocked");
		SaveLockStatusStage("gymlocked");
	}
	
 private void UnlockGadgets () {
		// Sets four gadget levels to 1 and leaves StashLvl alone; UnlockGadgetsPowerfull raises
		// energy to 2 and the other three to 3.
		EncryptedPlayerPrefs.SetInt ("EnergyLvl",1);
		EncryptedPlayerPrefs.SetInt ("BombLvl",1);
		EncryptedPlayerPrefs.SetInt ("MultiballLvl",1);
		EncryptedPlayerPrefs.SetInt ("ExtensionsLvl",1);
    }
	
	private void UnlockGadgetsPowerfull () {
		EncryptedPlayerPrefs.SetInt ("EnergyLvl",2);
		EncryptedPlayerPrefs.SetInt ("BombLvl",3);
		EncryptedPlayerPrefs.SetInt ("MultiballLvl",3);
		EncryptedPlayerPrefs.SetInt ("ExtensionsLvl",3);
    }
	private void MoreGadgets () {
		// Sets four gadget counts to 99; ResetProfile clears the same four keys to 0.
		EncryptedPlayerPrefs.SetInt ("Refill",99);
		EncryptedPlayerPrefs.SetInt ("Bomb",99);
		EncryptedPlayerPrefs.SetInt ("Multi",99);
		EncryptedPlayerPrefs.SetInt ("Exten",99);
    }
	
	private void UnlockAllAchievements () {
		// Writes each achievement key directly: yes-or-no achievements get 1 and count-based ones
		// get a number, such as 500 for tablesmasher.
		EncryptedPlayerPrefs.SetInt ("learnedSecrets",1);
		EncryptedPlayerPrefs.SetInt ("spinmagic",1);
		EncryptedPlayerPrefs.SetInt ("worldtraveler",1);
		EncryptedPlayerPrefs.SetInt ("paddlecollector",1);
		EncryptedPlayerPrefs.SetInt ("gotgrip",1);
		EncryptedPlayerPrefs.SetInt ("flawlessvictory",1);
		EncryptedPlayerPrefs.SetInt ("unstoppable",10);
		EncryptedPlayerPrefs.SetInt ("eagleeyed",50);
		EncryptedPlayerPrefs.SetInt ("speedgod",100);
		EncryptedPlayerPrefs.SetInt ("beststudent",20);
		EncryptedPlayerPrefs.SetInt ("tablesmasher",500);
		EncryptedPlayerPrefs.SetInt ("senseimissed",1);
		EncryptedPlayerPrefs.SetInt ("thewallAchievement",50);
		EncryptedPlayerPrefs.SetInt ("endurancestudent",1);
		EncryptedPlayerPrefs.SetInt ("endurancegraduate",1);
		EncryptedPlayerPrefs.SetInt ("endurancechampion",1);
		EncryptedPlayerPrefs.SetInt ("endurancemaster",1);
		EncryptedPlayerPrefs.SetInt ("thechosenone",3);
		EncryptedPlayerPrefs.SetInt ("powerfrenzy",1);
		EncryptedPlayerPrefs.SetInt ("senseisfavorite",1);
		EncryptedPlayerPrefs.SetInt ("gadgeteer",200);
		EncryptedPlayerPrefs.SetInt ("bombardier",50);
		EncryptedPlayerPrefs.SetInt ("energyMaster",50);
		EncryptedPlayerPrefs.SetInt ("outofbounds",50);
		EncryptedPlayerPrefs.SetInt ("ghostninja",50);
		EncryptedPlayerPrefs.SetInt ("thehulk",350);
		EncryptedPlayerPrefs.SetInt ("theflash",50);
		EncryptedPlayerPrefs.SetInt ("superspinner",50);
		EncryptedPlayerPrefs.SetInt ("giant",50);
		EncryptedPlayerPrefs.SetInt ("fleatrainer",50);
		EncryptedPlayerPrefs.SetInt ("thegymleader",1);
		EncryptedPlayerPrefs.SetInt ("innerpowmaster",1);
		EncryptedPlayerPrefs.SetInt ("thekingofthecastle",1);
		EncryptedPlayerPrefs.SetInt ("foundthegodparticle",1);
		EncryptedPlayerPrefs.SetInt ("theworldsavior",1);
		EncryptedPlayerPrefs.SetInt ("firewithfire",1);
	}
	
	public void SaveLastPlayedCup(string cup){
		EncryptedPlayerPrefs.SetString("lastplayedcup",cup);
	}
	public string LoadLastPlayedCup(){
		// Returns an empty string when no cup has been stored yet.
		return EncryptedPlayerPrefs.GetString("lastplayedcup", "");
	}
    //Clear Arcadecup progress and reset all Arcade game data.
    public void ClearAllCupData() {
		// Every per-cup match counter and the shared one restart at 1, using the same
		// "currentmatch" + cup keys as SaveCurrentMatchPrefs.
		EncryptedPlayerPrefs.SetInt("currentmatchmrtee",1);
		EncryptedPlayerPrefs.SetInt("currentmatchpandarean",1);
		EncryptedPlayerPrefs.SetInt("currentmatchq",1);
		EncryptedPlayerPrefs.SetInt("currentmatchsingularity",1);
		EncryptedPlayerPrefs.SetInt("currentmatchtwilight",1);	
		EncryptedPlayerPrefs.SetInt("currentmatch",1);
		
		// index runs from 1 to 4, clearing four match slots per cup, for example "mrteematch1"
		// through "mrteematch4": 20 strings in all.
		for(int index = 1; index < 5;index++){
			EncryptedPlayerPrefs.SetString("mrteematch"+index,"");
			EncryptedPlayerPrefs.SetString("pandareanmatch"+index,"");
			EncryptedPlayerPrefs.SetString("qmatch"+index,"");
			EncryptedPlayerPrefs.SetString("singularitymatch"+index,"");
			EncryptedPlayerPrefs.SetString("twilightmatch"+index,"");
		}
		EncryptedPlayerPrefs.SetString("mugshot","");
	}
	
 	public void SetLevel() {
        // Writes level and XP as a pair; SP and gadget levels are not adjusted.
        EncryptedPlayerPrefs.SetInt("playerXPlvl",12);
        EncryptedPlayerPrefs.SetInt("playerXP",3000000);
    }
	
	private void UnlockOnlineRooms () {
		// Writes 1 to unlock online rooms; LockOnlineRooms writes 0 and is also called by
		// ResetProfile.
		EncryptedPlayerPrefs.SetInt ("unlockonlinerooms",1);
	}
	
	private void LockOnlineRooms () {
		EncryptedPlayerPrefs.SetInt ("unlockonlinerooms",0);
	}
	
	private void ChallengeEndNormal () {
		// Each challenge-end command sends DummyDate to FacebookGO with a case number: 1 here, 2
		// for last week and 3 for no prize.
		GameObject.Find("FacebookGO").SendMessage("DummyDate",1);
	}
	
	private void ChallengeEndLastWeek () {
		GameObject.Find("FacebookGO").SendMessage("DummyDate",2);
	}
	
	private void ChallengeEndNoPrize () {
		GameObject.Find("FacebookGO").SendMessage("DummyDate",3);
	}

}
