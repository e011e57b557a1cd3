/*
 * On Start, shows beltUI and its children if any missionNbuy flag equals 1. Otherwise it zeroes
 * the three missionNcomplete flags through ResetMissions, which other code can also call.
 */
using UnityEngine;

public class ResetMissionComplete : MonoBehaviour {
	
	public GameObject beltUI;
	
	void Start () 
	{
		if (EncryptedPlayerPrefs.GetInt("mission1buy", 0) == 1 || EncryptedPlayerPrefs.GetInt("mission2buy", 0) == 1 || EncryptedPlayerPrefs.GetInt("mission3buy", 0) == 1) {
			
			beltUI.SetActiveRecursively(true);
		}
		
		else {
			ResetMissions();
		}
	}
	
	public void ResetMissions() 
	{
		EncryptedPlayerPrefs.SetInt("mission1complete", 0);
		EncryptedPlayerPrefs.SetInt("mission2complete", 0);
		EncryptedPlayerPrefs.SetInt("mission3complete", 0);
	}
}
