/*
 * Chooses which of three buttons is shown (active, locked or resume) from the isLocked and
 * resumeOption flags. It runs on Start and on every OnEnable, so changing a flag and re-enabling
 * the object refreshes the view. Locking takes priority and clears resumeOption. activateLockable
 * enables the colliders of whichever buttons those flags select.
 */
using UnityEngine;

public class ButtonResumeOption : MonoBehaviour {

	public GameObject activeButton;
	public GameObject lockedButton;
	public GameObject resumeButton;
	public bool isLocked;
	public bool resumeOption;


	void activateLockable(){
		if (!isLocked && activeButton != null){
			activeButton.GetComponent<Collider>().enabled = true;
		}
		if (isLocked && lockedButton != null){
			lockedButton.GetComponent<Collider>().enabled = true;
		}
		if (resumeOption){
			resumeButton.GetComponent<Collider>().enabled = true;
		}
	}

	void Start () {
		ActivateResumeButton();
	}
	void OnEnable () {
		ActivateResumeButton();
	}

	/// <summary>
	/// When unlocked, resumeOption decides between the resume button and the active one; the locked
	/// button is hidden in both cases.
	/// </summary>
	void ActivateResumeButton () {
		if (isLocked){
			resumeOption = false;
			if (activeButton != null){activeButton.SetActiveRecursively(false);}
			if (lockedButton != null){lockedButton.SetActive(true);}
			if (resumeOption){resumeButton.SetActiveRecursively(false);}
		}
		if (!isLocked){
			if (resumeOption){
				if (activeButton != null){activeButton.SetActiveRecursively(false);}
				if (lockedButton != null){lockedButton.SetActive(false);}
				resumeButton.SetActiveRecursively(true);
			}
			if (!resumeOption){
				if (activeButton != null){activeButton.SetActiveRecursively(true);}
				if (lockedButton != null){lockedButton.SetActive(false);}
			}
		}
	}
}
