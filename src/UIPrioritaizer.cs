/*
 * While one of several UI controls is pressed, marks a player's MouseMovement as having its input
 * on the UI, so that touch is not treated as gameplay input. The control type comes from the first
 * flag that is set, and a pause button in a split game marks player 2 as well.
 */
using UnityEngine;
using System.Collections;

public class UIPrioritaizer : MonoBehaviour 
{
	bool UIPressed;

	public bool isStashSelection;
	public bool isStashButton;
	public bool isGadgetButton;
	public bool isStoreButton;
	public bool isSuperButton;
	public bool isPauseButton;

	bool typeOfUISelected;

	StashSelection stash;
	StashButton stashOpenButton;
	GadgetButton gadget;
	UIStoreButton store;
	SuperButton super;
	GameState game;

	MouseMovement playerMouseMovement;
	MouseMovement playerMouseMovement2;


	/// <summary>
	/// Waits one frame so other components' Start methods have run before their player references
	/// are read. Until then typeOfUISelected stays false and presses are ignored.
	/// </summary>
	IEnumerator delayedStart()
	{
		yield return null;

		game = GameObject.Find("GameState").GetComponent<GameState>();

		// Flags are checked in this order and only the first true one is used; with none set, the
		// component never acts.
		if(isStashSelection)
		{
			typeOfUISelected = true;
			stash = this.gameObject.GetComponent<StashSelection>();
			playerMouseMovement = stash.player1.gameObject.GetComponent<MouseMovement>();
		}
		else if(isStashButton)
		{
			typeOfUISelected = true;
			stashOpenButton = this.gameObject.GetComponent<StashButton>();
			playerMouseMovement = stashOpenButton.gadgetButton.player1.gameObject.GetComponent<MouseMovement>();
		}
		else if(isGadgetButton)
		{
			typeOfUISelected = true;
			gadget = this.gameObject.GetComponent<GadgetButton>();
			playerMouseMovement = gadget.player1.gameObject.GetComponent<MouseMovement>();
		}
		else if(isStoreButton)
		{
			typeOfUISelected = true;
			store = this.gameObject.GetComponent<UIStoreButton>();
			playerMouseMovement = store.playerMouseMovementScript();
			debugmostrar.mostrar("STORE BUTTON UIPRIORITIZER INICIALIZADO");
		} 
		else if(isSuperButton)
		{
			typeOfUISelected = true;
			super = this.gameObject.GetComponent<SuperButton>();
			playerMouseMovement = super.getMouseMovement();
		}
		else if(isPauseButton)
		{
            typeOfUISelected = true;
            playerMouseMovement = GameObject.Find("Player1").GetComponent<MouseMovement>();
			if(game.GetCurrentGame() == GameType.split)
			{
                playerMouseMovement2 = GameObject.Find("Player2").GetComponent<MouseMovement>();
			}

		}
	}

	void Start() 
	{

		StartCoroutine("delayedStart");
	}

	void LateUpdate()
	{
		// LateUpdate runs after every Update, so a press clears inputOnUI at the end of that same
		// frame even while the finger is still down.
		if(UIPressed && typeOfUISelected)
		{
			UIPressed = false;
			playerMouseMovement.inputOnUI = false;
			if(isPauseButton && game.GetCurrentGame() == GameType.split)
			{
				playerMouseMovement2.inputOnUI = false;
			}
		}
	}

	void OnPress(bool isDown)
	{
		if(isDown)
		{
			debugmostrar.mostrar("COLLIDER DE UIPRIORITIZER ACTIVAO");
			if(typeOfUISelected)
			{
				debugmostrar.mostrar("YOU SHALLL NO PASSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSS!!!!!!!!!!!!!!!");
				UIPressed = true;
				playerMouseMovement.inputOnUI = true;
				if(isPauseButton && game.GetCurrentGame() == GameType.split)
				{
					playerMouseMovement2.inputOnUI = true;
				}
			}

			
		}
		else if(typeOfUISelected)
		{
			// A release clears the flag only once a player has been assigned.
			UIPressed = false;
			playerMouseMovement.inputOnUI = false;
			if(isPauseButton && game.GetCurrentGame() == GameType.split)
			{
				playerMouseMovement2.inputOnUI = false;
			}
		}
	}


}
