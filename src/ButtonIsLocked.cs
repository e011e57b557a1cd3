/*
 * Shows activeButton or lockedButton depending on isLocked, where 1 means unlocked and 0 means
 * locked, on Start and again on each enable; lockedButton is optional.
 */
using UnityEngine;

public class ButtonIsLocked : MonoBehaviour {

	public GameObject activeButton;
	public GameObject lockedButton;
	public GameObject labels;

	MenuPrefs prefs;
	public int isLocked = 1;
	//not locked = 1, locked = 0

	void activateLockable() {
		// Enables the collider of the button that matches isLocked; values other than 0 or 1
		// change nothing.
		if(isLocked == 1)
		{
			activeButton.GetComponent<Collider>().enabled = true; 
		}
		if(isLocked == 0 && lockedButton != null)
		{
			lockedButton.GetComponent<Collider>().enabled = true;
		}
	}
	
	
	void Start() {
		if(isLocked == 0) {
			activeButton.SetActive(false);
			if(lockedButton != null) {
				lockedButton.SetActive(true);
			}
		}
		if(isLocked == 1) {
			activeButton.SetActive(true);
			if(lockedButton != null) {
				lockedButton.SetActive(false);
			}
		}
	}
	
	void OnEnable () {
		if(isLocked == 0) {
			activeButton.SetActive(false);
			if(lockedButton != null) {
				lockedButton.SetActive(true);
			}
		}
		if(isLocked == 1) {
			activeButton.SetActive(true);
			if(lockedButton != null) {
				lockedButton.SetActive(false);
			}
		}
	}
}
