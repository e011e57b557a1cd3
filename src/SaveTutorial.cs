using UnityEngine;
/// <summary>
/// This class is used in the Button from main menu
/// it loads the tutorial scene
/// </summary>

public class SaveTutorial : MonoBehaviour
{
	
	/// <summary>
	/// Loads the tutorial loading scene directly, without saving a game mode.
	/// </summary>
	private const string tutorial = "Loading_Tutorial";
	
	void OnClick()
	{	
		Application.LoadLevel(tutorial);
	}
}
