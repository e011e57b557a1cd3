/*
 * Drives the in-match HUD for one or two players: energy bars with level-up sounds and color
 * tweens, super buttons, stash and multiball indicators, the super-power overlay and the
 * post-match roulette panel. Update polls the ball's superPowerUIPlayer1/2 flags every frame; when
 * a flag rises it shows the overlay and hides the HUD through HideTournamentUI.
 * DeactivateSuperPowerUI clears both the ball's flag and the local copy, and brings the HUD back
 * through ShowTournamentUI once no player is still in super power. Start must run first, because
 * it caches the ball, the BonusUI, PanelUI and the game type read from EncryptedPlayerPrefs, which
 * the other methods use.
 */
using UnityEngine;
using System.Collections;

public class TournamentUI : MonoBehaviour {
	public GameObject energy, energyColor;
	public UISlider energyBar;
	public GameObject superButton;
	public GameObject SuperPowerGO;
	public GameObject aroLvl1, aroLvl2, aros, sButtonParticles;
	public GameObject stash;
	public GameObject multiballIndicator;
	public TrailRenderer hackedTrail, trainingTrail;

	public GameObject energy2, energyColor2;
	public UISlider energyBar2;
	public GameObject superButton2;
	public GameObject SuperPowerGO2;
	public GameObject aroLvl1_2, aroLvl2_2, aros2, sButtonParticles2;
	public GameObject stash2;
	public GameObject multiballIndicator2;
	/// <summary>
	/// Read once in Start; it decides which HUD parts appear: the second-player set in split, no
	/// stash in tutorial, the SenseiStash in online matches.
	/// </summary>
	GameType currentGame;
	public GameObject speedDemonUI;

	BallMovWithWaypoint Pelota;
	/// <summary>
	/// Records whether the super button is currently shown, so ShowTournamentUI either replays its
	/// MoveBack tween or disables it.
	/// </summary>
	bool buttonActive, buttonActive2;
	/// <summary>
	/// Local copies of the ball's super-power flags, compared each frame to detect when a flag
	/// rises or falls.
	/// </summary>
	private bool isSuperPowerUIPlayer1, isSuperPowerUIPlayer2;
	/// <summary>
	/// Set when one player's super power ends while the other's continues; the end of
	/// DeactivateSuperPowerUI consumes it.
	/// </summary>
	private bool activateFlash;

	//roulette Variables
	public GameObject winItemUI;
	public GameObject coinUI;
	public GameObject panelRuletaUI;

	private UILabel coinNumberLabel;
	
	//Binnacle
	BonusUI Bonus;
	private GameObject panelUI;

	// Use this for initialization
	void Start () {
		buttonActive = false;
		isSuperPowerUIPlayer1 = false;
		isSuperPowerUIPlayer2 = false;
		activateFlash = false;
		
		Pelota = GameObject.Find("Ball").GetComponent<BallMovWithWaypoint>();
		Bonus = gameObject.GetComponent<BonusUI>();
		currentGame = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");

		panelUI = GameObject.Find("PanelUI");
	}

	void Update()
	{
		//Super Power
		if (!isSuperPowerUIPlayer1 && Pelota.superPowerUIPlayer1)
		{
			// The ball has raised the flag but the UI has not reacted yet; setting the local flag
			// right after keeps activation from repeating every frame.
			activateSuperPowerUI(1);
			isSuperPowerUIPlayer1 = true;
		}
		else
		{
			// The ball's flag was cleared elsewhere while the overlay still shows;
			// DeactivateSuperPowerUI resets the local flag.
			if (isSuperPowerUIPlayer1 && !Pelota.superPowerUIPlayer1)
			{
				DeactivateSuperPowerUI(1);
			}
		}
		if (!isSuperPowerUIPlayer2 && Pelota.superPowerUIPlayer2)
		{
			activateSuperPowerUI(2);
			isSuperPowerUIPlayer2 = true;
		}
		else
		if (isSuperPowerUIPlayer2 && !Pelota.superPowerUIPlayer2)
		{
			DeactivateSuperPowerUI(2);
		}
	}

	public void ShowTournamentUI()
	{
		// DeactivatePanelUI may have disabled the panel at the end of a tournament game, so it is
		// re-enabled here, and ActivatePowerButtonRewind is sent to every component on this
		// object.
		if(currentGame == GameType.tournament)
		{
			panelUI.SetActive(true);
			SendMessage("ActivatePowerButtonRewind");
		}

		//MULTIBALL INDICATOR
		if(currentGame == GameType.tournament && multiballIndicator.activeSelf && GameObject.Find("Player1").GetComponent<MouseMovement>().isMultiball)
		{
			iTweenEvent.GetEvent(multiballIndicator,"stashInMove").Play();
		}
		else{
			// Outside that case the same stashInMove tween still plays whenever the indicator is
			// active.
			if(multiballIndicator.activeSelf)
				iTweenEvent.GetEvent(multiballIndicator,"stashInMove").Play();
		}

		iTweenEvent.GetEvent(energy.transform.FindChild("Anchor/EnergyTween").gameObject,"Entra").Play();
		
		if(currentGame != GameType.tutorial)
			iTweenEvent.GetEvent(stash,"entra").Play();

		// A button that was never shown, or was hidden, is disabled instead of being animated
		// back.
		if(!buttonActive)
			superButton.SetActiveRecursively(false);
		else
			iTweenEvent.GetEvent(superButton,"MoveBack").Play();
		
		if(currentGame == GameType.split)
		{
			//MULTIBALL INDICATOR 2
			if(multiballIndicator2.activeSelf)
			{
				iTweenEvent.GetEvent(multiballIndicator2,"stashInMove").Play();
			}

			iTweenEvent.GetEvent(energy2.transform.FindChild("Anchor/EnergyTween").gameObject,"Entra").Play();
			
			iTweenEvent.GetEvent(stash2,"entra").Play();
			if(!buttonActive2)
				superButton2.SetActiveRecursively(false);
			else
				iTweenEvent.GetEvent(superButton2,"MoveBack").Play();
		}
		if(currentGame == GameType.onlinematch)
		{
			GameObject.Find("Button_Stash").GetComponent<SenseiStash>().ShowStash();
			debugmostrar.mostrar("abrete STASH");
		}
		
	}

	public void HideMultiballIndicator()
	{
		if(multiballIndicator.activeSelf)
		{
			iTweenEvent.GetEvent(multiballIndicator,"stashOutMove").Play();
			multiballIndicator.SetActive(false);
		}
	}

	public void HideMultiballIndicatorPlayer2()
	{
		if(multiballIndicator2.activeSelf)
		{
			iTweenEvent.GetEvent(multiballIndicator2,"stashOutMove").Play();
			multiballIndicator2.SetActive(false);
		}
	}

	public void HideTournamentUI()
	{
		iTweenEvent.GetEvent(energy.transform.FindChild("Anchor/EnergyTween").gameObject,"Sale").Play();
		iTweenEvent.GetEvent(stash,"Hide").Play();
		if(multiballIndicator.activeSelf)
		{
			debugmostrar.mostrar("ESCONDEEEEEEEEEEEEEEEEEEEEEEEEEEERRR MULTIBALLL RUNN FOREST RUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUUN");
			iTweenEvent.GetEvent(multiballIndicator,"stashOutMove").Play();
		}
		// Disabling the panel is delayed so the exit tweens started above can play first.
		StartCoroutine(DeactivatePanelUI());
		
		if(currentGame == GameType.split)
		{
			//MULTIBALL INDICATOR 2
			if(multiballIndicator2.activeSelf)
				iTweenEvent.GetEvent(multiballIndicator2,"stashOutMove").Play();
			iTweenEvent.GetEvent(energy2.transform.FindChild("Anchor/EnergyTween").gameObject,"Sale").Play();
			iTweenEvent.GetEvent(stash2,"Hide").Play();
		}
	}
	IEnumerator DeactivatePanelUI()
	{
		yield return new WaitForSeconds(1.5f);
		// After the wait the panel is disabled only in a tournament whose game has ended; a
		// mid-game hide, such as entering super power, leaves it up.
		if(currentGame == GameType.tournament && GetComponent<GameState>().IsEndOfGame)
			panelUI.SetActive(false);
	}

	public void ShowSpeedDemonUI()
	{
		speedDemonUI.SetActiveRecursively(true);
	}
	
	public void HideSpeedDemonUI()
	{
		speedDemonUI.SetActiveRecursively(false);
	}

	public void setEnergy(float cant)
	{
		// Only an upward crossing of 0.33, 0.65 or 1 plays a sound, and at most one per call: the
		// lowest threshold crossed. Going from 0.2 to 1.0 crosses all three but plays only the
		// level 1 sound, and a decrease plays nothing. The slider is written after the checks, so
		// the comparison uses the old value.
		if (energyBar.sliderValue < 0.33f && cant >= 0.33f)
		{
			PlayEnergyLevelUpSound(1);
		}
		else
			if (energyBar.sliderValue < 0.65f && cant >= 0.65f)
			{
				PlayEnergyLevelUpSound(2);
			}
		else
				if (energyBar.sliderValue < 1f && cant >= 1f)
				{
					PlayEnergyLevelUpSound(3);
				}
		energyBar.sliderValue = cant;
	}
	
	public void setEnergy2(float cant)
	{
		// Same thresholds as setEnergy, applied to the second player's slider and sharing the same
		// level-up sounds.
		if (energyBar2.sliderValue < 0.33f && cant >= 0.33f)
		{
			PlayEnergyLevelUpSound(1);
		}
		else
			if (energyBar2.sliderValue < 0.65f && cant >= 0.65f)
			{
				PlayEnergyLevelUpSound(2);
			}
		else
				if (energyBar2.sliderValue < 1f && cant >= 1f)
				{
					PlayEnergyLevelUpSound(3);
				}
		energyBar2.sliderValue = cant;
	}

	public void addEnergy()
	{
		// Tweens the energy color to green over one second; subEnergy uses red, and inactiveEnergy
		// returns to white.
		TweenColor.Begin(energyColor, 1f, new Color(0f, 1f, 0f));
	}

	public void addEnergy2()
	{
		TweenColor.Begin(energyColor2, 1f, new Color(0f, 1f, 0f));
	}

	public void subEnergy()
	{
		TweenColor.Begin(energyColor, 1f, new Color(1f, 0f, 0f));
	}

	public void subEnergy2()
	{
		TweenColor.Begin(energyColor2, 1f, new Color(1f, 0f, 0f));
	}

	public void inactiveEnergy()
	{
		TweenColor.Begin(energyColor, 1f, new Color(1f, 1f, 1f));
	}
	
	public void inactiveEnergy2()
	{
		TweenColor.Begin(energyColor2, 1f, new Color(1f, 1f, 1f));
	}

	public void ShowEnergyLvl1()
	{
		aroLvl1.SetActiveRecursively(true);
	}

	public void ShowEnergyLvl1_2()
	{
		aroLvl1_2.SetActiveRecursively(true);
	}
	
	public void ShowEnergyLvl2()
	{
		aroLvl2.SetActiveRecursively(true);
	}
	
	public void ShowEnergyLvl2_2()
	{
		aroLvl2_2.SetActiveRecursively(true);
	}

	public void ShowSuperButtonUI()
	{
		superButton.SetActiveRecursively(true);
		aros.SetActiveRecursively(true);
		sButtonParticles.SetActiveRecursively(true);
		// Marking the button active makes a later ShowTournamentUI replay MoveBack instead of
		// disabling the button.
		buttonActive = true;
		iTweenEvent.GetEvent(superButton,"MoveBack").Play();
	}

	public void ShowSuperButtonUI2()
	{
		superButton2.SetActiveRecursively(true);
		aros2.SetActiveRecursively(true);
		sButtonParticles2.SetActiveRecursively(true);
		buttonActive2 = true;
		iTweenEvent.GetEvent(superButton2,"MoveBack").Play();
	}

	public void HideSuperButtonUI()
	{
		superButton.SetActiveRecursively(false);
		aros.SetActiveRecursively(false);
		sButtonParticles.SetActiveRecursively(false);
		buttonActive = false;
	}

	public void HideSuperButtonUI2()
	{
		superButton2.SetActiveRecursively(false);
		aros2.SetActiveRecursively(false);
		sButtonParticles2.SetActiveRecursively(false);
		buttonActive2 = false;
	}
	public void HideSuperButtonOnly()
	{
		// Plays only the ScaleSale tween and leaves the objects active; clearing buttonActive
		// makes the next ShowTournamentUI disable the button.
		iTweenEvent.GetEvent(superButton,"ScaleSale").Play();
		buttonActive = false;
	}
	public void HideSuperButtonOnly2()
	{
		iTweenEvent.GetEvent(superButton2,"ScaleSale").Play();
		buttonActive2 = false;
	}

	void activateSuperPowerUI(int player)
	{
		// Enables the overlay, hides the HUD, and tells SuperPowerScript which player's stage to
		// hide.
		SuperPowerGO.SetActiveRecursively(true);
		HideTournamentUI();
		SuperPowerGO.GetComponent<SuperPowerScript>().HideStage(player);
	}

	void activateSuperPowerUI2(int player)
	{
		SuperPowerGO2.SetActiveRecursively(true);
		HideTournamentUI();
		SuperPowerGO2.GetComponent<SuperPowerScript>().HideStage(player);
	}

	public void DeactivateSuperPowerUI(int player)
	{
		// Acts only if that player's super power is currently flagged. Clearing the ball's flag as
		// well keeps Update from raising the overlay again on the next frame.
		if (player == 1 && isSuperPowerUIPlayer1)
		{
			Pelota.superPowerUIPlayer1 = false;
			isSuperPowerUIPlayer1 = false;
			// The HUD returns only if the other player is not in super power. Otherwise it stays
			// hidden and activateFlash is set.
			if (!isSuperPowerUIPlayer2 && SuperPowerGO.active)
			{
				iTweenEvent.GetEvent(SuperPowerGO.transform.FindChild("FlashAlpha").gameObject, "FlashOnSuperPower").Play();
				ShowTournamentUI();
			}
			else if(isSuperPowerUIPlayer2)
			{
				activateFlash = true;
			}
		}
		else
			if (player == 2 && isSuperPowerUIPlayer2)
			{
				Pelota.superPowerUIPlayer2 = false;
				isSuperPowerUIPlayer2 = false;
				if (!isSuperPowerUIPlayer1 && SuperPowerGO.active)
				{
					iTweenEvent.GetEvent(SuperPowerGO.transform.FindChild("FlashAlpha").gameObject, "FlashOnSuperPower").Play();
					ShowTournamentUI();
				}
				else if(isSuperPowerUIPlayer1)
				{
					activateFlash = true;
				}
		}
		else
				if (player == 3)
				{
					// Player value 3 ends both players' super power at once and restores the HUD
					// if the overlay is active.
					Pelota.superPowerUIPlayer1 = false;
					Pelota.superPowerUIPlayer2 = false;
					isSuperPowerUIPlayer2 = false;
					isSuperPowerUIPlayer1 = false;
					if (SuperPowerGO.active)
					{
						iTweenEvent.GetEvent(SuperPowerGO.transform.FindChild("FlashAlpha").gameObject, "FlashOnSuperPower").Play();
						ShowTournamentUI();
					}
		}

		if(activateFlash)
		{
			activateFlash = false;
			// Turning FlashAlpha off and on within one call runs its disable and enable callbacks
			// again, in place of playing the FlashOnSuperPower event.
			SuperPowerGO.transform.FindChild("FlashAlpha").gameObject.active = false;
			SuperPowerGO.transform.FindChild("FlashAlpha").gameObject.active = true;
		}
	}
	
	public void ShowRoulette()
	{
		//SHOW PANEL ROULETTE
		int currentCoins = GameObject.Find("Player1").GetComponent<PlayerState>().GetCoins();
		// Gift coins are subtracted from the shown count: 120 coins with 20 gift coins display
		// "x100".
		int giftCoins = EncryptedPlayerPrefs.GetInt("giftcoins", 0);
		
		ShowPanelRuletaUI();
		if(giftCoins > 0)
			ChangeRuletaCoinUI(currentCoins - giftCoins);
		else
			ChangeRuletaCoinUI(currentCoins);
	}

	public void ChangeCoinAmountRoulette(int amount, int giftCoins)
	{
		int currentCoins = GameObject.Find("Player1").GetComponent<PlayerState>().GetCoins();
		// Shows the coin total without gift coins, plus the amount won: 120 coins, 20 gift and 50
		// won display "x150".
		ChangeRuletaCoinUI(currentCoins - giftCoins + amount);
	}

	public void ShowReward(int power)
	{
		ChangeRuletaWinItemUI(power);
	}
	public void ShowPanelRuletaUI()
	{
		panelRuletaUI.SetActiveRecursively(true);
		HideWinItemUI();
	}
	public void HidePanelRuletaUI()
	{
		panelRuletaUI.SetActiveRecursively(false);
	}
	public void ChangeRuletaCoinUI(int coin)
	{
		GameObject CoinLabel = (GameObject)coinUI.transform.FindChild("Coin_Label").gameObject;
		coinNumberLabel = (UILabel)CoinLabel.GetComponent("UILabel");
		// The label is capped at x999, so 1500 coins show "x999"; every value below 999 goes to
		// the second branch unchanged.
		if(coin >= 999)
			coinNumberLabel.text = "x999";
		else if(coin < 999)
			coinNumberLabel.text = "x"+coin.ToString();
	}

	public void HideWinItemUI()
	{
		// Deactivates the container and all its children, then re-activates only the container, so
		// every reward child starts hidden while the container stays active.
		winItemUI.SetActiveRecursively(false);
		winItemUI.active = true;
	}
	private void ChangeRuletaWinItemUI(int power)
	{
		// The reward sound prefab is created on every call, before the switch, whatever power
		// value is passed.
		GameObject go = (GameObject)Instantiate(Resources.Load("Sound/RuletaReward", typeof(GameObject)));
		switch(power)
		{
		case 0:
			debugmostrar.mostrar("Muestro el item");
			HideWinItemUI();
			winItemUI.transform.FindChild("Madness").gameObject.SetActiveRecursively(true);
			winItemUI.transform.FindChild("Particles").gameObject.SetActiveRecursively(true);
			break;
		// Power 1 and power 2 both only send ShowCoinsNotification; no item in winItemUI is shown
		// for them.
		case 1:
			debugmostrar.mostrar("Muestro el item");
			HideWinItemUI();
			GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
			break;
		case 2:
			debugmostrar.mostrar("Muestro el item");
			HideWinItemUI();
			GameObject.Find("NotificationManager").SendMessage("ShowCoinsNotification");
			break;
		case 3:
			debugmostrar.mostrar("Muestro el item");
			HideWinItemUI();
			winItemUI.transform.FindChild("SkillPoint").gameObject.SetActiveRecursively(true);
			winItemUI.transform.FindChild("Particles").gameObject.SetActiveRecursively(true);
			break;
		}
	}
	public void ToEndGame()
	{
		// Closes the roulette, opens the win/lose panel through GameStateUI, then saves the
		// player's coins.
		HidePanelRuletaUI();
		gameObject.GetComponent<GameStateUI>().ActivateWinLoseFromRuleta();
		GameObject.Find("Player1").GetComponent<PlayerState>().SaveCoins();
	}
	public void ToEndGameSkillPoint()
	{
		// Loads the SkillLevel scene additively on top of the current one and records the roulette
		// skill point before the roulette closes; SkillToPanelWinLose later opens the win/lose
		// panel.
		Application.LoadLevelAdditive("SkillLevel");
		GameObject.Find("Player1").GetComponent<PlayerState>().SaveCoins();
		GameObject.Find("Player1").GetComponent<PlayerState>().SetRouletteSkillPoint(true);
		HidePanelRuletaUI();

	}
	public void SkillToPanelWinLose()
	{
		gameObject.GetComponent<GameStateUI>().ActivateWinLoseFromRuleta();
	}

	public void PlayEnergyLevelUpSound(int energyLevel)
	{
		string clipName = string.Empty;
		// Maps energy levels 1 to 3 to a sound prefab path under Resources; the prefab is then
		// created to play the clip.
		switch (energyLevel)
		{
			case 1: 
				clipName = "Sound/EnergyLvl1Clip";
				break;
			case 2: 
				clipName = "Sound/EnergyLvl2Clip";
				break;
			case 3: 
				clipName = "Sound/EnergyLvl3Clip";
				break;
		}

		GameObject go = (GameObject)Instantiate(Resources.Load(clipName, typeof(GameObject)));
	}
}
