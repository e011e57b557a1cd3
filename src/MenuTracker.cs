/*
 * Reports which menu panel was opened: each time this component's GameObject is enabled, its name
 * is mapped to a section label and passed to the FlurryCenter on the scene object named "Flurry".
 */
using UnityEngine;

public class MenuTracker : MonoBehaviour {

	
	/// <summary>
	/// Read only for the PanelPaddle name, where it picks between the multiplayer and store labels.
	/// </summary>
	public bool isSplit; // Checks if the menu is only one player or two players
	
	private string menuSectionName; 
	
	void OnEnable() {
		
		// Converts the gameobject name to a full name and saves it in analytics
		menuSectionName = PanelName();
	
		// GameObject.Find returns null when no active object is named "Flurry", and this call then
		// throws.
		GameObject.Find("Flurry").GetComponent<FlurryCenter>()
			.SaveMenuAnalytics(menuSectionName);	
		
	}
	
	string PanelName() {
		string pname;
		
		string section = string.Empty;
		pname = this.name;
		// An object name not listed leaves section empty, so the menu is logged as "Menu - " with
		// nothing after it.
		switch(pname) {
		case "PanelMain":
			section = "Main";
			break;
		case "PanelMode":
			section = "Game modes";
			break;
		case "PanelMP":
			section = "Multiplayer";
			break;
		case "PanelOptions":
			section = "Options";
			break;
		case "PanelPaddle":
			if(isSplit)
				section = "Multiplayer Paddles";
			else section = "Store - Paddles";
			break;
		case "PanelStoreCredits":
			section = "Store - Credits";
			break;
		case "PanelStoreFront":
			section = "Store";
			break;
		case "PanelStoreGadgets":
			section = "Store - Gadgets";
			break;
		case "PanelStoreSensei":
			section = "Store - Sensei Items";
			break;
		case "PanelStoreSpecials":
			section = "Store - Special Items";
			break;
		case "PanelSurvivalStage":
			section = "Stages";
			break;
		case "PanelCup":
			section = "Cups";
			break;
		case "PanelAchievements":
			section = "Achievements";
			break;
		case "PanelOnline":
			section = "Online Rooms";
			break;
		}
		
		return section;
		
	}
	

}
