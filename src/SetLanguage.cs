/*
 * Sets the localization language at start from the device locale or a saved Language override, and
 * falls back to English for anything other than English or Spanish.
 */
using UnityEngine;

public class SetLanguage : MonoBehaviour {
	
	public static  string ENGLISH="English";
	public static  string SPANISH="Spanish";
	
	void Start()
	{
		ChangeLanguage();
	}
	
	
	public void ChangeLanguage()
	{
		
		AndroidJavaClass locale = new AndroidJavaClass("java/util/Locale");
        AndroidJavaObject defloc = locale.CallStatic<AndroidJavaObject>("getDefault");
        AndroidJavaObject USloc = locale.GetStatic<AndroidJavaObject>("US");
        string language = defloc.Call<string>("getDisplayLanguage", USloc); // force English display
        // A language chosen on the debug console is saved and wins over the device's.
        language = EncryptedPlayerPrefs.GetString("Language", language);
        print("Language " + language);
		
		// Because the display name is in English, a Spanish device yields Spanish, while a French
		// one falls through to English here.
		if (!language.Equals("Spanish") && !language.Equals("English")){
			language="English";
		}
		
		Localization.instance.currentLanguage =language;
	}

	
	public static void ChangeLanguaje(string languaje)
	{
		Localization.instance.currentLanguage =languaje;	
	}
	
}
