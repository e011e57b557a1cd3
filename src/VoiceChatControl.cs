/*
 * Controls a voice chat icon, which hides its own game object as soon as Start runs. The two icon
 * helpers switch onIcon and offIcon so that only one of them is shown at a time.
 */
using UnityEngine;

public class VoiceChatControl : MonoBehaviour {

    public GameObject onIcon;
    public GameObject offIcon;

    private bool isChatOn;
    private int roomSelected;
    private int crossplayService;

	// Use this for initialization
	void Start () {
        // The room and cross-play values are read from encrypted prefs, with cross-play falling
        // back to 0.
        roomSelected = EncryptedPlayerPrefs.GetInt("roomselected");
        crossplayService = EncryptedPlayerPrefs.GetInt("crossPlayService", 0);
        HideVoiceChatIcon();
	}

	void HideVoiceChatIcon () {
        // Deactivates this whole object, icons included, not just one icon.
        gameObject.SetActive(false);
    }

	void OnClick () {
	}

	void VoiceChatIconDisabled () {
        onIcon.SetActive(false);
        offIcon.SetActive(true);
	}

	void VoiceChatIconEnabled () {
        onIcon.SetActive(true);
        offIcon.SetActive(false);
	}
}
