/*
 * Swaps between the rewind and continue panels, keeping one visible; the choice depends on whether
 * the button name contains "back" or "rewind", ignoring case.
 */
using UnityEngine;

public class ButtonRewind : MonoBehaviour {

	public GameObject rewindPanel;
	public GameObject continuePanel;

	void OnClick () {
		if (this.name.ToLower().Contains("back")){
			continuePanel.SetActive(true);
			rewindPanel.SetActive(false);
		}else if (this.name.ToLower().Contains("rewind")){
			rewindPanel.SetActive(true);
			continuePanel.SetActive(false);
		}

	}
}
