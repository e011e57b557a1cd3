/*
 * On Start, zeroes both players' win and loss counters and the onlineStreak value.
 */
using UnityEngine;

public class ResetWinsCount : MonoBehaviour
{	
	void Start()
	{	
		EncryptedPlayerPrefs.SetInt("p1WinCount",0);
		EncryptedPlayerPrefs.SetInt("p1LossCount",0);
		EncryptedPlayerPrefs.SetInt("p2WinCount",0);
		EncryptedPlayerPrefs.SetInt("p2LossCount",0);
		
		EncryptedPlayerPrefs.SetInt("onlineStreak",0); // blanqueo racha tambien
	}
}
