/*
 * Builds a four-match character progression for a cup and stores it in EncryptedPlayerPrefs.
 * RandomizeCupCharacters rebuilds the full roster first. CreateCupProgression then records the
 * boss and drops it and hal, and a per-cup method fills the first three slots at random from a
 * trimmed pool. The boss goes in slot four, and all four slots are saved. Most per-cup methods
 * hold one character back until after the first pick, so that character never opens the cup.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomCharacter : MonoBehaviour {

	List<string> characters;
	string[] selectedCharacters;
	int range;
	const string mrtee = "mrtee";
	const string slay = "slay";
	const string yu = "yu";
	const string yoko = "yoko";
	const string hal = "hal";
	const string feyfey = "feyfey";
	const string drq = "drq";
	const string ken = "ken";
	
	/// <summary>
	/// These index the roster in the order CharacterArray adds names, so the two must stay in step.
	/// </summary>
	const int mrteePos = 0;
	const int feyfeyPos = 1;
	const int slayPos = 2;
	const int drqPos = 3;
	const int halPos = 4;
	const int yokoPos = 5;
	const int yuPos = 6;
	const int kenPos = 7;

	const string pandarean = "pandarean";
	const string singularity = "singularity";
	const string vintage = "mrtee";
	const string qlabs = "q";
	const string twilight = "twilight";
	static Dictionary<string, int> characterPositionLookup;
	static Dictionary<string, int> levelPositionLookup;

	void CharacterArray(){
		// The roster is rebuilt on every call because building a progression removes entries from
		// it.
		characters = new List<string>(7);
		characters.Add(mrtee);
		characters.Add(feyfey);
		characters.Add(slay);
		characters.Add(drq);
		characters.Add(hal);
		characters.Add(yoko);
		characters.Add(yu);
		characters.Add(ken);
		
		selectedCharacters = new string[4];								
		
		range = characters.Count;
	}
	
	
	public void RandomizeCupCharacters(string cup){
		CharacterArray();
		// A cup name that matches no case generates and saves nothing.
		switch(cup){
		case mrtee:
			CreateCupProgression(mrteePos, mrtee);
			break;
		case pandarean:
			CreateCupProgression(1,pandarean);
			break;
		case twilight:
			CreateCupProgression(2,twilight);
			break;
		case qlabs:
			CreateCupProgression(3,qlabs);
			break;
		case singularity:
			CreateCupProgression(4,singularity);
			break;	
		}
	}
	
	void CreateCupProgression(int bossPosition, string cup){
		// The boss is read before any removal, so bossPosition indexes the full roster: 0 mrtee, 1
		// feyfey, 2 slay, 3 drq, 4 hal.
		string bossCharacterName = characters.ToArray().GetValue(bossPosition).ToString();
		
		if(!cup.Equals(singularity)){
			// hal sits at index 4, above the boss index of every cup but singularity, so removing
			// it first leaves the boss index valid. For singularity, hal is the boss and the next
			// line removes it instead.
			characters.RemoveAt(halPos);
		} 
			
		characters.RemoveAt(bossPosition);
		
		switch(cup){
		case mrtee:
			VintageProgression(characters);
			break;
		case pandarean:
			PandareanProgression(characters);
			break;
		case twilight:
			TwilightProgression(characters);
			break;
		case qlabs:
			QlabsProgression(characters);
			break;
		case singularity:
			SingularityProgression(characters);
			break;
		}
		
		selectedCharacters[3] = bossCharacterName;
		
		for(int i=0; i<selectedCharacters.Length; i++){
			SaveGeneratedProgression(cup, i+1, selectedCharacters[i]);
		}
		
	}
	
	void VintageProgression(List<string> characterArray){
		// Trace for the mrtee cup: after these removals the pool holds only yu and ken, so match 1
		// is always yoko and matches 2 and 3 are yu and ken in random order.
		selectedCharacters[0] = yoko;
		
		characterArray.Remove(drq);
		characterArray.Remove(slay);
		characterArray.Remove(feyfey);
		characterArray.Remove(yoko);
		
		int pos;

			for(int i=1; i<3; i++){
				range = characterArray.Count;
				pos = Random.Range(0,range);
				
				selectedCharacters[i] = characterArray.ToArray().GetValue(pos).ToString();
				characterArray.RemoveAt(pos);
			}
	}

	
	void PandareanProgression(List<string> characterArray){
		characterArray.Remove(drq);
		characterArray.Remove(slay);
		characterArray.Remove(mrtee);

		for(int i=0; i<3; i++){
			
			// For the pandarean cup, the first pick comes from yoko, yu and ken; mrtee joins only
			// afterwards.
			if(i==1) {
				characterArray.Add(mrtee);

			}
			
			range = characterArray.Count;
			int pos = Random.Range(0,range);
			
			selectedCharacters[i] = characterArray.ToArray().GetValue(pos).ToString();
			characterArray.RemoveAt(pos);
		}
		
	}
	
	void TwilightProgression(List<string> characterArray){
		characterArray.Remove(drq);
		characterArray.Remove(feyfey);

		for(int i=0; i<3; i++){
			if(i==1)characterArray.Add(feyfey);
			
			range = characterArray.Count;
			int pos = Random.Range (0,range);
			
			selectedCharacters[i] = characterArray.ToArray().GetValue(pos).ToString();
			characterArray.RemoveAt(pos);
		}
	}
	
	
	void QlabsProgression(List<string> characterArray){
		characterArray.Remove(slay);
		
		for(int i=0; i<3; i++){
			
			if(i==1) characterArray.Add(slay);
			
			range = characterArray.Count;
			
			int pos = Random.Range (0,range);
			selectedCharacters[i] = characterArray.ToArray().GetValue(pos).ToString();
			characterArray.RemoveAt(pos);
		}

	}
	
	void SingularityProgression(List<string> characterArray){
		characterArray.Remove(yu);
		characterArray.Remove(ken);
		characterArray.Remove(yoko);
		characterArray.Remove(drq);
		
		for(int i=0; i<3; i++){
			// Singularity first picks from mrtee, feyfey and slay, then adds drq for the remaining
			// two slots.
			if(i == 1) characterArray.Add(drq);
						
			range = characterArray.Count;
			int pos = Random.Range (0,range);

			selectedCharacters[i] = characterArray.ToArray().GetValue(pos).ToString();
			characterArray.RemoveAt(pos);
		}
		
	}
	
	void SaveGeneratedProgression(string cup, int match, string character){
		// Example: cup "twilight" and match 2 give the key "twilightmatch2".
		EncryptedPlayerPrefs.SetString(cup+"match"+match, character);
	}
	
	public string LoadGeneratedProgressionCharacter(string cup, int match){
		return EncryptedPlayerPrefs.GetString(cup+"match"+match);
	}
}
