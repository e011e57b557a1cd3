/*
 * Handles an OK/Cancel window button. On click it leaves the Google Play Games real-time room when
 * the stored crossPlayService value is 1, and asks the Connection object to stop its search timer
 * if this object's name contains Cancel. After 0.3 s it sends OnCancel and OnWindowClose up the
 * hierarchy. Each frame it logs once whenever the collider switches on or off, using two flags
 * that OnEnable resets.
 */
using UnityEngine;
using GooglePlayGames;
using System.Collections;

public class AdroidWindowButton : MonoBehaviour {
	
	
	//Temporal Fix for Nvidia Convas
	bool colliderchangeON;
	bool colliderchangeOFF;
	
	void OnEnable(){
		Debug.Log("OK/Cancel button has been enabled. Activating colliders");
		GetComponent<Collider>().enabled = true;	
		colliderchangeON = false;
		colliderchangeOFF = false;
	}
	
	
void Update(){
	ColliderIsEnabled();
	ColliderIsDisabled();
}

	void OnClick(){

		DisconnectFromMatchButton();
		StartCoroutine(DisableDelay());
	}

	
	IEnumerator DisableDelay(){
		yield return new WaitForSeconds(0.3f);
		SendMessageUpwards("OnCancel");
		SendMessageUpwards("OnWindowClose");
	}


	//Temporal Fix for Nvidia Convas
		void ColliderIsEnabled(){
	
		bool collisionDetectionStatus = true;
		if (GetComponent<Collider>().enabled == collisionDetectionStatus && colliderchangeON == false){
			Debug.Log("el colider esta prendido");
			colliderchangeON = true;
			colliderchangeOFF = false;
		}
		
	}
	
	//Temporal Fix for Nvidia Convas
	void ColliderIsDisabled(){
		if (GetComponent<Collider>().enabled == false && colliderchangeOFF == false){
			Debug.Log("el colider esta apagado");
			colliderchangeON = false;
			colliderchangeOFF = true;
		}
	}
	
	void DisconnectFromMatchButton()
	{
		// A value of 0 does nothing here, and so does any value other than 1; the Cancel check
		// still runs afterwards.
		if(EncryptedPlayerPrefs.GetInt("crossPlayService",0)==0)
		{
		}
		
		//Disconnect Cross Play - Android
		else if (EncryptedPlayerPrefs.GetInt("crossPlayService",0)==1)
		{
			GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
		}
		CheckButtonAction();
	}

	void CheckButtonAction()
	{
		if (name.Contains("Cancel"))
		{
			GameObject.Find("Connection").SendMessage("StopSearchTimer");
		}
	}
}
