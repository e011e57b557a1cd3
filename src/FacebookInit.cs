/*
 * Wraps the Facebook SDK for the game: it starts the SDK once the player has accepted the EULA,
 * runs read or publish logins, checks the granted permissions, sends app invites, and deletes
 * achievement entries. A login asked for before the SDK is ready is remembered in a static flag
 * and `FB.Init` is called again; `OnInitCompleteFacebook` then replays that login. Login results
 * are passed to other scene objects by `GameObject.Find` and `SendMessage`, by object name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;

public class FacebookInit : MonoBehaviour {
	private static string FeedToId = string.Empty;
	private static string FeedLink = "www.studio.example";
	private static string FeedLinkName = "SAMPLE STUDIO";
	private static string FeedLinkCaption = "Prueba de la aplicacion";
	private static string FeedLinkDescription = "Esto es una prueba desarrollada por alguien para probar si facebook servia";
	private static string FeedPicture = "http://www.studio.example/facebookServ/img/Icon.jpg";
	private static string FeedMediaSource = string.Empty;
	private static string FeedActionName = string.Empty;
	private static string FeedActionLink = string.Empty;
	private static string FeedReference = string.Empty;
	private static bool IncludeFeedProperties = false;
	
	private static string Name = string.Empty;
	/// <summary>
	/// Shared by all instances and set only by `OnInitCompleteFacebook`, so any script can read it
	/// to see whether the SDK has started.
	/// </summary>
	public static bool isInit=false;

	/// <summary>
	/// These flags hold a read or publish login that was asked for before init finished.
	/// `OnInitCompleteFacebook` checks them, and the login method clears its own flag once it
	/// actually starts.
	/// </summary>
	private static bool noInicio=false;
	private static bool noInicioPublish=false;

	private static FacebookDelegate<IGraphResult> qv;

	void Start(){

		// The SDK starts only when the stored EULA value is 1; a missing key reads as 0, so a
		// fresh install skips init here.
		if(EncryptedPlayerPrefs.GetInt("EULA",0)==1){
			print("FbInit en: "+Application.loadedLevelName);
			InitFacebook();
		}
	}

	public void InitFacebook()
	{
		// Initialize FB SDK
		print("FacebookInit - InitFacebook Called with "+ FB.AppId);
		FB.Init(OnInitCompleteFacebook, OnHideUnityFacebook);
	}

	System.Collections.IEnumerator fixFbInitCoroutine(){
		
		// Polls once per frame until the SDK reports it is ready, then runs the normal completion
		// handler by hand.
		while(!FB.IsInitialized) 
			yield return null;
		OnInitCompleteFacebook();
	}
	System.Collections.IEnumerator fixFbLoginCoroutine(){

		while(!FB.IsLoggedIn) 
			yield return null;
		// `FB.IsLoggedIn` is already true when this runs, so the callback takes its logged-in
		// branch and never reads the null result.
		AuthCallbackLogin(null);
	}

	System.Collections.IEnumerator fixFbLoginPublishCoroutine(){

		while(!FB.IsLoggedIn) 
			yield return null;
		AuthCallbackLoginPublish(null);
	}

	
	private void OnHideUnityFacebook(bool isGameShown)
	{
		print("FacebooknNit - Is game showing? " + isGameShown);
	}

	
	private void OnInitCompleteFacebook()
	{
		// This must be set before the pending logins are replayed, because each login method
		// checks `isInit` first and would call `FB.Init` again otherwise.
		isInit=true;
		print("FacebookInit - Init completed: " + isInit + " Y el estado del Login de Facebook es: "+FB.IsLoggedIn);
		if(noInicio)
			LoginFacebook();
		if(noInicioPublish)
			LoginFacebookPublishPermission();
	}
	
	public void LoginFacebook()
	{
		print("SE LLAMO LOGIN POR INIT "+isInit + " LOGGED "+FB.IsLoggedIn);
		// A read login starts only when the player is not already logged in; an existing session
		// is left alone.
		if(isInit && !FB.IsLoggedIn){
			print("Login con permisos de lectura: user_friends");
			noInicio=false;
			// The SDK calls `AuthCallbackLogin` when the dialog closes, whether the login
			// succeeded or was cancelled.
			FB.LogInWithReadPermissions(new List<string>() { "user_friends" }, AuthCallbackLogin);
		}
		else if(!isInit){
			noInicio=true;
			FB.Init(OnInitCompleteFacebook, OnHideUnityFacebook);
			print("Intento Logear pero el facebook NO estaba iniciado");
		}

	}

	public void LoginFacebookPublishPermission()
	{
		// Attempt login to Facebook
		Debug.Log("Login con permisos de publicacion: publish_actions");
		// Unlike the read login, this does not check `FB.IsLoggedIn`, so a logged-in player is
		// still asked for the publish permission.
		if(isInit){
			print("Init, sin inicio de sesión previo");
			noInicioPublish=false;
			FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, AuthCallbackLoginPublish);
		}
		else if(!isInit){
			noInicioPublish=true;
			FB.Init(OnInitCompleteFacebook, OnHideUnityFacebook);
			print("Intento Logear pero el facebook NO estaba iniciado");
		}
	
	}

	//Metodo para revisar si la aplicación tiene los permisos necesarios
	public static void CheckAppPermissions() {
		// Create the query URL
		string query = "/" + AccessToken.CurrentAccessToken.UserId + "/permissions";
		
		// Create URL parameter using the current Access Token
		var formData = new Dictionary<string, string>() { { "access_token", AccessToken.CurrentAccessToken.TokenString } };
		
		// The callback decides by searching the raw response text for the permission name. In the
		// survival scene it then shows or hides the publish-permission window on the `GameState`
		// object.
		FB.API(query, HttpMethod.GET, delegate(IGraphResult response) {
			Debug.Log("CheckAppPermissions - Response: " + response.RawResult);
			if (response.Error != null) {
				// Error logging
				Debug.Log("CheckAppPermissions - Response with Error: " + response.Error);
			} else if (response.RawResult != null) {
				// Get the data from the response
				string data = response.RawResult;
				Debug.Log("CheckAppPermissions - Response RawResult: " + data);
				if (data.Contains("publish_actions")) {
					Debug.Log("CheckAppPermissions - Permiso publish_actions aprobado");
					if (Application.loadedLevelName == "Dojo- Survival- Alex"){
						Debug.Log ("CheckAppPermissions - desactivando ventana");
						GameObject.Find("GameState").GetComponent<SurvivalUI>().DeactivateFacebookPublishPermissionWindow();
					}
				} else {
					Debug.Log("CheckAppPermissions - Permiso publish_actions NO aprobado, activando ventanas");
					if (Application.loadedLevelName == "Dojo- Survival- Alex"){
						Debug.Log ("CheckAppPermissions - activando ventana");
						GameObject.Find("GameState").GetComponent<SurvivalUI>().ActivateFacebookPublishPermissionWindow();
					}
				}
			}
		}, formData);
	}

	
	// Login callback for Facebook SDK
	private static void AuthCallbackLogin(IResult result)
	{
		print("Ahorita sabremos si cancelo o no el login");
		// The result argument is ignored; success is judged only by the SDK's login state.
		if (FB.IsLoggedIn){
			if(GameObject.Find("FacebookWelcome")){
				GameObject.Find("MenuPrefs").SendMessage("DeactivateFacebookWelcomeWindow");
			}
			// Only in the survival scene does a successful login make the leaderboard reload, so
			// it can show the player's data.
			if (Application.loadedLevelName == "Dojo- Survival- Alex") {
				print ("WeeklyChallenge - Inicio de sesion en FB exitoso, actualizando...");
				GameObject.Find("FacebookGO").SendMessage("RefreshLeaderboard");
			}
		}
		else
		{
		}
	}

	private static void AuthCallbackLoginPublish(IResult result)
	{
		Debug.Log ("Entramos al callback de permisos de publicacion");
		// After the login succeeds, the permissions are checked again, because the player may have
		// declined publishing during the dialog.
		if (FB.IsLoggedIn){
			Debug.Log ("Callback publicacion, revisando permisos");
			CheckAppPermissions();
		} else {
			Debug.Log ("Callback publicacion, no se pudo iniciar sesion, " + result.RawResult);
			//Close window regardless of login error
			if(GameObject.Find("FbWeeklyWindow")){
				// `DontRequireReceiver` keeps the message from logging an error if the window has
				// no `OnWindowClose` handler.
				GameObject.Find("FbWeeklyWindow").SendMessage("OnWindowClose",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public static void InviteFriends()
	{
		// Sends a request with no preset recipients, filters or exclusions, empty data and no
		// callback, so the player picks friends in the dialog and the outcome is not observed.
		FB.AppRequest(
			"Play this SuperUltraMegaNinja game with your friends!",
			null,
			null,
			null,
			null,
			string.Empty,
			"Play Power Ping Pong with me!",
			null
			);
	}

	/// <summary>
	/// Same request as the parameterless overload, but the caller supplies the message and the
	/// dialog title.
	/// </summary>
	public static void InviteFriends(string title,string message){
		string title2;
		title2=title;
		FB.AppRequest(
			message,
			null,
			null,
			null,
			null,
			string.Empty,
			title2,
			null
			);
	}

	public void PublishStory(string action, string tipo, string key){
		// Only logs a message; it publishes nothing and does not read its arguments.
		debugmostrar.mostrar ("PublishStory - Dummy method....");
	}


	
	private static void LogCallbackFacebook(IResult response)
	{
		print(response);
	}

	//metodo para borrar logros
	private static void BorrarAchievementsFacebook(string idAchievement){
		// Nothing is sent unless there is a session and the connectivity test passes; skipped ids
		// produce no log.
		if(FB.IsLoggedIn&&TestConnection.TestInternetConnection()){
			print("Va a borrar el achievement: " + idAchievement);
			// The achievement is identified by the URL of its page, built from the id, e.g.
			// `"giant"` becomes `.../achievements/giant.html`.
			string call=("/me/achievements?achievement=http://www.studio.example/facebookServ/achievements/"+ idAchievement.ToString()+".html");
			FB.API(call, HttpMethod.DELETE, LogCallbackFacebook);
		}
	}
	
	public static void BorrarTodosAchievementsFacebook(){
		//Metodo para borrar todos los achievements
		print ("Borrando achievements de FB, solo debug");
		// Each call is a separate DELETE request and they do not wait for each other. A failure
		// only shows in the logged response, and later deletes still run.
		BorrarAchievementsFacebook("learnedSecrets");
		BorrarAchievementsFacebook("spinmagic");
		BorrarAchievementsFacebook("worldtraveler");
		BorrarAchievementsFacebook("paddlecollector");
		BorrarAchievementsFacebook("GotGrip");
		BorrarAchievementsFacebook("flawlessvictory");
		BorrarAchievementsFacebook("unStoppable");
		BorrarAchievementsFacebook("eagleeyed");
		BorrarAchievementsFacebook("speedgod");
		BorrarAchievementsFacebook("beststudent");
		BorrarAchievementsFacebook("tablesmasher");
		BorrarAchievementsFacebook("senseimissed");
		BorrarAchievementsFacebook("thewallAchievement");
		BorrarAchievementsFacebook("endurancestudent");
		BorrarAchievementsFacebook("endurancegraduate");
		BorrarAchievementsFacebook("endurancechampion");
		BorrarAchievementsFacebook("endurancemaster");
		BorrarAchievementsFacebook("thechosenone");
		BorrarAchievementsFacebook("powerfrenzy");
		BorrarAchievementsFacebook("senseifavorite");
		BorrarAchievementsFacebook("gadgeteer");
		BorrarAchievementsFacebook("bombardier");
		BorrarAchievementsFacebook("energyMaster");
		BorrarAchievementsFacebook("outofbounds");
		BorrarAchievementsFacebook("ghostninja");
		BorrarAchievementsFacebook("thehulk");
		BorrarAchievementsFacebook("theflash");
		BorrarAchievementsFacebook("ultraSmash");
		BorrarAchievementsFacebook("giant");
		BorrarAchievementsFacebook("fleatrainer");
		BorrarAchievementsFacebook("thegymleader");
		BorrarAchievementsFacebook("innerpowmaster");
		BorrarAchievementsFacebook("thekingofthecastle");
		BorrarAchievementsFacebook("foundthegodparticle");
		BorrarAchievementsFacebook("theworldsavior");
		BorrarAchievementsFacebook("firewithfire");
	}
}
