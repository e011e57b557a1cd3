/*
 * Shows or hides the invite window's children and picks the Google label from the current sign-in
 * state. ActivateWindow turns on every child, then asks the Play Games platform whether the user
 * is authenticated, sets the matching localization key and localizes the label at once.
 * DeactivateWindow turns every child off and sends OnWindowClose to this object's components, with
 * no error if none handles it.
 */
using UnityEngine;
using GooglePlayGames;

public class AndroidInvite : MonoBehaviour {

    public GameObject gplayLogo;
    public UILocalize googleLabel;
    public bool testPlayGamesAuth;

    public void ActivateWindow() {

        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        CheckGooglePlayAuth();
    }

    public void DeactivateWindow() {

		for (int j = 0; j < transform.childCount; j++) 
		{

			transform.GetChild(j).gameObject.SetActive(false);
		}  
        
        gameObject.SendMessage("OnWindowClose", SendMessageOptions.DontRequireReceiver);
    }

    private void CheckGooglePlayAuth() {

        if (PlayGamesPlatform.Instance.IsAuthenticated()) {
            ChangeLabelToGooglePlay();
        }
        else if(!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            ChangeLabelToGooplePlus();
        }
    }

    private void TestGooglePlayAuth() {

        if (testPlayGamesAuth) {
            ChangeLabelToGooglePlay();
        }
        else if(!testPlayGamesAuth) {
            ChangeLabelToGooplePlus();
        }
    }

    public void ChangeLabelToGooglePlay() {
        gplayLogo.SetActive(true);
        googleLabel.key = "SocialGooglePlayGames";
        googleLabel.Localize();
    }

    /// <summary>
    /// Same as ChangeLabelToGooglePlay except for the key; both turn the logo on, so only the label
    /// text tells the two sign-in states apart.
    /// </summary>
    public void ChangeLabelToGooplePlus() {
        gplayLogo.SetActive(true);
        googleLabel.key = "SocialGooglePlay";
        googleLabel.Localize();
    }
}
