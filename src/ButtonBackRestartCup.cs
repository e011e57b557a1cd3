/*
 * On click, copies the suspended cup and match into MenuPrefs, making them the current selection
 * again.
 */
using UnityEngine;

public class ButtonBackRestartCup : MonoBehaviour {

	public MenuPrefs menuPrefs;

	void OnClick() {
		RestoreDefaults();
	}

	void RestoreDefaults() {
		string cup = SuspendMatch.GetSuspendedCup();
		int match = SuspendMatch.GetSuspendedMatch();
		menuPrefs.SaveSelectedCupPrefs(cup);
		menuPrefs.SaveCurrentMatchPrefs(match);
	}
}
