/*
 * Opens the store's confirmation windows for the button this component sits on, choosing them by
 * the GameObject's name. Start caches every details window and the analytics component once.
 * OnClick then runs the gadget, coin, sensei-item and special-item checks in turn, and each check
 * that matches activates its window and sends it OnWindowOpen. Some windows are then adjusted from
 * values in EncryptedPlayerPrefs: skills at their top level, an active GMadness and missions
 * already bought hide the buy button and swap the label. Coin buttons instead message
 * PurchaseManager, except the five-coin button, which adds coins locally.
 */
using UnityEngine;

public class ButtonStoreDetails : MonoBehaviour {
    
    /// <summary>
    /// Details windows cached in Start and toggled by name match; floor1 and floor5 hold the 1Timer
    /// and 5Timer windows.
    /// </summary>
    private GameObject energy5;
    private GameObject multiball5;
    private GameObject extension5;
    private GameObject bomb5;
    private GameObject mix12;
    private GameObject mega40;
    private GameObject ultra200;
    private GameObject extra1;
    private GameObject big1;
    private GameObject flea1;
    private GameObject floor1;
    private GameObject wheel1;
    private GameObject extra5;
    private GameObject big5;
    private GameObject flea5;
    private GameObject floor5;
    private GameObject wheel5;
    private GameObject redo;
    private GameObject skill;
    private GameObject gmad;
    private GameObject miss1;
    private GameObject miss2;
    private GameObject miss3;
    /// <summary>
    /// Item label sent to analytics when the five-coin button adds coins locally.
    /// </summary>
    private string credits5C;
    private FlurryCenter flurryCenter;

	// Use this for initialization
	void Start () {
        // GameObject.Find returns only active objects, so each details window must be active when
        // Start runs; a missing one leaves its field null, and the matching click then throws.
        energy5 = GameObject.Find("5Energy_Details");
        multiball5 = GameObject.Find("5Multiball_Details");
        extension5 = GameObject.Find("5Extension_Details");
        bomb5 = GameObject.Find("5Bomb_Details");
        mix12 = GameObject.Find("12Mix_Details");
        mega40 = GameObject.Find("40Mega_Details");
        ultra200 = GameObject.Find("200Ultra_Details");
        extra1 = GameObject.Find("1Extra_Details");
        big1 = GameObject.Find("1Big_Details");
        flea1 = GameObject.Find("1Flea_Details");
        floor1 = GameObject.Find("1Timer_Details");
        extra5 = GameObject.Find("5Extra_Details");
        big5 = GameObject.Find("5Big_Details");
        flea5 = GameObject.Find("5Flea_Details");
        floor5 = GameObject.Find("5Timer_Details");
        wheel1 = GameObject.Find("1Wheel_Details");
        wheel5 = GameObject.Find("5Wheel_Details");
        redo = GameObject.Find("Redo_Details");
        skill = GameObject.Find("Skill_Details");
        gmad = GameObject.Find("GMadness_Details");
        miss1 = GameObject.Find("Mission1_Details");
        miss2 = GameObject.Find("Mission2_Details");
        miss3 = GameObject.Find("Mission3_Details");
        credits5C = "5 C";
        // The scene needs an object named Flurry with a FlurryCenter, or Start throws here.
        flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
	}

    /// <summary>
    /// All four checks run on every click with no early exit; a name matching no key does nothing,
    /// and a name matching several keys opens several windows.
    /// </summary>
    void OnClick() {
        GadgetSelected();
        CoinSelected();
        SenseiItemSelected();
        SpecialItemSelected();
    }

    /// <summary>
    /// Opens the skill window and, when all four skill levels stored in EncryptedPlayerPrefs equal
    /// 3, hides its buy button and shows the maxed-out confirmation text.
    /// </summary>
    void SkillDetails() {
        int energyLvl = EncryptedPlayerPrefs.GetInt("EnergyLvl");
        int bombLvl = EncryptedPlayerPrefs.GetInt("BombLvl");
        int multiballLvl = EncryptedPlayerPrefs.GetInt("MultiballLvl");
        int extensionLvl = EncryptedPlayerPrefs.GetInt("ExtensionsLvl");

        // Activating recursively turns every child back on, so the buy button can only be hidden
        // after this; reversing the order would leave it visible.
        skill.SetActiveRecursively(true);
        skill.SendMessage("OnWindowOpen");
        debugmostrar.mostrar("You bought 1 skill");

        // Example: levels 3, 3, 2, 3 fail the test and the buy button stays; only 3, 3, 3, 3
        // switches the label to ConfirmMaxedSkill.
        if (energyLvl == 3 && bombLvl == 3 && multiballLvl == 3 && extensionLvl == 3) {
            skill.transform.FindChild("Button_Buy_Skill").gameObject.SetActiveRecursively(false);
            skill.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmMaxedSkill";
            skill.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
        }
    }

    /// <summary>
    /// Fills a mission window from the stored mission id: for missionNumber 2 it reads
    /// currmission2, and a stored value x yields the key mission_x for the name and belt_x for the
    /// hidden dummy label.
    /// </summary>
    void MissionDetails(GameObject missionConfirmation, int missionNumber) {
        string titulo = EncryptedPlayerPrefs.GetString("currmission" + missionNumber.ToString());
        missionConfirmation.transform.FindChild("Mission_name").GetComponent<UILocalize>().key = "mission_" + titulo;
        missionConfirmation.transform.FindChild("Mission_name").GetComponent<UILocalize>().Localize();
        missionConfirmation.transform.FindChild("Mission_dummy").GetComponent<UILocalize>().key = "belt_" + titulo;
        missionConfirmation.transform.FindChild("Mission_dummy").GetComponent<UILocalize>().Localize();
        // The dummy label was localized just above, so its text is already the translated belt
        // string; it is copied into the description wrapped in parentheses.
        string textoseparador = missionConfirmation.transform.FindChild("Mission_dummy").GetComponent<UILabel>().text;
        missionConfirmation.transform.FindChild("Mission_description").GetComponent<UILabel>().text = "(" + textoseparador + ")";
    }

    void SenseiItemSelected() {
        // Matching uses Contains, so the key may appear anywhere in the button name; the 1 and 5
        // variants are told apart by their leading digit.
        if (name.Contains("1ExtraBall")) {
            extra1.SetActiveRecursively(true);
            extra1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 1 ExtraBall");
        }
        if (name.Contains("1Big")) {
            big1.SetActiveRecursively(true);
            big1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 1 BigPaddle");
        }
        if (name.Contains("1Flea")) {
            flea1.SetActiveRecursively(true);
            flea1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 1 Flea");
        }
        if (name.Contains("1Timer")) {
            floor1.SetActiveRecursively(true);
            floor1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 1 Timer reset");
        }
        if (name.Contains("5ExtraBall")) {
            extra5.SetActiveRecursively(true);
            extra5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 5 ExtraBall");
        }
        if (name.Contains("5Big")) {
            big5.SetActiveRecursively(true);
            big5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 5 BigPaddle");
        }
        if (name.Contains("5Flea")) {
            flea5.SetActiveRecursively(true);
            flea5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 5 Flea");
        }
        if (name.Contains("5Timer")) {
            floor5.SetActiveRecursively(true);
            floor5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought 5 Timer reset");
        }
        if (name.Contains("1Wheel")) {
            wheel1.SetActiveRecursively(true);
            wheel1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Compraste 1 Training Wheel");
        }
        if (name.Contains("5Wheel")) {
            wheel5.SetActiveRecursively(true);
            wheel5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Compraste 5 Training Wheels");
        }
    }

    void SpecialItemSelected() {
        
        if (name.Contains("Redo")) {
            redo.SetActiveRecursively(true);
            redo.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought redo skill");
        }

        // SkillDetails opens the window itself and applies the maxed-level check.
        if (name.Contains("Skill")) SkillDetails();
      
        if (name.Contains("GMadness")) {
            gmad.SetActiveRecursively(true);
            gmad.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought gmadness y el la cantidad vieja es " + EncryptedPlayerPrefs.GetInt("Gmadness",0));
            GameObject player = GameObject.Find("Player1");

            // The buy button is hidden when a GMadness count is already stored, or when Player1
            // exists, currentgame is 1 and that player has isGadgedMadness set; the null check
            // keeps the player lookup from throwing when Player1 is absent.
            if (EncryptedPlayerPrefs.GetInt("Gmadness",0) >= 1 || (player != null && EncryptedPlayerPrefs.GetInt("currentgame") == 1 && player.GetComponent<PlayerState>().isGadgedMadness)) {
                gmad.transform.FindChild("Button_Buy_GMadness").gameObject.SetActiveRecursively(false);
                gmad.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmActiveMadness";
                gmad.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
            }
        }

        if (name.Contains("Mission1")) {
            miss1.SetActiveRecursively(true);
            miss1.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought la mission1");
            MissionDetails(miss1, 1);
            // A stored mission1buy of 1 replaces the buy button with the ConfirmActiveMission text
            // and refreshes the mission texts again; any other value, including the default 0 when
            // unset, leaves the window purchasable.
            if (EncryptedPlayerPrefs.GetInt("mission1buy", 0) == 1) {
                miss1.transform.FindChild("Button_Buy_Mission1").gameObject.SetActiveRecursively(false);
                miss1.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmActiveMission";
                miss1.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
                MissionDetails(miss1, 1);
            }
        }

        if (name.Contains("Mission2")) {
            miss2.SetActiveRecursively(true);
            miss2.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought la mission2");
            MissionDetails(miss2, 2);
            if (EncryptedPlayerPrefs.GetInt("mission2buy", 0) == 1) {
                miss2.transform.FindChild("Button_Buy_Mission2").gameObject.SetActiveRecursively(false);
                miss2.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmActiveMission";
                miss2.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
                MissionDetails(miss2, 2);
            }
        }

        if (name.Contains("Mission3")) {
            miss3.SetActiveRecursively(true);
            miss3.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("You bought la mission3");
            MissionDetails(miss3, 3);
            if (EncryptedPlayerPrefs.GetInt("mission3buy", 0) == 1) {
                miss3.transform.FindChild("Button_Buy_Mission3").gameObject.SetActiveRecursively(false);
                miss3.transform.FindChild("Label").GetComponent<UILocalize>().key = "ConfirmActiveMission";
                miss3.transform.FindChild("Label").GetComponent<UILocalize>().Localize();
                MissionDetails(miss3, 3);
            }
        }
    }

    /// <summary>
    /// Coin buttons are matched by exact name, not Contains: Button_5 is a prefix of Button_500, so
    /// a Contains test would fire both branches for the 500 button.
    /// </summary>
    void CoinSelected() {
        if (name == "Button_10") {
            // Paid coin packs are delegated to the PurchaseManager object through SendMessage,
            // using the pack's method name.
            GameObject.Find("PurchaseManager").SendMessage("Buy10Coins");
        }
        if (name == "Button_30") {
            GameObject.Find("PurchaseManager").SendMessage("Buy30Coins");
        }
        if (name == "Button_60") {
            GameObject.Find("PurchaseManager").SendMessage("Buy60Coins");
        }
        if (name == "Button_500") {
            GameObject.Find("PurchaseManager").SendMessage("Buy500Coins");
        }
        if (name == "Button_5") {
            // Adds five coins directly, treating a missing coins entry as 0, then refreshes the
            // displayed balance and records the purchase under credits5C.
            EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins",0) + 5);
            GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
            flurryCenter.SaveItemBoughtAnalytics(credits5C);
        }
    }

    /// <summary>
    /// Gadget packs only open their details window; no stored value changes the window here.
    /// </summary>
    void GadgetSelected() {
        if (name.Contains("5Energy")) {
            energy5.SetActiveRecursively(true);
            energy5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("5Multiball")) {
            multiball5.SetActiveRecursively(true);
            multiball5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("5Extension")) {
            extension5.SetActiveRecursively(true);
            extension5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("5Bomb")) {
            bomb5.SetActiveRecursively(true);
            bomb5.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("12Mix")) {
            mix12.SetActiveRecursively(true);
            mix12.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("40Mega")) {
            mega40.SetActiveRecursively(true);
            mega40.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
        if (name.Contains("200Ultra")) {
            ultra200.SetActiveRecursively(true);
            ultra200.SendMessage("OnWindowOpen");
            debugmostrar.mostrar("Quiero comprar gadgets");
        }
    }
}
