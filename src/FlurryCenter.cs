/*
 * Turns game events such as purchases, item use, missions, tutorials, match results, menu visits
 * and survival records into readable text messages and passes each one to
 * FlurryAgent.Instance.logEvent. Each logEvent call sits behind the shared usingAnalytics flag, so
 * nothing is sent while it is false. Several methods first map raw keys or numbers to display
 * text: cup keys to cup names, and hit, multiplier and shot percentage values to fixed range bins.
 * The flag starts false, Start forces it false in the editor or while the stored EULA value is 0,
 * and SetUsingAnalytics sets it either way.
 */
using UnityEngine;

public class FlurryCenter : MonoBehaviour {
	
	
	/// <summary>
	/// Gate for every logEvent call; as an unassigned bool field it starts false, so nothing is
	/// logged until SetUsingAnalytics(true) is called.
	/// </summary>
	private bool usingAnalytics;
	
	void Start () {
	
		// Start only ever clears the flag, so a SetUsingAnalytics(true) made before Start runs is
		// undone here when in the editor or while the EULA value is still 0.
		if (Application.isEditor || EncryptedPlayerPrefs.GetInt("EULA", 0) == 0)
			usingAnalytics = false;
				
	}
	
	/// <summary>
	/// The only way the flag becomes true; callers enable logging here once the conditions checked
	/// in Start allow it.
	/// </summary>
	public void SetUsingAnalytics(bool state) {
		
		usingAnalytics = state;
			
	}
	
	
	public void SaveItemBoughtAnalytics(string item) {
		if(usingAnalytics) {
			string purchaseResult = "Item bought: " + item;
			FlurryAgent.Instance.logEvent(purchaseResult);
		}
	}


	public void SaveItemUsedAnalytics(string itemType, string itemName) {		
		if(usingAnalytics) {
			string itemResult = itemType + " used: " + itemName;
			FlurryAgent.Instance.logEvent(itemResult);
		}
	}
	
	
	public void SaveToMainAnalytics() {
		if(usingAnalytics) {
			string toMainresult = "No rewind or time's up, returning to Main Menu";
			FlurryAgent.Instance.logEvent(toMainresult);	
		}
	}
	
	
	public void SaveRewindAnalytics(string rewindType){
		
		if(usingAnalytics) {
			string rewindResult = "Rewind selected: " + rewindType;
			FlurryAgent.Instance.logEvent(rewindResult);
		}
	}
	
	
	public void SaveMissionAnalytics(string missionKey) {
		if(usingAnalytics) {
			string missionResult = "Mission " + missionKey + " completed!";
			FlurryAgent.Instance.logEvent(missionResult);
		}
	}
	
	
	public void SavePaddleAnalytics(string selectedPaddle) {
		// The default paddle is logged as the sport paddle
		if(usingAnalytics) {
			if(selectedPaddle == "base") {
				selectedPaddle = "sport";	
			}
			
			string paddleResult = "Selected paddle: " + selectedPaddle;	
			FlurryAgent.Instance.logEvent(paddleResult);
		}
	}
	
	// The parameter might have two possible values: "timed" or "survival"
	public void SaveCurrentGameAnalytics(string currentGame) {
		if(usingAnalytics) {
			// For example "survival" produces "Survival mode selected".
			string currentGameResult = TitlecaseGameMode(currentGame) + " mode selected";
			FlurryAgent.Instance.logEvent(currentGameResult);
		}
	}
	
	// Changes the first letter of the game mode ("timed" or "survival") to uppercase
	string TitlecaseGameMode(string currentGame) {
		
		// Needs a non-empty string, because currentGame[0] throws on an empty one; "timed" gives
		// "Timed".
		return char.ToUpper(currentGame[0]) + currentGame.Substring(1);
			
	}
	
	
	public void SaveSkillPointAnalytics(string skillName, string skillLvl) {
		if(usingAnalytics) {
			string skillResult = "Skill: " + skillName + ", now at level " + skillLvl;	
			FlurryAgent.Instance.logEvent(skillResult);	
		}
	}
	
	
	public void SaveTutorialAnalytics(string tutorialStage) {
		if(usingAnalytics)	
		{
			string tutorialResult = tutorialStage + " Tutorial Complete";
			FlurryAgent.Instance.logEvent(tutorialResult);	
		}
	}
	
	
	public void SaveLoseMatchAnalytics(int match, string cup) {
		if(usingAnalytics) {
			// For example match 3 with cup "q" logs "Lost match No. 3 at Q. LABS cup".
			string loseScoreResult = "Lost match No. " + match + " at " + CupRealName(cup) + " cup";
			FlurryAgent.Instance.logEvent(loseScoreResult);
		}
	}
	
	
	
	string CupRealName(string cup) {
		string cupRealName = string.Empty;
		
		// A key not listed here returns the empty string, which leaves the message reading "at
		// cup".
		switch(cup) {
		case "mrtee":
			cupRealName = "VINTAGE";
			break;
		case "pandarean":
			cupRealName = "PANDAREAN";
			break;
		case "q":
			cupRealName = "Q. LABS";
			break;
		case "singularity":
			cupRealName = "SINGULARITY";
			break;
		case "twilight":
			cupRealName = "TWILIGHT";
			break;
		}
		
		return cupRealName;
		
	}
	
	
	public void SaveStageAnalytics(string selectedStage) {
		if(usingAnalytics) {
			string stageResult = "Selected stage: " + selectedStage;
			FlurryAgent.Instance.logEvent(stageResult);
		}
	}
	#region Save Match Result Analytics
	public void SaveFirstWinAnalytics(string cup, int match) {
		if(usingAnalytics)
		{	
			// Logs fixed text only for match 1 of the "mrtee" cup; every other cup and match is
			// ignored.
			if(cup == "mrtee" && match == 1)
				FlurryAgent.Instance.logEvent("First Round Win");		
		}
	}
	
	
	public void SaveWinCupAnalytics(string cup) {
		if(usingAnalytics) {
			// Uses the raw key uppercased, not CupRealName, so "mrtee" logs "MRTEE Cup Won!"
			// rather than the VINTAGE name.
			string cupWonResult = cup.ToUpper() + " Cup Won!";
			FlurryAgent.Instance.logEvent(cupWonResult);
		}		
	}
	#endregion
	
	
	public void SaveSenseiMissAnalytics(int misses) {
		if(usingAnalytics) {
			string senseiMissResult = "Sensei Missed " + misses.ToString() + " time(s)";
			FlurryAgent.Instance.logEvent(senseiMissResult);	
		}
	}
	
	
	public void SaveSenseiRecords(string record, int recordValue) {
		
		if(usingAnalytics) {
			string saveScore = string.Empty;
			
			switch(record) {
			// Any key other than these two leaves saveScore empty, and that empty name is still
			// logged.
			case "multiplier":
				saveScore = MultiplierAnalytics(recordValue);
				break;
			case "hits":
				saveScore = HitAnalytics(recordValue);
				break;	
			}
			
			FlurryAgent.Instance.logEvent(saveScore);
		}
	}
	
	
	string HitAnalytics(int recordValue) {
		
		string msg = string.Empty;
		
		// The bins cover every int with no gaps, lower bound inclusive, so the result is never
		// empty; 150 gives "endured 100 - 199 hits".
		if(recordValue < 50) {
			msg = "Survival: endured less than 50 hits";	
		}
		else if(recordValue >= 50 && recordValue < 100) {
			msg = "Survival: endured 50 - 99 hits";	
		}
		else if(recordValue >= 100 && recordValue < 200) {
			msg = "Survival: endured 100 - 199 hits";	
		}
		else if(recordValue >= 200 && recordValue < 300) {
			msg = "Survival: endured 200 - 299 hits";	
		}
		else if(recordValue >= 300) {
			msg = "Survival: endured 300 or more hits";	
		}
		
		return msg;
		
	}
	
	
	// Puts the multiplier record inside one of the bins defined before
	string MultiplierAnalytics(int recordValue) {
		
		string msg = string.Empty;
		
		// As in HitAnalytics every int falls in exactly one bin; exactly 20 gives "20x - 49x
		// multiplier".
		if(recordValue < 20) {
			msg = "Survival: reached less than 20x multiplier";	
		}
		else if(recordValue >= 20 && recordValue < 50) {
			msg = "Survival: reached 20x - 49x multiplier";	
		}
		else if(recordValue >= 50 && recordValue < 100) {
			msg = "Survival: reached 50x - 99x multiplier";	
		}
		else if(recordValue >= 100 && recordValue < 200) {
			msg = "Survival: reached 100x - 199x multiplier";	
		}
		else if(recordValue >= 200 && recordValue < 300) {
			msg = "Survival: reached 200x - 299x multiplier";	
		}
		else if(recordValue >= 300) {
			msg = "Survival: reached 300x multiplier or more";	
		}
		
		return msg;
		
	}
	
	
	public void SaveFacebookAction(string action) {
		if(usingAnalytics)
		{
			string val = "Facebook Action : " + action;
			FlurryAgent.Instance.logEvent(val);	
		}
	}


	// For gathering statistics on shots on target, this class splits shot types in two, spin
	// and lob shots
	public void SaveTargetPercentages(int[] targetData) {
		// Reads only the first three entries, so the array must hold at least three; the flag is
		// checked later, inside SaveTargetStatistics, not here.
		int []intTargetData = targetData;
		float intTargetPlayer1 = intTargetData[0];
		float intTargetPlayer2 = intTargetData[1];
		float intTargetPlayer3 = intTargetData[2];
		
		// Index 1 and index 2 are each taken as a percentage of index 0; the first feeds the spin
		// bins and the second the lob bins. With [40, 6, 12] they are 15 and 30, giving spin "10%
		// - 20%" and lob "20% - 40%".
		float hitsLobPlayer1 = intTargetPlayer2 * 100 / intTargetPlayer1;
		float hitsLobPlayer2 = intTargetPlayer3 * 100 / intTargetPlayer1;
		
		string lobResult = LobStatistics(hitsLobPlayer2);
		string spinResult = SpinStatistics(hitsLobPlayer1);
				
		// The spin message is logged before the lob message.
		SaveTargetStatistics(spinResult);
		SaveTargetStatistics(lobResult);
		
	}

	// Divides lob shot type target hit statistics in bins and returns the result for analytics
	string LobStatistics(float percentage) {
	
		string lobLog = string.Empty;
	
		// A value above 100, or the infinity or NaN produced when index 0 is zero, matches no bin
		// and the empty string is returned and logged.
		if(percentage < 5) {
			lobLog = "5% or less Hits on Target with a Lob Shot";	
		}
		else if(percentage >= 5 && percentage < 10) {
			lobLog = "5% - 10% of Hits on Target with a Lob Shot";	
		}
		else if(percentage >= 10 && percentage < 20) {
			lobLog = "10% - 20% of Hits on Target with a Lob Shot";	
		}
		else if(percentage >= 20 && percentage < 40) {
			lobLog = "20% - 40% of Hits on Target with a Lob Shot";	
		}
		else if(percentage >= 40 && percentage <= 100) {
			lobLog = "40% or more Hits on Target with a Lob Shot";	
		}
		
		return lobLog;
		
	}
	
	// Does the same as above, but for spin shot type
	string SpinStatistics(float percentage) {
	
		string spinLog = string.Empty;
		
		if(percentage < 5) {
			spinLog = "5% or less Hits on Target with a Spin Shot";
		}
		else if(percentage >= 5 && percentage < 10) {
			spinLog = "5% - 10% of Hits on Target with a Spin Shot";	
		}
		else if(percentage >= 10 && percentage < 20) {
			spinLog = "10% - 20% of Hits on Target with a Spin Shot";	
		}
		else if(percentage >= 20 && percentage < 40) {
			spinLog = "20% - 40% of Hits on Target with a Spin Shot";	
		}
		else if(percentage >= 40 && percentage <= 100) {
			spinLog = "40% or more Hits on Target with a Spin Shot";	
		}
		
		return spinLog;
		
	}
	
	
	void SaveTargetStatistics(string analysisResult) {
		if(usingAnalytics) {
			FlurryAgent.Instance.logEvent(analysisResult);	
		}
	}
	
	
	
	public void SaveMenuAnalytics(string menuSection) {
		if(usingAnalytics) {
			string saveMenu = "Menu - " + menuSection;
			FlurryAgent.Instance.logEvent(saveMenu);
		}
	}
	
	
	public void SaveWeeklyChallengePosAnalytics(string position) {
		if(usingAnalytics) {
			// The position arrives already as a string and is appended unchanged.
			string weekPos = "Weekly Challenge finished. Player Position was: " + position;
			FlurryAgent.Instance.logEvent(weekPos);
		}
	}
}
