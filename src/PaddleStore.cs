using UnityEngine;

/// <summary>
/// Sits on each button that opens the paddle panel: the player's profile button (with
/// ProfileButton) and the paddles button of the store front. A click records which of them opened
/// the panel, so MenuButtonBack's back button returns to the panel saved by the profile button or
/// to the store front.
/// </summary>
public class PaddleStore : MonoBehaviour {

	/// <summary>
	/// Static, like StoreButtonTournament's flag, since the back button asks the class.
	/// </summary>
	private static bool isPanelFromButton = false;

	void OnClick () {
		isPanelFromButton = GetComponent<ProfileButton>() != null;
	}

	public static bool GetIsPanelFromButton() {
		return isPanelFromButton;
	}
}
