/*
 * On enable, shows Player1's coins as x followed by the count.
 */
using UnityEngine;

public class TournamentTokens : MonoBehaviour {

	public UILabel tokenLabel;

	void OnEnable () {
		ChangeTokenAmount ();
	}

	void ChangeTokenAmount (){
		int tokenAmount = GameObject.Find ("Player1").GetComponent<PlayerState> ().GetCoins ();
		// The display is capped, so 1500 coins shows as x999.
		if (tokenAmount >= 999) {
			tokenLabel.text = "x999";
		}else if (tokenAmount < 999) {
			tokenLabel.text = "x" + tokenAmount.ToString();
		}
	}
}
