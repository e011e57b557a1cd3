// Stand-in for the consent SDK's terms and age-check part (Terms): sessions are opened and closed,
// the game's callback registrations are recorded in Terms.registrations (the host plays the SDK's
// part by sending the registered message to the named object), and the document URLs are settings.
using System.Collections.Generic;
using UnityEngine;

public static class Terms
{
	public enum ComplianceLevel
	{
		Child,
		KidsAreWatching
	}

	public enum AgeVerificationCallbackIdentifier
	{
		CriteriaMet,
		CriteriaNotMet,
		PendingDialogDisplay
	}

	public class Registration
	{
		public AgeVerificationCallbackIdentifier id;
		public string gameObjectName;
		public string methodName;
	}

	// Plain settings: the documents the game opens.
	public static string eulaUrl = "https://terms.example/eula";
	public static string privacyPolicyUrl = "https://terms.example/privacy";
	public static string tosUrl = "https://terms.example/tos";

	// One registration per callback; registering the same callback again replaces it.
	public static readonly List<Registration> registrations = new List<Registration>();

	public static bool sessionOpen;
	public static ComplianceLevel complianceLevel;

	public static void initialiseTermsSession(bool preCOPPA, bool useCustomSkin, ComplianceLevel level)
	{
		sessionOpen = true;
		complianceLevel = level;
		Debug.Log("Terms: session opened (" + level + ", preCOPPA " + preCOPPA + ", custom skin " + useCustomSkin + ")");
	}

	public static void closeTermsSession()
	{
		sessionOpen = false;
		Debug.Log("Terms: session closed");
	}

	public static void showTermsUI()
	{
		Debug.Log("Terms: terms UI shown");
	}

	public static void registerForTermsNotification(AgeVerificationCallbackIdentifier id, string gameObjectName, string methodName)
	{
		registrations.RemoveAll(r => r.id == id);
		registrations.Add(new Registration { id = id, gameObjectName = gameObjectName, methodName = methodName });
		Debug.Log("Terms: " + id + " -> " + gameObjectName + "." + methodName);
	}

	public static string urlForEULA()
	{
		return eulaUrl;
	}

	public static string urlForPrivacyPolicy()
	{
		return privacyPolicyUrl;
	}

	public static string urlForTOS()
	{
		return tosUrl;
	}
}
