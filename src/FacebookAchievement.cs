/*
 * On start, if a Facebook session exists, reads each saved achievement counter or flag from
 * EncryptedPlayerPrefs and, for every one meeting its condition, posts the matching achievement to
 * the player's Facebook achievements. Some checks need an exact value, others a minimum. Each post
 * rechecks login and internet connectivity before calling FB.API, and responses are only logged.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookAchievement : MonoBehaviour
{
	/// <summary>
	/// Checks run only when this component starts, so values reached later in the scene wait for
	/// the next load; with the default of 0, a never-set key fails every check.
	/// </summary>
	void Start()
	{
		if(Facebook.Unity.FB.IsLoggedIn)
		{
			Debug.Log ("Publicando los achievements de FB");

			// Flag-style checks need the stored value to be exactly 1; a stored 2 would not
			// publish.
			if(EncryptedPlayerPrefs.GetInt("learnedSecrets",0) == 1)
				PublishAchievementFacebook("learnedSecrets");
		
			if(EncryptedPlayerPrefs.GetInt("spinmagic",0) == 1)
				PublishAchievementFacebook("spinmagic");

			if(EncryptedPlayerPrefs.GetInt("worldtraveler",0) == 1)
				PublishAchievementFacebook("worldtraveler");

			if(EncryptedPlayerPrefs.GetInt("paddlecollector",0) == 1)
				PublishAchievementFacebook("paddlecollector");

			if(EncryptedPlayerPrefs.GetInt("gotgrip",0) == 1)
				PublishAchievementFacebook("GotGrip");

			if(EncryptedPlayerPrefs.GetInt("flawlessvictory",0) == 1)
				PublishAchievementFacebook("flawlessvictory");

			// Counter-style checks use >=, so unstoppable at 12 passes its threshold of 10 and is
			// posted again on every later start, since nothing records that it was already sent.
			if(EncryptedPlayerPrefs.GetInt("unstoppable",0) >= 10)
				PublishAchievementFacebook("unStoppable");

			if(EncryptedPlayerPrefs.GetInt("eagleeyed",0) >= 50)
				PublishAchievementFacebook("eagleeyed");

			if(EncryptedPlayerPrefs.GetInt("speedgod",0) >= 100)
				PublishAchievementFacebook("speedgod");
			
			if(EncryptedPlayerPrefs.GetInt("beststudent",0) >= 20)
				PublishAchievementFacebook("beststudent");

			if(EncryptedPlayerPrefs.GetInt("tablesmasher",0) >= 50)
				PublishAchievementFacebook("tablesmasher");

			if(EncryptedPlayerPrefs.GetInt("senseimissed",0) == 1)
				PublishAchievementFacebook("senseimissed");

			// This counter must equal exactly 50 rather than reach it; a stored 51 skips
			// publishing.
			if(EncryptedPlayerPrefs.GetInt("thewallAchievement",0) == 50)
				PublishAchievementFacebook("thewallAchievement");

			if(EncryptedPlayerPrefs.GetInt("endurancestudent",0) == 1 )
				PublishAchievementFacebook("endurancestudent");

			if(EncryptedPlayerPrefs.GetInt("endurancegraduate",0) == 1 )
				PublishAchievementFacebook("endurancegraduate");

			if(EncryptedPlayerPrefs.GetInt("endurancechampion",0) == 1 )
				PublishAchievementFacebook("endurancechampion");

			if(EncryptedPlayerPrefs.GetInt("endurancemaster",0) == 1 )
				PublishAchievementFacebook("endurancemaster");

			// Requires exactly 3; stored values of 2 or 4 do not publish.
			if(EncryptedPlayerPrefs.GetInt("thechosenone",0) == 3 )
				PublishAchievementFacebook("thechosenone");

			if(EncryptedPlayerPrefs.GetInt("powerfrenzy",0) == 1 )
				PublishAchievementFacebook("powerfrenzy");

			if(EncryptedPlayerPrefs.GetInt("senseisfavorite",0) == 1 )
				PublishAchievementFacebook("senseifavorite");

			if(EncryptedPlayerPrefs.GetInt("gadgeteer",0) >= 200 )
				PublishAchievementFacebook("gadgeteer");

			if(EncryptedPlayerPrefs.GetInt("bombardier",0) >= 30 )
				PublishAchievementFacebook("bombardier");

			if(EncryptedPlayerPrefs.GetInt("energyMaster",0) >= 30 )
				PublishAchievementFacebook("energyMaster");

			if(EncryptedPlayerPrefs.GetInt("outofbounds",0) >= 30 )
				PublishAchievementFacebook("outofbounds");

			if(EncryptedPlayerPrefs.GetInt("ghostninja",0) >= 30 )
				PublishAchievementFacebook("ghostninja");

			if(EncryptedPlayerPrefs.GetInt("thehulk",0) >= 350 )
				PublishAchievementFacebook("thehulk");

			if(EncryptedPlayerPrefs.GetInt("theflash",0) >= 50 )
				PublishAchievementFacebook("theflash");

			// The stored key and the published id differ here, so renaming either side must keep
			// this pairing.
			if(EncryptedPlayerPrefs.GetInt("superspinner",0) >= 50 )
				PublishAchievementFacebook("ultraSmash");

			if(EncryptedPlayerPrefs.GetInt("giant",0) >= 50 )
				PublishAchievementFacebook("giant");

			if(EncryptedPlayerPrefs.GetInt("fleatrainer",0) >= 50 )
				PublishAchievementFacebook("fleatrainer");


			if(EncryptedPlayerPrefs.GetInt("thegymleader",0) == 1 )
				PublishAchievementFacebook("thegymleader");

			if(EncryptedPlayerPrefs.GetInt("innerpowmaster",0) == 1 )
				PublishAchievementFacebook("innerpowmaster");

			if(EncryptedPlayerPrefs.GetInt("thekingofthecastle",0) == 1 )
				PublishAchievementFacebook("thekingofthecastle");

			if(EncryptedPlayerPrefs.GetInt("foundthegodparticle",0) == 1 )
				PublishAchievementFacebook("foundthegodparticle");

			if(EncryptedPlayerPrefs.GetInt("theworldsavior",0) == 1 )
				PublishAchievementFacebook("theworldsavior");

			if(EncryptedPlayerPrefs.GetInt("firewithfire",0) == 1 )
				PublishAchievementFacebook("firewithfire");

			Debug.Log ("Termino de llamar los achievements de FB");

		}


	}

	/// <summary>
	/// Rechecks login and also tests connectivity, which Start did not, so with no connection each
	/// qualifying achievement is skipped for this run.
	/// </summary>
	void PublishAchievementFacebook(string idAchievement)
	{
		if (Facebook.Unity.FB.IsLoggedIn && TestConnection.TestInternetConnection()) 
		{
			Debug.Log ("Va a subir un achievement con la direccion: "+idAchievement );
			Debug.Log ("http://www.studio.example/facebookServ/achievements/"+idAchievement.ToString()+".html" );
			// The id is inserted into a fixed web address, so its exact spelling and casing end up
			// in the posted achievement URL.
			var publishParams = new Dictionary<string, string>() {{ "achievement","http://www.studio.example/facebookServ/achievements/"+idAchievement.ToString()+".html"}};
			// The request is asynchronous; the following log runs as soon as it is issued, not
			// when it succeeds.
			Facebook.Unity.FB.API("/me/achievements", Facebook.Unity.HttpMethod.POST, LogCallbackFacebook, publishParams);
			Debug.Log ("Subio el achievement");
		}
	}

	/// <summary>
	/// Only logs the result; failed posts are neither retried nor shown to the player.
	/// </summary>
	void LogCallbackFacebook(Facebook.Unity.IResult response)
	{
		Debug.Log (response);
	}
}
