/*
 * On enable, an object whose name contains Title gets the localized MainSocialMode text. Any other
 * object shows the saved record string, defaulting to 0.
 */
using UnityEngine;

public class ShowPlayerGCStats : MonoBehaviour
{
	void OnEnable ()
	{
		RefreshCredits ();
	}

	void RefreshCredits ()
	{
		if (name.Contains ("Title")) {
			GetComponent<UILocalize>().key = "MainSocialMode";
			GetComponent<UILocalize>().Localize();
		} else {
			retrieveLeaderboardScore ();
		}
	}

	void retrieveLeaderboardScore ()
	{
		this.GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetString ("record", "0");
	}
}
