/*
 * Handles the Facebook buttons. Each click first prepares localized invite captions. With a
 * connection, it then logs in, invites friends or logs out depending on the button's name; without
 * one, it asks MenuPrefs to show sign-in info. Under a FacebookWelcome parent, login goes straight
 * to FacebookInit, while under an iOS or Android parent it opens the menu window instead.
 */
using UnityEngine;

public class FacebookButton : MonoBehaviour {


    string title;
    string message;

    void OnClick() {

        // Captions are fetched before the connection test, so title and message are ready when
        // InviteFriends runs.
        WindowCaptions();
        if (TestConnection.TestInternetConnection()) {
            LogInOut();
        }
        else {
            GameObject.Find("MenuPrefs").SendMessage("FacebookSignInInfo");
        }
    }

    void LogInOut() {

        if (name.ToString() == "Button_Facebook") {
            FacebookLoginOrInvite();
        } else if (name.ToString() == "Button_Facebook_Out"){
            FacebookLogOut();
        }

    }

    void FacebookLogOut() {
        if (FacebookInit.isInit && Facebook.Unity.FB.IsLoggedIn) {
            Facebook.Unity.FB.LogOut();
            GameObject.Find("MenuPrefs").SendMessage("ActivateFacebookSignOutInfo");
        }
        
    }

    void FacebookLoginOrInvite() {
        if (name.ToString() == "Button_Facebook" && FacebookInit.isInit) {

            if (!Facebook.Unity.FB.IsLoggedIn) {
                FacebookLoginFromWindowOrDirect();
            }
            else {

                FacebookInit.InviteFriends(title, message);
            }
        }

    }

    void FacebookLoginFromWindowOrDirect() {
         if (transform.parent.name.ToString() == "FacebookWelcome") {
            GameObject.Find("FacebookGO").GetComponent<FacebookInit>().LoginFacebook();
        }
        else if (transform.parent.name.ToString() == "iOS" || transform.parent.name.ToString() == "Android"){
            GameObject.Find("MenuPrefs").SendMessage("ActivateWindow", true);
        }

    }

    void WindowCaptions() {
        title = LocalizeCaption("Online_Caption");
        message = LocalizeCaption("Online_Description");
    }

    /// <summary>
    /// Borrows the shared DummyLabel to translate a key, so each call overwrites that label's text
    /// and then returns it.
    /// </summary>
    string LocalizeCaption(string key){
        UILocalize caption = GameObject.Find("DummyLabel").GetComponent<UILocalize>();
        caption.key = key;
        caption.Localize();
        UILabel labelToLocalize = GameObject.Find("DummyLabel").GetComponent<UILabel>();
        string text = labelToLocalize.text;
        return text;
    }
}
