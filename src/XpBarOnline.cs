/*
 * Awards experience after an online match by extending xpBar. Start loads the saved level and XP,
 * converts NetworkGrading's earned points into matchXP scaled to the current level's XP gap, sets
 * up the bar and saves the new XP. FixedUpdate then fills the bar step by step and calls
 * CheckLevelUnlocked when the fill reaches the new XP. That method may raise the level and grant a
 * skill point, then restart the bar; once pending skill points exist, it plays the SkillUp tweens
 * and loads the SkillLevel scene additively. At level 16 the bar shows MAX.
 */
using UnityEngine;
using System.Collections;


public class XpBarOnline : xpBar {
	
	/// <summary>
	/// Earned points that equal one full level gap; for example, with a gap of 900, earning 6000
	/// gives 6000 * 900 / 12000 = 450 XP.
	/// </summary>
	public static long POINTS_PER_LVL = 12000;
	
	private NetworkGrading netGrading;
	
	// Use this for initialization
	void Start () {
		netGrading = GameObject.Find ("GameState").GetComponent<NetworkGrading>();
		currentPlayerLevel = EncryptedPlayerPrefs.GetInt ("playerXPlvl",1);
		playerXP = EncryptedPlayerPrefs.GetInt ("playerXP", 0);
		fill = transform.FindChild("XPBar").GetComponent<UISlider>();
		GetTopXP();
		GetOnlineMatchXP();
		labelprogress = GameObject.Find("Label progress").GetComponent<UILabel>();
		InitBar();
		SetNewXP();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Computes matchXP as earned * (next unlock − current unlock) / POINTS_PER_LVL in long
	/// arithmetic, truncating the division; level 1 uses unlockLvl2 itself as the gap.
	/// </summary>
	void GetOnlineMatchXP() {
		long earned = netGrading.getTotalPointsEarned();
		long unlockdiff;
		long numeratorMatchXP;
		debugmostrar.mostrar("PointsEarned: " + earned);
		debugmostrar.mostrar("GetOnlineMatchXP current player level: " + currentPlayerLevel);
		// The cases differ only in which unlock thresholds form the gap and in their logging; a
		// level outside 1–15 leaves matchXP unchanged.
		switch(currentPlayerLevel) {
		case 1:
			unlockdiff = xpBar.unlockLvl2;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			break;
		case 2:
			unlockdiff = xpBar.unlockLvl3 - xpBar.unlockLvl2;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl3 - xpBar.unlockLvl2) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 3:
			unlockdiff = xpBar.unlockLvl4 - xpBar.unlockLvl3;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl4 - xpBar.unlockLvl3) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 4:
			unlockdiff = xpBar.unlockLvl5 - xpBar.unlockLvl4;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl5 - xpBar.unlockLvl4) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 5:
			unlockdiff = xpBar.unlockLvl6 - xpBar.unlockLvl5;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl6 - xpBar.unlockLvl5) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 6:
			unlockdiff = xpBar.unlockLvl7 - xpBar.unlockLvl6;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl7 - xpBar.unlockLvl6) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 7:
			unlockdiff = xpBar.unlockLvl8 - xpBar.unlockLvl7;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl8 - xpBar.unlockLvl7) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 8:
			unlockdiff = xpBar.unlockLvl9 - xpBar.unlockLvl8;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl9 - xpBar.unlockLvl8) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 9:
			unlockdiff = xpBar.unlockLvl10 - xpBar.unlockLvl9;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl10 - xpBar.unlockLvl9) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 10:
			unlockdiff = xpBar.unlockLvl11 - xpBar.unlockLvl10;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl11 - xpBar.unlockLvl10) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 11:
			unlockdiff = xpBar.unlockLvl12 - xpBar.unlockLvl11;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl12 - xpBar.unlockLvl11) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 12:
			unlockdiff = xpBar.unlockLvl13 - xpBar.unlockLvl12;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl13 - xpBar.unlockLvl12) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 13:
			unlockdiff = xpBar.unlockLvl14 - xpBar.unlockLvl13;
			debugmostrar.mostrar("UnlockDiff: " + unlockdiff);
			debugmostrar.mostrar("PointsEarned justo antes de multiplicar: " + earned);
			numeratorMatchXP = earned * unlockdiff;
			debugmostrar.mostrar("numerador: " + numeratorMatchXP);
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("matchXP: " + matchXP);
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl14 - xpBar.unlockLvl13) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 14:
			unlockdiff = xpBar.unlockLvl15 - xpBar.unlockLvl14;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			debugmostrar.mostrar("MatchXP: " + matchXP + "currentlevel: " + currentPlayerLevel + "points earned: " + earned + "Unlock Diff: " + (xpBar.unlockLvl15 - xpBar.unlockLvl14) + "Points per level: " + POINTS_PER_LVL);
			break;
		case 15:
			unlockdiff = xpBar.unlockLvl16 - xpBar.unlockLvl15;
			numeratorMatchXP = earned * unlockdiff;
			matchXP = numeratorMatchXP / POINTS_PER_LVL;
			break;
		}		
	}
	
	void SetNewXP() {
		if( currentPlayerLevel < 16 ) {
			// matchXP is cast to int before being added to the stored XP.
			newPlayerXP = playerXP + (int)matchXP;  
			debugmostrar.mostrar("setXP: " + newPlayerXP + ", Previo: " + playerXP + " match:" + matchXP  + "netxLevel en: " + nextLevelXP);
			// waitForSkill is raised as soon as the new total reaches the next level threshold,
			// before the bar animation gets there.
			if(newPlayerXP>=nextLevelXP){
				waitForSkill = true;
			}
			// XP is saved immediately, so it is kept even if the animation never finishes.
			EncryptedPlayerPrefs.SetInt("playerXP", newPlayerXP);
		}
	}
	
	void CheckLevelUnlocked() {
		if (newPlayerXP >= nextLevelXP) {
			// A level is granted only while at least one of the five skills is below 3; with all
			// at 3 or more, the bar just stops.
			if(EncryptedPlayerPrefs.GetInt("EnergyLvl")<3||EncryptedPlayerPrefs.GetInt("BombLvl")<3||
				EncryptedPlayerPrefs.GetInt("MultiballLvl")<3||EncryptedPlayerPrefs.GetInt("ExtensionsLvl")<3||
				EncryptedPlayerPrefs.GetInt("StashLvl")<3) {
					// Adds one skill point and one level in prefs, then reloads currentPlayerLevel
					// from the saved value.
					EncryptedPlayerPrefs.SetInt("SPleft", EncryptedPlayerPrefs.GetInt("SPleft",0) + 1);
					EncryptedPlayerPrefs.SetInt("playerXPlvl",EncryptedPlayerPrefs.GetInt("playerXPlvl",1) + 1);
					debugmostrar.mostrar("YAAAAAAYYY SUBISTE DE NIVEL" + EncryptedPlayerPrefs.GetInt("SPleft",0) );
					//sube de nivel y actualiza su currentplayerlevel y sus props
					currentPlayerLevel = EncryptedPlayerPrefs.GetInt("playerXPlvl",1);
					GetTopXP();
					// The return keeps fillingBar on, so the bar goes on animating through the new
					// level after InitBar.
					labelprogress.text = Mathf.FloorToInt((Mathf.Clamp01(getLvlPlayerXp()/getNextLvlXpDiff())*100)).ToString() + "%";
					InitBar();
					return;
				} else {
					fillingBar = false;
				}
		}
		// Reached when no level was gained, and it stops the fill animation.
		if (newPlayerXP < nextLevelXP) {
			fillingBar = false;     // PONERLOS a false par que deje de hacer la animación
		}
		
		// Any pending skill point plays SkillUp, then SkillUpOut after a 3-second delay, and loads
		// the skill scene 1.5 seconds later.
		if (EncryptedPlayerPrefs.GetInt("SPleft", 0) > 0) {
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUp").Play();
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").delay=3f;
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").Play();
			StartCoroutine(LoadSkillLevel());
		}			
	}
		
	IEnumerator LoadSkillLevel() {
		yield return new WaitForSeconds(1.5f);
		// Loaded additively, so the current scene stays loaded underneath.
		Application.LoadLevelAdditive("SkillLevel");
	}
	
	void FixedUpdate () {
		// Each fixed step adds 0.01 to the fill and shows it as a whole percentage.
		if (fillingBar && currentPlayerLevel < 16) {
			fillProgress = fillProgress + 0.01f;
			fill.sliderValue = fillProgress;
			labelprogress.text = Mathf.FloorToInt((fill.sliderValue*100)).ToString() + "%";
			// The target is the XP gained within this level, clamped between zero and the full
			// gap, as a fraction of that gap; reaching it triggers the level check.
			if (fillProgress >= Mathf.Clamp(newPlayerXP - currentLvlXP, 0, getNextLvlXpDiff() ) / getNextLvlXpDiff() && currentPlayerLevel < 16) {
				CheckLevelUnlocked();
			}
		}
		
		// Runs on every fixed step once the level is 16 or more, overriding the label and slider.
		if (currentPlayerLevel >= 16) {
			labelprogress.text = "MAX";
			fill.sliderValue = 1.5f; //se le agregan 0.5 por que el progress se queda atorado al final
		}
	}
}
