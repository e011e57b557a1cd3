/*
 * Drives the loading screen before an online match. Start activates the animation objects and
 * fills both player labels from the GooglePlayMatchMake component on "Connection"; Loadlevel then
 * switches to the "OnlineMatch" scene.
 */
using UnityEngine;

public class LoadingOnlineAnim : MonoBehaviour {

	public GameObject anims;
	public GameObject buttons;

	// Use this for initialization

	void Start () 
	{
	debugmostrar.mostrar("StartAnim");
		anims.SetActiveRecursively(true);
		LoadNamesAndroid();

	}

	void LoadNamesAndroid() {
		GooglePlayMatchMake network = GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>();
		GameObject.Find("Label_P1").GetComponent<UILabel>().text = TrimAlias(network.PlayerName);
		GameObject.Find("Label_P2").GetComponent<UILabel>().text = TrimAlias(network.OpponentName);
	}

	void LoadNamesIos() {

	}

	/// <summary>
	/// Names longer than 20 characters keep their first 20 and gain "...", so a 25-character name
	/// becomes 23 characters; a name of exactly 20 stays as it is.
	/// </summary>
	string TrimAlias(string name) {
		string newName;
		int palabra = name.Length;
		if (palabra > 20) {
			newName = name.Substring(0, 20) + "...";
		} else {
			newName = name;
		}

		return newName;
	}

	
	public void Loadlevel() {
	debugmostrar.mostrar("LoadLevel");
		Application.LoadLevel("OnlineMatch");
	}
}
