/*
 * On start, reads the saved end-of-cup value: 1 swaps the main panel for the cup panels, opens the
 * new-paddle window after 0.1 s and resets the value to 0, while 0 shows a coins notification.
 */
using UnityEngine;
using System.Collections;

public class FirstLoad : MonoBehaviour {
	
	public MenuPrefs menuPrefs;
	public GameObject panelCup;
	public GameObject panelCupItem;
	
	private bool isUnlockChecked; //bool that indicates that player already seen new paddle window
	
	void Start() {
		CheckLoadingPoint();
	}
	
	void CheckLoadingPoint() {
		int points = menuPrefs.LoadEndCup();
		
		// Any value other than 0 or 1 leaves the menu unchanged.
		switch(points) {			
			case 1:
				DeactivateUI();	
				break;
			case 0:
				ActivateCoinNotification();
				break;
		}
	}
	
	void DeactivateUI() {
		GameObject.FindGameObjectWithTag("panelmain").SetActiveRecursively(false);
		panelCup.SetActiveRecursively(true);
		panelCupItem.SetActiveRecursively(true);
		StartCoroutine(showNewPaddleWindow());
		menuPrefs.SaveEndCup(0);
	}
	
	IEnumerator showNewPaddleWindow() {
		yield return new WaitForSeconds(0.1f);
		// Goes to every component on this GameObject that has that method.
		SendMessage("ShowNewPaddleWindow"); 
	}
	
	void ActivateNewPaddleWindow() {
		if(!isUnlockChecked) {
			StartCoroutine(showNewPaddleWindow());
			isUnlockChecked = true;
		}
	}
	
	void ActivateCoinNotification() {
		GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
	}
}
