using UnityEngine;

/// <summary>
/// On the menu's "ProgressManager" object. Keeps the panel (and its items panel) that was showing
/// when the profile button opened the paddle panel, so the back button of that panel can return
/// to it.
/// </summary>
public class ProgressManager : MonoBehaviour {

	private GameObject lastPanel;
	private GameObject lastPanelItems;

	void SaveLastPanel(GameObject panel) {
		lastPanel = panel;
		// A new panel without items must not bring back the items of an older one.
		lastPanelItems = null;
	}

	void SaveLastPanelItems(GameObject panelItems) {
		lastPanelItems = panelItems;
	}

	/// <summary>
	/// The panels were hidden recursively by the profile button, so they are shown the same way.
	/// The main panel has no back button.
	/// </summary>
	void ActivateLastPanel() {
		if (lastPanel) {
			lastPanel.SetActiveRecursively(true);
			if (lastPanel.name == "PanelMain") {
				GameObject.FindGameObjectWithTag("buttonback").SetActiveRecursively(false);
			}
		}
		if (lastPanelItems) {
			lastPanelItems.SetActiveRecursively(true);
		}
		lastPanel = null;
		lastPanelItems = null;
	}
}
