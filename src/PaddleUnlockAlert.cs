/*
 * On enable, shows or hides this object from newPaddleAlert: 0 hides it, 1 shows it, any other
 * value leaves it unchanged.
 */
using UnityEngine;
using GooglePlayGames;

public class PaddleUnlockAlert : MonoBehaviour {

	void OnEnable () 
	{
		if(EncryptedPlayerPrefs.GetInt("newPaddleAlert", 0) == 0) 
		{
			gameObject.SetActive(false);
		}
		
		if (EncryptedPlayerPrefs.GetInt("newPaddleAlert", 0) == 1) 
		{
			gameObject.SetActive(true);
		}
	}
}
