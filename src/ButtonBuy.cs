/*
 * Runs coin purchases for a shop button: when the button is clicked, the GameObject's own name
 * decides what is bought. OnClick calls the gadget, sensei, special and paddle buy methods in
 * turn, and each one checks the name for its own substrings. Every purchase branch does the same
 * steps. It compares the encrypted "coins" balance with a fixed price, adds the goods to their
 * EncryptedPlayerPrefs counters, subtracts the price, and refreshes the coin label. It then
 * reports the item name to Flurry and, if a MobileAppTracker object was found in Start, to
 * MATCenter. If coins fall short, the branch opens the NoCredits window instead, and the
 * confirmation dialog's children are hidden afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ButtonBuy : MonoBehaviour {

	/// <summary>
	/// Dialog this button belongs to. Its name (such as "katanare") picks the paddle in BuyPaddle,
	/// and DisableConfirmation hides its children.
	/// </summary>
	public GameObject confirmation;

	/// <summary>
	/// Found by name in Start, then activated and sent OnWindowOpen by every branch that lacks
	/// coins.
	/// </summary>
	private GameObject noCredits;
	private FlurryCenter flurryCenter;

	/// <summary>
	/// Set only when a "MobileAppTracker" object exists at Start. The flag below records that, so
	/// ReportHasOffersItemBought can skip the call when there is no component.
	/// </summary>
	private MATCenter hasOffersCenter;
	private bool hasOffersCenterInitialized = false;
	
	//Prices
	private int val5energy = 500;
	/// <summary>
	/// Coin prices of the gadget packs, passed to BuyGadgetPack along with the pack's counts.
	/// </summary>
	private int val5multi = 500;
	private int val5ext = 500;
	private int val5bomb = 500;
	
	private int val12mix = 1000;
	private int val40mega = 15000;
	private int val200ultra = 50000;
	
	//Analytics items
	private string energyItem 		= "Refill";
	/// <summary>
	/// Item names sent to Flurry and MATCenter for the gadget packs. They are also shown in the
	/// debug message.
	/// </summary>
	private string multiBallItem 	= "Multi Ball";
	private string extensionItem 	= "Extension";
	private string bombItem 		= "Bomb";
	private string mixItem 			= "12 Mix";
	private string megaItem 		= "40 Mega";
	private string ultraItem 		= "200 Ultra";
	
	//Prices
	private int val1extra = 5;
	/// <summary>
	/// Coin prices of the sensei items and special items. Timer purchases are checked against the
	/// val1floor and val5floor values.
	/// </summary>
	private int val1big = 5;
	private int val1flea = 5;
	private int val1floor = 5;
	private int val1wheel = 10;
	
	private int val5extra = 25;
	private int val5big = 25;
	private int val5flea = 25;
	private int val5floor = 25;
	private int val5wheel = 50;
	
	private int valRedo = 20;
	private int valSkill = 50;
	private int valGmad = 5;
	
	private int valMiss1 = 30;
	private int valMiss2 = 30;
	private int valMiss3 = 30;
	
	/// <summary>
	/// Price of the paddle on offer. Only SetPaddleCoinValue writes it, so it stays 0 until that
	/// has run.
	/// </summary>
	private int valuePaddle;
	
	//Analytics items
	private string extra1Item 	= "Extra Ball x1";
	/// <summary>
	/// Analytics names for the sensei and special items, paired with the matching price in each
	/// branch.
	/// </summary>
	private string big1Item 	= "Big Paddle x1";
	private string flea1Item 	= "Flea Spell x1";
	private string timer1Item 	= "Timer Reset x1";
	private string wheel1Item 	= "Training Wheel x1";
	
	private string extra5Item 	= "Extra Ball x5";
	private string big5Item 	= "Big Paddle x5";
	private string flea5Item 	= "Flea Spell x5";
	private string timer5Item 	= "Timer Reset x5";
	private string wheel5Item 	= "Training Wheel x5";
	
	private string skillItem 	= "Skill Point";
	private string madnessItem 	= "Gadget Madness";
	private string mission1Item = "Unlock Mission 1";
	private string mission2Item = "Unlock Mission 2";
	private string mission3Item = "Unlock Mission 3";
	
	/// <summary>
	/// Analytics names for paddles, chosen in ReturnPaddleNameAnalytics by the confirmation
	/// object's name.
	/// </summary>
	private string paddleMrTee 		= "Red Katanare Purchased";
	private string paddleFeyFey 	= "Spoon Purchased";
	private string paddleSlay 		= "Knight Slayer Purchased";
	private string paddleDrQ 		= "Quantum Displacer Purchased";
	private string paddleHal 		= "Hacked Tyrant Purchased";
	private string paddleStaff 		= "Sacred Staff Purchased";
	private string paddleMaster 	= "Survival Master Purchased";
	private string paddleChampion 	= "Survival Champion Purchased";
	private string paddleIdol 		= "Survival Idol Purchased";
	
	// Use this for initialization
	private void Start () {
		// Both lookups go by scene object name. The Flurry component is used without a check in
		// every successful branch.
		noCredits = GameObject.Find("NoCredits_Details");
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
		
		InitializeHasOffersCenter();
	}
	
	
	/// <summary>
	/// Each buy method runs on every click, and each one tests only substrings of this object's
	/// name. A name that contains several keys therefore makes several separate purchases, and one
	/// without any key buys nothing.
	/// </summary>
	private void OnClick () {
		BuyGadget();
		BuySenseiItem();
		BuySpecialItem();
		BuyPaddle();
		
		// Blocks menu input for 0.35 seconds after the purchase attempt.
		GameObject.Find("Blocker").GetComponent<MenuBlocker>().Block(0.35f);
		
		// A zero-time iTween call with no target is used only to get its oncomplete callback. That
		// callback runs DisableConfirmation on this object instead of calling it directly.
		iTween.MoveTo(gameObject, iTween.Hash("oncomplete", "DisableConfirmation", "time", 0.0f));
	}
		
	#region Buy Gadget
	/// <summary>
	/// Each pack sets a fixed count for the four stashes, in the order refill, multi, extension,
	/// bomb. For example, "12Mix" adds 3 to each and "5Bomb" adds 5 to Bomb only.
	/// </summary>
	private void BuyGadget () {
		if (name.Contains("5Energy")) {
			BuyGadgetPack(val5energy, energyItem, 5, 0, 0, 0);
		}
		if (name.Contains("5Multiball")) {
			BuyGadgetPack(val5multi, multiBallItem, 0, 5, 0, 0);
		}
		if (name.Contains("5Extension")) {
			BuyGadgetPack(val5ext, extensionItem, 0, 0, 5, 0);
		}
		if (name.Contains("5Bomb")) {
			BuyGadgetPack(val5bomb, bombItem, 0, 0, 0, 5);
		}
		if (name.Contains("12Mix")) {
			BuyGadgetPack(val12mix, mixItem, 3, 3, 3, 3);
		}
		if (name.Contains("40Mega")) {
			BuyGadgetPack(val40mega, megaItem, 10, 10, 10, 10);
		}
		if (name.Contains("200Ultra")) {
			BuyGadgetPack(val200ultra, ultraItem, 50, 50, 50, 50);
		}
	}
	
	/// <summary>
	/// Adds a pack to the stash counts the match reads ("Refill", "Multi", "Exten", "Bomb").
	/// </summary>
	private void BuyGadgetPack (int price, string item, int refill, int multi, int exten, int bomb) {
		// Example: with 2500 coins, a 12Mix pack (price 1000) raises each stash by 3 and leaves
		// 1500 coins. With 900 coins nothing changes and the NoCredits window opens.
		if (EncryptedPlayerPrefs.GetInt("coins", 0) >= price) {
			EncryptedPlayerPrefs.SetInt("Refill", EncryptedPlayerPrefs.GetInt("Refill", 0) + refill);
			EncryptedPlayerPrefs.SetInt("Multi", EncryptedPlayerPrefs.GetInt("Multi", 0) + multi);
			EncryptedPlayerPrefs.SetInt("Exten", EncryptedPlayerPrefs.GetInt("Exten", 0) + exten);
			EncryptedPlayerPrefs.SetInt("Bomb", EncryptedPlayerPrefs.GetInt("Bomb", 0) + bomb);
			// The balance is read again here rather than cached from the check above. The
			// deduction uses the value as stored at this point.
			EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - price);
			GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
			
			debugmostrar.mostrar("Compraste " + item);
			
			flurryCenter.SaveItemBoughtAnalytics(item);
			ReportHasOffersItemBought(item, price);
		}
		else {
			noCredits.SetActiveRecursively(true);
			noCredits.SendMessage("OnWindowOpen");
		}
	}
	#endregion
	
	#region Buy Paddle
	private void BuyPaddle () {
		// Uses the confirmation dialog's name, not this button's name, to find both the analytics
		// label and the paddle's select button.
		if (name.Contains("Paddle")) {
			string paddleName = ReturnPaddleNameAnalytics(confirmation.name);
			GameObject paddleButton = ReturnPaddleButton(confirmation.name);
			
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valuePaddle) {
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valuePaddle);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste Un paddle");
				
				// Ownership is stored under the paddle name plus "bought", e.g. "katanarebought" =
				// 1. The new-paddle alert flag is then cleared.
				EncryptedPlayerPrefs.SetInt(confirmation.name + "bought", 1);
				EncryptedPlayerPrefs.SetInt("newPaddleAlert", 0);
				
				// Tells the paddle's select button to show the bought state. For an unknown paddle
				// name, ReturnPaddleButton returns this button itself.
				paddleButton.SendMessage("ChangePaddleToBought");
				
				flurryCenter.SaveItemBoughtAnalytics(paddleName);
				// The amount reported is valuePaddle, the same value that was subtracted from the
				// balance above.
				ReportHasOffersItemBought(paddleName, valuePaddle);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
	}		
	#endregion
	
	#region Buy Sensei Item
	/// <summary>
	/// Single and five-packs of consumables. Each branch adds 1 or 5 to its counter ("extraballs",
	/// "bigpaddles", "fleas", "timers", "wheels") and charges the matching price.
	/// </summary>
	private void BuySenseiItem () {
		if (name.Contains("1Extra")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val1extra) {
				EncryptedPlayerPrefs.SetInt("extraballs", EncryptedPlayerPrefs.GetInt("extraballs", 0) + 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val1extra);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 ExtraBall");
				
				flurryCenter.SaveItemBoughtAnalytics(extra1Item);
				ReportHasOffersItemBought(extra1Item, val1extra);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("1Big")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val1big) {
				EncryptedPlayerPrefs.SetInt("bigpaddles", EncryptedPlayerPrefs.GetInt("bigpaddles", 0) + 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val1big);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 BigPaddle");
				
				flurryCenter.SaveItemBoughtAnalytics(big1Item);
				ReportHasOffersItemBought(big1Item, val1big);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("1Flea")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val1flea) {
				EncryptedPlayerPrefs.SetInt("fleas", EncryptedPlayerPrefs.GetInt("fleas", 0) + 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val1flea);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Flea");
				
				flurryCenter.SaveItemBoughtAnalytics(flea1Item);
				ReportHasOffersItemBought(flea1Item, val1flea);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("1Timer")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val1floor) {
				EncryptedPlayerPrefs.SetInt("timers", EncryptedPlayerPrefs.GetInt("timers", 0) + 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val1floor);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Timer");
				
				flurryCenter.SaveItemBoughtAnalytics(timer1Item);
				ReportHasOffersItemBought(timer1Item, val1floor);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("5Extra")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val5extra) {
				EncryptedPlayerPrefs.SetInt("extraballs", EncryptedPlayerPrefs.GetInt("extraballs", 0) + 5);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val5extra);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 5 ExtraBall");
				
				flurryCenter.SaveItemBoughtAnalytics(extra5Item);
				ReportHasOffersItemBought(extra5Item, val5extra);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("5Big")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val5big) {
				EncryptedPlayerPrefs.SetInt("bigpaddles", EncryptedPlayerPrefs.GetInt("bigpaddles", 0) + 5);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val5big);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 5 BigPaddle");
				
				flurryCenter.SaveItemBoughtAnalytics(big5Item);
				ReportHasOffersItemBought(big5Item, val5big);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("5Flea")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val5flea) {
				EncryptedPlayerPrefs.SetInt("fleas", EncryptedPlayerPrefs.GetInt("fleas", 0) + 5);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val5flea);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 5 Flea");
				
				flurryCenter.SaveItemBoughtAnalytics(flea5Item);
				ReportHasOffersItemBought(flea5Item, val5flea);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("5Timer")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val5floor) {
				EncryptedPlayerPrefs.SetInt("timers", EncryptedPlayerPrefs.GetInt("timers", 0) + 5);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val5floor);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 5 Timer");
				
				flurryCenter.SaveItemBoughtAnalytics(timer5Item);
				ReportHasOffersItemBought(timer5Item, val5floor);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("1Wheel")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val1wheel) {
				// Training wheels default to 2 when no count is stored, unlike the other counters
				// which default to 0. A first single purchase therefore stores 3, and a first
				// five-pack stores 7.
				EncryptedPlayerPrefs.SetInt("wheels", EncryptedPlayerPrefs.GetInt("wheels", 2) + 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val1wheel);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Training Wheel");
				
				flurryCenter.SaveItemBoughtAnalytics(wheel1Item);
				ReportHasOffersItemBought(wheel1Item, val1wheel);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("5Wheel")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= val5wheel) {
				EncryptedPlayerPrefs.SetInt("wheels", EncryptedPlayerPrefs.GetInt("wheels", 2) + 5);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - val5wheel);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 5 Training Wheels");
				
				flurryCenter.SaveItemBoughtAnalytics(wheel5Item);
				ReportHasOffersItemBought(wheel5Item, val5wheel);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
	}
	#endregion
		
	#region Buy Special item
	/// <summary>
	/// Special purchases change skill points, the Gadget Madness counter or mission flags instead
	/// of stacking one consumable.
	/// </summary>
	private void BuySpecialItem () {
		if (name.Contains("Redo")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valRedo) {
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valRedo);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Redo");
				// Redo runs after the coins are taken. It returns all spent skill levels to the
				// free point pool and opens the skill scene.
				Redo();
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		// Charges for one extra skill point, then Skill() adds it and reloads the skill screen.
		if (name.Contains("Skill")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valSkill) {
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valSkill);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Skill");
				Skill();
				
				flurryCenter.SaveItemBoughtAnalytics(skillItem);
				ReportHasOffersItemBought(skillItem, valSkill);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("GMadness")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valGmad) {
				// Adds one Gadget Madness use and sets GmadnessBuy to 1 to record that one was
				// bought.
				EncryptedPlayerPrefs.SetInt("Gmadness", EncryptedPlayerPrefs.GetInt("Gmadness", 0) + 1);
				EncryptedPlayerPrefs.SetInt("GmadnessBuy", 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valGmad);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste 1 Gadget Madness");
				
				flurryCenter.SaveItemBoughtAnalytics(madnessItem);
				ReportHasOffersItemBought(madnessItem, valGmad);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("Mission1")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valMiss1) {
				// Buying a mission unlock sets both its "complete" flag and its "buy" flag to 1.
				// Missions 2 and 3 follow the same pattern with their own keys.
				EncryptedPlayerPrefs.SetInt("mission1complete", 1);
				EncryptedPlayerPrefs.SetInt("mission1buy", 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valMiss1);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste Mission1");
				
				flurryCenter.SaveItemBoughtAnalytics(mission1Item);
				ReportHasOffersItemBought(mission1Item, valMiss1);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
		
		if (name.Contains("Mission2")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valMiss2) {
				EncryptedPlayerPrefs.SetInt("mission2complete", 1);
				EncryptedPlayerPrefs.SetInt("mission2buy", 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valMiss2);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste Mission2");
				
				flurryCenter.SaveItemBoughtAnalytics(mission2Item);
				ReportHasOffersItemBought(mission2Item, valMiss2);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}

		if (name.Contains("Mission3")) {
			if (EncryptedPlayerPrefs.GetInt("coins", 0) >= valMiss3) {
				EncryptedPlayerPrefs.SetInt("mission3complete", 1);
				EncryptedPlayerPrefs.SetInt("mission3buy", 1);
				EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) - valMiss3);
				GameObject.Find("Label_Coins").GetComponent<ShowPlayerCredits>().RefreshCredits();
				
				debugmostrar.mostrar("Compraste Mission3");
				
				flurryCenter.SaveItemBoughtAnalytics(mission3Item);
				ReportHasOffersItemBought(mission3Item, valMiss3);
			}
			else {
				noCredits.SetActiveRecursively(true);
				noCredits.SendMessage("OnWindowOpen");
			}
		}
	}
	#endregion
		
	#region Helper methods
	/// <summary>
	/// Maps the confirmation dialog's name to the analytics label for that paddle. A name not in
	/// the switch gives string.Empty.
	/// </summary>
	private string ReturnPaddleNameAnalytics (string paddleName) {
		string analyticPaddleName = string.Empty;
		switch (paddleName) {
			case "katanare":
				analyticPaddleName = paddleMrTee;
				break;
			case "spoon":
				analyticPaddleName = paddleFeyFey;
				break;
			case "slayer":
				analyticPaddleName = paddleSlay;
				break;
			case "q":
				analyticPaddleName = paddleDrQ;
				break;
			case "hacked":
				analyticPaddleName = paddleHal;
				break;
			case "champion":
				analyticPaddleName = paddleChampion;
				break;
			case "master":
				analyticPaddleName = paddleMaster;
				break;
			case "idol":
				analyticPaddleName = paddleIdol;
				break;
			case "staff":
				analyticPaddleName = paddleStaff;
				break;
		}
		return analyticPaddleName;
	}
	
	/// <summary>
	/// Starts from this button's own object, so names outside the switch return it instead of a
	/// paddle's select button. Each case looks up a fixed hierarchy path under the paddle's button.
	/// </summary>
	private GameObject ReturnPaddleButton (string paddleName) {
		GameObject paddleButton = gameObject;
		switch (paddleName) {
			case "katanare":
				paddleButton = GameObject.Find("Button_Katanare/Button_Select_Tween/Button_Select");
				break;
			case "spoon":
				paddleButton = GameObject.Find("Button_Spoon/Button_Select_Tween/Button_Select");
				break;
			case "slayer":
				paddleButton = GameObject.Find("Button_Slayer/Button_Select_Tween/Button_Select");
				break;
			case "q":
				paddleButton = GameObject.Find("Button_Q/Button_Select_Tween/Button_Select");
				break;
			case "hacked":
				paddleButton = GameObject.Find("Button_Hacked/Button_Select_Tween/Button_Select");
				break;
			case "champion":
				paddleButton = GameObject.Find("Button_Champion/Button_Select_Tween/Button_Select");
				break;
			case "master":
				paddleButton = GameObject.Find("Button_Master/Button_Select_Tween/Button_Select");
				break;
			case "idol":
				paddleButton = GameObject.Find("Button_Idol/Button_Select_Tween/Button_Select");
				break;
			case "staff":
				paddleButton = GameObject.Find("Button_Staff/Button_Select_Tween/Button_Select");
				break;
		}
		return paddleButton;
	}
	
	/// <summary>
	/// Only place valuePaddle is written. BuyPaddle compares the balance against it, so it must
	/// hold the price before the click.
	/// </summary>
	private void SetPaddleCoinValue (int value) {
		valuePaddle = value;
	}
	
	private static Dictionary<string, int> qd;
	private static Dictionary<string, int> qe;
	private static Dictionary<string, int> qf;
	
	/// <summary>
	/// Adds the four skill levels and the free points, resets the levels to 0, and stores the total
	/// as free points. Example: levels 2, 1, 0, 3 with SPleft 4 become all 0 with SPleft 10.
	/// </summary>
	private void Redo () {
		int spRedo = EncryptedPlayerPrefs.GetInt("EnergyLvl") + EncryptedPlayerPrefs.GetInt("BombLvl") + EncryptedPlayerPrefs.GetInt("MultiballLvl") + EncryptedPlayerPrefs.GetInt("ExtensionsLvl") + EncryptedPlayerPrefs.GetInt("SPleft");
		EncryptedPlayerPrefs.SetInt("EnergyLvl", 0);
		EncryptedPlayerPrefs.SetInt("BombLvl", 0);
		EncryptedPlayerPrefs.SetInt("MultiballLvl", 0);
		EncryptedPlayerPrefs.SetInt("ExtensionsLvl", 0);
		EncryptedPlayerPrefs.SetInt("SPleft", spRedo);

		// Loads the skill scene additively, on top of the current scene, so the player can spend
		// the points again.
		Application.LoadLevelAdditive("SkillLevel");
	}
	
	/// <summary>
	/// Adds one free skill point and loads the skill scene additively, then closes whichever store
	/// is open. The store is found through the "TiendaDinamica" tag.
	/// </summary>
	private void Skill () {
		EncryptedPlayerPrefs.SetInt("SPleft", EncryptedPlayerPrefs.GetInt("SPleft") + 1);
		
		Application.LoadLevelAdditive("SkillLevel");
		
		GameObject tiendaDinamica = GameObject.FindGameObjectWithTag("TiendaDinamica");
		if (tiendaDinamica != null)	{
			// The tagged object's name decides which store button is asked to close its store. The
			// "Store" variant is closed only if its menu is open, and any other name is left
			// alone.
			switch (tiendaDinamica.name) {
				case ("Store Button_Store"):
					tiendaDinamica = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Buttons/TopRight_Anchor/Button_Store");
					tiendaDinamica.GetComponent<StoreButtonOnline>().EliminateStore();
					break;
				case ("Store"):
					tiendaDinamica = GameObject.Find("UI Root (2D)/Camera/Anchor/PanelUI/StoreButton/Parent/Store_Button");
					if (tiendaDinamica.GetComponent<UIStoreButton>().storeMenuOpen) {
						tiendaDinamica.GetComponent<UIStoreButton>().EliminateStore();
					}
					break;
			}
		}
	}
	
	/// <summary>
	/// Sends OnWindowClose to this object and its parents. It then deactivates each direct child of
	/// the confirmation dialog, while the dialog object itself stays active.
	/// </summary>
	private void DisableConfirmation () {
		SendMessageUpwards("OnWindowClose");
		
		for (int i = 0; i < confirmation.transform.childCount; i++) {
			confirmation.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	#endregion
	
	#region HasOffers
	private void InitializeHasOffersCenter () {
		// Only if the tracker object exists is its MATCenter component kept and the flag set.
		// Otherwise every later report is skipped.
		if (GameObject.Find("MobileAppTracker")) {
			hasOffersCenter = GameObject.Find("MobileAppTracker").GetComponent<MATCenter>();
			hasOffersCenterInitialized = true;	
		}
	}
	
	/// <summary>
	/// Sends the item name with its coin price to MATCenter. It does nothing when no tracker was
	/// found at Start.
	/// </summary>
	private void ReportHasOffersItemBought (string item, int itemValue) {
		if (hasOffersCenterInitialized) {
			hasOffersCenter.MeasureItemBoughtEvent(item, itemValue);
		}
	}
	#endregion
}
