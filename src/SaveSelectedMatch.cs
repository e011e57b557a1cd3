using UnityEngine;
using System.Text.RegularExpressions;
/// <summary>
/// This class is used in the Button when the player selects a cup,
/// then the Confirm Screen is enabled and loaded
/// and it is applied in the Select Ladder Scene
/// </summary>
public class SaveSelectedMatch : MonoBehaviour
{
	public MenuPrefs menuPrefs;
	public GameObject button;
	
	private string selectedCup;
	private string progress;
	
	private GameObject restartConfirm;
	
	void Start()
	{
		// RestartCup is looked up once in Start, so it must be active at that moment.
		restartConfirm = GameObject.Find("RestartCup");
	}
	
	void OnClick()
	{
		// The cup comes from the last underscore part of the referenced button's name, while the
		// action comes from this object's own name.
		string[] btnName = Regex.Split(button.name, "_");
		selectedCup = btnName[btnName.Length -1];
		selectedCup = selectedCup.ToLower();
		menuPrefs.SaveSelectedCupPrefs(selectedCup);
		
		CurrentMatch();
	}
	
	private void CurrentMatch()
	{
		string[] btnName = Regex.Split(name, "_");
		progress = btnName[btnName.Length -1];
		progress = progress.ToLower();
		
		// Only a name ending in "_restart" opens the restart confirmation; other endings just save
		// the cup.
		if (progress == "restart") {
			RestartConfirmation();	
		}
	}
	
	private void RestartConfirmation()
	{
		restartConfirm.SetActiveRecursively(true);
	}
}
