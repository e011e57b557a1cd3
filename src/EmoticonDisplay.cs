// Written from its callers: the opponent's emoticon ("Player2/XD", or AI's emoticon object). AI and
// NetPlayer switch it on and then Activate it with the emote's name ("Mad", "Wtf", "Ups", "Cry" or
// whatever the other player sends). It shows the child named after the emote, and since no caller
// switches it off, it switches itself off after showTime.
using UnityEngine;

public class EmoticonDisplay : MonoBehaviour {

	public float showTime = 2f;

	public void Activate(string type) {
		foreach (Transform child in transform) {
			child.gameObject.SetActive(child.name == type);
		}
		CancelInvoke("Hide");
		Invoke("Hide", showTime);
	}

	void Hide() {
		gameObject.SetActive(false);
	}
}
