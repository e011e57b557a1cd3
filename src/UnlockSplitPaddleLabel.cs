/*
 * On enable, shows the localized PaddleStore_Unlock text when the named paddle is locked and not
 * yet bought. Otherwise the label is left as it is.
 */
using UnityEngine;

public class UnlockSplitPaddleLabel : MonoBehaviour {

	public string paddleName;

	void OnEnable () {
		CheckLockedStatus ();
	}

	void CheckLockedStatus () {
		// Keys are the paddle name plus a suffix; for example, paddle x reads xlocked and xbought.
		int lockedStatus = EncryptedPlayerPrefs.GetInt (paddleName + "locked", 0);
		int boughtStatus = EncryptedPlayerPrefs.GetInt (paddleName + "bought", 0);

		if (lockedStatus ==1 && boughtStatus == 0) {
			LocalizeLabel ();
		} 
	}

	void LocalizeLabel () {
		GetComponent<UILocalize>().key = "PaddleStore_Unlock";
		GetComponent<UILocalize>().Localize();
	}
}
