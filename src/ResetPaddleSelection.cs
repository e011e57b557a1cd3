/*
 * On enable, saves the current paddle to tempPaddle, then sets paddle and paddle2 to 99.
 */
using UnityEngine;

public class ResetPaddleSelection : MonoBehaviour {

	void OnEnable () {
		EncryptedPlayerPrefs.SetInt ("tempPaddle", EncryptedPlayerPrefs.GetInt ("paddle"));
		EncryptedPlayerPrefs.SetInt ("paddle", 99);
		EncryptedPlayerPrefs.SetInt ("paddle2", 99);
	}

}
