/*
 * Plays iTween events on this object and runs a per-mode reset when a tween sequence ends.
 */
using UnityEngine;

public class PlayNextTween : MonoBehaviour {

	void PlayNext(string nombre){
		iTweenEvent.GetEvent(gameObject,nombre).Play();
	}
	
	/// <summary>
	/// Chooses by currentgame: 1 calls revertPollos on the AI of "Pared", 4 deactivates this
	/// object, 5 calls revertPollos on the RemotePlayer of "Player2"; other values do nothing.
	/// </summary>
	public void Finalizado(){
		
		if(EncryptedPlayerPrefs.GetInt("currentgame")==1){
			GameObject.Find("Pared").GetComponent<AI>().revertPollos();
		}
		
		else if (EncryptedPlayerPrefs.GetInt("currentgame")==4){
			gameObject.SetActiveRecursively(false);
		}else if(EncryptedPlayerPrefs.GetInt("currentgame") == 5) {
			GameObject.Find("Player2").GetComponent<RemotePlayer>().revertPollos();
		}
	}

	/// <summary>
	/// Only an object named "Rostizados" starts its "Entra" event on enable.
	/// </summary>
	void OnEnable(){
		if(gameObject.name == "Rostizados") {

			iTweenEvent.GetEvent(gameObject, "Entra").Play();
		}
	}
}
