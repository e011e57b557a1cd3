using UnityEngine;

public class BackButtonEnabler : MonoBehaviour {

	public GameObject backTournamentButton;
	// Use this for initialization
	void Start () {
		// Shows the button and all its children once, at startup.
		backTournamentButton.SetActiveRecursively(true);
	}
	
}
