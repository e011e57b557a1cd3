using UnityEngine;
using System.Collections;

/// <summary>
/// End-of-match XP screen. The player level comes from the saved skill levels, the match XP from
/// the match index, grade and turbo flag. The new total is saved before the bar animates.
/// </summary>
public class xpBar : MonoBehaviour {

	public int playerXP; //integer with player XP
	public int newPlayerXP; //Player xp + match xp
	public int currentLvlXP; //helper integer to know where current level xp threshold starts
	public UISlider fill; //the slider that will be filled
	public int currentPlayerLevel; //current player level based on skill points
	public int nextLevelXP; //the xp needed to unlock the next level
	public int currentMatch; //the current match the player is on, to know how much xp they are gaining

	public long matchXP;

	//unlockLvl is the amount of xp needed to go from one lvl to the next
	public static int unlockLvl2 = 800;
	public static int unlockLvl3 = 2500;
	public static int unlockLvl4 = 8000;
	public static int unlockLvl5 = 20000;
	public static int unlockLvl6 = 40000;
	public static int unlockLvl7 = 80000;
	public static int unlockLvl8 = 150000;
	public static int unlockLvl9 = 300000;
	public static int unlockLvl10 = 600000;
	public static int unlockLvl11 = 1200000;
	public static int unlockLvl12 = 3000000;
	public static int unlockLvl13 = 6000000;
	public static int unlockLvl14 = 12000000;
	public static int unlockLvl15 = 24000000;
	public static int unlockLvl16 = 50000000;
	
	public int gradeEarned;
	protected UILabel labelprogress;
	public bool fillingBar;
	public float fillProgress;
	public bool newLvlUnlocked;
	public bool waitForSkill;
	public bool animationReady;
	public ButtonLoadLevel buttonNext;
	bool UsingBeginFill;

	//nuevo para CDT. Estas variables harían falta para el modo turbo de CDT
	private bool turboFlag; //true indicando modo turbo
	private bool isLastLevelXpChecked; //asegura que gestiona el último nivel sólo una vez

	void Start () {
		// The level is one plus the sum of the five skill levels, or the level saved by the last
		// level-up if that is higher, so a point not yet spent still counts. If each skill stops at
		// 3, as the level-up check assumes, the top level is 1 + 5 × 3 = 16.
		currentPlayerLevel = Mathf.Max(1 + EncryptedPlayerPrefs.GetInt("EnergyLvl") + EncryptedPlayerPrefs.GetInt("BombLvl") + EncryptedPlayerPrefs.GetInt("MultiballLvl") + EncryptedPlayerPrefs.GetInt("ExtensionsLvl") + EncryptedPlayerPrefs.GetInt("StashLvl"), EncryptedPlayerPrefs.GetInt("playerXPlvl",1));
		Debug.Log("CurrentPlayerLevel: "+currentPlayerLevel);
		// CheckLevelUnlocked increments this saved value on each level-up, so it has to start from
		// the level computed here.
		EncryptedPlayerPrefs.SetInt("playerXPlvl",currentPlayerLevel); //used to save the player level, this way we prevent newPlayerXP from getting distorted during the game
		playerXP = EncryptedPlayerPrefs.GetInt("playerXP",0);
		fill = transform.FindChild("XPBar").GetComponent<UISlider>();
		currentMatch = EncryptedPlayerPrefs.GetInt("matchLevel",1);

		//en CDT esto es innecesario
		if( EncryptedPlayerPrefs.GetInt("Turbo", 0) > 0) {
			turboFlag = true;
		}

		//rellena los valores de las barras de progreso
		GetTopXP();
		GetMatchXP();

		debugmostrar.mostrar("Turbo mode flag: "+turboFlag.ToString()); //en CDT esto sobra
		debugmostrar.mostrar("Match XP: " + matchXP);
		
		labelprogress = GameObject.Find("Label progress").GetComponent<UILabel>();
		// Float division, so the fraction is exact. Example: 1200 XP at level 2 gives (1200 - 800)
		// / (2500 - 800) = 0.235, shown as "23%".
		labelprogress.text = (Mathf.FloorToInt(Mathf.Clamp01(getLvlPlayerXp() / getNextLvlXpDiff()) * 100)).ToString() + "%";
		

		InitBar();
		SetNewXP();
	}
		
	protected void GetTopXP(){
		debugmostrar.mostrar("GetTopXP de torneo");

		// The thresholds are cumulative totals, not per-level amounts. Level N runs from
		// unlockLvlN to unlockLvl(N+1); level 2 covers 800 to 2500. Levels outside 1-15 match no
		// case and leave both values as they were.
		switch (currentPlayerLevel){
		case 1:
			nextLevelXP = unlockLvl2;
			currentLvlXP = 0;
			break;
		case 2:
			nextLevelXP = unlockLvl3;
			currentLvlXP = unlockLvl2;
			break;
		case 3:
			nextLevelXP = unlockLvl4;
			currentLvlXP = unlockLvl3;
			break;
		case 4:
			nextLevelXP = unlockLvl5;
			currentLvlXP = unlockLvl4;
			break;
		case 5:
			nextLevelXP = unlockLvl6;
			currentLvlXP = unlockLvl5;
			break;
		case 6:
			nextLevelXP = unlockLvl7;
			currentLvlXP = unlockLvl6;
			break;
		case 7:
			nextLevelXP = unlockLvl8;
			currentLvlXP = unlockLvl7;
			break;
		case 8:
			nextLevelXP = unlockLvl9;
			currentLvlXP = unlockLvl8;
			break;
		case 9:
			nextLevelXP = unlockLvl10;
			currentLvlXP = unlockLvl9;
			break;
		case 10:
			nextLevelXP = unlockLvl11;
			currentLvlXP = unlockLvl10;
			break;
		case 11:
			nextLevelXP = unlockLvl12;
			currentLvlXP = unlockLvl11;
			break;
		case 12:
			nextLevelXP = unlockLvl13;
			currentLvlXP = unlockLvl12;
			break;
		case 13:
			nextLevelXP = unlockLvl14;
			currentLvlXP = unlockLvl13;
			break;
		case 14:
			nextLevelXP = unlockLvl15;
			currentLvlXP = unlockLvl14;
			break;
		case 15:
			nextLevelXP = unlockLvl16;
			currentLvlXP = unlockLvl15;
			break;			
		}
	}
	private void GetMatchXP(){
		// Matches outside 1-20 match no case and leave matchXP unchanged, which is 0 on a fresh
		// component.
		switch (currentMatch){
		case 1:
			if(!turboFlag) matchXP = 1000;
			else matchXP = 27856;
			break;
		case 2:
			if(!turboFlag) matchXP = 1500;
			else matchXP = 39715;
			break;
		case 3:
			if(!turboFlag) matchXP = 2250;
			else matchXP = 59231;
			break;
		case 4:
			if(!turboFlag) matchXP = 3375;
			else matchXP = 87342;
			break;
		case 5:
			if(!turboFlag) matchXP = 5062;
			else matchXP = 131745;
			break;
		case 6:
			if(!turboFlag) matchXP = 7593;
			else matchXP = 214617;
			break;
		case 7:
			if(!turboFlag) matchXP = 11390;
			else matchXP = 321929;
			break;
		case 8:
			if(!turboFlag) matchXP = 17085;
			else matchXP = 457889;
			break;
		case 9:
			if(!turboFlag) matchXP = 25628;
			else matchXP = 679834 ;
			break;
		case 10:
			if(!turboFlag) matchXP = 38443;
			else matchXP = 994252;
			break;
		case 11:
			if(!turboFlag) matchXP = 57664;
			else matchXP = 1567878;
			break;
		case 12:
			if(!turboFlag) matchXP = 86496;
			else matchXP = 2366817;
			break;
		case 13:
			if(!turboFlag) matchXP = 129745;
			else matchXP = 4036817;
			break;
		case 14:
			if(!turboFlag) matchXP = 194617;
			else matchXP = 6536817;
			break;
		case 15:
			if(!turboFlag) matchXP = 291929;
			else matchXP = 8936774;
			break;
		case 16:
			if(!turboFlag) matchXP = 437889;	
			else matchXP = 12933250;
			break;
		case 17:
			if(!turboFlag) matchXP = 656834;
			else matchXP = 20938772;
			break;
		case 18:
			if(!turboFlag) matchXP = 985252;
			else matchXP = 38936325;
			break;
		case 19:
			if(!turboFlag) matchXP = 1477878;
			else matchXP = 55931512;
			break;
		case 20:
			if(!turboFlag) matchXP = 2216817;	
			else matchXP = 77777777;
			break;
		}

		debugmostrar.mostrar("GetMatchXP de torneo: "+matchXP);
	}
	
	protected void InitBar(){
		//InitBar is used to set the XP bar to whatever level it should be at
		if(currentPlayerLevel < 16){
			// This is the fraction of the current level already earned before this match. It is
			// the point the animation starts from.
			fillProgress = ((Mathf.Clamp(getLvlPlayerXp(),0,nextLevelXP)) / getNextLvlXpDiff());
			
			fill.sliderValue = fillProgress;
			debugmostrar.mostrar("Lvl < 16 nivel de la barra "+Mathf.Clamp((float)playerXP,0,(float)nextLevelXP) / nextLevelXP);
			debugmostrar.mostrar("Lvl < 16 fillprogress "+fillProgress);
		}
		else if(currentPlayerLevel >= 16){
			fillProgress = 1;
			fill.sliderValue = fillProgress;
			debugmostrar.mostrar("Lvl >= 16 nivel de la barra "+fillProgress);
			debugmostrar.mostrar("Lvl >= 16 fillprogress "+fillProgress);
		}
	}
	
	private void SetNewXP(){ //newPlayerXP = xp he had before match + matchXP gained
		// The grade is read from the label's text. Any text other than the five listed leaves
		// gradeEarned at 0, so only the base third of matchXP is awarded.
		string gradeText = GameObject.Find("B+_Label").GetComponent<UILabel>().text;
		if(gradeText == "C+") gradeEarned = 1;
		if(gradeText == "B") gradeEarned = 2;
		if(gradeText == "B+") gradeEarned = 3;
		if(gradeText == "A") gradeEarned = 4;
		if(gradeText == "A+") gradeEarned = 5;
		if(currentPlayerLevel < 16){
			// Each term is truncated separately. Example: match 1, no turbo, grade B+ gives 1000/3
			// = 333 plus (1000/7 = 142) × 3 = 426, so 759 XP is added.
			newPlayerXP = playerXP + (int) (matchXP/3) + ((int)(matchXP/7) * (int)gradeEarned);
			debugmostrar.mostrar("setXP"+newPlayerXP);
			if(newPlayerXP >= nextLevelXP) waitForSkill = true;
			// The total is stored before the bar fills, so it does not depend on the animation
			// finishing.
			EncryptedPlayerPrefs.SetInt("playerXP",newPlayerXP);
		}
	}
	
	/// <summary>
	/// Called when the bar reaches its target for the current level. Each call grants at most one
	/// skill point and one level. A match that crosses several thresholds levels up once per call
	/// while the bar keeps filling.
	/// </summary>
	private void CheckLevelUnlocked(){ //check if bar finished filling to its progress, if so, unlock new lvl and keep matchXP value there
							  //if bar still have xp to fill, load next lvl
		
		buttonNext.buttonIsReady = true;
		
		// A level-up is granted only while at least one skill is below 3.
		if(newPlayerXP >= nextLevelXP && ( EncryptedPlayerPrefs.GetInt("EnergyLvl") < 3 || EncryptedPlayerPrefs.GetInt("BombLvl") < 3 || EncryptedPlayerPrefs.GetInt("MultiballLvl") < 3 || EncryptedPlayerPrefs.GetInt("ExtensionsLvl") < 3 || EncryptedPlayerPrefs.GetInt("StashLvl") < 3 )){
				Debug.Log ("CheckLevelUnlocked - Checking level, setting won SP points and changing XP bar text (FixedUpdate)");
				EncryptedPlayerPrefs.SetInt("SPleft",EncryptedPlayerPrefs.GetInt("SPleft",0) + 1);
				//unlock level
				EncryptedPlayerPrefs.SetInt("playerXPlvl",EncryptedPlayerPrefs.GetInt("playerXPlvl",1)+1);
				debugmostrar.mostrar("Level Up! Skill Points available: " + EncryptedPlayerPrefs.GetInt("SPleft",0));
				Debug.Log("newPlayerXP: "+newPlayerXP + ", nextLevelXP:"+nextLevelXP);
				//update the information from match for next lvl, else I will be stuck
				currentPlayerLevel = EncryptedPlayerPrefs.GetInt("playerXPlvl",1); //since this number updates, we need it to be always updated
				GetTopXP(); //this is done to change the numbers the bar will fill to
				labelprogress.text = (Mathf.FloorToInt(Mathf.Clamp01(getLvlPlayerXp() / getNextLvlXpDiff()) * 100)).ToString() + "%";
				// After GetTopXP, currentLvlXP is the old threshold, which is above the pre-match
				// playerXP. The clamp therefore restarts the bar at 0 for the new level.
				InitBar();
		}
		else { //If XP bar reached its goal, or player has unlocked all skills already
			Debug.Log("CheckLevelUnlocked - Bar stopped filling or Skills are maxed out");
			if(newPlayerXP < nextLevelXP) { 
				Debug.Log ("newPlayerXp < nextLevelXP, stopping xp bar filling");
				fillingBar = false; //this stops the bar from filling further, it has unlocked all it needs to unlock
			}

			// This also fires for unspent points left from earlier matches, not only for one just
			// earned.
			if(EncryptedPlayerPrefs.GetInt("SPleft",0) > 0) {
				Debug.Log ("Showing Skill Point Unlocked label and loading SkillLevel scene");
				iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUp").Play();
				iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").delay = 3f;
				iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").Play();
				StartCoroutine(LoadSkillLevel());
			}
		}
	}
	
	/// <summary>
	/// The delay lets the SkillUp tween start before the skill scene is added on top of this one.
	/// </summary>
	IEnumerator LoadSkillLevel(){
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevelAdditive("SkillLevel");
	}
	

	/// <summary>
	/// The guard means only the first call starts the fill. Later calls on the same instance do
	/// nothing.
	/// </summary>
	public void BeginFill(){
		if(!UsingBeginFill){
		fillingBar = true;
			UsingBeginFill = true;
		}
	}
	
	void FixedUpdate(){
		if(fillingBar && currentPlayerLevel < 16){ //animates the bar, filling it and updating the xp numbers
			// A full level takes 100 fixed steps, which is 2 s at Unity's default 0.02 s step.
			fillProgress += 0.01f;
			fill.sliderValue = fillProgress;
			labelprogress.text = (Mathf.FloorToInt((fill.sliderValue * 100))).ToString() + "%";
			// The target is the new XP inside the current level, capped at 1. Example: level 1
			// with 759 XP stops at 759 / 800 = 0.949, after 95 steps.
			if(fillProgress >= (Mathf.Clamp((float)(newPlayerXP - currentLvlXP), 0, getNextLvlXpDiff())) / getNextLvlXpDiff() && currentPlayerLevel < 16){
				CheckLevelUnlocked();
			}
		}
		
		
		
		// This runs every fixed step at level 16 and above. The isLastLevelXpChecked flag in
		// CheckLastLevel keeps the skill popup to one showing.
		if(currentPlayerLevel >= 16){ //if skills are maxed out, just put the progress bar to 100% and set label to MAX.
			Debug.Log("FixedUpdate, xpBar. Skills are maxed out");
			labelprogress.text = "MAX";
			fill.sliderValue = 1.5f; //put it over max value so it fills completely, because final values are not always 1 due to the Fraction calculation
			CheckLastLevel();//si estamos en el nivel 16 de Skills, comprobamos que la barra ha llegado al máximo y mostramos el Skill UP y pasamos al menú de skills
		}
	}
	
	private void CheckLastLevel(){ //if current player level is the last one, show the skill up and load the skill scene once
		if(EncryptedPlayerPrefs.GetInt("SPleft",0) > 0 && !isLastLevelXpChecked) { //si el último nivel no ha sido alcanzado antes y se ha ganado un punto de skill, es el último nivel
			Debug.Log("Showing Skill Point Unlocked label and loading SkillLevel scene");
			isLastLevelXpChecked = true; //asegurarse de que sólo hace esto una vez
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUp").Play();
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").delay = 3f;
			iTweenEvent.GetEvent(GameObject.Find("SkillUp"),"SkillUpOut").Play();
			StartCoroutine(LoadSkillLevel());
		}
	}
	
	protected float getLvlPlayerXp()//acá contamos las exp del personaje en el nivel actual, restando los puntos de exp previos al actual
	{
		return playerXP - currentLvlXP;
	}

	protected float getNextLvlXpDiff()//acá contamos cuantos puntos de exp se aumenta en el nivel actual, restando los puntos requeridos en el siguiente nivel menos los actuales
	{
		return nextLevelXP - currentLvlXP;
	}
}
