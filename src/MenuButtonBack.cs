/*
 * Back button shared by the menu scene and the in-game store. A click loads the selected game type
 * when not in game, then scans the panelroot children for the active one whose name contains
 * "Panel". ReturnToPanel switches on that name: it hides the current panels and re-shows the
 * previous ones, restoring item positions captured in Start. Store sub-panels return to the store
 * front. The store front returns to the main panel in the menu, or closes the store through the
 * object tagged TiendaDinamica when in game.
 */
using UnityEngine;
using System;

public class MenuButtonBack : MonoBehaviour
{
    public GameObject panelMain;
    public GameObject panelMode;
    public GameObject panelModeItems;
    public GameObject panelCup;
    public GameObject panelCupItems;
    public GameObject panelCupItemsResume;
    public GameObject panelStage;
    public GameObject panelStageItems;
    public GameObject panelPaddle;
    public GameObject panelPaddleItems;
    public GameObject progressBar;
    public GameObject arrowLeft;
    public GameObject arrowRight;
    public GameObject panelMultiplayer;
    public GameObject panelOnline;
    public GameObject panelOnlineItems;
    public MenuPrefs menuPrefs;
    public GameObject restartConfirmation;
    public GameObject panelStoreFront;
    public GameObject panelStoreFrontItems;
    public GameObject panelStoreCredits;
    public GameObject panelStoreCreditsItems;
    public GameObject panelStorePaddle;
    public GameObject panelStorePaddleItems;
    public GameObject gadgetsDetails;
    public GameObject NoCreditsDetails;
    public GameObject SenseiDetails;
    public GameObject SpecialDetails;
    /// <summary>
    /// Local positions captured in Start and written back when a panel is shown again, so the items
    /// start from their resting place. Only the store front position is captured when inGame is
    /// true.
    /// </summary>
    Vector3 panelModeItemDefaultPos;
    Vector3 panelCupItemDefaultPos;                       
    Vector3 panelStageItemDefaultPos;
    Vector3 panelCupItemResumeDefaultPos;
    Vector3 panelStoreFrontDefaultPos;
    Vector3 panelMainDefaultPos;

    private GameObject anchor;
    private GameObject anchorItems;
    /// <summary>
    /// Set by FindPanel, Store and BackToMainFromMode, and read by the ReturnToPanel switch; if no
    /// panel is found, the previous value is kept.
    /// </summary>
    public string actualPanel;        
    public GameType game;
    /// <summary>
    /// When true, Start skips capturing menu positions, CheckGame leaves game unchanged, and Mode
    /// does nothing.
    /// </summary>
    public bool inGame;

    void Start()
    {
        debugmostrar.mostrar("Activating Boton Back");
        if (inGame == false)
        {
            panelModeItemDefaultPos = panelModeItems.transform.localPosition;
            panelCupItemDefaultPos = panelCupItems.transform.localPosition;
            panelStageItemDefaultPos = panelStageItems.transform.localPosition;
            panelMainDefaultPos = panelMain.transform.localPosition;
            panelCupItemResumeDefaultPos = panelCupItemsResume.transform.localPosition;
        }
        else
        {
            // In game, calls Block with 0.4 on the MenuBlocker of the Blocker child under the
            // store object.
            GameObject.FindGameObjectWithTag("TiendaDinamica").transform.FindChild("Blocker").GetComponent<MenuBlocker>().Block(0.4f);
        }
        
        panelStoreFrontDefaultPos = panelStoreFront.transform.localPosition;
    }


    void OnClick()
    {
        // CheckGame must run first so that the default branch's Mode sees the current game type.
        CheckGame();
        FindPanel();
    }

    void FindPanel() //Find out which panel is active to give specific instructions
    {
        anchor = GameObject.FindGameObjectWithTag("panelroot");
        Debug.Log("Panel root name: " + anchor.name);
        // When several children match, the last one in child order wins.
        for (int i = 0; i < anchor.transform.GetChildCount(); i++)
        {
            if (anchor.transform.GetChild(i).name.Contains("Panel") && anchor.transform.GetChild(i).gameObject.active == true)
            {
                actualPanel = anchor.transform.GetChild(i).name;
                debugmostrar.mostrar("actual panel:  " + actualPanel);
            }
        }
        ReturnToPanel();

    }

    void CheckGame()
    {
        if (inGame == false)
        {
            game = menuPrefs.LoadSelectedGamePrefs();
        }        
    }

    void ReturnToPanel() //Performs specific instructions for each panel
    {
        if (restartConfirmation)
        {   
            //Hide a possible active confirmation window - Restart Confirmation
            restartConfirmation.SetActiveRecursively(false);
            // Recursive deactivation followed by SetActive(true) leaves the root active while all
            // its descendants stay inactive, which hides the window's contents.
            restartConfirmation.SetActive(true);
        }

        if (NoCreditsDetails)
        {
            //Hide a possible active confirmation window - Detail with no credits not showing up
            NoCreditsDetails.SetActiveRecursively(false);
            NoCreditsDetails.SetActive(true);
        }

        if (GameObject.Find("NewPaddle"))
        {   
            //Hide for a second time just in case we're in the paddle panel and this shows up again
            GameObject.Find("NewPaddle").SetActive(false);
            // Clears the stored unlocked-paddle name so the notice is not shown again.
            EncryptedPlayerPrefs.SetString("unlockedPaddle", string.Empty);
            
        }

        // Panel names not listed here, such as the cup or stage panels, fall to Mode in the
        // default branch.
        switch (actualPanel)
        {
            case "PanelMode":
                BackToMainFromMode();
                break;
        
            case "PanelStoreFront":
                BackToMainFromStore();
                break;
            case "PanelStoreFrontItems":
                BackToMainFromStore();
                break;

            case "PanelStoreCredits":
                TournamentStoreCredits();
                break;

            case "PanelStoreGadgets":

                if (gadgetsDetails)
                {
                    // Each gadget detail child is collapsed the same way: its descendants are
                    // turned off and the child itself stays active.
                    for (int i = 0; i < gadgetsDetails.transform.GetChildCount(); i++)
                    {
                        gadgetsDetails.transform.GetChild(i).gameObject.SetActiveRecursively(false);
                        gadgetsDetails.transform.GetChild(i).gameObject.SetActive(true);
                    }
                }

                Store();
                break;

            case "PanelStoreSensei":

                if (SenseiDetails)
                {
                    SenseiDetails.SetActiveRecursively(false);
                    SenseiDetails.SetActive(true);
                }
                Store();
                break;

            case "PanelStoreSpecials":

                if (SpecialDetails)
                {
                    //Hide a possible active confirmation window - Detail to get credits
                    SpecialDetails.SetActiveRecursively(false);
                    SpecialDetails.SetActive(true);
                }
                Store();
                break;


            case "PanelPaddle":
                //Check if it was the paddle that gets you to memu or the one in store
                Paddle();
                break;

            case "PanelMP":
                MultiplayerToMode();
                break;

            case "PanelOnline":
                OnlineToMultiplayer();
                break;

            // Covers any name without its own case, including the empty string left by
            // BackToMainFromMode.
            default:
                Mode();
                break;
        }
    }

    void BackToMainFromMode()
    {
        // Clearing the name means a later click with no active panel found goes to Mode.
        actualPanel = String.Empty;
        panelMain.SetActive(true);
        panelMain.transform.localPosition = panelMainDefaultPos;
        panelMode.SetActiveRecursively(false);
        panelModeItems.SetActiveRecursively(false);
        arrowLeft.SetActiveRecursively(false);
        arrowRight.SetActiveRecursively(false);

        //Deactivate this button
        Debug.Log("ButtonBack deactivated, Mode Select to Main");
        // The main panel has no back target, so the button hides itself.
        gameObject.SetActiveRecursively(false);
    }

    void BackToMainFromStore()
    {
        if (inGame == false)
        {
            // Menu scene: every active "Panel" child under both the panelroot and panelitem
            // anchors is turned off before the main panel is shown.
            anchor = GameObject.FindGameObjectWithTag("panelroot");
            for (int i = 0; i < anchor.transform.GetChildCount(); i++)
            { 
                //check each panel inside "Anchor", named "Panel/Options/Achievements...
                if (anchor.transform.GetChild(i).name.Contains("Panel") && anchor.transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    anchor.transform.GetChild(i).gameObject.SetActiveRecursively(false);
                }
            }

            anchorItems = GameObject.FindGameObjectWithTag("panelitem");
            for (int i = 0; i < anchorItems.transform.GetChildCount(); i++)
            {
                //check each panel items inside "Anchor", named "Panel/Options/Achievements...
                if (anchorItems.transform.GetChild(i).name.Contains("Panel") && anchorItems.transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    anchorItems.transform.GetChild(i).gameObject.SetActiveRecursively(false);
                }
            }
            
            panelMain.SetActive(true);
            panelMain.transform.localPosition = panelMainDefaultPos;
            arrowLeft.SetActiveRecursively(false);
            arrowRight.SetActiveRecursively(false);

            Debug.Log("ButtonBack deactivated, Store Front to Main");
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            GameObject _store = GameObject.FindGameObjectWithTag("TiendaDinamica");
            // The store object's name decides how it is closed. The online store button and the UI
            // store button each hide it through their own OutOfStore, while StoreTournament is
            // destroyed directly.
            switch (_store.name)
            {
                case "Store Button_Store":
                    _store = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Buttons/TopRight_Anchor/Button_Store");
                    StoreButtonOnline _storeButtonOnline = _store.GetComponent<StoreButtonOnline>();
                    _storeButtonOnline.OutOfStore();
                    break;

                case "StoreTournament":
                    GameObject.Destroy(_store);
                    break;

                default:
                    _store = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StoreButton/Parent/Store_Button");
                    UIStoreButton _storeButton = _store.GetComponent<UIStoreButton>();
                   _storeButton.OutOfStore();
                    break;
            }
        }
    }

    void Store()
    {
        //We're not calling FindPanel() this time since we need to get back to Store Front everytime
        anchor = GameObject.FindGameObjectWithTag("panelroot");
        for (int i = 0; i < anchor.transform.GetChildCount(); i++)
        {
            //check each panel inside "Anchor", named "Panel/Options/Achievements...
            if (anchor.transform.GetChild(i).name.Contains("Panel") && anchor.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                anchor.transform.GetChild(i).gameObject.SetActiveRecursively(false);
            }
        }

        anchorItems = GameObject.FindGameObjectWithTag("panelitem");
        for (int i = 0; i < anchorItems.transform.GetChildCount(); i++)
        {
            //check each panel items inside "Anchor", named "Panel/Options/Achievements...
            if (anchorItems.transform.GetChild(i).name.Contains("Panel") && anchorItems.transform.GetChild(i).gameObject.activeInHierarchy)
            {
                anchorItems.transform.GetChild(i).gameObject.SetActiveRecursively(false);
            }
        }

        // Recording the store front means the next back click takes the store-front case and
        // leaves the store.
        actualPanel = "PanelStoreFront";
        panelStoreFront.SetActiveRecursively(true);
        panelStoreFrontItems.SetActiveRecursively(true);
    }

    //Back to Cup cointains default positions needed to go on Cup again
    void BackToCup()
    {        
        panelCup.SetActiveRecursively(true);

        // A result of 1 shows the resume list instead of the normal cup list.
        if (SuspendMatch.IsSuspendState() == 1)
        {
            panelCupItemsResume.SetActiveRecursively(true);
            panelCupItemsResume.transform.localPosition = panelCupItemResumeDefaultPos;
        }
        else
        {
            panelCupItems.SetActiveRecursively(true);
            panelCupItems.transform.localPosition = panelCupItemDefaultPos;
        }

        DeactivatePaddlePanel();
    }

    //Back to Stage cointains default positions needed to go on Stage again
    void BackToStage()
    {        
        panelStage.SetActiveRecursively(true);
        panelStageItems.SetActiveRecursively(true);
        panelStageItems.transform.localPosition = panelStageItemDefaultPos;

        DeactivatePaddlePanel();
    }

    /// <summary>
    /// Shows the mode panel with its items at their start position, then hides the progress bar and
    /// the given panel and item objects.
    /// </summary>
    void BackToMode(GameObject panel, GameObject panelItem)
    {
        panelMode.SetActiveRecursively(true);
        panelModeItems.SetActiveRecursively(true);

        panelModeItems.transform.localPosition = panelModeItemDefaultPos;

        progressBar.SetActiveRecursively(false);
        panel.SetActiveRecursively(false);
        panelItem.SetActiveRecursively(false);
    }

    void DeactivatePaddlePanel()
    {
        panelPaddle.SetActiveRecursively(false);
        panelPaddleItems.SetActiveRecursively(false);
    }

    void TournamentStoreCredits()
    {
        // If the credits store was opened from the tournament button, back leaves the store
        // entirely; otherwise it returns to the store front.
        bool isPanelStoreFromTournament = StoreButtonTournament.GetIsPanelStoreFromButton();
        if(isPanelStoreFromTournament == true)
        {
            BackToMainFromStore();
        }
        else
        {
            Store();
        }
    }

    void Paddle()
    {
        // True hides the paddle panel and asks ProgressManager to activate its last panel; false
        // returns to the store front.
        bool isYourPaddle = PaddleStore.GetIsPanelFromButton();

        if (isYourPaddle == true)
        {
            panelPaddle.SetActive(false);
            panelPaddleItems.SetActive(false);
            GameObject.Find("ProgressManager").SendMessage("ActivateLastPanel");
        }
        else if (isYourPaddle == false)
        {
            Store();
        }
    }

    void MultiplayerToMode()
    {
        panelMode.SetActiveRecursively(true);
        panelModeItems.SetActiveRecursively(true);

        panelModeItems.transform.localPosition = panelModeItemDefaultPos;

        progressBar.SetActiveRecursively(false);
        panelMultiplayer.SetActiveRecursively(false);
    }

    /// <summary>
    /// Returns to the mode panel, not the multiplayer panel, and hides both online objects.
    /// </summary>
    void OnlineToMultiplayer()
    {
        panelMode.SetActiveRecursively(true);
        panelModeItems.SetActiveRecursively(true);

        panelModeItems.transform.localPosition = panelModeItemDefaultPos;

        progressBar.SetActiveRecursively(false);
        panelOnline.SetActiveRecursively(false);
        panelOnlineItems.SetActiveRecursively(false);
    }

    void Mode()
    {
        if (inGame == false)
        {
            // Tournament returns from the cup panel, using the resume items while a match is
            // suspended; survival returns from the stage panel; any other game type does nothing.
            switch (game)
            {
                case GameType.tournament:
                    if (SuspendMatch.IsSuspendState() == 1)
                    {
                        BackToMode(panelCup, panelCupItemsResume);
                    }
                    else
                    {
                        BackToMode(panelCup, panelCupItems);
                    }
                    break;

                case GameType.survival:
                    BackToMode(panelStage, panelStageItems);
                    break;
            }
        }
    }
}
