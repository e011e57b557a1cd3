/*
 * Handles the rematch button: it shows a waiting window, sends the rematch request through
 * NetSync, and hides the button so it cannot be pressed again.
 */
using UnityEngine;

public class Rematch : MonoBehaviour {

    private bool clicked;
    public NetSync netSync;

    // Use this for initialization
    void Start()
    {
        clicked = false;
    }

    void OnClick()
    {
        print("Rematch onclick");
        // NetSync is looked up again on each click instead of in Start.
        netSync = GameObject.Find("Network").GetComponent("NetSync") as NetSync;
        ShowWaitingConfirmation();
        netSync.Rematch();
        // Disabling the collider and hiding the parent stops a second request from being sent.
        GetComponent<Collider>().enabled = false;
        transform.parent.gameObject.SetActive(false);
    }

    private void ShowWaitingConfirmation()
    {
        GameObject.Find("Connection").GetComponent<ConfirmationManager>().ActivateWaitingWindow();
    }

}
