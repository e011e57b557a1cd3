/*
 * Drives a connection dialog. showWindow opens the window if needed, sets a localized title and
 * text, shows either an Ok button or a Cancel button with a loading circle, and remembers which
 * object and method to notify. OnCancel sends that stored message to the named object, if found,
 * and closes the window. ShowInvitationSentLabel picks received or sent text from a flag on the
 * GooglePlay listener and then clears the flag.
 */
using UnityEngine;

//Type of the buttons to be displayed
public enum ConnectionWindowButton { ok,cancel};

public class ConnectionWindowController : MonoBehaviour {
    
	
	public UILocalize TextBox;
	public UILocalize Title;
    public GameObject window;
	public GameObject ButtonOk;
    public GameObject ButtonCancel;
    public GameObject loadingCircle;
    public GameObject invitationSentLabel;
	
	
    /// <summary>
    /// Object name and method name stored by showWindow and used by OnCancel to report the button
    /// press.
    /// </summary>
    string onButtonPressTarget, onButtonPressMethod;

	//Display the game connection window with the target caption, text and buttons
	public void showWindow(string titleTag, string textTag,string onPressTargetName,string onPressMethodName, ConnectionWindowButton buttonType) {

		if(!window.activeInHierarchy)
		{	
			window.gameObject.SetActive(true);
			// OnWindowOpen is sent only when the window was inactive, so calling showWindow on an
			// open window just updates its text and buttons.
			SendMessage("OnWindowOpen");
		}
		TextBox.key = textTag;
		TextBox.Localize();
		Title.key = titleTag;
		Title.Localize();

        switch (buttonType) { 
            case ConnectionWindowButton.ok:
                ButtonOk.SetActive(true);
                ButtonCancel.SetActive(false);
                this.loadingCircle.SetActive(false);
                // Whichever button is visible is registered as the window's back button.
                GetComponent<InGameWindowControl>().windowBackButton = this.ButtonOk;
                break;

            case ConnectionWindowButton.cancel:
                ButtonOk.SetActive(false);
                ButtonCancel.SetActive(true);
                this.loadingCircle.SetActive(true);
                GetComponent<InGameWindowControl>().windowBackButton = this.ButtonCancel;
                break;
        }
        invitationSentLabel.gameObject.SetActive(false);

        onButtonPressTarget = onPressTargetName;
        onButtonPressMethod = onPressMethodName;
	}
	//Display the invitation sent textbox

    public void ShowInvitationSentLabel() {
        bool invitationAccepted = GameObject.Find("GooglePlay").GetComponent<GooglePlayInvitationListener>().invitationAccepted;
        invitationSentLabel.SetActive(true);
        if (invitationAccepted) {
            invitationSentLabel.GetComponent<UILocalize>().key = "WindowInvitationReceived";
            invitationSentLabel.GetComponent<UILocalize>().Localize();
        }
        else {
            invitationSentLabel.GetComponent<UILocalize>().key = "WindowInvitationSent";
            invitationSentLabel.GetComponent<UILocalize>().Localize();
        }
        // Clearing the flag means later calls show the sent text unless the listener sets it
        // again.
        GameObject.Find("GooglePlay").GetComponent<GooglePlayInvitationListener>().invitationAccepted = false;
    }

    void OnCancel() {
        if (GameObject.Find(onButtonPressTarget)) {
            GameObject.Find(onButtonPressTarget).SendMessage(onButtonPressMethod);
        }
        window.SetActive(false);
    }

    public void Close() {
        window.SetActive(false);
    }
}
