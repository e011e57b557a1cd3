/*
 * After each scene load, hides debug aids when debugModeOff is set. The main menu loses the cheat
 * console and confidential label, and survival, split and tutorial scenes lose the skip manager.
 * Every scene silences debugmostrar output. With debugModeOff false, nothing changes.
 */
using UnityEngine;

public class DebugMode : MonoBehaviour {
	public	bool debugModeOff;
	
	/// <summary>
	/// Scenes are matched by name, and a name matching no case falls to the last branch.
	/// </summary>
	void OnLevelWasLoaded (){
		if(Application.loadedLevelName=="MainMenu"){
			DeactivateCheatConsole();
			DeactivateConfidentialLabel();
			DeactivateDebugMostrar();
		}
		else if(Application.loadedLevelName.Contains("_Survival")
			 ||	Application.loadedLevelName.Contains("_Split")
			 ||	Application.loadedLevelName.Contains("_Tutorial")){
			DeactivateSkip();
			DeactivateDebugMostrar();
		}
		else {
			DeactivateDebugMostrar();
		}
		
	}
	
	private void	DeactivateDebugMostrar(){
		if(debugModeOff){	
			debugmostrar.messageMustBeHidden=true;
		}
	}
	
	private	void	DeactivateCheatConsole(){
		if(debugModeOff){
			GameObject	DebugConsole	=GameObject.Find("DebugConsole");
			DebugConsole.SetActive(false);
		}	
	}
	
	private void	DeactivateConfidentialLabel(){
		if(debugModeOff){
			Destroy(GameObject.Find("ConfidentialLabel"));
		}
	}
	
	private void DeactivateSkip(){
		if(debugModeOff){
			GameObject SkipMananger=GameObject.Find("SkipManager");
			SkipMananger.SetActive(false);
		}
	}
	
	
}
