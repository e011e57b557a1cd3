/*
 * On click, uses the stored currentgame value to tear down, flag and save game state after
 * restoring normal time scale.
 */
using UnityEngine;

public class LoadMainMenu : MonoBehaviour {
	

	void OnClick()
	{
		// Game type 5 destroys the Connection object and resets opponentranking to zero.
		if(EncryptedPlayerPrefs.GetInt("currentgame") == 5)
		{
			Object.Destroy(GameObject.Find("Connection"));
			EncryptedPlayerPrefs.SetInt("opponentranking", 0);
		}
		Time.timeScale = 1;
		
		MainMenu();
		
}	
	
	void MainMenu()
	{
		 // Game type 1 saves and suspends the match through the Loader object's SuspendMatch.
		 if(EncryptedPlayerPrefs.GetInt("currentgame") == 1)
		{
			GameObject.Find("Loader").GetComponent<SuspendMatch>().SaveAndSuspend();
			
		}
		
		if(EncryptedPlayerPrefs.GetInt("currentgame") == 2)
		{
		if(EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0) == 0)
			{
			         EncryptedPlayerPrefs.SetInt("SurvivalTutorial", 1);
			}
		
		}
		
		// fromSplit becomes 1 only for game type 4 and 0 for every other type.
		if(EncryptedPlayerPrefs.GetInt("currentgame") != 4)
		{
				EncryptedPlayerPrefs.SetInt("fromSplit", 0);

		}else{
			
			EncryptedPlayerPrefs.SetInt("fromSplit", 1);
		}
		
		// Every path ends with GameState saving its data.
		GameObject.Find("GameState").GetComponent<GameState>().SaveGameDataOnPause();




}
}
