using UnityEngine;
using System.Text.RegularExpressions;
/// <summary>
/// This class is used in the Buttons when the player selects a stage
/// it is applied in the Select Stage Scene
/// </summary>
public class SaveSelectedStage : MonoBehaviour
{
	// Preferences
	public MenuPrefs menuPrefs;
	
	private string selectedStage;
	
	private FlurryCenter flurryCenter;
	
	void OnClick()
	{
		// Only survival saves a stage and only online play saves a room. Clicks in other modes do
		// nothing.
		if (menuPrefs.LoadSelectedGamePrefs() == GameType.survival) {
			SelectedStage();
		}
		else if (menuPrefs.LoadSelectedGamePrefs() == GameType.onlinematch) {
			SelectedRoom();
		}
	}
	
	private void SaveAnalytics()
	{
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		flurryCenter.SaveStageAnalytics(selectedStage);
	}
	
	private void SelectedStage()
	{
		// split the button name to get the stage name from the button
		string[] btnName = Regex.Split(name, "_");
		// The stage name is the second underscore part of this object's name, lowercased.
		selectedStage = btnName[1];
		selectedStage = selectedStage.ToLower();
		
		
		// store in Flurry account the stage
		SaveAnalytics();
		
		// Analytics are sent before the stage is saved.
		menuPrefs.SaveSelectedStagePrefs(selectedStage);
	}
	
	private void SelectedRoom() {
		
		// Room codes are dojo 1, street 2, lair 3 and friend 0. They are checked in this order, so
		// the first match wins, and no match leaves the previous value.
		if (name.ToLower().Contains("dojo")) {
			EncryptedPlayerPrefs.SetInt("roomselected",1);
		}
		
		else if (name.ToLower().Contains("street")) {
			EncryptedPlayerPrefs.SetInt("roomselected",2);
		}
		
		else if (name.ToLower().Contains("lair")) {
			EncryptedPlayerPrefs.SetInt("roomselected",3);
		}
		
		else if (name.ToLower().Contains("friend")) {
			EncryptedPlayerPrefs.SetInt("roomselected",0);
		}
	}
}
