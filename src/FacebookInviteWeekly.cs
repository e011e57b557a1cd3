using UnityEngine;

/// <summary>
/// Weekly challenge button that invites friends on Facebook, or logs in first if needed.
/// </summary>
public class FacebookInviteWeekly : MonoBehaviour
{
    public GameObject buttonLabel;
    public GameObject dummyLabel;

    string title = string.Empty;
    string message = string.Empty;

    /// <summary>
    /// The invite caption and text are read again each time the button is enabled, so they follow
    /// the current language, and the button's caption follows the login.
    /// </summary>
    void OnEnable()
    {
        InviteWindowCaptions();
        ChangeButtonLabels();
    }

    void OnClick()
    {
        // Without a connection only the notice is shown and nothing is sent to Facebook.
        if (TestConnection.TestInternetConnection())
            FacebookInviteOrLogin();
        else
           ShowNoConnectionInfo();
    }

    void ShowNoConnectionInfo()
    {
        GameObject.Find("GameState").GetComponent<SurvivalUI>().ActivateNoConnectionInfo();
    }

    void FacebookInviteOrLogin()
    {
        // Does nothing until the Facebook SDK has finished starting up.
        if (FacebookInit.isInit)
        {
            if (!Facebook.Unity.FB.IsLoggedIn)
            {
                print("WeeklyChallenge - Comenzando inicio de sesion en FB desde boton");
                GameObject.Find("FacebookGO").GetComponent<FacebookInit>().LoginFacebook();
            }
            else
            {
                FacebookInit.InviteFriends(title, message);
            }
        }
    }

    /// <summary>
    /// Run when the button is enabled and when a login asks for the refresh.
    /// </summary>
    void ChangeButtonLabels()
    {
        UILocalize cap = buttonLabel.GetComponent<UILocalize>();
        if (!Facebook.Unity.FB.IsLoggedIn)
        {
            cap.key = "SocialFacebookConnect";
            cap.Localize();
        }
        else
        {
            cap.key = "SocialFacebookInvite";
            cap.Localize();
        }
    }

    void RefreshLeaderboard()
    {
        print("WeeklyChallenge - Mensaje de actualizacion recibido, haciendo llamadas correspondientes...");
        ChangeButtonLabels();
        GetComponent<FacebookLeaderboard>().RefreshLeaderboardUi();
    }

    void InviteWindowCaptions()
    {
        title = LocalizeCaption("Online_Caption");
        message = LocalizeCaption("Online_Description");
    }

    /// <summary>
    /// A hidden label is used to turn a key into text, because the key and the label text it
    /// produces are changed on that label each time.
    /// </summary>
    string LocalizeCaption(string key)
    {
        UILocalize localize = dummyLabel.GetComponent<UILocalize>();
        localize.key = key;
        localize.Localize();

        UILabel label = dummyLabel.GetComponent<UILabel>();
        string temp = label.text;
        return temp;
    }
}
