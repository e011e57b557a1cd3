/*
 * Handles the cancel-rematch button: a click first hides the waiting window on the "Connection"
 * object, then tells the NetSync component on "Network" to cancel the rematch.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

public class CancelRematch : MonoBehaviour {

	void OnClick(){
		DeactivateConfirmation();
		GameObject.Find("Network").GetComponent<NetSync>().CancelRematch();
	}
	
	IEnumerator DisableDelay(){
		yield return new WaitForSeconds(0.3f);
		gameObject.SetActive(false);
	}

	void DisconnectFromMatchButton(){
		// Leaves the Play Games real-time room only when crossPlayService is 1; a stored value of
		// 0 does nothing here.
		if (EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 0) {

		}
		else if(EncryptedPlayerPrefs.GetInt("crossPlayService", 0) == 1) {
			          
			PlayGamesPlatform.Instance.RealTime.LeaveRoom();
		}
	}

	void DeactivateConfirmation(){
		GameObject.Find("Connection").SendMessage("DeactivateWaitingWindow");
	}

}
