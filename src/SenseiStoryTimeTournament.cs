/*
 * Chooses a sensei tip for the current tournament match on Awake. LoadMatch finds the cup and
 * match number, either from the saved live progress or from SuspendMatch when a match is
 * suspended. It then reads the opponent character stored under that match. TipChance rolls once: a
 * low roll gives a general tip, a high roll gives a tip about that character, and a middle roll
 * leaves the UILocalize key unchanged.
 */
using UnityEngine;

public class SenseiStoryTimeTournament : MonoBehaviour {

	private UILocalize localize;
	/// <summary>
	/// Opponent name read in LoadMatch. It selects the offensive or defensive key.
	/// </summary>
	private string character;
	private string currentCup;
	private int match;

	void Awake () {
		localize = GetComponent<UILocalize>();
		LoadMatch ();
		TipChance ();
	}

	void LoadMatch (){
		// State 0 reads the live cup progress and state 1 reads the suspended snapshot. Any other
		// state leaves currentCup null and match 0, so the lookup key becomes match0.
		if (SuspendMatch.IsSuspendState() == 0) {
			currentCup = EncryptedPlayerPrefs.GetString("currentcup");
			string currentMatchKey = "currentmatch" + currentCup;
			match = EncryptedPlayerPrefs.GetInt(currentMatchKey);
		} else if (SuspendMatch.IsSuspendState() == 1) {
			currentCup = SuspendMatch.GetSuspendedCup ();
			match  = SuspendMatch.GetSuspendedMatch ();
		}
		// For example, a cup named cupA at match 3 reads the key cupAmatch3.
		character = EncryptedPlayerPrefs.GetString (currentCup + "match" + match);
	}

	void TipChance () {
		float chance = Random.Range (0f, 1f);

		// About a quarter of rolls each way: a roll of 0.1 gives a general tip, 0.9 a character
		// tip, and 0.5 neither.
		if (chance <= 0.25f) {
			SelectTip ();
		} else if (chance > 0.75f) {
			CharacterTip ();
		}
	}

	void CharacterTip () {
		float chance = Random.Range (0f, 1f);
		
		// Splits character tips evenly between offensive and defensive tips.
		if (chance <= 0.5f) {
			SelectOffensiveTip ();
		} else if (chance > 0.5f) {
			SelectDefensiveTip ();
		}
	}

	private void SelectTip (){
		// Integer Random.Range excludes 13, so every value from 1 to 12 sets a key.
		int randomTip = Random.Range(1, 13);
		switch(randomTip){
			case 1:
				localize.key = "SSTtip1";
				break;
			case 2:
				localize.key = "SSTtip2";
				break;
			case 3:
				localize.key = "SSTtip3";
				break;
			case 4:
				localize.key = "SSTtip4";
				break;
			case 5:
				localize.key = "SSTtip5";
				break;
			case 6:
				localize.key = "SSTtip6";
				break;
			case 7:
				localize.key = "SSTtip7";
				break;
			case 8:
				localize.key = "SSTtip8";
				break;
			case 9:
				localize.key = "SSTtip9";
				break;
			case 10:
				localize.key = "SSTtip10";
				break;
			case 11:
				localize.key = "SSTtip11";
				break;
			case 12:
				localize.key = "SSTtip12";
				break;
		}
		localize.Localize();
		RescaleLabel ();
	}

	void SelectOffensiveTip (){
		// A character that is not listed leaves the key unchanged, and Localize then reapplies
		// whatever key was already set.
		switch (character){
		case "mrtee":
			localize.key = "SSTtipMrteeOff";
			break;
		case "feyfey":
			localize.key = "SSTtipFeyOff";
			break;
		case "slay":
			localize.key = "SSTtipSlayOff";
			break;
		case "drq":
			localize.key = "SSTtipDrqOff";
			break;
		case "yoko":
			localize.key = "SSTtipYokoOff";
			break;
		case "yu":
			localize.key = "SSTtipYuOff";
			break;
		case "hal":
			localize.key = "SSTtipHalOff";
			break;
		case "ken":
			localize.key = "SSTtipKenOff";
			break;
		}
		localize.Localize();
	}

	void SelectDefensiveTip (){
		switch (character){
		case "mrtee":
			localize.key = "SSTtipMrteeDef";
			break;
		case "feyfey":
			localize.key = "SSTtipFeyDef";
			break;
		case "slay":
			localize.key = "SSTtipSlayDef";
			break;
		case "drq":
			localize.key = "SSTtipDrqDef";
			break;
		case "yoko":
			localize.key = "SSTtipYokoDef";
			break;
		case "yu":
			localize.key = "SSTtipYuDef";
			break;
		case "hal":
			localize.key = "SSTtipHalDef";
			break;
		case "ken":
			localize.key = "SSTtipKenDef";
			break;
		}
		localize.Localize();
	}
	
	void RescaleLabel () {
		if (GetComponent<ScalePrefabLabel>()){
			ScalePrefabLabel prefabLabelScaler = GetComponent<ScalePrefabLabel>();
			prefabLabelScaler.GetScaleValueFromKey();
		}
		if (GetComponent<ScaleLabel>()){
			ScaleLabel labelScaler = GetComponent<ScaleLabel>();
			labelScaler.GetScaleValueFromKey();
		}
	}
}
