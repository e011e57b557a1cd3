/*
 * Saves an in-progress match to EncryptedPlayerPrefs under "suspended..." keys and reads those
 * keys back as fixed-order arrays so the match can be rebuilt. SaveAndSuspend records the live
 * match from the score, game-state and player components that Start looks up. The two win paths
 * instead write the next match with its score and stats set to zero, then set freshMatchSaved so
 * later pauses stop overwriting that save. The static Clear methods zero the same keys. Start must
 * run before any save, because the component fields are null until then.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;

public class SuspendMatch : MonoBehaviour {
	
	/// <summary>
	/// Taken from this same GameObject; it supplies the selected cup name for SaveMatch and
	/// SaveMatchBasicValues.
	/// </summary>
	private MenuPrefs menuPrefs;
	private PuntosScript points;
	private Estados gameControl;
	private PlayerState playerState;
	private BallMovWithWaypoint ball;
	/// <summary>
	/// Only the two win paths set this, and nothing here clears it, so once it is true
	/// OnApplicationPause stops saving for the rest of this component's life.
	/// </summary>
	private bool freshMatchSaved;


	// Use this for initialization
	void Start () {
	
		// Lookups depend on the scene object names "GameState", "Player1" and "Ball"; if Find
		// returns null, the GetComponent call on it throws.
		menuPrefs = GetComponent<MenuPrefs>();
		points = GameObject.Find ("GameState").GetComponent<PuntosScript>();
		gameControl = GameObject.Find ("GameState").GetComponent<Estados>();
		playerState = GameObject.Find ("Player1").GetComponent<PlayerState>();
		ball = GameObject.Find ("Ball").GetComponent<BallMovWithWaypoint>();
		
	}
	
	/// <summary>
	/// Unity calls this on both pause and resume, and it takes no flag here, so the match is saved
	/// on every focus change, including the resume call, until a win has saved the next match fresh.
	/// </summary>
	void OnApplicationPause() {
		
		if (!freshMatchSaved) SaveAndSuspend ();
	}
	
	/// <summary>
	/// A value of 1 marks a resumable match; UnlockCups reads it through IsSuspendState to decide
	/// whether to show the resume button.
	/// </summary>
	public static void SaveSuspendState(int state){
		
		EncryptedPlayerPrefs.SetInt("suspendedstate", state); 
		
	}

	/// <summary>
	/// Reads the same key as the static IsSuspendState below, and also defaults to 0 when nothing
	/// has been saved.
	/// </summary>
	public int GetSuspendState(){
		
		return EncryptedPlayerPrefs.GetInt ("suspendedstate", 0);

	}

	public static int IsSuspendState(){
		
		return EncryptedPlayerPrefs.GetInt ("suspendedstate", 0);
		
	}
	
	public static string GetSuspendedCup(){
		
		return EncryptedPlayerPrefs.GetString ("suspendedcup");
		
	}
	
	/// <summary>
	/// Defaults to 1 when the key was never written. After ClearSuspendValues the key holds 0, so
	/// this returns 0 instead.
	/// </summary>
	public static int GetSuspendedMatch(){
		
		return EncryptedPlayerPrefs.GetInt("suspendedmatch", 1);
		
	}
	
	public static int GetSuspendedRallyExtPlayer(){
		
		return EncryptedPlayerPrefs.GetInt("suspendedplayerrallyext");
		
	}
	
	public static int GetSuspendedRallyExtAi(){
		
		return EncryptedPlayerPrefs.GetInt("suspendedairallyext");
		
	}
	
	/// <summary>
	/// Defaults to 1 when unset; SaveMatch(cup, match) writes 1 back after a win.
	/// </summary>
	public static int GetFirstSuspendLoad(){
		
		return EncryptedPlayerPrefs.GetInt("suspendedload", 1);
		
	}
	
	public static void SetFirstSuspendLoad(int state){
		
		EncryptedPlayerPrefs.SetInt("suspendedload", state); 
		
	}
	
	/// <summary>
	/// Writes a fresh save for the selected cup's current match, with every score, stat and power
	/// set to zero, so a resume starts that match from the beginning. Unlike the overload below, it
	/// does not write the service turn, the first-load flag or ResetGMadness.
	/// </summary>
	private void SaveMatch(){
		
		int match;
		string cup = menuPrefs.LoadSelectedCupPrefs();
		string character;
		string stageData;
		string item = "currentmatch" + cup;
		// The key is built as "currentmatch" plus the cup name, so for cup "q" it is
		// "currentmatchq".
		match = EncryptedPlayerPrefs.GetInt(item);
		
		// Clamps a counter that has run past the last match. For example, a stored 5 is saved as
		// match 4.
		if(match>4) match = 4;
		Hashtable cupHashtable=new Hashtable();
		// GameData is pointed at this cup and match before the stage for the character is looked
		// up.
		GameData.SetCurrentCup(cup);
		GameData.SetCurrentMatch(match);  
		cupHashtable = GameData.ReturnCupData();
		
		print ("Antes del try");
		// The character key is the cup name, "match" and the number, so cup "q" with match 2 reads
		// "qmatch2".
		character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
		stageData = GameData.StageData(character);
		// Both branches repeat the lookup made just above. If the lookup inside the catch throws
		// again, the method exits before any key is written.
		try {
			if (match <= 4) {
				character = EncryptedPlayerPrefs.GetString (cup + "match" + match);	
				stageData = GameData.StageData(character);
				print ("Paso por el try relajado");
			}
		} catch (System.Exception e) {
			print ("CATCH " + e);
			character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
			stageData = GameData.StageData(character);
		}
		
		print ("Guardando datos");
		EncryptedPlayerPrefs.SetString("suspendedcup", cup);
		EncryptedPlayerPrefs.SetInt("suspendedmatch", match);
		EncryptedPlayerPrefs.SetString("suspendedcharacter", character);
		EncryptedPlayerPrefs.SetString("suspendedstage", stageData);
		
		// Also overwrites the unprefixed "character" and "stage" keys, which LoadMatchBasicValues
		// writes as well.
		EncryptedPlayerPrefs.SetString("character", character);
		EncryptedPlayerPrefs.SetString("stage", stageData);
		
		
		print ("Puntos");
		// Zeroes everything that SaveMatchBasicValues, SaveMatchGradingValues and
		// SaveMatchPowerValues would otherwise fill from the live match.
		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", 0);
		
		print ("Monedas");
		EncryptedPlayerPrefs.SetInt ("suspendedcoins", 0);
		print ("Focus y energia");

		EncryptedPlayerPrefs.SetFloat ("suspendedfocus", 0);
		EncryptedPlayerPrefs.SetFloat ("suspendedenergy", 0);
		
		print ("Max Rally");
		
		EncryptedPlayerPrefs.SetInt("suspendedmaxrally", 0);
		print ("Markers");
		EncryptedPlayerPrefs.SetInt("suspendedbullseye", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkerhit", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkermiss", 0);
		print ("Speed Demon");
		EncryptedPlayerPrefs.SetInt("suspendedspeeddemon", 0);
		print ("Spin");
		EncryptedPlayerPrefs.SetFloat("suspendedspinacum", 0);
		
		print ("Poderes");
		
		EncryptedPlayerPrefs.SetInt("suspendedmultiballplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballai", 0);
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerrallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedaiext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedairallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombai", 0);
		
		// The flag is written last, so an exception earlier in the method leaves "suspendedstate"
		// unchanged.
		SaveSuspendState (1);
		
	}
	
	/// <summary>
	/// Uses the cup and match passed in rather than reading the stored counter. Beyond what
	/// SaveMatch() writes, it sets the service turn to 1, sets the first-load flag to 1 and sets
	/// ResetGMadness to 0.
	/// </summary>
	private void SaveMatch(string cup, int match){
		
		string character;
		string stageData;
		string item = "currentmatch" + cup;
		
		
		// The same clamp as in SaveMatch(): a match of 6 is saved as 4.
		if(match>4) match = 4;
		Hashtable cupHashtable=new Hashtable();
		GameData.SetCurrentCup(cup);
		GameData.SetCurrentMatch(match);  
		cupHashtable = GameData.ReturnCupData();
		
		print ("Antes del try");
		character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
		stageData = GameData.StageData(character);
		try {
			if (match <= 4) {
				character = EncryptedPlayerPrefs.GetString (cup + "match" + match);	
				stageData = GameData.StageData(character);
				print ("Paso por el try relajado");
			}
		} catch (System.Exception e) {
			print ("CATCH " + e);
			character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
			stageData = GameData.StageData(character);
		}
		
		print ("Guardando datos");
		EncryptedPlayerPrefs.SetString("suspendedcup", cup);
		EncryptedPlayerPrefs.SetInt("suspendedmatch", match);
		EncryptedPlayerPrefs.SetString("suspendedcharacter", character);
		EncryptedPlayerPrefs.SetString("suspendedstage", stageData);
		
		EncryptedPlayerPrefs.SetString("character", character);
		EncryptedPlayerPrefs.SetString("stage", stageData);
		
		// 1 is the same value SaveMatchBasicValues stores when the live serve value is 0.
		EncryptedPlayerPrefs.SetInt ("suspendedserviceturn", 1);
		
		print ("Puntos");
		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", 0);
		
		print ("Monedas");
		EncryptedPlayerPrefs.SetInt ("suspendedcoins", 0);
		print ("Focus y energia");

		EncryptedPlayerPrefs.SetFloat ("suspendedfocus", 0);
		EncryptedPlayerPrefs.SetFloat ("suspendedenergy", 0);
		
		print ("Max Rally");
		
		EncryptedPlayerPrefs.SetInt("suspendedmaxrally", 0);
		print ("Markers");
		EncryptedPlayerPrefs.SetInt("suspendedbullseye", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkerhit", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkermiss", 0);
		print ("Speed Demon");
		EncryptedPlayerPrefs.SetInt("suspendedspeeddemon", 0);
		print ("Spin");
		EncryptedPlayerPrefs.SetFloat("suspendedspinacum", 0);
		
		print ("Poderes");
		
		EncryptedPlayerPrefs.SetInt("suspendedmultiballplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballai", 0);
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerrallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedaiext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedairallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombai", 0);
		
		SaveSuspendState (1);
		SetFirstSuspendLoad(1);
		// With ResetGMadness at 0, SaveMatchGmadnessValues skips writing GMadness counts until
		// something sets the key to 1.
		EncryptedPlayerPrefs.SetInt ("ResetGMadness", 0);
		
	}
	
	/// <summary>
	/// Copies the four power-up counts from playerState only when "ResetGMadness" is 1. Otherwise
	/// the previously saved counts stay as they were.
	/// </summary>
	private void SaveMatchGmadnessValues(){
		
		int bomb = playerState.BombCantidad;
		int ext = playerState.ExtensionCantidad;
		int multi = playerState.MultiCantidad;
		int refil = playerState.RefilCantidad;
		
		if(EncryptedPlayerPrefs.GetInt ("ResetGMadness", 0)==1){
			
			EncryptedPlayerPrefs.SetInt ("suspGmadnessbomb", bomb);
			EncryptedPlayerPrefs.SetInt ("suspGmadnessext", ext);
			EncryptedPlayerPrefs.SetInt ("suspGmadnessmulti", multi);
			EncryptedPlayerPrefs.SetInt ("suspGmadnessrefill", refil);
			
		}
	
	}
	
	/// <summary>
	/// Writes a starting-state save: no points, service turn 1, service points 0 and game state 3.
	/// It reads the cup from "currentcup" rather than from menuPrefs, and it leaves
	/// "suspendedstate" unchanged.
	/// </summary>
	private void SaveFirstLoad(){
		
		int match;
		string cup = EncryptedPlayerPrefs.GetString("currentcup");
		string character;
		string stageData;
		string item = "currentmatch" + cup;
		match = EncryptedPlayerPrefs.GetInt(item);
		
		// The same clamp to match 4 as in the other save paths.
		if(match>4) match = 4;
		GameData.SetCurrentCup(cup);
		GameData.SetCurrentMatch(match);  
		character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
		stageData = GameData.StageData(character);
		
		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", 0);
		
		EncryptedPlayerPrefs.SetInt ("suspendedserviceturn", 1);
		EncryptedPlayerPrefs.SetInt ("suspendedservicepoints", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedgamestate", 3);
		
		EncryptedPlayerPrefs.SetString("suspendedcup", cup);
		EncryptedPlayerPrefs.SetInt("suspendedmatch", match);
		EncryptedPlayerPrefs.SetString("suspendedstage", stageData);
		EncryptedPlayerPrefs.SetString("suspendedcharacter", character);
		
	
	}
	
	/// <summary>
	/// Records the live score, serve owner and game state, together with the cup, match, stage and
	/// character, then raises the suspended flag. It is the first step of SaveAndSuspend.
	/// </summary>
	private void SaveMatchBasicValues () {
		
		int pointsPlayer = points.GetPuntosJugador ();
		int pointsAi = points.GetPuntosOponente ();
		// The service points are stored so that LoadMatchScoreValues can return them as the third
		// score entry.
		int pointsRemoveFromService = points.GetPuntosParaServicio();
		
		int savedServePlayer;
		int savedReadyForService;
		
		// A zero serve or state is stored as 1, so a zero never reaches the save. For example,
		// saque 0 is saved as 1 and saque 2 stays 2; likewise Estado 0 becomes 1 and Estado 3
		// stays 3.
		if(gameControl.saque==0) savedServePlayer=1; else savedServePlayer=gameControl.saque;
		if(gameControl.Estado==0) savedReadyForService=1; else savedReadyForService= gameControl.Estado;
		
		int match;
		string cup = menuPrefs.LoadSelectedCupPrefs();
		string character;
		string stageData;
		string item = "currentmatch" + cup;
		match = EncryptedPlayerPrefs.GetInt(item);
		
		if(match>4) match = 4;
		Hashtable cupHashtable=new Hashtable();
		GameData.SetCurrentCup(cup);
		GameData.SetCurrentMatch(match);  
		cupHashtable = GameData.ReturnCupData();
		
		// Only a NullReferenceException is caught, and the catch repeats the same lookup; any
		// other exception leaves the method before the writes.
		try{
			character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
			stageData = GameData.StageData(character);

		}catch(System.NullReferenceException){
			
			character = EncryptedPlayerPrefs.GetString (cup + "match" + match);
			stageData = GameData.StageData(character);
		}
		
		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", pointsPlayer);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", pointsAi);
		
		EncryptedPlayerPrefs.SetInt ("suspendedserviceturn", savedServePlayer);
		EncryptedPlayerPrefs.SetInt ("suspendedservicepoints", pointsRemoveFromService);
		EncryptedPlayerPrefs.SetInt ("suspendedgamestate", savedReadyForService);
		EncryptedPlayerPrefs.SetString("suspendedcup", cup);
		EncryptedPlayerPrefs.SetInt("suspendedmatch", match);
		EncryptedPlayerPrefs.SetString("suspendedstage", stageData);
		EncryptedPlayerPrefs.SetString("suspendedcharacter", character);
		
		// The flag is raised here, before SaveAndSuspend writes the grading, power and GMadness
		// values that follow.
		SaveSuspendState (1);
		
	}
	
	/// <summary>
	/// Stores coins, focus and energy, the six active-power flags as 0 or 1, and the two
	/// rally-extension counters. The counters are taken straight from points rather than from the
	/// flag array.
	/// </summary>
	private void SaveMatchPowerValues () {
		
		float focus; float energy;
		
		int coins, multiBallPlayerInt, multiBallAiInt, 
		playerExtensionInt, playerRallyExtInt, aiExtensionInt, aiRallyExtInt, bombPlayerInt, bombAiInt;
		
		// Index order: multiball player, multiball AI, extension player, extension AI, bomb
		// player, bomb AI. LoadMatchPowerValues reads the keys back in this same order at indices
		// 0 to 5.
		bool[] power = {playerState.GetMultiballActivePlayer(), playerState.GetMultiballActiveAi(), 
			playerState.GetLightExtensionActivePlayer(), playerState.GetLightExtensionActiveAi(), 
			playerState.GetBombActivePlayer(), playerState.GetBombActiveAi()};
		
		// The result always has 7 entries; index 6 stays 0 because only 6 flags are passed in.
		int[] powerIntArray = BoolToIntPowers(power);
		
		coins = playerState.GetMatchCoins ();
		focus = playerState.getFocus ();
		energy = playerState.getEnergy ();
		
		multiBallPlayerInt = powerIntArray [0];
		multiBallAiInt = powerIntArray [1];
		playerExtensionInt = powerIntArray [2];
		playerRallyExtInt = points.rallyLightExtensionP1;
		aiExtensionInt = powerIntArray [3];
		aiRallyExtInt = points.rallyLightExtensionP2;
		bombPlayerInt = powerIntArray [4];
		bombAiInt = powerIntArray [5];
		
		EncryptedPlayerPrefs.SetInt ("suspendedcoins", coins);
		EncryptedPlayerPrefs.SetFloat ("suspendedfocus", focus);
		EncryptedPlayerPrefs.SetFloat ("suspendedenergy", energy);

		EncryptedPlayerPrefs.SetInt ("suspendedmultiballplayer", multiBallPlayerInt);
		EncryptedPlayerPrefs.SetInt ("suspendedmultiballai", multiBallAiInt);
		EncryptedPlayerPrefs.SetInt ("suspendedplayerext", playerExtensionInt); 
		EncryptedPlayerPrefs.SetInt ("suspendedplayerrallyext", playerRallyExtInt);
		EncryptedPlayerPrefs.SetInt ("suspendedaiext", aiExtensionInt); 
		EncryptedPlayerPrefs.SetInt ("suspendedairallyext", aiRallyExtInt);
		EncryptedPlayerPrefs.SetInt ("suspendedbombplayer", bombPlayerInt);
		EncryptedPlayerPrefs.SetInt ("suspendedbombai", bombAiInt);

		
	}
	
	/// <summary>
	/// Stores the counters used for grading from the live PuntosScript; the spin total is the only
	/// float among them.
	/// </summary>
	private void SaveMatchGradingValues () {
		
		int maxRally = points.ObtenerMaxRally();
		int bullseye = points.Bulleyes;
		int markerHit = points.markerHits;
		int markerMiss = points.markerMiss;
		int speedDemon = points.SpeedDemons;
		float spinAcum = points.obtenerSpinAcum();
		
		EncryptedPlayerPrefs.SetInt ("suspendedmaxrally", maxRally);
		EncryptedPlayerPrefs.SetInt ("suspendedbullseye", bullseye);
		EncryptedPlayerPrefs.SetInt ("suspendedmarkerhit", markerHit);
		EncryptedPlayerPrefs.SetInt ("suspendedmarkermiss", markerMiss);
		EncryptedPlayerPrefs.SetInt ("suspendedspeeddemon", speedDemon);
		EncryptedPlayerPrefs.SetFloat ("suspendedspinacum", spinAcum);
		
		
	}
	
	/// <summary>
	/// The order matters. The basic step writes the cup and match and raises the flag first, and
	/// the grading, power and GMadness values are then added to that save.
	/// </summary>
	public void SaveAndSuspend() {
		
		SaveMatchBasicValues();
		SaveMatchGradingValues();
		SaveMatchPowerValues();
		SaveMatchGmadnessValues();
		
	}
	
	/// <summary>
	/// The fresh-save flag makes OnApplicationPause skip saving afterwards, so the zeroed
	/// next-match save is not overwritten with the finished match's state.
	/// </summary>
	public void SaveAndSuspendFromPanelWin(){
		
		SaveMatch();
		freshMatchSaved = true;
		
	}
	
	/// <summary>
	/// This path behaves the same way but takes the cup and match from the caller.
	/// </summary>
	public void SaveAndSuspendAfterWin(string cup, int match){
		
		SaveMatch(cup, match);
		freshMatchSaved = true;
	}
	
	/// <summary>
	/// Copies the saved character and stage into the unprefixed "character" and "stage" keys. The
	/// cup and match are read here but not returned.
	/// </summary>
	public void LoadMatchBasicValues () {
		
		string stage = EncryptedPlayerPrefs.GetString ("suspendedstage");
		string character = EncryptedPlayerPrefs.GetString ("suspendedcharacter");
		int gameOption;
		string cup = EncryptedPlayerPrefs.GetString ("suspendedcup");
		gameOption = EncryptedPlayerPrefs.GetInt ("suspendedmatch");
		
		EncryptedPlayerPrefs.SetString ("character", character);
		EncryptedPlayerPrefs.SetString ("stage", stage);
		
	}
	
	/// <summary>
	/// Returns [player points, AI points, service points], in the order the keys are read.
	/// </summary>
	public int[] LoadMatchScoreValues () {
		
		int pointsP = EncryptedPlayerPrefs.GetInt ("suspendedpointsplayer");
		int pointsA = EncryptedPlayerPrefs.GetInt ("suspendedpointsai");
		int serviceP = EncryptedPlayerPrefs.GetInt ("suspendedservicepoints");
		
		int[] scores = new int[3];
		
		scores [0] = pointsP;
		scores [1] = pointsA;
		scores [2] = serviceP;

		debugmostrar.mostrar ("pointsP " + pointsP);
		debugmostrar.mostrar ("pointsA " + pointsA);
		debugmostrar.mostrar ("pointsService " + serviceP);
		
		return scores;
		
	}
	
	/// <summary>
	/// Returns [service turn, game state]. After SaveMatchBasicValues neither entry is 0, while
	/// after ClearServiceSuspendValues both are 0.
	/// </summary>
	public int[] LoadMatchServeValues () {
		
		int serviceTurn = EncryptedPlayerPrefs.GetInt ("suspendedserviceturn");
		int gameState = EncryptedPlayerPrefs.GetInt ("suspendedgamestate");
		
		int[] serviceGame = new int[2];
		
		serviceGame [0] = serviceTurn;
		serviceGame [1] = gameState;
		
		debugmostrar.mostrar ("service " + serviceTurn);
		debugmostrar.mostrar ("state " + gameState);
		
		return serviceGame;
		
	}
	
	/// <summary>
	/// Returns [coins, focus, energy] as floats; the coin count is converted from int.
	/// </summary>
	public float[] LoadMatchEnergyValues () {
		
		
		int coins; float focus; float energy;
		
		coins = EncryptedPlayerPrefs.GetInt ("suspendedcoins");
		focus = EncryptedPlayerPrefs.GetFloat ("suspendedfocus");
		energy = EncryptedPlayerPrefs.GetFloat ("suspendedenergy");
		
		float[] playerStats = new float[3];
		
		playerStats [0] = coins;
		playerStats [1] = focus;
		playerStats [2] = energy;
		
		debugmostrar.mostrar ("coins " + coins);
		debugmostrar.mostrar ("focus " + focus);
		debugmostrar.mostrar ("energy " + energy);
		
		return playerStats;
		
	}
	
	/// <summary>
	/// Returns 7 flags, in the index order SaveMatchPowerValues used. Index 6 is always false. The
	/// rally-extension counters are not included here and are read through
	/// GetSuspendedRallyExtPlayer and GetSuspendedRallyExtAi instead.
	/// </summary>
	public bool[] LoadMatchPowerValues () {
		
		bool multiBallPlayer, multiBallAi, 
		playerExtension, aiExtension, bombPlayer, bombAi;
		
		int[] powersInt = new int[7];
		
		powersInt[0] = EncryptedPlayerPrefs.GetInt ("suspendedmultiballplayer");
		powersInt[1] = EncryptedPlayerPrefs.GetInt ("suspendedmultiballai");
		powersInt[2] = EncryptedPlayerPrefs.GetInt ("suspendedplayerext");
		powersInt[3] = EncryptedPlayerPrefs.GetInt ("suspendedaiext");
		powersInt[4] = EncryptedPlayerPrefs.GetInt ("suspendedbombplayer");
		powersInt[5] = EncryptedPlayerPrefs.GetInt ("suspendedbombai");
		
		bool[] boolArray = IntToBoolPowers(powersInt);
		
		multiBallPlayer = boolArray [0];
		multiBallAi = boolArray [1];
		playerExtension = boolArray [2];
		aiExtension = boolArray [3];
		bombPlayer = boolArray [4];
		bombAi = boolArray [5];
		
		debugmostrar.mostrar ("multiBallP " + multiBallPlayer);
		debugmostrar.mostrar ("multiBallA " + multiBallAi);
		debugmostrar.mostrar ("playerExtensionLeft " + playerExtension);
		debugmostrar.mostrar ("aiExtensionLeft " + aiExtension);
		debugmostrar.mostrar ("bombPlayer " + bombPlayer);
		debugmostrar.mostrar ("bombAi " + bombAi);
		
		return boolArray;
		
	}
	
	/// <summary>
	/// Returns [max rally, bullseye, marker hits, marker misses, speed demon, spin total] in a
	/// 7-entry array; index 6 stays 0. The int counters are converted to float.
	/// </summary>
	public float[] LoadMatchGradingValues () {
		
		float maxRally, bullseye, markerHit, markerMiss, speedDemon, spinAcum;
		
		maxRally = EncryptedPlayerPrefs.GetInt ("suspendedmaxrally");
		bullseye = EncryptedPlayerPrefs.GetInt ("suspendedbullseye");
		markerHit = EncryptedPlayerPrefs.GetInt ("suspendedmarkerhit");
		markerMiss = EncryptedPlayerPrefs.GetInt ("suspendedmarkermiss");
		speedDemon = EncryptedPlayerPrefs.GetInt ("suspendedspeeddemon");
		spinAcum = EncryptedPlayerPrefs.GetFloat ("suspendedspinacum");
		
		float[] gradingValues = new float [7];
		
		gradingValues [0] = maxRally;
		gradingValues [1] = bullseye;
		gradingValues [2] = markerHit;
		gradingValues [3] = markerMiss;
		gradingValues [4] = speedDemon;
		gradingValues [5] = spinAcum;
		
		debugmostrar.mostrar ("maxRally " + maxRally);
		debugmostrar.mostrar ("bullseye " + bullseye);
		debugmostrar.mostrar ("markerHits " + markerHit);
		debugmostrar.mostrar ("markerMiss " + markerMiss);
		debugmostrar.mostrar ("speedDemon " + speedDemon);
		debugmostrar.mostrar ("spinAcum " + spinAcum);
		
		return gradingValues;
		
	}
	
	/// <summary>
	/// Zeroes the stats, powers and GMadness counts but keeps the cup, match, stage, character,
	/// suspended flag and service keys. That is the difference from ClearSuspendValues.
	/// </summary>
	public static void ClearSuspendValuesRewind() {
		
		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedcoins", 0);
		EncryptedPlayerPrefs.SetFloat ("suspendedfocus", 0f);
		EncryptedPlayerPrefs.SetFloat ("suspendedenergy", 0f);
		EncryptedPlayerPrefs.SetInt("suspendedmaxrally", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbullseye", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkerhit", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkermiss", 0);
		EncryptedPlayerPrefs.SetInt("suspendedspeeddemon", 0);
		EncryptedPlayerPrefs.SetFloat("suspendedspinacum", 0f);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballai", 0);
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerrallyext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedaiext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedairallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombai", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessbomb", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessext", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessmulti", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessrefill", 0);
		EncryptedPlayerPrefs.SetInt("ResetGMadness", 0);
		
	}
	
	 /// <summary>
	 /// Also blanks the cup, stage and character and sets the match to 0, but leaves
	 /// "suspendedstate" and the service keys alone. With a match of 0, UnlockCups falls back to
	 /// the "CupMatch1" label.
	 /// </summary>
	 public static void ClearSuspendValues() {

		EncryptedPlayerPrefs.SetInt ("suspendedpointsplayer", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedpointsai", 0);
		EncryptedPlayerPrefs.SetString("suspendedcup", string.Empty);
		EncryptedPlayerPrefs.SetString("suspendedstage", string.Empty);
		EncryptedPlayerPrefs.SetInt("suspendedmatch", 0);
		EncryptedPlayerPrefs.SetString("suspendedcharacter", string.Empty);
		EncryptedPlayerPrefs.SetInt ("suspendedcoins", 0);
		EncryptedPlayerPrefs.SetFloat ("suspendedfocus", 0f);
		EncryptedPlayerPrefs.SetFloat ("suspendedenergy", 0f);
		EncryptedPlayerPrefs.SetInt("suspendedmaxrally", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbullseye", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkerhit", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmarkermiss", 0);
		EncryptedPlayerPrefs.SetInt("suspendedspeeddemon", 0);
		EncryptedPlayerPrefs.SetFloat("suspendedspinacum", 0f);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedmultiballai", 0);
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedplayerrallyext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedaiext", 0); 
		EncryptedPlayerPrefs.SetInt("suspendedairallyext", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombplayer", 0);
		EncryptedPlayerPrefs.SetInt("suspendedbombai", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessbomb", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessext", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessmulti", 0);
		EncryptedPlayerPrefs.SetInt("suspGmadnessrefill", 0);
		EncryptedPlayerPrefs.SetInt("ResetGMadness", 0);

	}

	/// <summary>
	/// Zeroes the service keys. LoadMatchServeValues then returns [0, 0].
	/// </summary>
	public static void ClearServiceSuspendValues(){
		
		EncryptedPlayerPrefs.SetInt ("suspendedserviceturn", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedservicepoints", 0);
		EncryptedPlayerPrefs.SetInt ("suspendedgamestate", 0);
		
	}
	
	/// <summary>
	/// Resets the match counter to 1 for every cup except the one in "currentcup". For example, "q"
	/// resets the mrtee, singularity, twilight and pandarean counters but keeps "currentmatchq". An
	/// unrecognised cup name changes nothing.
	/// </summary>
	public void ClearAllCupSavedData(){
		
		string currentCup = EncryptedPlayerPrefs.GetString ("currentcup");
		
		
		switch (currentCup) {
			
		case "mrtee":
			
			EncryptedPlayerPrefs.SetInt ("currentmatchpandarean", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchq", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchsingularity", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchtwilight", 1);
			
			break;
			
		case "pandarean":
			
			EncryptedPlayerPrefs.SetInt ("currentmatchmrtee", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchq", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchsingularity", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchtwilight", 1);
			
			break;
			
		case "q":
			
			EncryptedPlayerPrefs.SetInt ("currentmatchmrtee", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchsingularity", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchtwilight", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchpandarean", 1);
			
			break;
			
		case "singularity":
			
			EncryptedPlayerPrefs.SetInt ("currentmatchmrtee", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchtwilight", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchpandarean", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchq", 1);
			
			break;
			
		case "twilight":
			
			EncryptedPlayerPrefs.SetInt ("currentmatchmrtee", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchq", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchsingularity", 1);
			EncryptedPlayerPrefs.SetInt ("currentmatchpandarean", 1);
			
			break;
			
		default:

			break;
			
		}
		
	}
	
	/// <summary>
	/// Clears the suspended values and the service values but does not reset "suspendedstate".
	/// </summary>
	public static void ClearData(){
		
		SuspendMatch.ClearSuspendValues ();
		SuspendMatch.ClearServiceSuspendValues();
		
		
	}
	
	/// <summary>
	/// Always returns 7 entries. Entries past the input's length stay 0, and an input longer than 7
	/// throws IndexOutOfRangeException.
	/// </summary>
	private int[] BoolToIntPowers (bool[] array) {
		
		int[] intArray = new int[7];
		
		for (int i = 0; i < array.Length; i++) {
			
			if (array [i])
				intArray [i] = 1;
			else if (!array [i])
				intArray [i] = 0;
		}
		
		return intArray;
	}
	
	/// <summary>
	/// Maps 0 to false and 1 to true. Any other stored value, such as 2, leaves its entry false.
	/// The result always has 7 entries.
	/// </summary>
	private bool[] IntToBoolPowers (int[] array) {
		
		bool[] boolArray = new bool[7];
		
		for (int i = 0; i < array.Length; i++) {
			
			if (array [i] == 0)
				boolArray [i] = false;
			else if (array [i] == 1)
				boolArray [i] = true;
		}
		
		return boolArray;
	}
	
}
