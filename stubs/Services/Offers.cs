// Stand-in for the consent SDK's offers part (Offers): the session and the offers UI are state and
// a log line; the game's callback registrations are recorded in Offers.registrations (the host plays
// the SDK's part by sending the registered message to the named object).
using System.Collections.Generic;
using UnityEngine;

public static class Offers
{
	public enum OffersInterfaceOrientationMask
	{
		Landscape
	}

	public enum OffersAndroidStoreType
	{
		GooglePlay
	}

	public enum OffersCornerToDisplayFrom
	{
		BottomRight
	}

	public enum OffersCallbackIdentifier
	{
		PauseDrawing,
		RestartDrawing,
		OffersReleased,
		OffersClosed
	}

	public class Registration
	{
		public OffersCallbackIdentifier id;
		public string gameObjectName;
		public string methodName;
	}

	// One registration per callback; registering the same callback again replaces it.
	public static readonly List<Registration> registrations = new List<Registration>();

	public static bool sessionOpen;
	public static bool uiActive;

	public static void initialiseOffersSession(string placement, OffersInterfaceOrientationMask orientation, OffersAndroidStoreType store)
	{
		sessionOpen = true;
		Debug.Log("Offers: session opened (" + placement + ", " + orientation + ", " + store + ")");
	}

	public static void activateOffersUI(OffersCornerToDisplayFrom corner)
	{
		uiActive = true;
		Debug.Log("Offers: UI activated at " + corner);
	}

	public static void deactivateOffersUI()
	{
		uiActive = false;
		Debug.Log("Offers: UI deactivated");
	}

	public static void registerForOffersNotification(OffersCallbackIdentifier id, string gameObjectName, string methodName)
	{
		registrations.RemoveAll(r => r.id == id);
		registrations.Add(new Registration { id = id, gameObjectName = gameObjectName, methodName = methodName });
		Debug.Log("Offers: " + id + " -> " + gameObjectName + "." + methodName);
	}
}
