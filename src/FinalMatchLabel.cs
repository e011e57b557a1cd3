/*
 * On enable, switches the label to Tour_Continue when the current cup's stored match number
 * exceeds 4; the number is read from the key "currentmatch" plus the cup name.
 */
using UnityEngine;

public class FinalMatchLabel : MonoBehaviour {

	void OnEnable () {
		ChangeLabelText ();
	}

	void ChangeLabelText(){

		string sCup=EncryptedPlayerPrefs.GetString ("currentcup");
		string key="currentmatch"+sCup;
		int match=EncryptedPlayerPrefs.GetInt(key);
		if (match > 4){
			GetComponent<UILocalize>().key="Tour_Continue";
			GetComponent<UILocalize>().Localize();
			}
	}
}
