// Written from its callers: the button that opens the stash. GadgetButton hands it the power it
// holds (-1 for none, 21 to 24 or 30), and UIPrioritaizer reaches the player through gadgetButton.
using UnityEngine;

public class StashButton : MonoBehaviour {

	public int power = -1;
	public GadgetButton gadgetButton;
}
