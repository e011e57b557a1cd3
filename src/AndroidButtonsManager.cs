/*
 * Routes the hardware back key (Escape) and menu key to target GameObjects by sending them an
 * "OnClick" message, and keeps this object alive across scene loads. Both targets start as this
 * object in Start, and other code retargets them through the properties.
 */
using UnityEngine;

public class AndroidButtonsManager : MonoBehaviour {

	public GameObject _backButtonTarget;
	GameObject _menuButtonTarget;

	public GameObject BackButtonTarget {
		get { return _backButtonTarget; }
		set { _backButtonTarget = value; }
	}
	
	public GameObject MenuButtonTarget {
		get { return _menuButtonTarget; }
		set { _menuButtonTarget = value; }
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (this.gameObject);
		this._backButtonTarget = this.gameObject;
		this._menuButtonTarget = this.gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Key presses are ignored while the loaded scene's name contains "Loading".
		if (!Application.loadedLevelName.Contains("Loading")) {
	
						if (Input.GetKeyDown (KeyCode.Escape) && _backButtonTarget.activeInHierarchy) {
								_backButtonTarget.SendMessage ("OnClick", SendMessageOptions.DontRequireReceiver);
						}

						if (Input.GetKeyDown (KeyCode.Menu)) {
								_menuButtonTarget.SendMessage ("OnClick");
						}
		}

	}
}
