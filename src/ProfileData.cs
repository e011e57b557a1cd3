/*
 * Keeps lifetime player statistics in EncryptedPlayerPrefs. Each static method reads a stored
 * value, using zero when the key is absent, then writes it back incremented by one or increased by
 * the given amount. FinalOnlineStreak copies the current streak from SaveOnlineStreak into a
 * stored maximum.
 */
using UnityEngine;

public class ProfileData : MonoBehaviour {

	public static void SaveElapsedTime(float seconds){
		// Accumulates rather than overwrites; e.g. a stored 12.5 plus seconds 3 becomes 15.5.
		EncryptedPlayerPrefs.SetFloat("elapsedTime",EncryptedPlayerPrefs.GetFloat("elapsedTime",0f) + seconds);
	}

	public static void SaveScoredPoint(){
		EncryptedPlayerPrefs.SetInt("scoredPoints",EncryptedPlayerPrefs.GetInt("scoredPoints",0)+1);
	}

	public static void SaveBallHits(){
		EncryptedPlayerPrefs.SetInt("totalBallHits",EncryptedPlayerPrefs.GetInt("totalBallHits",0)+1);
	}

	public static void SaveTargetHits(){
		EncryptedPlayerPrefs.SetInt("totalTargets",EncryptedPlayerPrefs.GetInt("totalTargets",0)+1);
	}


	public static void SaveOnlineStreak(){
		EncryptedPlayerPrefs.SetInt("onlineStreak",EncryptedPlayerPrefs.GetInt("onlineStreak",0)+1);
	}

	public static void FinalOnlineStreak(){
		// The stored maximum only rises: max 3 with streak 5 stores 5, while max 6 with streak 5
		// keeps 6. The streak itself is not reset here.
		if( EncryptedPlayerPrefs.GetInt("maxOnlineStreak",0) <=  EncryptedPlayerPrefs.GetInt("onlineStreak",0)){
			EncryptedPlayerPrefs.SetInt("maxOnlineStreak", EncryptedPlayerPrefs.GetInt("onlineStreak",0));
		}
	}

	public static void SaveGamesWon(){
		EncryptedPlayerPrefs.SetInt("gamesWon", EncryptedPlayerPrefs.GetInt("gamesWon",0)+1);
	}

	public static void SaveGamesLost(){
		EncryptedPlayerPrefs.SetInt("gamesLost", EncryptedPlayerPrefs.GetInt("gamesLost",0)+1);
	}


	   	
}
