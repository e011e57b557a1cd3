/*
 * Hides the store's special-items panel when this starts in the MainMenu scene, and RestoreMenu
 * shows it again.
 */
using UnityEngine;

public class BackToMenu : MonoBehaviour {

	private GameObject panelItems;
	private GameObject panel;
	public bool fromMenu = false;

	void Start() {
		if(Application.loadedLevelName == "MainMenu") {
			panelItems = GameObject.Find("PanelStoreSpecialItems");
			panelItems.SetActiveRecursively(false);
			fromMenu = true;
		}

	}

	public void RestoreMenu() {
		// fromMenu guards against panelItems, which is only found in MainMenu.
		if(fromMenu) {
			panelItems.SetActiveRecursively(true);
		}
	}
}
