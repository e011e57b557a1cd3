using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// class used to save selected paddle in one button in Paddle Store menu
/// when the paddle is bought, the coins are discounted from Player bank
/// </summary>

public class SaveSelectedPaddle : MonoBehaviour {
	
	/// <summary>
	/// public variables
	/// </summary>
	public MenuPrefs menuPrefs;
	/// <summary>
	/// Store button for one paddle. It equips the paddle when owned and starts a purchase through
	/// BuyPaddle when not.
	/// </summary>
	public GameObject button;
	
	/// <summary>
	/// sprite of the button
	/// </summary>
	private UISprite buttonSprite;
	
	/// <summary>
	/// default color of the button
	/// </summary>
	private Color buttonSpriteColor;
	
	/// <summary>
	/// name of the paddle got in the button name
	/// </summary>
	private string selectedPaddle;                    //paddle selected

	/// <summary>
	/// value of the Paddle selected in PlayerPrefs
	/// </summary>
	private int equippedPaddle;
	
	/// <summary>
	/// coins needed to buy the Paddle
	/// </summary>
	private int paddleValue;
	
	/// <summary>
	/// Coin icon if the paddle is not bought
	/// </summary>
	private GameObject coinIcon;

	/// <summary>
	/// Coin amount label if the paddle is not bought
	/// </summary>
	private GameObject coinLabel;

	/// <summary>
	/// Label with the paddle name if the paddle is bought
	/// </summary>
	private GameObject paddleLabel;

	/// <summary>
	/// Flag which allows creating a new button paddle
	/// </summary>
	private bool paddleFullyUnlocked;
	
	/// <summary>
	/// Connection to Analytics service
	/// </summary>	
	private FlurryCenter flurryCenter;

	/// <summary>
	/// PlayerPrefs variables of Paddle Value
	/// </summary>
	const int trainingPaddle =0;                                
	/// <summary>
	/// These numbers are the values stored under "paddle", and GetPaddleName maps them back, so
	/// both lists must change together.
	/// </summary>
	const int basePaddle = 1;                                   
	const int bigPaddle = 2;                                        
	const int katanarePaddle = 3;
	const int spoonPaddle = 4;
	const int slayerPaddle = 5;
	const int quantumPaddle = 6;
	const int hackedPaddle = 7;
	const int championPaddle = 8;
	const int masterPaddle = 9;
	const int idolPaddle = 10;
	const int sacredPaddle = 11;
	
	/// <summary>
	/// values per Paddle
	/// </summary>
	const int valueKatanare = 5;
	/// <summary>
	/// Prices are in coins. Training, base and big have no price, so GetPaddleStoreValue returns 0
	/// for them.
	/// </summary>
	const int valueSpoon = 10;
	const int valueSlayer = 10;
	const int valueQuantum = 10;
	const int valueHacked = 10;
	const int valueSacredStaff = 10;
	const int valueMaster = 10;
	const int valueChampion = 10;
	const int valueIdol = 10;

	/// <summary>
	/// Order matters. PaddleName fetches the sprite, its default color and the equipped paddle used
	/// by every later call. CheckForUnlockablePaddles sets paddleFullyUnlocked before
	/// ChangeButtonAppereance reads it.
	/// </summary>
	private void OnEnable()
	{
		PaddleName();
		ChangeButtonColorUnequip();
		
		CheckForUnlockablePaddles();
		ChangeButtonAppereance();
	}

	private void OnDisable()
	{
		// The original color is restored on disable so the next enable reads it back as the
		// default color.
		ChangeButtonColorUnequip();
	}

	private void OnClick()
	{
		// Owned paddles are equipped; locked ones start a purchase.
		if (paddleFullyUnlocked) {
			EquipPaddle();
		}
		
		else if (!paddleFullyUnlocked) {
			BuyPaddle();
		}
	}

	
	/// <summary>
	/// starts BuyPaddle class
	/// </summary>
	private void BuyPaddle()
	{
		// BuyPaddle is added and then configured through messages on this same object.
		// ChangePaddleToBought removes it again.
		gameObject.AddComponent<BuyPaddle>();
		SendMessage("SetPaddleName", selectedPaddle);
		SendMessage("SetPaddleValue", paddleValue);
		SendMessage("ActivateConfirmation");
	}
	

	/// <summary>
	/// returns de Paddle name that the button has
	/// sets the selected Paddle and the current Paddle
	/// </summary>
	private void PaddleName()
	{
		// The paddle id is the second underscore part of the button's name, lowercased. For
		// example, "Paddle_Spoon" gives "spoon".
		string[] btnName = Regex.Split(button.name, "_");
	    selectedPaddle = btnName[1];
		selectedPaddle = selectedPaddle.ToLower();	
		buttonSprite = transform.FindChild("Sprite (Black)").GetComponent<UISprite>();
		buttonSpriteColor = buttonSprite.color;
		// The equipped paddle is read once per enable. The default 0 is the training paddle.
		equippedPaddle = EncryptedPlayerPrefs.GetInt("paddle",0);
		flurryCenter = GameObject.Find("Flurry").GetComponent<FlurryCenter>();
	}
	
	/// <summary>
	/// this function returns if the Paddle has been bought
	/// checks the button name and its corresponding Paddle value
	/// </summary>
	private int IsPaddleBought(string paddleName) 
	{
		string paddle;
		paddle = paddleName + "bought";
		
		// A key "<name>bought" set to 1 means owned. A missing key reads 0, meaning not bought.
		return EncryptedPlayerPrefs.GetInt(paddle,0);
	}
	

	/// <summary>
	/// stores the selectedPaddle in PlayerPrefs
	/// </summary>
	private void SavePaddle()
	{		
		// "q" and "staff" are the button ids for the quantum and sacred paddles. An unmatched id
		// saves nothing but is still reported to analytics.
		if(selectedPaddle == "training")
			menuPrefs.SaveSelectedPaddlePrefs(trainingPaddle);
		
		else if(selectedPaddle == "base")
			menuPrefs.SaveSelectedPaddlePrefs(basePaddle);      
		
		else if(selectedPaddle == "big")
			menuPrefs.SaveSelectedPaddlePrefs(bigPaddle);   
		
		else if(selectedPaddle == "katanare")
			menuPrefs.SaveSelectedPaddlePrefs(katanarePaddle);
		
		else if(selectedPaddle == "spoon")
			menuPrefs.SaveSelectedPaddlePrefs(spoonPaddle);
		
		else if(selectedPaddle == "slayer")
			menuPrefs.SaveSelectedPaddlePrefs(slayerPaddle);
		
		else if(selectedPaddle == "q")
			menuPrefs.SaveSelectedPaddlePrefs(quantumPaddle);

		else if(selectedPaddle == "hacked")
			menuPrefs.SaveSelectedPaddlePrefs(hackedPaddle);

		else if(selectedPaddle == "champion")
			menuPrefs.SaveSelectedPaddlePrefs(championPaddle);

		else if(selectedPaddle == "master")
			menuPrefs.SaveSelectedPaddlePrefs(masterPaddle);
		
		else if(selectedPaddle == "idol")
			menuPrefs.SaveSelectedPaddlePrefs(idolPaddle);
		
		else if(selectedPaddle == "staff")
			menuPrefs.SaveSelectedPaddlePrefs(sacredPaddle);
		
		flurryCenter.SavePaddleAnalytics(selectedPaddle);
	}
	
	/// <summary>
	/// localizes the label inside the button when is selected a new Paddle
	/// </summary>
	/// <param name='key'>
	/// the key/ value that will be searched and replace for the new localized label
	/// </param>
	private void LocalizeLabel(string key)
	{
		UILocalize label = transform.FindChild("Label").GetComponent<UILocalize>();
		label.key = key;
		label.Localize();
	}

	/// <summary>
	/// Changes the color of the sprite in the button to the new color
	/// </summary>
	private void ChangeButtonColorEquip()
	{
		// Highlight color for the equipped paddle, fully opaque.
		Color newButtonSprite = new Color(1f, 0.808f,0f, 1f);
		buttonSprite.color = newButtonSprite;
	}

	/// <summary>
	/// Changes the color of the sprite in the button to its original color
	/// </summary>
	private void ChangeButtonColorUnequip()
	{
		buttonSprite.color = buttonSpriteColor;
	}

	/// <summary>
	/// Checks for which Paddle it needs changes
	/// </summary>
	private void CheckForUnlockablePaddles()
	{
		// Training is always unlocked. Base and big unlock only when bought and never show a
		// price. The rest show or hide their price by purchase state.
		switch (selectedPaddle)
		{
		case "champion":
		case "hacked":
		case "idol":
		case "katanare":
		case "slayer":
		case "spoon":
		case "q":
		case "staff":
		case "master":
			ChangePaddleLabel();
			break;
		case "training":
			paddleFullyUnlocked = true;
			break;
		case "big":
		case "base":
			ChangePaddleLabelBigSport();
		    break;
		}
	}
	
	/// <summary>
	/// checks if the Paddle is bought or not,
	/// hides the elements when it's still not bought
	/// </summary>
	private void ChangePaddleLabel()
	{		
		paddleLabel = transform.FindChild("Label").gameObject;
		coinIcon = transform.FindChild("coin").gameObject;
		coinLabel = transform.FindChild("coinLabel").gameObject;
		
		// When not bought, the name label is hidden and the price is shown. When bought, the price
		// is hidden and the paddle can be equipped.
		if (IsPaddleBought(selectedPaddle) == 0) 
		{
				paddleLabel.SetActive(false);
				ChangePaddleCoinLabel(coinLabel);
		}
			
		else if (IsPaddleBought(selectedPaddle) == 1) 
		{
				// hides coin and coin amount label
				coinLabel.SetActive (false);
				coinIcon.SetActive(false);
				paddleFullyUnlocked = true;
		}
	}
	
	/// <summary>
	/// changes the coin amount label to the correct prize
	/// </summary>
	private void ChangePaddleCoinLabel(GameObject coin) 
	{
		paddleValue = GetPaddleStoreValue();
		UILabel coinLabel = coin.GetComponent<UILabel>();
		coinLabel.text = paddleValue.ToString();
	}
	
	/// <summary>
	/// Changes the Paddle Label to get the bought and not bought states 
	/// </summary>
	private void ChangePaddleLabelBigSport() 
	{
			if(IsPaddleBought(selectedPaddle) == 1) 
			{
				paddleFullyUnlocked = true;
			}
	}
	
	
	/// <summary>
	/// Changes the Paddle button in the Store menu
	/// </summary>
	private void ChangeButtonAppereance()
	{
		string paddleName = GetPaddleName();
		
		if (paddleFullyUnlocked) 
		{
			// Only the equipped paddle's button is highlighted and labelled as equipped. Locked
			// buttons keep their current look.
			if (selectedPaddle.Equals(paddleName))
			{
				ChangeButtonColorEquip();
				CheckForNewPaddleAlert(paddleName);
				LocalizeLabel("PaddleEquipped");
			}
			
			else 
			{
				ChangeButtonColorUnequip();
				LocalizeLabel("PaddleEquip");
			}
		}
	}
	
	/// <summary>
	/// Final actions when a Paddle is bought, the cost is discounted
	/// </summary>
	private void ChangePaddleToBought()
	{
		// Runs after a purchase. It hides the price, shows the name, removes BuyPaddle and then
		// equips the paddle.
		paddleFullyUnlocked = true;
		coinIcon.SetActive(false);
		coinLabel.SetActive(false);
		paddleLabel.SetActive(true);
		Destroy(GetComponent<BuyPaddle>());
		
		EquipPaddle();
	}
	
	/// <summary>
	/// Changes the button attributes when the Paddle is Unequipped
	/// </summary>
	private void UnequipPaddle()
	{
		ChangeButtonColorUnequip();
		LocalizeLabel("PaddleEquip");
	}
	
	/// <summary>
	/// Changes the button Paddle attributes and save the selected Paddle
	/// </summary>
	private void EquipPaddle()
	{
		// Every object tagged "equip" is told to unequip before this button is marked, so only one
		// shows as equipped. Afterwards an object named "Button_Profile" must exist to refresh the
		// profile paddle.
		GameObject[] equipBtn = GameObject.FindGameObjectsWithTag("equip");
		foreach(GameObject item in equipBtn)
			item.SendMessage("UnequipPaddle");
		
		ChangeButtonColorEquip();
		LocalizeLabel("PaddleEquipped");
		SavePaddle();
		
		
		// this updates the main profile picture
		GameObject.Find("Button_Profile").SendMessage("SetPaddleSprite");
	}
	
	/// <summary>
	/// returns de Paddle name stored in PlayerPrefs
	/// </summary>
	private string GetPaddleName()
	{
		string paddleName = string.Empty;
		
		switch (equippedPaddle)
		{
		case 0:
			paddleName = "training";
			break;
		case 1:
			paddleName = "base";
			break;
		case 2:
			paddleName = "big";
			break;
		case 3:
			paddleName = "katanare";
			break;
		case 4:
			paddleName = "spoon";
			break;
		case 5:
			paddleName = "slayer";
			break;
		case 6:
			paddleName = "q";
			break;
		case 7:
			paddleName = "hacked";
			break;
		case 8:
			paddleName = "champion";
			break;
		case 9:
			paddleName = "master";
			break;
		case 10:
			paddleName = "idol";
			break;
		case 11:
			paddleName = "staff";
			break;
		// Stored values outside 0 to 11 fall back to training.
		default:
			paddleName = "training";
			break;
		}
		
		return paddleName;
	}
	
	/// <summary>
	/// gets the Paddle cost
	/// </summary>
	private int GetPaddleStoreValue()
	{
		int paddleValue = 0;
		
		switch (selectedPaddle)
		{
		case "katanare":
			paddleValue = valueKatanare;
			break;
		case "spoon":
			paddleValue = valueSpoon;
			break;
		case "slayer":
			paddleValue = valueSlayer;
			break;
		case "q":
			paddleValue = valueQuantum;
			break;
		case "hacked":
			paddleValue = valueHacked;
			break;
		case "champion":
			paddleValue = valueChampion;
			break;
		case "master":
			paddleValue = valueMaster;
			break;
		case "idol":
			paddleValue = valueIdol;
			break;
		case "staff":
			paddleValue = valueSacredStaff;
			break;

		}
		
		return paddleValue;
	}
	
	/// <summary>
	/// sets the newPaddlealert value to false
	/// </summary>
	/// <param name='name'>
	/// Paddle Name
	/// </param>
	private void CheckForNewPaddleAlert(string name)
	{
		// Showing any equipped paddle other than training clears the new-paddle alert.
		switch(name)
		{
		case "base":
		case "big":
		case "master":
		case "idol":
		case "champion":
		case "staff":
		case "katanare":
		case "spoon":
		case "q":
		case "hacked":
		case "slayer":	
			if (EncryptedPlayerPrefs.GetInt("newPaddleAlert",0) == 1)
				EncryptedPlayerPrefs.SetInt("newPaddleAlert",0);
			break;
		}
	}
}
