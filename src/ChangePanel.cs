/*
 * Switches the menu on click: the next panel and its items are activated first, then the current
 * panel and its items are deactivated, and any field left null is skipped.
 */
using UnityEngine;

public class ChangePanel : MonoBehaviour {

    public GameObject nextPanel;
    public GameObject nextPanelItems;
    public GameObject currentPanel;
    public GameObject  currentPanelItems;

    void OnClick() {
        if (nextPanel != null) nextPanel.SetActiveRecursively(true);
        if (nextPanelItems != null) nextPanelItems.SetActiveRecursively(true);

        if (currentPanelItems != null) {
            if (currentPanel != null) {
                CheckCurrentPanel();
            }
            if (currentPanelItems != null) currentPanelItems.SetActiveRecursively(false);
        }
        else if(currentPanel != null) CheckCurrentPanel();
    }

    /// <summary>
    /// PanelMain is turned off with SetActive alone, leaving its children's own active flags
    /// intact; any other panel is deactivated recursively along with every child.
    /// </summary>
    void CheckCurrentPanel() {
        if (currentPanel.name == "PanelMain") {
            Debug.Log("Deactivating PanelMain...");
            currentPanel.SetActive(false);
            return;
        }
        currentPanel.SetActiveRecursively(false);
    }
}
