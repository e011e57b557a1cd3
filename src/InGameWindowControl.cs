using UnityEngine;

/// <summary>
/// Receives "OnWindowOpen" and "OnWindowClose" for the window it sits on. The callers show and
/// hide the window themselves; this gives the Android back key to the window's back button while
/// the window is open, and hands it back to whatever had it before when the window closes.
/// </summary>
public class InGameWindowControl : MonoBehaviour {

	public GameObject _windowBackButton;
	GameObject previousTarget;
	bool isOpen;

	/// <summary>
	/// Changing the button of an open window (the dialogs swap OK and Cancel after opening) moves
	/// the back key to the new button at once.
	/// </summary>
	public GameObject windowBackButton {
		get { return _windowBackButton; }
		set {
			_windowBackButton = value;
			if (isOpen && _windowBackButton != null) {
				AndroidButtonsManager buttons = GetButtonsManager();
				if (buttons != null)
					buttons.BackButtonTarget = _windowBackButton;
			}
		}
	}

	void OnWindowOpen() {
		AndroidButtonsManager buttons = GetButtonsManager();
		// A second open without a close keeps the target saved by the first one.
		if (!isOpen) {
			previousTarget = buttons != null ? buttons.BackButtonTarget : null;
			isOpen = true;
		}
		if (buttons != null && _windowBackButton != null)
			buttons.BackButtonTarget = _windowBackButton;
	}

	void OnWindowClose() {
		if (!isOpen)
			return;
		isOpen = false;
		AndroidButtonsManager buttons = GetButtonsManager();
		if (buttons == null)
			return;
		// A target that was destroyed meanwhile (a scene change) falls back to the manager itself,
		// which is where the back key starts.
		if (previousTarget != null)
			buttons.BackButtonTarget = previousTarget;
		else
			buttons.BackButtonTarget = buttons.gameObject;
	}

	AndroidButtonsManager GetButtonsManager() {
		GameObject androidButtons = GameObject.Find("AndroidButtons");
		if (androidButtons == null)
			return null;
		return androidButtons.GetComponent<AndroidButtonsManager>();
	}
}
