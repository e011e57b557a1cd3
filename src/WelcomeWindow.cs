/*
 * Shows and hides the menu's social-login prompts and status messages: a Facebook prompt, a Google
 * Play prompt, a shared connectionInfo message panel, gcWindow and a reward panel. Start may open
 * the Facebook prompt by itself in early sessions. Closing that prompt through
 * DeactivateFacebookWelcomeWindow starts a coroutine that offers the Google Play prompt half a
 * second later, under the same early-session rule. Most message methods reuse connectionInfo by
 * setting a localization key on its "Label" child and calling Localize. They also hide a scene
 * object named "Profile_Window" and keep it in profileWindow so that ReactivateProfileWindow can
 * restore it.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
/// <summary>
/// Welcome window.
/// </summary>
public class WelcomeWindow : MonoBehaviour {
	
	public GameObject facebookWindow;
	public GameObject googlePlayWindow;
	public GameObject connectionInfo;
	public GameObject weeklyWindow;
	public GameObject gcWindow;
	/// <summary>
	/// Last "Profile_Window" object found and hidden; it stays null until a method finds one, and
	/// ReactivateProfileWindow does nothing while it is null.
	/// </summary>
	private GameObject profileWindow;
	/// <summary>
	/// Cached "Button_Back" child of connectionInfo, looked up again each time it is used.
	/// </summary>
	private GameObject connectionInfoButtonBack;
	
	void Start () {
		// Passing false takes the automatic path, which opens the prompt only in early sessions
		// and only if it has not been shown before.
		ActivateWindow(false);
	}
	
	
	/// <summary>
	/// Activates the facebook window.
	/// </summary>
	/// <param name='fromProfileWindowButton'>
	/// From profile window button.
	/// </param>
	private void ActivateWindow(bool fromProfileWindowButton){
		int gameSession = GameSessions.GetGameSession();
		// Stored flag that stays 0 until the prompt has opened automatically once; the automatic
		// branch below sets it to 1.
		int isWindowActivated = EncryptedPlayerPrefs.GetInt("fbwindow",0);
	
		// Nothing opens if the player is already logged in to Facebook or if the stored "EULA"
		// value is not above 0.
		if (!FB.IsLoggedIn == true && EncryptedPlayerPrefs.GetInt("EULA",0) > 0 ){
			if (fromProfileWindowButton){
				GameObject.Find("Profile_Window").SetActive(false);
				facebookWindow.SetActiveRecursively(true);
				if (GameObject.Find("Profile_Window")){
					profileWindow = GameObject.Find("Profile_Window");
					profileWindow.SetActive(false);
				}
			}else if (gameSession<=2 && isWindowActivated==0){
				// The flag is written before the prompt is shown, so a later session will not show
				// the prompt again even if the player never interacts with it.
				EncryptedPlayerPrefs.SetInt("fbwindow", 1);
				facebookWindow.SetActiveRecursively(true);
			}
		}
	}
	
	/// <summary>
	/// Activates the google play window.
	/// </summary>
	/// <param name='fromLoginButton'>
	/// From login button.
	/// </param>
	void ActivateGooglePlayWindow(bool fromLoginButton){
		
		print ("Activando ventana de Gplay Android");
		
		int gameSession = GameSessions.GetGameSession();
		int isWindowActivated = EncryptedPlayerPrefs.GetInt("gpluswindow",0);
		// Players already signed in to Play Games never see this prompt, whichever path is taken.
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
			if (fromLoginButton){
				googlePlayWindow.SetActiveRecursively(true);
				// Resets the first label to the Android sign-in text, because
				// ActivateGPlayWindowOnline puts a no-connection key on the same label.
				LocalizeGooglePlayWindowInfo();
				// Sent with the default options, so the window needs an OnWindowOpen receiver or
				// Unity logs an error.
				googlePlayWindow.SendMessage("OnWindowOpen");
				
				if (GameObject.Find("Profile_Window")){
					profileWindow = GameObject.Find("Profile_Window");
					profileWindow.SetActive(false);
				}
			}else if (gameSession<=2 && isWindowActivated==0){
				googlePlayWindow.SetActiveRecursively(true);
				LocalizeGooglePlayWindowInfo();
				// Works like "fbwindow" but is a separate flag, so each prompt can open
				// automatically once on its own.
				EncryptedPlayerPrefs.SetInt("gpluswindow", 1);
				googlePlayWindow.SendMessage("OnWindowOpen");
				
			}
		}
	}
	
	/// <summary>
	/// Activates the google play window ios.
	/// </summary>
	/// <param name='fromMainMenu'>
	/// From main menu.
	/// </param>
	
	void ActivateGooglePlayWindowIos(bool fromMainMenu){
		print ("Activando ventana de Gplay iOS");
		
		int gameSession = GameSessions.GetGameSession();
		int isWindowActivated = EncryptedPlayerPrefs.GetInt("gpluswindow",0);
		if (!GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()){
		}
	}	
	
	/// <summary>
	/// Localizes the google play window info.
	/// </summary>
	void LocalizeGooglePlayWindowInfo(){
		googlePlayWindow.transform.FindChild("Label01").GetComponent<UILocalize>().key = "SocialGPlayAndroid";
		googlePlayWindow.transform.FindChild("Label01").GetComponent<UILocalize>().Localize();	
	}
	
	/// <summary>
	/// Activates the GP lay window online.
	/// </summary>
	void ActivateGPlayWindowOnline(){
		// Reuses the Google Play prompt as a no-connection notice by hiding both dots and the
		// second label and swapping the first label's key.
		googlePlayWindow.SetActiveRecursively(true);
		googlePlayWindow.transform.FindChild("SpriteDot01").gameObject.SetActive(false);
		googlePlayWindow.transform.FindChild("SpriteDot02").gameObject.SetActive(false);
		googlePlayWindow.transform.FindChild("Label02").gameObject.SetActive(false);
		googlePlayWindow.transform.FindChild("Label01").GetComponent<UILocalize>().key = "ConfirmGPlayNoConnection";
		googlePlayWindow.transform.FindChild("Label01").GetComponent<UILocalize>().Localize();
	}
	
	/// <summary>
	/// Activates the connection info window.
	/// </summary>
	void ActivateConnectionInfoWindow(){
		
		// This method shows gcWindow, not connectionInfo.
		gcWindow.SetActiveRecursively(true);
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// Activates the gc login attempt info.
	/// </summary>
	void ActivateGcLoginAttemptInfo(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmGcLoginAttempt";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the GP lay sign out info.
	/// </summary>
	void ActivateGPlaySignOutInfo(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmSignOut";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the facebook sign out info.
	/// </summary>
	void ActivateFacebookSignOutInfo(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmSignOutFb";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the GP lay no connection info.
	/// </summary>
	void ActivateGPlayNoConnectionInfo(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmNoConnectionGP";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
		// Also closes the Google Play prompt, so the no-connection message is not left sitting
		// over it.
		DeactivateGooglePlayWelcomeWindow();
	}
	
	/// <summary>
	/// Activates the GP lay not available.
	/// </summary>
	void ActivateGPlayNotAvailable(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmNotAvailableGP";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Activates the gplay sign in info.
	/// </summary>
	void ActivateGplaySignInInfo(){
		connectionInfo.SetActiveRecursively(true);
		// The back button is hidden while the sign-in message is showing.
		connectionInfoButtonBack = connectionInfo.transform.FindChild("Button_Back").gameObject;
		connectionInfoButtonBack.SetActive(false);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmSignIn";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// Deactivates the gplay sign in info.
	/// </summary>
	void DeactivateGplaySignInInfo(){
		// Closes and hides the panel, then restores the profile window if an earlier method hid
		// one.
		connectionInfo.SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
		connectionInfo.SetActive(false);
		ReactivateProfileWindow();
	}
	
	/// <summary>
	/// Changes the label gplay sign in info.
	/// </summary>
	void ChangeLabelGplaySignInInfo(){
		// Switches the open sign-in message to the no-connection text and closes the Google Play
		// prompt; the back button ends up hidden.
		connectionInfoButtonBack = connectionInfo.transform.FindChild("Button_Back").gameObject;
		connectionInfoButtonBack.SetActive(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmNoConnectionGP";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		DeactivateGooglePlayWelcomeWindow();
		connectionInfoButtonBack.SetActive(false);
	}
	
	/// <summary>
	/// Ages the test info.
	/// </summary>
	void AgeTestInfo(){
		// Unlike the other messages, this one leaves "Profile_Window" untouched.
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "OnlineDisclaimer";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
	}
	
	/// <summary>
	/// Facebooks the sign in info.
	/// </summary>
	void FacebookSignInInfo(){
		// The Facebook prompt is closed first, and only if it is active, so the no-connection
		// message replaces it.
		DeactivateFbWindowNoConnection();
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmNoConnectionFB";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			// Only this method sends OnWindowClose to the profile window before hiding it; the
			// others simply deactivate it.
			profileWindow.SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
			profileWindow.SetActive(false);
		}
	}
	
	/// <summary>
	/// No the internet connection info.
	/// </summary>
	void NoInternetConnectionInfo(){
		connectionInfo.SetActiveRecursively(true);
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmNoInternetConn";
		connectionInfo.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		if (GameObject.Find("Profile_Window")){
			profileWindow = GameObject.Find("Profile_Window");
			profileWindow.SetActive(false);
		}
	}
	
	private void ReactivateProfileWindow(){
		if (profileWindow != null){
			profileWindow.SetActive(true);
			// Uses the default SendMessage options, so the restored window must have an
			// InitializeProfileWindow receiver.
			profileWindow.SendMessage("InitializeProfileWindow");
		}
	}
	
	private void DeactivateFacebookWelcomeWindow(){
		
		// Only the children are deactivated; the facebookWindow root itself stays active.
		for (int i=0; i<facebookWindow.transform.childCount;i++){
			facebookWindow.transform.GetChild(i).gameObject.SetActive(false);
		}
		facebookWindow.SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
		
		// The Google Play prompt is chained only when the stored "EULA" value is above 0.
		if (EncryptedPlayerPrefs.GetInt("EULA",0)>0){
			ActivateGpWindowCoroutine();	
		}
	}
	
	private void DeactivateFbWindowNoConnection(){
		if (facebookWindow.activeInHierarchy){
			for (int i=0; i<facebookWindow.transform.childCount;i++){
				facebookWindow.transform.GetChild(i).gameObject.SetActive(false);
			}
			facebookWindow.SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Activates the gp window coroutine.
	/// </summary>
	private void ActivateGpWindowCoroutine(){
		// Starting the coroutine by its name string lets StopCoroutine("ShowGpWindow") cancel it
		// before the delay ends.
		StartCoroutine("ShowGpWindow");
	}
	
	/// <summary>
	/// Shows the gp window.
	/// </summary>
	/// <returns>
	/// The gp window.
	/// </returns>
	private IEnumerator ShowGpWindow(){
		print ("Inicio Corutina ventana facebook->gplay");
		// The delay means the Google Play prompt can appear 0.5 seconds after the Facebook prompt
		// closes, and then only if session and "gpluswindow" allow the automatic path.
		yield return new WaitForSeconds(0.5f);
		ActivateGooglePlayWindow(false);
	}
	
	private void DeactivateGooglePlayWelcomeWindow(){
		
		// Hides the children the same way as the Facebook prompt; the root object stays active.
		for (int i=0; i<googlePlayWindow.transform.childCount;i++){
			googlePlayWindow.transform.GetChild(i).gameObject.SetActive(false);
		}
		googlePlayWindow.SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Activates the reward window.
	/// </summary>
	/// <param name='titleKey'>
	/// Title key.
	/// </param>
	/// <param name='textKey'>
	/// Text key.
	/// </param>
	public void ActivateRewardWindow(string titleKey, string textKey){
		// The title and body text come from the localization keys the caller passes in.
		weeklyWindow.SetActiveRecursively(true);
		weeklyWindow.transform.FindChild("LabelTitle").GetComponent<UILocalize>().key = titleKey;
		weeklyWindow.transform.FindChild("LabelTitle").GetComponent<UILocalize>().Localize();
		weeklyWindow.transform.FindChild("Label").GetComponent<UILocalize>().key = textKey;
		weeklyWindow.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
		// Expects a scene object named "NotificationManager" with a ShowCoinsNotification
		// receiver.
		GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
	}
	
}
