using UnityEngine;

public class DebugConsoleButton : MonoBehaviour {
	public	GameObject	debugInput;
	// Use this for initialization
	void Start () {
	 
	}
	
	/// <summary>
	/// Activates debugInput together with all of its children.
	/// </summary>
	void OnClick(){
		debugInput.SetActiveRecursively(true);
	}
}
