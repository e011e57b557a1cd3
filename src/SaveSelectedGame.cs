using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// This class is used in the Buttons when the player selects a game(Tournament/Survival)
/// it is applied in the Select Game Scene
/// </summary>
public class SaveSelectedGame : MonoBehaviour
{
	public MenuPrefs menuPrefs;

	
	private string selectedGame;
	
	private FlurryCenter flurryCenter;
	
	void OnClick()
	{
		// split the button name to get the game name from the button
		string[] btnName = Regex.Split(name, "Button");
		selectedGame = btnName[1];
		selectedGame = selectedGame.ToLower();


		// save the game type in Player Preferences
		// switch could not be used because the value taken is a mix between a string and a number
		
		if (selectedGame == "tournament") 
		{
			// Saved mode codes are tournament 1, survival 2, tutorial 3, split 4 and onlinematch
			// 5. Other names save nothing but are still sent to analytics.
			menuPrefs.SaveSelectedGamePrefs(1);
		}

		else if (selectedGame == "split") 
		{
			menuPrefs.SaveSelectedGamePrefs(4);
			// Split mode shows the SplitScreen object and hides the top-left menu anchor and the
			// back camera, so these objects must exist under these exact names.
			GameObject.Find("SplitScreen").SetActiveRecursively(true);
			GameObject.Find("UI Root (2D)/Camera/AnchorMenus/TopLeft_Anchor").SetActive(false);
			GameObject.Find("UI Root (2D)/Camera_Back").SetActive(false);
		}
		
		else if(selectedGame == "onlinematch") {
			menuPrefs.SaveSelectedGamePrefs(5);
		}

		else if (selectedGame == "tutorial") 
		{
			menuPrefs.SaveSelectedGamePrefs(3);
		}

		else if (selectedGame == "survival") 
		{
			menuPrefs.SaveSelectedGamePrefs(2);
		}
		
		// store in Flurry account the game type
		SaveAnalytics();
	}
	
	private void SaveAnalytics()
	{
		// Needs an object named "Flurry" that has a FlurryCenter component.
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		flurryCenter.SaveCurrentGameAnalytics(selectedGame);	
	}
	
}
