/*
 * Starts MAT tracking on Start. It first fills in the package name and advertiser credentials and
 * initializes the SDK with them. It then applies the delegate, package, deferred deeplink and
 * debug settings, and measures a session. isHasOffersActive is set last, and it gates every event
 * that MATCenter sends.
 */
using UnityEngine;
using System;

public class MATScript : MonoBehaviour {

	private string PACKAGE_NAME;
	private string ADVERTISER_ID;
  	private string CONVERSION_KEY;
	private bool isHasOffersActive = false;

	private void Start() {
		InitiateHasOffers();
	}

	//Select which advertiser you'll be using
	private void SetAdvertiserValues() {
		PACKAGE_NAME = "com.zalrizo.powerpingpong.android.gplay";
		ADVERTISER_ID = "YOUR_MAT_ADVERTISER_ID";
		CONVERSION_KEY = "YOUR_MAT_CONVERSION_KEY";
		print ("Advertiser values: "+ADVERTISER_ID);
	}

	//Call MAT methods to start tracking
	public void InitiateHasOffers() {
		// Must run before Init, which reads ADVERTISER_ID and CONVERSION_KEY; before this call
		// those fields are still null.
		SetAdvertiserValues ();
		print ("HasOffers - Initializing...");
		MATSDK.MATBinding.Init(ADVERTISER_ID, CONVERSION_KEY);
		SetHasOffersMethods ();
		MATSDK.MATBinding.MeasureSession();
		print ("HasOffers - MeasureSession...");
		// Set only after every SDK call has returned, so if one of them throws, the flag stays
		// false and MATCenter sends nothing.
		isHasOffersActive = true;
	}

	public bool IsHasOffersActive() {
		return isHasOffersActive;
	}

	private void SetHasOffersMethods () {
		SetDelegate ();
		SetPackageName ();
		// Waits up to 750 milliseconds for a deferred deeplink.
		SetTimeoutLimit (750);
		StartDebugMethods (false);
	}

	//Initializing Delegate
	private void SetDelegate() {
		print ("HasOffers - Setting delegate...");
		MATSDK.MATBinding.SetDelegate(true);
	}

	//Setting package name
	private void SetPackageName () {
		print ("HasOffers - Setting package name...");
		MATSDK.MATBinding.SetPackageName(PACKAGE_NAME);
	}

	//Setting time limit for Deferred Deeplinking
	private void SetTimeoutLimit (int milliseconds) {
		print ("HasOffers - Setting TimeOutLimit...");
		MATSDK.MATBinding.CheckForDeferredDeeplinkWithTimeout(milliseconds);
	}

	//Setting debug methods (for testing only)
	private void StartDebugMethods (bool state) {
		print ("HasOffers - Debug methods started = "+state);
		MATSDK.MATBinding.SetDebugMode (state);
		MATSDK.MATBinding.SetAllowDuplicates (state);
	}
}
