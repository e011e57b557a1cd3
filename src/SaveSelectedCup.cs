using UnityEngine;
using System.Text.RegularExpressions;
/// <summary>
///  This class is used in the Buttons when the player selects its ladder for playing in tournament
///  it is applied in the Select Ladder Scene
/// </summary>
public class SaveSelectedCup : MonoBehaviour
{
	// Player Preferences
	public MenuPrefs menuPrefs;
	public GameObject panelCupItemsResume;
	private RandomCharacter randomCharacter;
	
	private string selectedCup;
	private string progress;
	
	private GameObject restartConfirm;
	
	void Start()
	{
		restartConfirm = GameObject.Find("RestartCup");
	}
	
	void OnClick()
	{
		// The cup id is the text after the last underscore in the parent's name, lowercased. For
		// example, "Button_Gold" gives "gold".
		string[] btnName = Regex.Split(transform.parent.name, "_");
		selectedCup = btnName[btnName.Length -1];
		selectedCup = selectedCup.ToLower();
		menuPrefs.SaveSelectedCupPrefs(selectedCup);
		// The current match is set to 1 for this cup and also through the overload without a cup.
		menuPrefs.SaveCurrentMatchPrefs(selectedCup, 1);
		menuPrefs.SaveCurrentMatchPrefs(1);
		debugmostrar.mostrar(selectedCup);
		
		// Characters are re-randomized only when no suspended match exists, so a resumable cup
		// keeps its opponents.
		if (SuspendMatch.IsSuspendState() == 0) {
			randomCharacter = GameObject.Find("ProgressManager").GetComponent<RandomCharacter>();
			randomCharacter.RandomizeCupCharacters(selectedCup);
		}
		
		ActivateConfirmation();
	}
	
	
	private void ActivateConfirmation()
	{
		//if exists the gameobject of the selected cup, must activate the restart confirmation
		if (SuspendMatch.IsSuspendState() == 1 && panelCupItemsResume) {
			restartConfirm.SetActiveRecursively(true);
		}
		
		// activates the onWindowOpen and okay the restart form
		restartConfirm.SendMessage("OnWindowOpen");
	}
}
