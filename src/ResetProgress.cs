/*
 * Writes a fixed set of EncryptedPlayerPrefs keys back to their starting values in one public
 * Reset call, which also calls FacebookInit to clear Facebook achievements. Most keys return to 0,
 * but a few start elsewhere: missionlevel, playerXPlvl and firstrun become 1, credits becomes 500,
 * the three current missions get fixed string ids and record is stored as the string "0". Nothing
 * is read first, so calling Reset twice leaves the same state.
 */
using UnityEngine;

/// <summary>
/// this class is used when you want to reset all the progress of the player
/// sets all player preferences to its original state
/// </summary>
public class ResetProgress : MonoBehaviour
{	
	/// <summary>
	/// set all the Player Preferences with its respective original value
	/// </summary>
	public void Reset()
	{
		Debug.Log("reset missions");
		
		// Every flag in this first group is cleared to 0; a key left out of this method keeps its
		// saved value after a reset.
		EncryptedPlayerPrefs.SetInt("learnedthesecrets", 0);
		EncryptedPlayerPrefs.SetInt("awesomestreak", 0);
		EncryptedPlayerPrefs.SetInt("perfectstreak", 0);
		EncryptedPlayerPrefs.SetInt("misserrun", 0);
		EncryptedPlayerPrefs.SetInt("awesomebad", 0);
		EncryptedPlayerPrefs.SetInt("heliumsensei", 0);
		EncryptedPlayerPrefs.SetInt("badasspaddle", 0);
		EncryptedPlayerPrefs.SetInt("powerhungry", 0);
		EncryptedPlayerPrefs.SetInt("vegas", 0);
		EncryptedPlayerPrefs.SetInt("chainreaction", 0);
		EncryptedPlayerPrefs.SetInt("superchainreaction", 0);
		EncryptedPlayerPrefs.SetInt("insanereaction", 0);
		EncryptedPlayerPrefs.SetInt("what", 0);
		EncryptedPlayerPrefs.SetInt("what2", 0);
		EncryptedPlayerPrefs.SetInt("what3", 0);
		EncryptedPlayerPrefs.SetInt("blessed", 0);
		EncryptedPlayerPrefs.SetInt("one", 0);
		EncryptedPlayerPrefs.SetInt("smashbro", 0);
		EncryptedPlayerPrefs.SetInt("needforspeed", 0);
		EncryptedPlayerPrefs.SetInt("spindoctor", 0);
		EncryptedPlayerPrefs.SetInt("thewall", 0);
		EncryptedPlayerPrefs.SetInt("thegreatwall", 0);
		EncryptedPlayerPrefs.SetInt("frenzygreed", 0);
		EncryptedPlayerPrefs.SetInt("goodpadawan", 0);
		EncryptedPlayerPrefs.SetInt("fightdarkside", 0);
		EncryptedPlayerPrefs.SetInt("spartan", 0);
		EncryptedPlayerPrefs.SetInt("sniper", 0);
		
		// Mission progress restarts at level 1, not level 0, with levelProgress at 0.
		EncryptedPlayerPrefs.SetInt("missionlevel", 1);
		EncryptedPlayerPrefs.SetInt("levelProgress", 0);
		
		// Each current mission slot gets a fixed string id, and its complete flag is cleared, so
		// all three slots restart unfinished.
		EncryptedPlayerPrefs.SetString("currmission1", "hitScoreTarget");
		EncryptedPlayerPrefs.SetString("currmission2", "16xMulti");
		EncryptedPlayerPrefs.SetString("currmission3", "make30Hits");
		EncryptedPlayerPrefs.SetInt("mission1complete", 0);
		EncryptedPlayerPrefs.SetInt("mission2complete", 0);
		EncryptedPlayerPrefs.SetInt("mission3complete", 0);
		
		// firstrun is written as 1, unlike the zeroed upgrade levels, skill points and item counts
		// that follow.
		EncryptedPlayerPrefs.SetInt("firstrun", 1);
		EncryptedPlayerPrefs.SetInt("EnergyLvl", 0);
		EncryptedPlayerPrefs.SetInt("BombLvl", 0);
		EncryptedPlayerPrefs.SetInt("MultiballLvl", 0);
		EncryptedPlayerPrefs.SetInt("ExtensionsLvl", 0);
		EncryptedPlayerPrefs.SetInt("SPleft", 0);
		// The player XP level restarts at 1 while accumulated XP goes to 0.
		EncryptedPlayerPrefs.SetInt("playerXPlvl", 1);
		EncryptedPlayerPrefs.SetInt("playerXP", 0);
		EncryptedPlayerPrefs.SetInt("Refill", 0);
		EncryptedPlayerPrefs.SetInt("Bomb", 0);
		EncryptedPlayerPrefs.SetInt("Multi", 0);
		EncryptedPlayerPrefs.SetInt("Exten", 0);
		// The currency balance is reset to 500 rather than 0.
		EncryptedPlayerPrefs.SetInt("credits", 500);
		EncryptedPlayerPrefs.SetInt("learnedSecrets", 0);
		EncryptedPlayerPrefs.SetInt("spinmagic", 0);
		EncryptedPlayerPrefs.SetInt("worldtraveler", 0);
		EncryptedPlayerPrefs.SetInt("paddlecollector", 0);
		EncryptedPlayerPrefs.SetInt("gotgrip", 0);
		EncryptedPlayerPrefs.SetInt("flawlessvictory", 0);
		EncryptedPlayerPrefs.SetInt("unstoppable", 0);
		EncryptedPlayerPrefs.SetInt("eagleeyed", 0);
		EncryptedPlayerPrefs.SetInt("speedgod", 0);
		EncryptedPlayerPrefs.SetInt("beststudent", 0);
		EncryptedPlayerPrefs.SetInt("tablesmasher", 0);
		EncryptedPlayerPrefs.SetInt("thewallAchievement", 0);
		EncryptedPlayerPrefs.SetInt("senseimissed", 0);
		EncryptedPlayerPrefs.SetInt("endurancestudent", 0);
		EncryptedPlayerPrefs.SetInt("endurancegraduate", 0);
		EncryptedPlayerPrefs.SetInt("endurancechampion", 0);
		EncryptedPlayerPrefs.SetInt("endurancemaster", 0);
		EncryptedPlayerPrefs.SetInt("thechosenone", 0);
		EncryptedPlayerPrefs.SetInt("powerfrenzy", 0);
		EncryptedPlayerPrefs.SetInt("senseisfavorite", 0);
		EncryptedPlayerPrefs.SetInt("firewithfire", 0);
		EncryptedPlayerPrefs.SetInt("gadgeteer", 0);
		EncryptedPlayerPrefs.SetInt("bombardier", 0);
		EncryptedPlayerPrefs.SetInt("energyMaster", 0);
		EncryptedPlayerPrefs.SetInt("outofbounds", 0);
		EncryptedPlayerPrefs.SetInt("ghostninja", 0);
		EncryptedPlayerPrefs.SetInt("thehulk", 0);
		EncryptedPlayerPrefs.SetInt("theflash", 0);
		EncryptedPlayerPrefs.SetInt("superspinner", 0);
		EncryptedPlayerPrefs.SetInt("giant", 0);
		EncryptedPlayerPrefs.SetInt("fleatrainer", 0);
		EncryptedPlayerPrefs.SetInt("Gmadness", 0);
		EncryptedPlayerPrefs.SetInt("ResetGMadness", 0);
		
		// Runs after the local achievement flags above are zeroed, so both sets are cleared within
		// one Reset call.
		FacebookInit.BorrarTodosAchievementsFacebook(); // borro todos los achievements de facebook tambien
		
		EncryptedPlayerPrefs.SetInt("iosLoginGooglePlay", 0);
		
		EncryptedPlayerPrefs.SetInt("playerranking", 0);
		// elapsedTime is the only value here written with SetFloat, so it must be read back as a
		// float.
		EncryptedPlayerPrefs.SetFloat("elapsedTime", 0);
		
		// agregado para volver a jugar el online stats
		EncryptedPlayerPrefs.SetInt("playerranking", 0);
		EncryptedPlayerPrefs.SetInt("scoredPoints", 0);
		EncryptedPlayerPrefs.SetInt("gamesWon", 0);
		EncryptedPlayerPrefs.SetInt("gamesLost", 0);
		// record is kept as a string, so its reset value is the text "0", not an integer.
		EncryptedPlayerPrefs.SetString("record", "0");
		EncryptedPlayerPrefs.SetInt("totalTargets", 0);
		EncryptedPlayerPrefs.SetInt("onlineStreak", 0);
		EncryptedPlayerPrefs.SetInt("maxOnlineStreak", 0);
		EncryptedPlayerPrefs.SetInt("totalBallHits", 0);
		// tempPaddle is zeroed last; this Reset writes neither the paddle key nor any paddle
		// bought flag, so owned and equipped paddles survive it.
		EncryptedPlayerPrefs.SetInt("tempPaddle", 0);
	}
}
