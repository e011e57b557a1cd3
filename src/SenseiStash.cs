// Written from its callers: the stash button ("Button_Stash"), which slides its retractable parent
// (".../Parent") open to show the stash items beside it, or closed. SurvivalUI opens it on the first
// show and TournamentUI in online games; PuntosSurvival closes it on the first hit and when the
// wheel is used; after the store and at the end of an online game it is opened again (ampliarStash,
// also sent by name from UIStoreButton). A tap on the button toggles it.
using UnityEngine;

public class SenseiStash : MonoBehaviour {

	// Local positions of the retractable parent with the stash open and closed.
	public Vector3 openPosition;
	public Vector3 closedPosition;
	public float moveTime = 0.3f;

	private bool isOpen = false;

	void OnClick() {
		if (isOpen) {
			HideStash();
		} else {
			ShowStash();
		}
	}

	public void ShowStash() {
		MoveStash(openPosition);
		isOpen = true;
	}

	public void HideStash() {
		MoveStash(closedPosition);
		isOpen = false;
	}

	public void ampliarStash() {
		ShowStash();
	}

	private void MoveStash(Vector3 position) {
		// Also moves while the game is paused or semi-paused, as it is when the store closes.
		iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", position, "islocal", true, "time", moveTime, "ignoretimescale", true));
	}
}
