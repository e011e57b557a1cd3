using UnityEngine;
/// <summary>
/// This class is used to start a new cup(or progress)
/// deletes the suspend information stored and initializes all variables to its original state
/// creates a new set of random characters and loads the first match scene
/// </summary>
public class RestartCupProgress : MonoBehaviour {

	public MenuPrefs menuPrefs;
	private RandomCharacter randomCharacter;
	
	void OnClick() 
	{
		RestartProgress();
	}
	
	
	/// <summary>
	/// Order matters. The cup is read first, then saved state is cleared and characters are
	/// randomized for that cup, and only then is the tournament loading scene started.
	/// </summary>
	private void RestartProgress() 
	{
		string selectedCup = menuPrefs.LoadSelectedCupPrefs();
		
		//set the cup in the first match
		menuPrefs.SaveCurrentMatchPrefs(selectedCup, 1);
		
		// delete any saved suspended state when restarting the progress
		// reinicia tambien el suspend flag
		SuspendMatch.ClearSuspendValues();
		// Suspended data and the suspend flag are both cleared so the restarted cup does not
		// resume the old match.
		SuspendMatch.ClearData();
		SuspendMatch.SaveSuspendState(0);
		
		menuPrefs.ClearAllCupData();
		// Needs an object named "ProgressManager" that has a RandomCharacter component.
		randomCharacter = GameObject.Find("ProgressManager").GetComponent<RandomCharacter>();
		randomCharacter.RandomizeCupCharacters(selectedCup);
		
		Application.LoadLevel("Loading_Tournament_Start");
	}
}
