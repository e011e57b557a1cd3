/*
 * Hides crossPanel each time this object is enabled, so it always starts closed.
 */
using UnityEngine;

public class CrossplayPanel : MonoBehaviour {

	public GameObject crossPanel;

	void OnEnable(){
		ShowCrossPlayPanel(false);
	}

	void ShowCrossPlayPanel(bool state){
		crossPanel.SetActive(state);
	}
}
