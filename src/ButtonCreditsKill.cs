/*
 * Forwards a click to Manager as an EndCreditsPorBoton message.
 */
using UnityEngine;

public class ButtonCreditsKill : MonoBehaviour {

	public GameObject Manager;

	void OnClick () {
		Manager.SendMessage("EndCreditsPorBoton");
	}

}
