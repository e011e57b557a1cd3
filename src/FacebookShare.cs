using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Share button for a survival score. It logs in or initialises Facebook first when needed, then
/// opens the feed dialog.
/// </summary>
public class FacebookShare : MonoBehaviour
{

	private const int INT_MAX = 2147483647;
	private string FeedToId = string.Empty;
	private string FeedLink = "www.velvitor.com";
	private string FeedLinkName = string.Empty;
	private string FeedLinkCaption = string.Empty;
	private string FeedLinkDescription = string.Empty;
	private string FeedPicture = "http://www.velvitor.com/facebookServ/img/Icon.jpg";
	private string FeedMediaSource = string.Empty;
	private string FeedActionName = string.Empty;
	private string FeedActionLink = string.Empty;
	private string FeedReference = string.Empty;
	private bool IncludeFeedProperties = false;
	private bool ClickSharedButton=false;
	private long currentscore = 0;
	private bool canPublish = false;
	private FlurryCenter flurryCenter;

	/// <summary>
	/// The score is read once here, so later changes are not reflected in the shared text.
	/// GameState and Flurry must exist in the scene.
	/// </summary>
	void Start()
	{
		//Find and Init the Flurry Event Script
		currentscore=GameObject.Find ("GameState").GetComponent<PuntosSurvival> ().GetScore();
		flurryCenter=GameObject.Find ("Flurry").GetComponent<FlurryCenter> ();
	}
	void OnClick()
	{
		// Send Score to Facebook
		if(TestConnection.TestInternetConnection())
		{
			PublishAndShare();
		}
		else
		{
			ShowNoConnInfo();
		}
	}

	void PublishAndShare()
	{
		Debug.Log ("Clickeo para publicar el score");
		// Set before the asynchronous login or init, so PublishScore in their callbacks knows a
		// share was asked for. It is cleared only when the feed is not cancelled.
		ClickSharedButton = true;

		//First Check if they are already logged on Facebook
		if (Facebook.Unity.FB.IsLoggedIn) 
		{
			// If Logged on Facebook, Post the Score
			PublishScore ();
		}
		else
		{
			Debug.Log ("Intento publicar pero el facebook NO estaba loged");
			// Login on Facebook and Post the Score
			LoginFacebook ();
		}


	}

	void ShowNoConnInfo()
	{
		GameObject.Find ("GameState").GetComponent<SurvivalUI> ().ActivateNoConnectionInfo ();
	}

	void PublishScore()
	{
		//Publish Score on Wall and Score History
		if (ClickSharedButton) {
			// Publish the shared score to facebook
			PublishFacebookFeed (); 
		}
	}

	/// <summary>
	/// Besides posting, it stores the score and the ServerTime week in EncryptedPlayerPrefs.
	/// </summary>
	void PublishScoreFacebook(int score = 0)
	{
		if(Facebook.Unity.FB.IsLoggedIn && TestConnection.TestInternetConnection())
		{
			Debug.Log("Se agregaran los post para una impresion de la data");
            
            Debug.Log("Va a publicar el score por FB.API score="+score);
            //Via FB.API method - Posts the highscore to the App Friends List
            var publishParams = new Dictionary<string, string>() {{ "score",score.ToString() }};
            Facebook.Unity.FB.API("/me/scores", Facebook.Unity.HttpMethod.POST, LocalLogCallbackFacebook, publishParams);
            Debug.Log("Publico score mediante FB.API score="+score);

            EncryptedPlayerPrefs.SetInt("fbscore", score);
            EncryptedPlayerPrefs.SetInt("fbscoreWeek", GameObject.Find("FacebookGO").GetComponent<ServerTime>().GetWeek());
		}
	}


	void PublishFacebookFeed ()
	{
		if (Facebook.Unity.FB.IsLoggedIn) 
		{
			Debug.Log ("A llamar al feed");
			// Check if user is logged, then Facebook feed caller
			LocalizeFeed ();
			FacebookFeed ();
		}
	}

	void FacebookFeed()
	{
		Debug.Log ("Llamo la ventana del feed");
		Facebook.Unity.FB.FeedShare("", null, FeedLinkName, FeedLinkCaption, FeedLinkDescription, new Uri("http://www.velvitor.com/facebookServ/img/Icon.jpg"),"" ,FeedCallBack);
	}
	void FeedCallBack (Facebook.Unity.IResult response)
	{
		// Cancel is detected only by this exact raw JSON. Any other result, errors included,
		// counts as a share and is reported to missions and Flurry.
		if (response.RawResult == "{\"cancelled\":true}") {
			print ("CANCELOOOO");
		} else {
			print ("ACEPTO");
			
			ClickSharedButton = false;

			GameObject.Find ("GameState").GetComponent<MissionCenter>().ReportSharedScore();

			flurryCenter.SaveFacebookAction("The user shared his/her score");
		}

	}

	void LoginFacebook()
	{
		// Log or Init on Facebook using FB.API from Facebook Unity SDK
		if (FacebookInit.isInit) 
		{
			Debug.Log("Login on Facebook");

			// In the survival dojo scene, login goes through the welcome window instead of asking
			// for publish permission here.
			if(Application.loadedLevelName == "Dojo- Survival- Alex")
			{
				GameObject.Find("GameState").GetComponent<SurvivalUI>().ActivateFacebookWelcomeWindow ();
			}
			else
			{
				Facebook.Unity.FB.LogInWithPublishPermissions(new List<string>() {"publish_actions"},LocalLoginChose);
			}

		} 
		else if (!FacebookInit.isInit) 
		{
			Debug.Log("Init on Facebook");
			// When init completes, LocalOnInitCompleteFacebook sets isInit and calls back into
			// LoginFacebook, which now takes the login branch.
			Facebook.Unity.FB.Init( LocalOnInitCompleteFacebook, LocalOnHideUnityFacebook );
		}
	}

	void LocalizeFeed()
	{
		// For Localization to Work Properly and because the Facebook Content Needs to be Posted First, Re-Localize on the moment
		
		// Facebook LinkName Localization
		UILocalize LocalLan = GameObject.Find ("Label_Facebook").GetComponent<UILocalize> ();
		// Label_Facebook is reused for three keys. Each key must be set and localized before the
		// label text is read, and the label is left showing the description.
		LocalLan.key = "Facebook_LinkName";
		LocalLan.Localize ();
		UILabel LocalLabel = GameObject.Find ("Label_Facebook").GetComponent<UILabel> ();
		string LocalLabelText = LocalLabel.text;
		FeedLinkName = LocalLabelText;
		
		// Facebook LinkCaption Localization
		LocalLan.key = "Facebook_LinkCaption";
		LocalLan.Localize ();
		LocalLabel = GameObject.Find ("Label_Facebook").GetComponent<UILabel> ();
		LocalLabelText = LocalLabel.text;
		FeedLinkCaption = LocalLabelText;
		
		// Facebook LinkDescription Localization
		LocalLan.key = "Facebook_LinkDescription";
		LocalLan.Localize ();
		LocalLabel = GameObject.Find ("Label_Facebook").GetComponent<UILabel> ();
		LocalLabelText = LocalLabel.text;
		
		// Caps the score at the int maximum, e.g. 3000000000 becomes 2147483647.
		if (currentscore >= INT_MAX)
		   currentscore = INT_MAX;
		else
			currentscore = (int)currentscore;

		FeedLinkDescription = LocalLabelText + " " + currentscore;
	}

	void LocalOnHideUnityFacebook( bool isGameShown )
	{
		Debug.Log( "Is game showing? " + isGameShown );
	}

	void LocalOnInitCompleteFacebook()
	{
		FacebookInit.isInit = true;
		Debug.Log ("LLAMO EN ON INIT COMPLETE A LOGIN FACEBOOK "+FacebookInit.isInit+" Y IsLoggedIn "+Facebook.Unity.FB.IsLoggedIn);
		
		// Try to login to Facebook
		if (!Facebook.Unity.FB.IsLoggedIn) {
			LoginFacebook ();
		} else {
			PublishScore ();
		}
	}

	void LocalLoginChose(Facebook.Unity.IResult result)
	{
		if (Facebook.Unity.FB.IsLoggedIn) 
		{
			Debug.Log("LOGIN ACCEPTED "); 

			// Check if they are logged on Facebook and Post to Wall and Publish to our Score History
			PublishScore(); 

			flurryCenter.SaveFacebookAction("The user accepted the Login");
		} 
		else 
		{
			Debug.Log("User cancelled login");
			flurryCenter.SaveFacebookAction("The user canceled the Login");
		}
	}

	void LocalLogCallbackFacebook(Facebook.Unity.IResult response)
	{
		Debug.Log("Callback Fb share score" + response);
	}

	/// <summary>
	/// Waits until the SDK reports initialized, then runs the init-complete handler.
	/// </summary>
	IEnumerator fixFbInitCoroutine()
	{
		while (!Facebook.Unity.FB.IsInitialized)
			yield return null;
		
		LocalOnInitCompleteFacebook ();
	}

	IEnumerator fixFbLoginCoroutine()
	{
		while (!Facebook.Unity.FB.IsLoggedIn)
			yield return null;
		
		// Passing null works because LocalLoginChose checks FB.IsLoggedIn and never reads the
		// result.
		LocalLoginChose (null);
	}
}
