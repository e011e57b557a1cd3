/*
 * Builds the in-game stash column of up to four gadget buttons (bomb, extension, multiball, energy
 * refill) from saved levels, and in split-screen mode can unlock all four for one player. Each
 * gadget that is found takes the next slot. The shared counter buttonPos goes up by one,
 * PossitionButton moves the shared button field to that slot's height, and ChooseBack turns on the
 * matching background and picks its level sprite from currentLvl. LabelPos then puts StashLabel
 * below the last filled slot. Awake does the saved-level pass, Start adds the split-screen unlock,
 * and ReDoStash repeats the saved-level pass when another script calls it.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class StashBuilder : MonoBehaviour 
{	
	/// <summary>
	/// Number of slots filled so far, from 0 to 4; its final value decides where LabelPos places
	/// the label.
	/// </summary>
	private int buttonPos=0;
	/// <summary>
	/// currentLvl and button are set before PossitionButton and ChooseBack run, because those
	/// methods read these fields instead of taking arguments.
	/// </summary>
	private int currentLvl=0;

	private GameObject button;

	public GameObject bombButton;
	public GameObject refillButton;
	public GameObject extButton;
	public GameObject multiButton;

	public bool player1=false;
	public bool player2=false;

	/// <summary>
	/// Local y heights of slots 1 to 4, from top to bottom.
	/// </summary>
	private float pos1=77.6f;
	private float pos2=12.5f;
	private float pos3=-55.4f;
	private float pos4=-120;

	void Awake() 
	{
		// The saved gadgets take slots 1 onward here, before the split-screen unlock in Start
		// places any further buttons after them.
		CheckUnlockedGadgets ();
		LabelPos ();
	}

	void Start()
	{
		//Revisar si hay un unlock del player 1 o 2. Mostrar.
		SplitUnlockGadgets ();
		// Called again because the split unlock may have filled more slots, which moves the label
		// lower.
		LabelPos ();
	}

	void SplitUnlockGadgets()
	{
		// Runs only in split-screen games. player1 is tested first, so player 2's code is checked
		// only when player 1's branch does not match. The order bomb, refill, extension, multiball
		// decides which slots the buttons not yet shown receive.
		if (EncryptedPlayerPrefs.GetInt ("currentgame") == (int)GameType.split) {
			string player1Unlock = EncryptedPlayerPrefs.GetString ("splitcodeP1");
			string player2Unlock = EncryptedPlayerPrefs.GetString ("splitcodeP2");

			if(player1 && (player1Unlock=="unlockall"))
			{
				EnableButton(bombButton, 1);
				EnableButton(refillButton, 1);
				EnableButton(extButton, 1);
				EnableButton(multiButton, 1);
				
				GameObject.Find("Player1").GetComponent<PlayerState>().SetSplitStash();
				
			}
			else if(player2&& (player2Unlock=="unlockall"))
			{
				EnableButton(bombButton, 1);
				EnableButton(refillButton, 1);
				EnableButton(extButton, 1);
				EnableButton(multiButton, 1);
				GameObject.Find("Player2").GetComponent<PlayerState>().SetSplitStash();
			}
		}
	}

	void EnableButton(GameObject buttonItem, int level)
	{
		currentLvl=level;
		button=buttonItem;
		// Read before activation, because SetActiveRecursively makes activeSelf true. Example:
		// with BombLvl 1 and no other saved gadget, the bomb keeps slot 1, and refill, extension
		// and multiball take slots 2, 3 and 4.
		bool alreadyPlaced=button.activeSelf;
		//Activar el boton
		button.SetActiveRecursively(true);
		// A button that was already unlocked through the saved levels keeps the slot it has.
		if(!alreadyPlaced)
		{
			buttonPos++;
			//Possitionar el boton
			PossitionButton ();
			//Elegir el fondo del boton 
			ChooseBack ();
		}
		//Cambiar el Label
		UILabel buttonLabel;
		string buttonLabelName=SplitButtonName(button);
		buttonLabel=button.transform.FindChild(buttonLabelName).GetComponent<UILabel>();
		// The label is set to x2 whatever level was passed in.
		buttonLabel.text="x2";
	}

	/// <summary>
	/// Builds the label child's name from the last underscore-separated part of the button's name,
	/// so Button_Bomb gives LabelLeft_Bomb; a name with no underscore is used whole.
	/// </summary>
	string SplitButtonName(GameObject button)
	{
		string [] words;
		words=Regex.Split(button.name,"_");
		string selectedWord=words[words.Length-1];
		return "LabelLeft_"+selectedWord;
	}


//**********************************************************
//Marcar los botones activos en el ButtonKeyboard
//**********************************************************

	void SetKeyboardButton(GameObject button, int buttonPos)
	{
		// In split mode the button and its slot go to KeyboardManager through SetButton for player
		// 1 or SetButtonSplit for player 2, and nothing is registered if neither flag is set.
		// Other modes use SetButton, except materace, which registers nothing.
		if (EncryptedPlayerPrefs.GetInt ("currentgame") == (int)GameType.split) {
			if (player1) {
				GameObject.Find ("KeyboardManager").GetComponent<KeyboardManager> ().SetButton (button, buttonPos);
			} else if (player2) {
				print ("is player 2");
				GameObject.Find ("KeyboardManager").GetComponent<KeyboardManager> ().SetButtonSplit (button, buttonPos);
			}
		} else if (EncryptedPlayerPrefs.GetInt ("currentgame") != (int)GameType.split && EncryptedPlayerPrefs.GetInt ("currentgame") != (int)GameType.materace)
				GameObject.Find ("KeyboardManager").GetComponent<KeyboardManager> ().SetButton (button, buttonPos);
	}

//**********************************************************
// Revisar que artilugios estan desbloqueados y activarlos.
//**********************************************************

	void CheckUnlockedGadgets()
	{
		// Gadgets are checked in the order bomb, extension, multiball, energy, so this order fixes
		// the slot order. A level of 0 or an unset key skips the gadget without using a slot.
		// Example: with BombLvl 2, MultiballLvl 1 and the rest 0, the bomb goes to slot 1 at y
		// 77.6 with the Lvl2 sprite, and the multiball goes to slot 2 at y 12.5 with the Lvl1
		// sprite.
		if(EncryptedPlayerPrefs.GetInt("BombLvl",0)>=1)
		{
			currentLvl=EncryptedPlayerPrefs.GetInt("BombLvl",0);
			button=bombButton;
			
			//Activar el boton
			button.SetActiveRecursively(true);
			buttonPos++;
			//Possitionar el boton
			PossitionButton ();
			//Elegir el fondo del boton 
			ChooseBack ();
			//Marcar el boton actual en Keyboard
			SetKeyboardButton(button,buttonPos);
		}

		if(EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0)>=1)
		{
			currentLvl=EncryptedPlayerPrefs.GetInt("ExtensionsLvl",0);
			button=extButton;
			
			//Activar el boton
			button.SetActiveRecursively(true);
			buttonPos++;
			//Possitionar el boton
			PossitionButton ();
			//Elegir el fondo del boton 
			ChooseBack ();
			//Marcar el boton actual en Keyboard
			SetKeyboardButton(button,buttonPos);
		}

		if(EncryptedPlayerPrefs.GetInt("MultiballLvl",0)>=1)
		{
			currentLvl=EncryptedPlayerPrefs.GetInt("MultiballLvl",0);
			button=multiButton;
			
			//Activar el boton
			button.SetActiveRecursively(true);
			buttonPos++;
			//Possitionar el boton
			PossitionButton ();
			//Elegir el fondo del boton 
			ChooseBack ();
			//Marcar el boton actual en Keyboard
			SetKeyboardButton(button,buttonPos);
		}

		if(EncryptedPlayerPrefs.GetInt("EnergyLvl",0)>=1)
		{
			currentLvl=EncryptedPlayerPrefs.GetInt("EnergyLvl",0);
			button=refillButton;
			
			//Activar el boton
			button.SetActiveRecursively(true);
			buttonPos++;
			//Possitionar el boton
			PossitionButton ();
			//Elegir el fondo del boton 
			ChooseBack ();
			//Marcar el boton actual en Keyboard
			SetKeyboardButton(button,buttonPos);
		}
	}

	void PossitionButton()
	{
		// Only x is fixed, at 54.65. A buttonPos outside 1 to 4 leaves the button where it is.
		switch(buttonPos)
		{
		case 1:
			button.transform.localPosition=new Vector3(54.65f,pos1,0);
			break;
		case 2:
			button.transform.localPosition=new Vector3(54.65f,pos2,0);
			break;
		case 3:
			button.transform.localPosition=new Vector3(54.65f,pos3,0);
			break;
		case 4:
			button.transform.localPosition=new Vector3(54.65f,pos4,0);
			break;

		}
	}

	void ChooseBack()
	{
		//Escojer el background (nivel)
		switch(buttonPos)
		{
		case 1:
			transform.FindChild("StashBack1").gameObject.SetActiveRecursively(true);
			// Only levels 1 to 3 change the sprite; any other level keeps the sprite the
			// background already has. Slot 1 changes a child of StashBack1 with the same name,
			// while slots 2 to 4 change the background object itself.
			switch(currentLvl)
			{
				case 1:
					transform.FindChild("StashBack1/StashBack1").GetComponent<UISprite>().spriteName = "StashButtonLvl1";
					break;
				case 2:
					transform.FindChild("StashBack1/StashBack1").GetComponent<UISprite>().spriteName = "StashButtonLvl2";
					break;
				case 3:
					transform.FindChild("StashBack1/StashBack1").GetComponent<UISprite>().spriteName = "StashButtonLv3";
					break;
			}
			break;
			
		case 2:

			transform.FindChild("StashBack2").gameObject.SetActiveRecursively(true);
			switch(currentLvl)
			{
				case 1:
					transform.FindChild("StashBack2").GetComponent<UISprite>().spriteName = "StashButtonLvl1";
					break;
				case 2:
					transform.FindChild("StashBack2").GetComponent<UISprite>().spriteName = "StashButtonLvl2";
					break;
				case 3:
					transform.FindChild("StashBack2").GetComponent<UISprite>().spriteName= "StashButtonLv3";
					break;
			}
			
			break;
		case 3:
			
			transform.FindChild("StashBack3").gameObject.SetActiveRecursively(true);
			
			switch(currentLvl)
			{
				case 1:
					transform.FindChild("StashBack3").GetComponent<UISprite>().spriteName= "StashButtonLvl1";
					break;
				case 2:
					transform.FindChild("StashBack3").GetComponent<UISprite>().spriteName = "StashButtonLvl2";
					break;
				case 3:
					transform.FindChild("StashBack3").GetComponent<UISprite>().spriteName = "StashButtonLv3";
					break;
			}
			
			break;
		case 4:
			
			transform.FindChild("StashBack4").gameObject.SetActiveRecursively(true);
			
			switch(currentLvl)
			{
				case 1:
					transform.FindChild("StashBack4").GetComponent<UISprite>().spriteName = "StashButtonLvl1";
					break;
				case 2:
					transform.FindChild("StashBack4").GetComponent<UISprite>().spriteName = "StashButtonLvl2";
					break;
				case 3:
					transform.FindChild("StashBack4").GetComponent<UISprite>().spriteName = "StashButtonLv3";
					break;
			}
			break;
		}
	}

	void LabelPos()
	{
		// buttonPos equals the number of filled slots, so the label goes just below the last
		// button. With no buttons, the label is neither moved nor shown.
		switch(buttonPos)
		{
		case 1:
			transform.FindChild("StashLabel").localPosition=new Vector3(-5.6f,52.3f,0);
			transform.FindChild("StashLabel").gameObject.SetActiveRecursively(true);
			break;
		case 2:
			transform.FindChild("StashLabel").localPosition=new Vector3(-5.6f,-11.3f,0);
			transform.FindChild("StashLabel").gameObject.SetActiveRecursively(true);
			break;
		case 3:
			transform.FindChild("StashLabel").localPosition=new Vector3(-5.6f,-76.3f,0);
			transform.FindChild("StashLabel").gameObject.SetActiveRecursively(true);
			break;
		case 4:
			transform.FindChild("StashLabel").localPosition=new Vector3(-5.6f,-142.8f,0);
			transform.FindChild("StashLabel").gameObject.SetActiveRecursively(true);
			break;
		}
	}



//**********************************************************
// Funciones que se llaman desde la parte externa.
//**********************************************************

	public void ReDoStash()
	{
		// Resets the slot counter so the saved-level pass numbers slots from 1 again. Buttons that
		// are already active stay active and are placed again in order.
		buttonPos=0;
		CheckUnlockedGadgets ();
		LabelPos ();
	}
	
}
