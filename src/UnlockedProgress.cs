/*
 * Refreshes a panel's unlock state each time the panel is enabled. It finds the "ProgressManager"
 * object, shows the progress bar outside a game unless currentgame is 4, and then derives the
 * panel kind from the object's name. From that kind it calls the matching counter and progress-bar
 * refresh.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UnlockedProgress :MonoBehaviour
{
	public GameObject progressBar;
	private GameObject progressManager;
	public bool inGame;

	void OnEnable(){
		FindProgressManager ();
		if (!inGame && EncryptedPlayerPrefs.GetInt("currentgame") != 4)
		{
			progressBar.SetActiveRecursively(true);
		}
		SelectPanel ();

		
	}

	void SelectPanel(){
		// The part of the name before "Items", in lower case, picks the case, so "PanelCupItems"
		// gives "panelcup"; a name without "Items" is used whole.
		string[] panelString = Regex.Split (transform.name, "Items");
		string panelToRefresh = panelString[0];
		panelToRefresh = panelToRefresh.ToLower();
		ChooseUnlocker(panelToRefresh);
	}
	void ChooseUnlocker (string panel){
		switch (panel)
		{
			
		case "panelcup":
			progressManager.GetComponent<UnlockCups>().CountCups();
			progressBar.GetComponent<MenuUnlockBar>().RefreshProgressBar("cup");
			break;
		case "panelpaddle":
		case "panelstorepaddle":
		// SendMessage passes this object's tag, which CountPaddles compares with "paddlestore" to
		// choose its enabling rule.
		GameObject.Find ("ProgressManager").SendMessage("CountPaddles", gameObject.tag);
			
			if (EncryptedPlayerPrefs.GetInt("currentgame") != 4)
			{
				progressBar.GetComponent<MenuUnlockBar>().RefreshProgressBar("paddle");
			}
			break;
		
		case "panelstage":
				progressManager.GetComponent<UnlockStages>().CountStages();
			progressBar.GetComponent<MenuUnlockBar>().RefreshProgressBar("stage");
				break;
				
		case "panelstoregadget":
			progressManager.GetComponent<UnlockGadgets>().CountGadgets();
			// Outside a game, gadget panels hide the progress bar that OnEnable may have just
			// shown.
			if (!inGame)
			{
				progressBar.SetActiveRecursively(false);
			}
			debugmostrar.mostrar("store gadgets");
			break;
		
		
		}
	}
	void FindProgressManager()
	{
		progressManager = GameObject.Find("ProgressManager");
	}
}
