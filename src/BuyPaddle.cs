using UnityEngine;

/// <summary>
/// Added by SaveSelectedPaddle to a locked paddle's store button and configured through messages:
/// the paddle's name and price, then ActivateConfirmation. It opens the confirmation window named
/// after the paddle (e.g. "spoon") and hands the price to that window's ButtonBuy, which takes
/// the coins when the player confirms.
/// </summary>
public class BuyPaddle : MonoBehaviour {

	private string paddleName;
	private int paddleValue;

	private void SetPaddleName (string name) {
		paddleName = name;
	}

	private void SetPaddleValue (int value) {
		paddleValue = value;
	}

	private void ActivateConfirmation () {
		// The confirmation root stays active when closed (ButtonBuy hides only its children), so
		// it can be found by name.
		GameObject confirmation = GameObject.Find(paddleName);

		// Children first, so the buy button is live to receive the price and the window's scripts
		// to receive OnWindowOpen.
		for (int i = 0; i < confirmation.transform.childCount; i++) {
			confirmation.transform.GetChild(i).gameObject.SetActive(true);
		}
		confirmation.BroadcastMessage("SetPaddleCoinValue", paddleValue);
		confirmation.SendMessage("OnWindowOpen");
	}
}
