/*
 * Writes the saved coin count, defaulting to 0, into this object's label each time it is enabled.
 */
using UnityEngine;

public class ShowPlayerCredits : MonoBehaviour {

	void OnEnable () {
		RefreshCredits();
	}

	public void RefreshCredits () {
		this.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt ("coins", 0).ToString ();
	}
}
