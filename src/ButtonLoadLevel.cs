/*
 * Routes clicks on menu and result-screen buttons to scene loads, and keeps tournament, survival,
 * online and split-screen progress in encrypted player prefs. OnClick goes to CheckButton, which
 * branches on the object's name: back buttons return to the main loader, the next-match button
 * needs two clicks, and other buttons go to LoadMatch. LoadMatch picks SelectLoader when a
 * MenuPrefs reference is set, which is the menu-side path. Otherwise it picks CheckMatch, which
 * asks the scene's GameState whether to retry or advance. The cup key "currentmatch" plus the cup
 * name is shared by NextMatchLoader, RetryMatch and SaveLastPlayedCup.
 */
using UnityEngine;
using System.Collections;
using System;

public class ButtonLoadLevel : MonoBehaviour {

	private const string main = "Loading_Intermedio";
	private const string survivalMatch = "Loading_Survival";
	private const string tournamentMatch01 = "Loading_Tournament_Start";
	private const string tournamentMatch02 = "Loading_Tournament_Match";
	private const string tournamentMatch03 = "Loading_Tournament_Match";
	private const string tournamentMatchBoss = "Loading_Tournament_Match";
	/// <summary>
	/// Compared with the loaded scene name both to take the back path and to skip saving in
	/// SaveLastPlayedCup.
	/// </summary>
	private const string tournamentDefeat = "Tournament_Defeat";
	private const string onlineMatch = "Loading_OnlineMatch";
	private const string onlineMatchIOS = "Loading_OnlineMatchIOS";
	private const string split = "Loading_Split";
	private const string splitMatch = "SplitScreen";
	

	/// <summary>
	/// Set means this button lives in a menu; left unassigned, LoadMatch falls back to the in-match
	/// GameState route.
	/// </summary>
	public MenuPrefs menuPrefs;

	private FlurryCenter flurryCenter;
	private GameState gamestate;
	private GameType selectedGame;
	private string selectedCup;
	private string currentCup;
	private string cupMatch;
	private int currentMatch;
	private int finalMatch;
	/// <summary>
	/// False until the first click on the next-match button, which starts the XP fill instead of
	/// loading.
	/// </summary>
	public bool buttonIsReady;

	void OnClick(){
		CheckButton();
	}

	void LoadMatch(){
		// Uses Unity's object truth test, so a destroyed MenuPrefs also counts as absent.
		if (menuPrefs){
			SelectLoader();		
		}else{
			CheckMatch();
		}
	}

	void SelectLoader(){
		selectedGame = menuPrefs.LoadSelectedGamePrefs();
		// State 0 reads the cup and match from menu prefs, and state 1 resumes from the suspended
		// values; any other state keeps whatever these fields already held.
		if (SuspendMatch.IsSuspendState() == 0){
			selectedCup = menuPrefs.LoadSelectedCupPrefs();
			currentMatch = menuPrefs.LoadCurrentMatch(selectedCup);
		}else if (SuspendMatch.IsSuspendState() == 1){
			selectedCup = SuspendMatch.GetSuspendedCup();
			currentMatch = SuspendMatch.GetSuspendedMatch();
		}
			
		if (selectedGame == GameType.tournament){
			// Matches 2 to 4 load the same scene name; only match 1 uses the start loader.
			switch (currentMatch) {
				case 1:
					Application.LoadLevel(tournamentMatch01);
					break;
				case 2:
					Application.LoadLevel(tournamentMatch02);
					break;
				case 3:
						Application.LoadLevel(tournamentMatch03);
						break;
				case 4:
						Application.LoadLevel(tournamentMatchBoss);
						break;
				default:
					// An out-of-range match such as 0 or 5 is rewritten to 1 before the start
					// scene loads.
					menuPrefs.SaveCurrentMatchPrefs(selectedCup,1);
					Application.LoadLevel(tournamentMatch01);
					break;
			}
		}
		else if (selectedGame == GameType.survival){
			menuPrefs.SaveCurrentCharacter();
			CheckSurvivalLoader();
		}
		else if (selectedGame == GameType.onlinematch){
			// Runs first so that a "Connection" object exists for the Android matchmaker and for
			// DontDestroyOnLoad below.
			RestoreConnection();

			if(Application.platform == RuntimePlatform.IPhonePlayer){
			}else if(Application.platform == RuntimePlatform.Android){
				FindMatchGooglePlay();
			}else{
				// Kept alive because the scene change would otherwise destroy the connection the
				// online scene needs.
				DontDestroyOnLoad(GameObject.Find("Connection"));
				
				Application.LoadLevel(onlineMatch);
			}

		}
		else if (selectedGame == GameType.split){
			if (EncryptedPlayerPrefs.GetInt("paddle") != 99 && EncryptedPlayerPrefs.GetInt("paddle2") != 99){//Intervendría en caso de que el juegador eligiera un Player Personalizado
				EncryptedPlayerPrefs.SetString("stage","tour");
				Application.LoadLevel(split);
			}
		}
	}

	void NextMatchLoader(){
		currentCup = EncryptedPlayerPrefs.GetString("currentcup");
		cupMatch = "currentmatch"+currentCup;
		currentMatch = EncryptedPlayerPrefs.GetInt(cupMatch);
		// Only case 5 uses this: for example, match 5 stores 4 back under the cup key and then
		// shows the defeat scene.
		finalMatch = currentMatch - 1;
		switch (currentMatch) {
		case 1:
			Application.LoadLevel(tournamentMatch01);
			break;
		case 2:
			// Writes back the value just read, so the stored match is unchanged.
			EncryptedPlayerPrefs.SetInt(cupMatch,currentMatch);
			Application.LoadLevel(tournamentMatch02);
			break;
		case 3:
			EncryptedPlayerPrefs.SetInt(cupMatch,currentMatch);
			Application.LoadLevel(tournamentMatch03);
			break;
		case 4:
			EncryptedPlayerPrefs.SetInt(cupMatch,currentMatch);
			Application.LoadLevel(tournamentMatchBoss);
			break;
		case 5:
			EncryptedPlayerPrefs.SetInt(cupMatch,finalMatch);
			Application.LoadLevel(tournamentDefeat);
			break;
		default:
			// Any other value reloads the current scene.
			Application.LoadLevel(Application.loadedLevelName);
			break;
		}
	}

	void CheckButton(){
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		// Only the "back" test is case-insensitive; the other name checks below need an exact
		// match.
		string name = this.name.ToLower();
		if (Application.loadedLevelName == tournamentDefeat || name.Contains("back")){
			// Online games drop the network link and destroy the persistent connection before
			// leaving, so RestoreConnection must rebuild it next time.
			if (EncryptedPlayerPrefs.GetInt("currentgame") == (int)(GameType.onlinematch)){
				Network.Disconnect();
				Destroy(GameObject.Find("Connection"));
				debugmostrar.mostrar("Connection destroyed. Back to Main Menu");
			}
			if (EncryptedPlayerPrefs.GetInt("currentgame") == (int)(GameType.split)){
				EncryptedPlayerPrefs.SetInt("fromSplit",1);
			}else{
				EncryptedPlayerPrefs.SetInt("fromSplit",0);
			}

			if (EncryptedPlayerPrefs.GetInt("currentgame") == (int)(GameType.tournament) && Application.loadedLevelName == "Dojo-FinalBeta"){
				Debug.Log("Arcade - Back to Menu from Panel Lose");
				// A visible lose panel in this scene clears the suspend state and tells GameState
				// not to keep the final match suspended.
				if (GameObject.Find("PanelLose")){
					SuspendMatch.SaveSuspendState(0);
					gamestate = GameObject.Find("GameState").GetComponent<GameState>();
					gamestate.SuspendFinalMatch(false);
				}
			}
			
			flurryCenter.SaveToMainAnalytics();
			Application.LoadLevel(main);
		}
		else if (this.name == "Button_PlayNextMatch"){
			if (!buttonIsReady){
				ReadyButton();
			}else{
				// The load is skipped while the XP bar waits on a skill choice; the click does
				// nothing then.
				if (!(GameObject.Find("XPTween").GetComponent<xpBar>().waitForSkill)){
					LoadMatch();
				}
			}
		}
		else if (this.name == "Button_Rematch"){
			Application.LoadLevel(splitMatch);
		}
		else if (this.name == "Button_ok_unlock"){
			Destroy(GameObject.Find("Unlocks"));
		}else if ( this.name == "Button_ok_staff"){
			GameObject.Find("Belt").GetComponent<BeltUI>().MissionComplete();
			Destroy(GameObject.Find("Unlocks"));
		}
		else{
			LoadMatch();
		}
		
		
		// Runs after whichever branch was taken above, so a skill-confirm button also follows the
		// default LoadMatch path.
		if (this.name.Contains("COMFIRMSKILL")){
			Destroy(GameObject.Find("UISKILL"));
		}
		
	}

	void RetryMatch(){
		currentCup = EncryptedPlayerPrefs.GetString("currentcup");
		cupMatch = "currentmatch"+currentCup;
		// Resets the cup to match 1 and clears both sets of suspend values, so a retry starts the
		// cup from the beginning.
		EncryptedPlayerPrefs.SetInt(cupMatch,1);
		SuspendMatch.ClearSuspendValues();
		SuspendMatch.ClearServiceSuspendValues();
		SuspendMatch.SaveSuspendState(0);
		Application.LoadLevel("LoadingTournamentStartNew");
	}

	void CheckMatch(){
		gamestate = GameObject.Find("GameState").GetComponent<GameState>();
		if (gamestate.IsRetry()){
			RetryMatch();
		}
		else if (gamestate.IsNextMatch()){
			NextMatchLoader();
		}
	}

	void ReadyButton(){

		// Guards against a second call, so the fill and the bounce play once per button instance.
		if (!buttonIsReady){
			buttonIsReady = true;
			GameObject.Find("XPTween").GetComponent<xpBar>().BeginFill();

			GameObject butBack   = this.transform.FindChild("ButBack").gameObject;
			Hashtable scaleButtonBack = new Hashtable();
			// iTween reads these keys: a target scale of 54, 54, 1 reached over 1 second with a
			// bounce ease.
			scaleButtonBack.Add("x", 54);
			scaleButtonBack.Add("y", 54);
			scaleButtonBack.Add("z", 1);
			scaleButtonBack.Add("time", 1);
			scaleButtonBack.Add("easetype", "easeOutBounce");
			iTween.ScaleTo(butBack, scaleButtonBack);
		}

	}

	void SaveLastPlayedCup(){
		// Tournament progress is saved only outside the defeat scene; the defeat check in the
		// inner block therefore cannot pass here.
		if (EncryptedPlayerPrefs.GetInt("currentgame") == ((int)GameType.tournament) && Application.loadedLevelName != tournamentDefeat){
			debugmostrar.mostrar("Saving last played cup...");
			currentCup = EncryptedPlayerPrefs.GetString("currentcup");
			SuspendMatch suspendmatch = GameObject.Find("Loader").GetComponent<SuspendMatch>();
			SuspendMatch.ClearSuspendValues();
			if (GameObject.Find("PanelWin")){
				debugmostrar.mostrar("Win active");
				EncryptedPlayerPrefs.SetString("lastplayedcup",currentCup);
				// Reads the cup's match and stores it under both the cup key and the plain
				// "currentmatch" key before suspending from the win panel.
				int nextMatch = EncryptedPlayerPrefs.GetInt("currentmatch"+currentCup);
				EncryptedPlayerPrefs.SetInt("currentmatch"+currentCup,nextMatch);
				EncryptedPlayerPrefs.SetInt("currentmatch",nextMatch);
				suspendmatch.SaveAndSuspendFromPanelWin();
				SuspendMatch.SetFirstSuspendLoad(1);
			}
			if (GameObject.Find("PanelLose")){
				debugmostrar.mostrar("Lose active");
				EncryptedPlayerPrefs.SetString("lastplayedcup",currentCup);
				// A loss resets the cup through RetryMatch, which also loads the tournament start
				// scene.
				RetryMatch();
			}
			if (Application.loadedLevelName == tournamentDefeat){
				EncryptedPlayerPrefs.SetString("lastplayedcup",string.Empty);
			}
		}
		if (Application.loadedLevelName == tournamentDefeat){
			SuspendMatch.SaveSuspendState(0);
		}
	}

	void CheckSurvivalLoader(){
		string trueLoadedLevelName;
		trueLoadedLevelName = Application.loadedLevelName;
		// Inside a survival scene this restarts the same scene; from anywhere else it goes through
		// the survival loading scene.
		if (trueLoadedLevelName.Contains("Survival")){ 
			Application.LoadLevel(trueLoadedLevelName);
		}else{
			Application.LoadLevel(survivalMatch);
		}
	}

	void ChooseMatchFinder(){
		int servicenum = EncryptedPlayerPrefs.GetInt("crossPlayService",0);
	}

	void FindMatchGooglePlay(){
		// A missing key counts as room 1; room 0 takes the invite-friend path instead of
		// automatch.
		int selectedroom = EncryptedPlayerPrefs.GetInt("roomselected",1);
		if (selectedroom != 0){
			EncryptedPlayerPrefs.SetInt("crossPlayService",1);
			uint automatchroom = (uint)selectedroom;
			// Matchmaking needs both internet and a signed-in Google Play account; each failure
			// shows its own message on the MenuPrefs object.
			if (TestConnection.TestInternetConnection()){
				if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
					GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>().FindMatch(selectedroom);
				}else{
					GameObject.Find("MenuPrefs").SendMessage("ActivateGooglePlayWindow", true);
				}
			}else{
				GameObject.Find("MenuPrefs").SendMessage("NoInternetConnectionInfo");
			}			
		}else if (selectedroom == 0){
			if (TestConnection.TestInternetConnection()){
				ShowAndroidInviteConfirmation();
			}else{
				GameObject.Find("MenuPrefs").SendMessage("NoInternetConnectionInfo");
			}			
		}
		
	}

	void ShowAndroidInviteConfirmation(){
		GameObject invite = GameObject.Find("AndroidInviteFriend");
		invite.GetComponent<AndroidInvite>().ActivateWindow();
	}

	void FindMatchGamecenter(){
		int selectedroom = EncryptedPlayerPrefs.GetInt("roomselected",1);
		if (selectedroom != 0){
			// Sets the service flag to 0 here, against 1 in the Google Play path.
			EncryptedPlayerPrefs.SetInt("crossPlayService",0);
			uint automatchroom = (uint)selectedroom;

		}else if (selectedroom == 0){
			Application.LoadLevelAdditive("ScrollViewTest");
		}

	}

	void RestoreConnection(){
		// The object is renamed to "Connection" because the other methods find it by that exact
		// name.
		if (!GameObject.Find("Connection")){
			Debug.Log("GooglePlayMatchMake, Connection prefab reinstantiated as it was destroyed by another event");
			GameObject connectionPrefab = Instantiate(Resources.Load("Online/Connection",typeof(GameObject))) as GameObject; 
			connectionPrefab.name = "Connection";
			connectionPrefab.transform.position = Vector3.zero;
			DontDestroyOnLoad(connectionPrefab);
		}
	}
	
	
	
}
