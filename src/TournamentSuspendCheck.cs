/*
 * On click, sets ChangePanel's next panel to the resume cup panel when SuspendMatch reports state
 * 1, or to the normal cup panel when it reports state 0.
 */
using UnityEngine;

public class TournamentSuspendCheck : MonoBehaviour {

	public GameObject PanelCupItemsResume;
	public GameObject PanelCupItems;
	public ChangePanel changePanel;
	
	void OnClick () {
		CheckSuspendedMatch ();
	}

	void CheckSuspendedMatch () {
		int suspendedMatch = SuspendMatch.IsSuspendState ();
		debugmostrar.mostrar ("Checking suspended match...");
		ChangeTweenTarget (suspendedMatch);
	}

	void ChangeTweenTarget (int suspendedMatch){
		debugmostrar.mostrar ("Changing tween target...");
		// Any other state leaves nextPanelItems as it was.
		if (suspendedMatch == 1) {
			changePanel.nextPanelItems = PanelCupItemsResume;
		}else if (suspendedMatch == 0) {
			changePanel.nextPanelItems = PanelCupItems;
		}
	}
}
