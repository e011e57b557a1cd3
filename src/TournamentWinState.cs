/*
 * Handles a paddle unlock after a tournament win. Unlock compares the lowercased name of the
 * unlock object with each paddle name in turn. The first unlock of a paddle sets its Available
 * flag to 1 and shows the flash and the unlock object. A repeat unlock loads Loading_Intermedio
 * instead.
 */
using UnityEngine;

public class TournamentWinState : MonoBehaviour {

	public GameObject flash;
	public GameObject unlock;

	void ShowUnlockedPaddle () {
		flash.SetActiveRecursively (true);
		iTweenEvent.GetEvent (flash, "FlashOn").Play ();
		unlock.SetActiveRecursively (true);
		// This object is deactivated last, after the flash tween has started and the unlock object
		// is shown.
		this.gameObject.SetActiveRecursively (false);
	}

	void SendToLoading () {
		Application.LoadLevel ("Loading_Intermedio");
	}

	void Unlock () {
		string unlockName = unlock.name;
		unlockName = unlockName.ToLower ();

		// Tests stop at the first match, so a name containing both q and hacked is handled as q.
		if (unlockName.Contains ("katanare")) {
			// Flag 0 means not yet unlocked and 1 means already unlocked. Any other value does
			// nothing.
			if (EncryptedPlayerPrefs.GetInt ("katanareAvailable", 0) == 0) {
				EncryptedPlayerPrefs.SetInt ("katanareAvailable", 1);
				ShowUnlockedPaddle ();
			} else if (EncryptedPlayerPrefs.GetInt("katanareAvailable", 0) == 1) {
				SendToLoading ();
			}
		} else if (unlockName.Contains ("spoon")) {
			if (EncryptedPlayerPrefs.GetInt ("spoonAvailable", 0) == 0) {
				EncryptedPlayerPrefs.SetInt ("spoonAvailable", 1);
				ShowUnlockedPaddle ();
			} else if (EncryptedPlayerPrefs.GetInt("spoonAvailable", 0) == 1) {
				SendToLoading ();
			}
		} else if (unlockName.Contains ("slayer")) {
			if (EncryptedPlayerPrefs.GetInt ("slayerAvailable", 0) == 0) {
				EncryptedPlayerPrefs.SetInt ("slayerAvailable", 1);
				ShowUnlockedPaddle ();
			} else if (EncryptedPlayerPrefs.GetInt("slayerAvailable", 0) == 1) {
				SendToLoading ();
			}
		}  else if (unlockName.Contains ("q")) {
			if (EncryptedPlayerPrefs.GetInt ("qAvailable", 0) == 0) {
				EncryptedPlayerPrefs.SetInt ("qAvailable", 1);
				ShowUnlockedPaddle ();
			} else if (EncryptedPlayerPrefs.GetInt("qAvailable", 0) == 1) {
				SendToLoading ();
			}
		}  else if (unlockName.Contains ("hacked")) {
			if (EncryptedPlayerPrefs.GetInt ("hackedAvailable", 0) == 0) {
				EncryptedPlayerPrefs.SetInt ("hackedAvailable", 1);
				ShowUnlockedPaddle ();
			} else if (EncryptedPlayerPrefs.GetInt("hackedAvailable", 0) == 1) {
				SendToLoading ();
			}
		}

	}
}
