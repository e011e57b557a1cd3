/*
 * Profile button of the menu: on enable it refreshes the shown paddle, name, coins and unlock
 * badge from encrypted prefs and Play Games; on click it records which menu panels are open, hides
 * them and opens the paddle store. The recorded panel and its items panel go to the
 * "ProgressManager" object by SendMessage. Panels are children whose names contain "Panel" under
 * the objects tagged panelroot and panelitem.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class ProfileButton : MonoBehaviour {

	public UILabel playerName;
	public UILabel playerCoins;
	public UISprite paddleSprite;
	public GameObject panelPaddle;
	public GameObject panelPaddleItems;
	public GameObject unlock;    

    /// <summary>
    /// Filled by SaveLastPanel; as fields they keep their values between clicks and change only
    /// when a matching panel is found.
    /// </summary>
    GameObject lastPanel;
    GameObject lastPanelItems;

	int currentLevel;
	int ranking;
   
    /// <summary>
    /// ActivateAllElements must run first: it turns on every child, unlock included, and
    /// CheckForNewPaddleAlert then hides unlock again when no alert is pending.
    /// </summary>
    void OnEnable() {
        ActivateAllElements();
        CheckPaddle();
        SetPlayerName();
        SetPlayerCoins();
		    CheckForNewPaddleAlert();
    }

    /// <summary>
    /// Saving must come before DeactivatePanels, because SaveLastPanel finds open panels by
    /// activeInHierarchy and none would be active afterwards.
    /// </summary>
    void OnClick() {
        SaveLastPanel();
        DeactivatePanels();
		ActivatePaddleStore();
	}

    void ActivateAllElements() {
        gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// The last active matching panelroot child wins, except that a StoreFront or StoreFrontItems
    /// match ends the loop and records PanelStoreFront and PanelStoreFrontItems together.
    /// </summary>
    void SaveLastPanel() {
        GameObject reader = GameObject.FindGameObjectWithTag("panelroot");
        for(int i = 0; i < reader.transform.GetChildCount(); i++) {
            if(reader.transform.GetChild(i).name.Contains("Panel") && reader.transform.GetChild(i).gameObject.activeInHierarchy) {
                lastPanel = reader.transform.GetChild(i).gameObject;
				
				if (lastPanel.name.Contains("StoreFrontItems") || lastPanel.name.Contains("StoreFront")) {
					lastPanel = reader.transform.FindChild("PanelStoreFront").gameObject;
                    lastPanelItems = reader.transform.FindChild("PanelStoreFrontItems").gameObject;
					break;
				}
            }
        }

		// For each active panel here, a CupItems panel that is not CupItemsResume picks
		// PanelCupItems and a CupItemsResume panel picks PanelCupItemsResume, both ending the
		// loop; otherwise the child itself is taken and later active children replace it.
		GameObject reader2 = GameObject.FindGameObjectWithTag("panelitem");
		for(int i = 0; i < reader2.transform.GetChildCount(); i++) {
			if(reader2.transform.GetChild(i).name.Contains("Panel") && reader2.transform.GetChild(i).gameObject.activeInHierarchy) {
			
				if(lastPanel.name.Contains("CupItems") && !lastPanel.name.Contains("CupItemsResume")) {
					lastPanelItems = reader2.transform.FindChild("PanelCupItems").gameObject;
					break;
				}else if(lastPanel.name.Contains("CupItemsResume")) {
					lastPanelItems = reader2.transform.FindChild("PanelCupItemsResume").gameObject;
					break;
				}else{
					lastPanelItems = reader2.transform.GetChild(i).gameObject;
				}
			}
		}
		
		if (lastPanel) {
			Debug.Log("LastPanel object exists: " + lastPanel.name+". Saving on memory...");
			GameObject.Find("ProgressManager").SendMessage("SaveLastPanel", lastPanel);
		}
        if (lastPanelItems) {
            Debug.Log("LastPanelItems object exists: " + lastPanelItems.name + ". Saving on memory...");
            GameObject.Find("ProgressManager").SendMessage("SaveLastPanelItems", lastPanelItems);
        }
    }

    void DeactivatePanels() {
		GameObject reader = GameObject.FindGameObjectWithTag("panelroot");
		for(int i = 0; i < reader.transform.GetChildCount(); i++) {
			if(reader.transform.GetChild(i).name.Contains("Panel") && reader.transform.GetChild(i).gameObject.activeInHierarchy) {
				reader.transform.GetChild(i).gameObject.SetActiveRecursively(false);
			}
		}
		
		GameObject reader2 = GameObject.FindGameObjectWithTag("panelitem");
		for(int i = 0; i < reader2.transform.GetChildCount(); i++) {
			if(reader2.transform.GetChild(i).name.Contains("Panel") && reader2.transform.GetChild(i).gameObject.activeInHierarchy) {
				reader2.transform.GetChild(i).gameObject.SetActiveRecursively(false);
			}
		}
		
		// GameObject.Find sees only active objects, so unlockedPaddle is cleared only when the
		// NewPaddle badge was showing.
		if (GameObject.Find("NewPaddle")) {
			GameObject.Find("NewPaddle").SetActive(false);
			EncryptedPlayerPrefs.SetString("unlockedPaddle", string.Empty);
		}
    }

    void ActivatePaddleStore() {
        panelPaddle.SetActiveRecursively(true);
        panelPaddleItems.SetActiveRecursively(true);
        GameObject.FindGameObjectWithTag("buttonback").SetActiveRecursively(true);
    }

    void CheckPaddle() {
        // A nonzero tempPaddle becomes the equipped paddle and is reset, so 0 means nothing
        // pending; paddle 0 therefore can't be equipped this way.
        int temp = EncryptedPlayerPrefs.GetInt("tempPaddle");
        if(temp != 0) {
            EncryptedPlayerPrefs.SetInt("paddle", temp);
            EncryptedPlayerPrefs.SetInt("tempPaddle", 0);
        }

        SetPaddleSprite();
    }

    void SetPaddleSprite() {
        int paddle = EncryptedPlayerPrefs.GetInt("paddle", 0);
        string paddleName = string.Empty;
        // Indices 0 to 11 map to sprite names; any other value falls back to training, the same as
        // 0.
        switch(paddle) {
            case 0: paddleName = "training"; break;
            case 1: paddleName = "sport"; break;
            case 2: paddleName = "big"; break;
            case 3: paddleName = "katanare"; break;
            case 4: paddleName = "spoon"; break;
            case 5: paddleName = "slay"; break;
            case 6: paddleName = "q"; break;
            case 7: paddleName = "hal"; break;
            case 8: paddleName = "s1"; break;
            case 9: paddleName = "s2"; break;
            case 10: paddleName = "S3"; break;
            case 11: paddleName = "staff"; break;
            default: paddleName = "training"; break;
        }

        paddleSprite.spriteName = paddleName;
    }

    void SetPlayerName() {

		int aliasLenght;

		String playerAlias = string.Empty;
		String playerAliasClean = string.Empty;
		
		if (PlayGamesPlatform.Instance.IsAuthenticated()) {
            playerAliasClean = GooglePlayGames.PlayGamesPlatform.Instance.GetUserDisplayName().ToUpper();
        } else {
            playerAliasClean = "PLAYER";
        }
		
		// The uppercased name is cut to seven characters, so "abcdefghij" shows as ABCDEFG, while
		// the fallback PLAYER has six letters and is shown whole.
		aliasLenght = playerAliasClean.Length;
		
		if(aliasLenght>7){
			playerAlias = playerAliasClean.Substring(0,7);
			playerName.text = playerAlias;
		}else{
			playerName.text = playerAliasClean;
		}
    }

    void SetPlayerCoins() {
        playerCoins.text = EncryptedPlayerPrefs.GetInt("coins", 0).ToString();
    }

    void CheckForNewPaddleAlert() {
		// Skipped when unlock is unassigned; only flag values 0 and 1 change it.
		if(unlock) {
	        if(EncryptedPlayerPrefs.GetInt("newPaddleAlert", 0) == 0) {
	            unlock.SetActive(false);
	        }

	        if(EncryptedPlayerPrefs.GetInt("newPaddleAlert", 0) == 1) {
	            unlock.SetActive(true);
	        }
		}
    }


}
