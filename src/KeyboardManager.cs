/*
 * Lets number keys trigger up to four stash buttons per player. Buttons register through SetButton
 * (player one, keys 1–4) or SetButtonSplit (player two, keys 7, 8, 9, 0), which store the object
 * and mark its slot active. Each frame, Update may call UseStashPower, which sends
 * "ChooseGadgetKeyboard" to the button whose key went down. Start must run first to fetch the
 * GameState component and to decide from the saved game type whether stashes are available.
 */
using UnityEngine;

public class KeyboardManager : MonoBehaviour {

	Estados Control;

	GameType gametype;

	GameObject stashButtonOne;
	GameObject stashButtonTwo;
	GameObject stashButtonThree;
	GameObject stashButtonFour;

	GameObject stashButtonOneP2;
	GameObject stashButtonTwoP2;
	GameObject stashButtonThreeP2;
	GameObject stashButtonFourP2;

	bool isStashEnabled;
	bool isStashEnabledSplit;
	bool stashAvailable;

	bool buttonOneActive;
	bool buttonTwoActive;
	bool buttonThreeActive;
	bool buttonFourActive;

	bool buttonOneP2Active;
	bool buttonTwoP2Active;
	bool buttonThreeP2Active;
	bool buttonFourP2Active;


	// Use this for initialization
	void Start () {
	
		Control = GameObject.Find ("GameState").GetComponent<Estados>();

		gametype = (GameType)EncryptedPlayerPrefs.GetInt ("currentgame");

		// Only tournament, split and online matches turn the stash keys on; any other game type
		// leaves stashAvailable false.
		if (gametype == GameType.tournament || gametype == GameType.split || gametype == GameType.onlinematch) {
						stashAvailable = true;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keys are read only when the state is not 4, the game is not paused (timeScale zero), and
		// at least one player-one button is registered. Player-two keys therefore stay silent
		// until SetButton has been called at least once.
		if (Control.Estado != 4 && (Time.timeScale > 0) && (isStashEnabled) && stashAvailable == true) 
		{
			UseStashPower();
		}
	}

	public void SetButton(GameObject button, int position)
	{
		// A position outside 1–4 stores nothing, but the stash is still marked enabled below.
		switch (position) {

		case 1:
			stashButtonOne = button;
			buttonOneActive = true;
			break;

		case 2:
			stashButtonTwo = button;
			buttonTwoActive = true;
			break;

		case 3:
			stashButtonThree = button;
			buttonThreeActive = true;
			break;

		case 4:
			stashButtonFour = button;
			buttonFourActive = true;
			break;
		}
		
		isStashEnabled = true;
	}

	public void  SetButtonSplit(GameObject button, int position)
	{

		// Same slot rules as SetButton, but this sets only the split flag, which UseStashPower
		// checks before reading keys 7–0.
		switch (position) {
			
		case 1:
			stashButtonOneP2 = button;
			buttonOneP2Active = true;
			break;
			
		case 2:
			stashButtonTwoP2 = button;
			buttonTwoP2Active = true;
			break;
			
		case 3:
			stashButtonThreeP2 = button;
			buttonThreeP2Active = true;
			break;
			
		case 4:
			stashButtonFourP2 = button;
			buttonFourP2Active = true;
			break;
		}
		
		isStashEnabledSplit = true;

	}


	/// <summary>
	/// Each key is checked on its own, so several buttons can fire in the same frame. The Alpha0
	/// key maps to player two's fourth slot.
	/// </summary>
	void UseStashPower()
	{
		if (Input.GetKeyDown (KeyCode.Alpha1) && buttonOneActive == true) {
						stashButtonOne.SendMessage ("ChooseGadgetKeyboard");
				}

		if (Input.GetKeyDown (KeyCode.Alpha2) && buttonTwoActive == true) {
			stashButtonTwo.SendMessage ("ChooseGadgetKeyboard");
				}

		if (Input.GetKeyDown (KeyCode.Alpha3) && buttonThreeActive == true) {
			stashButtonThree.SendMessage ("ChooseGadgetKeyboard");
				}

		if (Input.GetKeyDown (KeyCode.Alpha4) && buttonFourActive == true) {
			stashButtonFour.SendMessage ("ChooseGadgetKeyboard");
				}

		if (isStashEnabledSplit == true) {

						if (Input.GetKeyDown (KeyCode.Alpha7) && buttonOneP2Active == true) {
								stashButtonOneP2.SendMessage ("ChooseGadgetKeyboard");
						}
			
						if (Input.GetKeyDown (KeyCode.Alpha8) && buttonTwoP2Active == true) {
								stashButtonTwoP2.SendMessage ("ChooseGadgetKeyboard");
						}
			
						if (Input.GetKeyDown (KeyCode.Alpha9) && buttonThreeP2Active == true) {
								stashButtonThreeP2.SendMessage ("ChooseGadgetKeyboard");
						}
			
						if(Input.GetKeyDown(KeyCode.Alpha0) && buttonFourP2Active == true) {
								stashButtonFourP2.SendMessage("ChooseGadgetKeyboard");
						}
		
				}
	}

}
