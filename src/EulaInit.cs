/*
 * Runs the terms and offers services and leaves the EULA scene once age verification settles. The
 * object survives scene loads. Awake sets the key list for encrypted prefs. It then either loads
 * Loading_Inicial at once (editor, Windows player) or registers string-named handlers, which the
 * services deliver to the object named "EULA". Start opens both sessions. Verification results
 * store the EULA flag and call activateAnalytics, which starts further services only when the flag
 * is positive.
 */
using System;
using System.Collections;
using UnityEngine;

public class EulaInit : MonoBehaviour
{
	private void Start()
	{
		// A timeout of -1 stops the screen from dimming.
		Screen.sleepTimeout = -1;
		Time.timeScale = 1f;
		this.preCOPPA = false;
		this.useCustomSkin = false;
		// Start runs after Awake, so on devices the handlers from InitializeEula are already
		// registered when the session begins.
		Terms.initialiseTermsSession(this.preCOPPA, this.useCustomSkin, Terms.ComplianceLevel.Child);
		Offers.initialiseOffersSession("universal", Offers.OffersInterfaceOrientationMask.Landscape, Offers.OffersAndroidStoreType.GooglePlay);
	}

	private void OnApplicationQuit()
	{
		ProfileData.SaveElapsedTime(Time.time);
	}

	/// <summary>
	/// Same session set-up as Start, but at the KidsAreWatching level instead of Child.
	/// </summary>
	public void launchTerm()
	{
		Terms.initialiseTermsSession(this.preCOPPA, this.useCustomSkin, Terms.ComplianceLevel.KidsAreWatching);
	}

	public void showOffersUI()
	{
		Offers.activateOffersUI(Offers.OffersCornerToDisplayFrom.BottomRight);
	}

	public void hideOffersUI()
	{
		Offers.deactivateOffersUI();
	}

	public void ShowTermsUI()
	{
		Terms.showTermsUI();
	}

	/// <summary>
	/// Repeats the three terms registrations from InitializeEula, without the offers ones.
	/// </summary>
	public void restoreCallBacksTerms()
	{
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CriteriaMet, "EULA", "OnAgeVerificationCriteriaMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CriteriaNotMet, "EULA", "OnAgeVerificationCriteriaNotMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.PendingDialogDisplay, "EULA", "OnAgeVerificationPendingDialogDisplay");
	}

	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(this);
		// Set before any EncryptedPlayerPrefs access, since the EULA flag is stored through it.
		EncryptedPlayerPrefs.keys = new string[]
		{
			"KEY_0001",
			"KEY_0002",
			"KEY_0003",
			"KEY_0004",
			"KEY_0005"
		};
		debugmostrar.mostrar("Iniciando EULA");
		// These platforms skip all service registration and go straight to the loading scene.
		if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer)
		{
			Application.LoadLevel("Loading_Inicial");
		}
		else
		{
			this.InitializeEula();
		}
	}

	public void InitializeEula()
	{
		// Each method name here must match a public handler below, taking one string.
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.PauseDrawing, "EULA", "OnPauseDrawing");
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.RestartDrawing, "EULA", "OnRestartDrawing");
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.OffersReleased, "EULA", "OnOffersReleased");
		Offers.registerForOffersNotification(Offers.OffersCallbackIdentifier.OffersClosed, "EULA", "OnOffersClosed");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CriteriaMet, "EULA", "OnAgeVerificationCriteriaMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.CriteriaNotMet, "EULA", "OnAgeVerificationCriteriaNotMet");
		Terms.registerForTermsNotification(Terms.AgeVerificationCallbackIdentifier.PendingDialogDisplay, "EULA", "OnAgeVerificationPendingDialogDisplay");
	}

	public void OnPauseDrawing(string message)
	{
		Debug.Log("[OffersTestMenu] OnPauseDrawing message received");
	}

	public void OnRestartDrawing(string message)
	{
		Debug.Log("[OffersTestMenu] OnRestartDrawing message received");
	}

	public void OnInstalledVersionDiffers(string message)
	{
		Debug.Log("[OffersTestMenu] OnInstalledVersionDiffers message received");
		Debug.Log(message);
	}

	public void OnOffersReleased(string message)
	{
		Debug.Log("[OffersTestMenu] OnOffersReleased message received");
		// The Blocker collider is on while offers are shown and off again in OnOffersClosed.
		GameObject.Find("Blocker").GetComponent<Collider>().enabled = true;
		Debug.Log("Bubbles activated, activating UI collider");
	}

	public void OnOffersClosed(string message)
	{
		Debug.Log("[OffersTestMenu] OnOffersClosed message received");
		GameObject.Find("Blocker").GetComponent<Collider>().enabled = false;
		Debug.Log("Bubbles deactivated, deactivating UI collider");
	}

	public void OnAgeVerificationCriteriaMet(string message)
	{
		Debug.Log("[OffersTestMenu] OnAgeVerificationCriteriaMet message received");
		// Storing 1 makes the check in activateAnalytics pass, so initializeFlurry runs here and
		// again there.
		EncryptedPlayerPrefs.SetInt("EULA", 1);
		GameObject.Find("Flurry").GetComponent<FlurryInit>().initializeFlurry();
		this.canShowUI = false;
		this.activateAnalytics();
	}

	public void OnAgeVerificationCriteriaNotMet(string message)
	{
		Debug.Log("[OffersTestMenu] OnAgeVerificationCriteriaNotMet message received");
		// Storing 0 means activateAnalytics only changes scene.
		EncryptedPlayerPrefs.SetInt("EULA", 0);
		this.canShowUI = false;
		this.activateAnalytics();
	}

	public void OnAgeVerificationPendingDialogDisplay(string message)
	{
		Debug.Log("[OffersTestMenu] OnAgeVerificationPendingDialogDisplay message received");
		this.ShowTermsUI();
	}

	private void activateAnalytics()
	{
		// An unset flag reads as 0 and counts as not accepted.
		if (EncryptedPlayerPrefs.GetInt("EULA", 0) > 0)
		{
			GameObject.Find("Flurry").GetComponent<FlurryInit>().initializeFlurry();
			this.InitializeHasOffers();
			GameObject.Find("GooglePlay").SendMessage("initializeGooglePlayServices");
		}
		// Outside the EULA scene the method starts services but loads nothing.
		if (Application.loadedLevelName == "EULA")
		{
			Application.LoadLevel("Loading_Inicial");
		}
	}

	public void closeTerms()
	{
		Terms.closeTermsSession();
	}

	private IEnumerator resumeGame()
	{
		// A plain value yields for one frame before the scene check.
		yield return 0.5f;
		if (Application.loadedLevelName == "EULA")
		{
			this.activateAnalytics();
		}
		yield break;
	}

	private void OnLevelWasLoaded()
	{
	}

	private void InitializeHasOffers()
	{
		// With no prefab set nothing happens; each call with one set makes another clone.
		if (this.mobileAppTracker != null)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(this.mobileAppTracker) as GameObject;
			gameObject.name = "MobileAppTracker";
		}
	}

	/// <summary>
	/// Passed with useCustomSkin to every terms session start; Start sets both to false.
	/// </summary>
	private bool preCOPPA;

	private bool useCustomSkin;

	private bool localNotificationActivated;

	/// <summary>
	/// Prefab cloned by InitializeHasOffers; may be null.
	/// </summary>
	public GameObject mobileAppTracker;

	private bool canShowUI = true;
}
