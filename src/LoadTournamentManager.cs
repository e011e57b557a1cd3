/*
 * Runs the tournament loading screen. Awake reads which cup and match are being played, saves the
 * opponent's character and stage, spawns the mugshots and sets the cup labels. Start then sets up
 * the bracket for match 1 to 4. After that a chain of iTween moves and callbacks runs: the tree
 * scrolls to the next battle (on later matches it first scrolls back to the last battle and marks
 * that defeat), and the next opponent's label and sprite appear with a flash. RotateMe then steps
 * through three rotations, and the last one loads the next scene four seconds later. The match
 * number is set once in Awake and selects every position, duration and label used afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadTournamentManager : MonoBehaviour
{
    public GameObject tree;
    public GameObject flash;
    public GameObject nextChar;
    public GameObject senseiStory;
    public GameObject readyLabel;
    
    public GameObject opoBattle1;
    public GameObject opoBattle2;
    public GameObject opoBattle3;
    public GameObject opoBattle4;
    
    public GameObject x1;
    public GameObject x2;
    public GameObject x3;
    GameObject defeatedX;
    
    GameObject char1Label;
    GameObject char2Label;
    GameObject char3Label;
    GameObject char4Label;
    GameObject nextCharLabel;
    GameObject wasDefeatedLabel;
    GameObject nexbattleCircle;
    GameObject opoBattle;
    
    /// <summary>
    /// Local y targets for the tree. Start copies the value for the current match into nexbattlepos
    /// and the value for the previous match into lastbattlepos, going from 1225 at match 1 down to
    /// -780 at match 4.
    /// </summary>
    int battle1pos = 1225;
    int battle2pos = 815;
    int battle3pos = 400;
    int battle4readypos = -166;
    int battle4pos = -780;
    
    /// <summary>
    /// Scroll durations in seconds for each match. They also time the entry sound and the early
    /// SelectChar call, so changing one moves those cues too.
    /// </summary>
    int battle1time = 4;
    int battle2time = 3;
    int battle3time = 3;
    int battle4time = 1;
    
    /// <summary>
    /// Start fills these from the match number and the tween and coroutine methods read them later.
    /// If match is outside 1 to 4 they keep their defaults.
    /// </summary>
    int nexbattlepos;
    int lastbattlepos;
    int battleTime;
    int defeatedTime;
    int battleNumber ;
    /// <summary>
    /// Selects which rotation step RotateMe runs next. Rotate1 and Rotate2 increase it, but Rotate3
    /// leaves it at 3, so any further call repeats Rotate3.
    /// </summary>
    int rotationNumber = 1;
    
    string nextOpoSpriteName;
    
    // enemy characters sprite name
	const string mrtee = "mrtee";
	const string slay = "slay";
	const string yu = "yu";
    const string yoko = "yoko";
    const string hal = "hal";
    const string feyfey = "feyfey";
    const string drq = "drq";
    const string ken = "ken";
    
    string battleSprite1;
    string battleSprite2;
    string battleSprite3;
    
    string fullBodySprite;
    
    GameObject championMugshot;
    GameObject battleMugshot;
    
    Hashtable currentMatchDetails;
    
    /// <summary>
    /// match and currentCup come from LoadMatch, character and stage from LoadCurrentMatchDetails,
    /// and the enemy names and nextUp from LoadMugshots.
    /// </summary>
    int match;
    string currentCup;
	string stage;
	string character;
    string enemyName1;
    string enemyName2;
    string enemyName3;
    string championName;
    string nextUp;
     
    void Awake()
	{
	    // The order matters because each step reads fields set by the one before: SaveMatchDetails
	    // writes character and stage, and LoadMugshots turns character into nextUp.
	    LoadMatch();
   		LoadCurrentMatchDetails();
		SaveMatchDetails();
		LoadMugshots();
		ChangeCupLabel();
	}
	
	void Start()
	{	    
	    // Each branch below finds the labels for this match, shows the opponents already beaten,
	    // and picks the positions and durations that the tween methods use.
	    battleNumber = match;
	    
	    // All three slots get the Lost sprite names here; later matches then switch on the slots
	    // of the opponents already beaten.
	    opoBattle1.GetComponent<UISprite>().spriteName = enemyName1;
	    opoBattle2.GetComponent<UISprite>().spriteName = enemyName2;
	    opoBattle3.GetComponent<UISprite>().spriteName = enemyName3;
	    
	    // nextUp is the plain sprite name of this match's opponent, and BeginFlash puts it on
	    // opoBattle.
	    nextOpoSpriteName = nextUp;
	    
	    // Match 1 has no earlier opponent, so it sets no lastbattlepos, defeatedX or
	    // wasDefeatedLabel, and it labels only slot 1 and the champion slot.
	    if(battleNumber == 1 )
	    {
	        char1Label = GameObject.Find("Char1_Label");
	        nextCharLabel = char1Label;

	        nexbattleCircle = GameObject.Find("BattleCircle1");
	        opoBattle = opoBattle1;
	        nexbattlepos = battle1pos;
	        battleTime = battle1time;
	        
	        ChangeCharacterLabel(char1Label,1);
	        ChangeCharacterLabel(GameObject.Find("Champion_Label"),4);
	    }
	    else if(battleNumber == 2)
	    {
	        // Match 2 shows slot 1 as beaten. When the tree scrolls back to battle 1's height, X1
	        // and defeated1_Label mark that loss.
	        char1Label = GameObject.Find("Char1_Label");
	        char2Label = GameObject.Find("Char2_Label");
	        nextCharLabel = char2Label;
	        
	        nexbattleCircle = GameObject.Find("BattleCircle2");
	        
	        opoBattle1.SetActive(true);
	        
	        iTweenEvent.GetEvent(char1Label, "Entra").Play();
	        wasDefeatedLabel = GameObject.Find("defeated1_Label");
	        
	        lastbattlepos = battle1pos;
	        opoBattle = opoBattle2;
	        
	        nexbattlepos = battle2pos;
	        battleTime = battle2time;
	        
	        defeatedX = x1;
	        // Duration of the scroll back to lastbattlepos in MoverArbolMatchDefeated: 2, 4 and 5
	        // seconds for matches 2, 3 and 4.
	        defeatedTime = 2;
	        
	        ChangeCharacterLabel(char1Label,1);
	        ChangeCharacterLabel(char2Label,2);
	        
	        // Must run after wasDefeatedLabel is found above, because it changes that label's key.
	        FemaleCharacterDefeated(1);
	    }
	    else if(battleNumber == 3)
	    {
	        // Match 3 shows slots 1 and 2 with X1 already on; Defeated adds X2 for the match-2
	        // opponent.
	        char1Label = GameObject.Find("Char1_Label");
	        char2Label = GameObject.Find("Char2_Label");
	        char3Label = GameObject.Find("Char3_Label");
	        nextCharLabel = char3Label;

	        nexbattleCircle = GameObject.Find("BattleCircle3");
	        
	        opoBattle1.SetActive(true);
	        opoBattle2.SetActive(true);
	        x1.SetActive(true);
	        
	        iTweenEvent.GetEvent(char1Label, "Entra").Play();
	        iTweenEvent.GetEvent(char2Label, "Entra").Play();
	        
	        wasDefeatedLabel = GameObject.Find("defeated2_Label");
	        
	        lastbattlepos = battle2pos;
	        opoBattle = opoBattle3;
	        nexbattlepos = battle3pos;
	        battleTime = battle3time;
	        
	        defeatedX = x2;
	        defeatedTime = 4;
	        
	        ChangeCharacterLabel(char1Label,1);
	        ChangeCharacterLabel(char2Label,2);
	        ChangeCharacterLabel(char3Label,3);
	        
	        FemaleCharacterDefeated(2);
	    }
	    else if(battleNumber == 4)
	    {
	        // Match 4 shows slots 1 to 3 with X1 and X2 on, and Defeated adds X3. Its battle4time
	        // of 1 makes the final scroll short.
	        char1Label = GameObject.Find("Char1_Label");
	        char2Label = GameObject.Find("Char2_Label");
	        char3Label = GameObject.Find("Char3_Label");
	        char4Label = GameObject.Find("Char4_Label");
	        nextCharLabel = char4Label;
	        
	        // Match 4 shows the champion in opoBattle4, its own slot's sprite; the circle is still
	        // BattleCircle3.
	        nexbattleCircle = GameObject.Find("BattleCircle3");

	        opoBattle1.SetActive(true);
	        opoBattle2.SetActive(true);
	        opoBattle3.SetActive(true);
	        x1.SetActive(true);
	        x2.SetActive(true);
	        
	        iTweenEvent.GetEvent(char1Label, "Entra").Play();
	        iTweenEvent.GetEvent(char2Label, "Entra").Play();
            iTweenEvent.GetEvent(char3Label, "Entra").Play();
	        
	        wasDefeatedLabel = GameObject.Find("defeated3_Label");
	        
	        lastbattlepos = battle3pos;
	        opoBattle = opoBattle4;
	        nexbattlepos = battle4pos;
	        battleTime = battle4time;
	        
	        defeatedX = x3;
	        defeatedTime = 5;
	        
	        ChangeCharacterLabel(char1Label,1);
	        ChangeCharacterLabel(char2Label,2);
	        ChangeCharacterLabel(char3Label,3);
	        ChangeCharacterLabel(char4Label,4);
	        
	        FemaleCharacterDefeated(3);
	    }
	}
	
	/// <summary>
	/// Starts the scroll without a defeat step. The tree moves to nexbattlepos after 0.3 s, and a
	/// timer fires SelectChar instead of a tween callback. For match 1 that means a 4 s scroll,
	/// SelectChar at 3 s and the entry sound at 2 s.
	/// </summary>
	public void MoverArbol()
	{
	    Debug.Log("Executing MoverArbol");
	    
	    Hashtable ht1;
	    
	    ht1 = iTween.Hash("y", nexbattlepos, "islocal", true, "time", battleTime, "delay", 0.3f, "easetype", "easeOutQuart");
		iTween.MoveTo(tree, ht1);
		
		StartCoroutine(EntraCharEarly());
		StartCoroutine(EntraCharSound());
	}
	
	/// <summary>
	/// Scrolls back to the last battle's height; when the move ends iTween calls Defeated on this
	/// object, which then chains into MoverArbolMatchNext.
	/// </summary>
	public void MoverArbolMatchDefeated()
	{
	    Debug.Log("Executing MoverArbolMatchDefeated");
	    Hashtable ht = iTween.Hash("y", lastbattlepos,"islocal", true, "time", defeatedTime, "delay", 1.5f, "easetype", "easeOutExpo", "oncomplete", "Defeated", "oncompletetarget", this.gameObject);
		iTween.MoveTo(tree, ht);
	}
	
	/// <summary>
	/// Scrolls from the last battle to the next one after a 2 s delay, and calls SelectChar when
	/// the move ends.
	/// </summary>
	public void MoverArbolMatchNext()
	{
	    Debug.Log("Executing MoverArbolMatchNext");
	    Hashtable ht = iTween.Hash("y", nexbattlepos, "islocal", true, "time", battleTime, "delay", 2f, "easetype", "easeOutQuart", "oncomplete", "SelectChar", "oncompletetarget", this.gameObject);
		iTween.MoveTo(tree, ht);
		StartCoroutine(EntraCharSound());
	}


	/// <summary>
	/// Tween callback. Shows the defeat label and X for the previous opponent, starts the next
	/// scroll and spawns the defeat sound prefab.
	/// </summary>
	void Defeated()
	{
	    Debug.Log("Defeated");

	    iTweenEvent.GetEvent(wasDefeatedLabel, "Entra").Play();
	    iTweenEvent.GetEvent(wasDefeatedLabel, "PlaySwoosh").Play();

	    defeatedX.SetActive(true);
	    iTweenEvent.GetEvent(defeatedX, "Entra").Play();

	    MoverArbolMatchNext();
	    
	    GameObject audio1 = (GameObject)Instantiate(Resources.Load("Sound/Loading_Defeated", typeof(GameObject)));
	}

	
	/// <summary>
	/// Times the entry sound against the scroll. The test compares durations, not match numbers: a
	/// 4 s scroll plays the sound after 2 s, and any other duration waits battleTime + 1 (3 s gives
	/// 4 s, and match 4's 1 s gives 2 s).
	/// </summary>
	IEnumerator EntraCharSound()
	{
	    if(battleTime==battle1time)
	    {
	        yield return new WaitForSeconds(battleTime-2);
	        GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/Loading_EntraChar", typeof(GameObject)));
	    }else{
	        yield return new WaitForSeconds(battleTime + 1);
	        GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/Loading_EntraChar", typeof(GameObject)));
	    }
	}
	/// <summary>
	/// Fires SelectChar 1 s before the scroll ends, for example after 3 s for a 4 s scroll. Only
	/// MoverArbol starts it, because that tween has no oncomplete.
	/// </summary>
	IEnumerator EntraCharEarly() {
        yield return new WaitForSeconds(battleTime - 1);
        SelectChar();
    }
    
    /// <summary>
    /// Reveals the next opponent. It plays the next character label (ReadyChamp_Label at match 4),
    /// sends Link to the tree and runs BeginFlash 0.4 s later. It is reached either from
    /// EntraCharEarly or as MoverArbolMatchNext's tween callback.
    /// </summary>
    public void SelectChar()
    {
        if(battleNumber != 4){
            iTweenEvent.GetEvent(nextCharLabel, "Entra").Play();
        	iTweenEvent.GetEvent(nextCharLabel, "PlaySwoosh").Play();
    	}
    	else{
    	    iTweenEvent.GetEvent(GameObject.Find("ReadyChamp_Label").gameObject, "Entra").Play();
        	iTweenEvent.GetEvent(GameObject.Find("ReadyChamp_Label").gameObject, "PlaySwoosh").Play();
    	}
    	
        tree.SendMessage("Link");
        
        StartCoroutine("FlashTime");
    }
    
    IEnumerator FlashTime()
	{
	    yield return new WaitForSeconds(0.4f);
	    BeginFlash();
	}
    
    /// <summary>
    /// The sprite is set before the slot is switched on, so the slot appears with the new opponent;
    /// then Flash is sent to the flash object.
    /// </summary>
    public void BeginFlash()
    {
        opoBattle.GetComponent<UISprite>().spriteName = nextOpoSpriteName;
        opoBattle.SetActive(true);
        flash.SendMessage("Flash");
    }
    
    /// <summary>
    /// Each call runs the next of the three rotation steps; a value outside 1 to 3 does nothing.
    /// </summary>
    public void RotateMe()
    {
        if(rotationNumber == 1)
        {Rotate1();}
        else if(rotationNumber == 2)
        {Rotate2();}
        else if(rotationNumber == 3)
        {Rotate3();}
    }
    
    
    /// <summary>
    /// First step: tilts this object to z -43 over 0.3 s and calls Flash on the flash object when
    /// done. At match 4 it stays at z 0 and shows Champion_Label instead.
    /// </summary>
    void Rotate1()
    {
        if(battleNumber != 4)
        {
            Hashtable ht1 = iTween.Hash("time", 0.3f,"z",-43,"islocal",true, "oncomplete", "Flash", "oncompletetarget", flash);
            iTween.RotateTo(this.gameObject, ht1);
        }
        else//checking if champion or not
        {
            Hashtable ht1 = iTween.Hash("time", 0.3f,"z",0,"islocal",true, "oncomplete", "Flash", "oncompletetarget", flash);
            iTween.RotateTo(this.gameObject, ht1);
            
            iTweenEvent.GetEvent(GameObject.Find("Champion_Label").gameObject, "Entra").Play();
        	iTweenEvent.GetEvent(GameObject.Find("Champion_Label").gameObject, "PlaySwoosh").Play();
        }
        
        
        rotationNumber ++;
    }
    /// <summary>
    /// Second step: tilts to z 13 with the same Flash callback. At match 4 it again stays at z 0
    /// and shows nextCharLabel, which there is Char4_Label.
    /// </summary>
    void Rotate2()
    {
        if(battleNumber != 4)
        {
            Hashtable ht2 = iTween.Hash("time", 0.3f,"z",13,"islocal",true, "oncomplete", "Flash", "oncompletetarget", flash);
            iTween.RotateTo(this.gameObject, ht2);
        }
        else//checking if champion or not
        {
            Hashtable ht1 = iTween.Hash("time", 0.3f,"z",0,"islocal",true, "oncomplete", "Flash", "oncompletetarget", flash);
            iTween.RotateTo(this.gameObject, ht1);
            
            iTweenEvent.GetEvent(nextCharLabel, "Entra").Play();
        	iTweenEvent.GetEvent(nextCharLabel, "PlaySwoosh").Play();
        }
        
        rotationNumber ++;
    }
    /// <summary>
    /// Final step: returns to z 0, hides the opponent slot and its battle circle, and shows the
    /// spawned mugshot and the story object.
    /// </summary>
    void Rotate3()
    {
        // With no oncompletetarget, iTween calls RotationComplete on the tweened object, which is
        // this one.
        Hashtable ht3 = iTween.Hash("time", 0.3f,"z",0,"islocal",true, "oncomplete", "RotationComplete");
        iTween.RotateTo(this.gameObject, ht3);
        
        opoBattle.SetActive(false);
        nexbattleCircle.SetActive(false);
        // nextChar is the mugshot that CurrentMatchMugshot assigned in Awake, which replaces any
        // value set in the Inspector.
        nextChar.SetActive(true);
        senseiStory.SetActive(true);
        if(battleNumber != 4){
            iTweenEvent.GetEvent(readyLabel, "Entra").Play();
        	iTweenEvent.GetEvent(readyLabel, "PlaySwoosh").Play();
        }
        
        ShowTurboLabel(battleNumber);
    }
    void RotationComplete()
    {
        StartCoroutine("LoadTimer");
    }
    IEnumerator LoadTimer() 
	{
	    // Waits 4 s after the rotation ends, then loads the scene by name.
	    yield return new WaitForSeconds(4);
		Debug.Log("LoadMatch");
		Application.LoadLevel("Dojo-FinalBeta");
	}
	
	/// <summary>
	/// Reads the cup id and match number from EncryptedPlayerPrefs when SuspendMatch reports state
	/// 0, or from the suspended match when it reports 1. Any other state leaves currentCup null and
	/// match 0.
	/// </summary>
	private void LoadMatch()
	{
		if(SuspendMatch.IsSuspendState() == 0)
		{
			//Get the tournament information
			currentCup = EncryptedPlayerPrefs.GetString("currentcup");
			//Get the match to load
			string matchName = "currentmatch" + currentCup;
			match = EncryptedPlayerPrefs.GetInt(matchName);
		}
		else if(SuspendMatch.IsSuspendState() == 1)
		{
			currentCup = SuspendMatch.GetSuspendedCup();
			match = SuspendMatch.GetSuspendedMatch();
		}
	}
	
	/// <summary>
	/// Passes the cup and match to GameData. It then reads the opponent id stored under the cup +
	/// "match" + n key (for example mrteematch2), gets its stage and spawns its mugshot. Matches
	/// above 4 skip this lookup.
	/// </summary>
	private void LoadCurrentMatchDetails()
	{        
        currentMatchDetails = new Hashtable();
        
        GameData.SetCurrentCup(currentCup);
        GameData.SetCurrentMatch(match);
        
        currentMatchDetails = GameData.ReturnCupData();

		if(match <= 4)
	    {
	        character = EncryptedPlayerPrefs.GetString(currentCup + "match" + match);
	        print("LoadTournamentManager character: " + character);
	        stage = GameData.StageData(character);
	        CurrentMatchMugshot(SystemInfo.graphicsMemorySize);
	    }
	}
	
	private void SaveMatchDetails()
	{
		EncryptedPlayerPrefs.SetString("character", character);
		EncryptedPlayerPrefs.SetString("stage", stage);
	}
	
	/// <summary>
	/// Maps a character id to the prefab name loaded from Resources by both mugshot methods; for
	/// example, drq gives DrQ.
	/// </summary>
	private string ReturnResourceName(string name)
	{
		string resourceName = string.Empty;
		switch(name)
		{
			case mrtee:
    		    resourceName = "MrTee";
    		    break;
    		case feyfey:
    		    resourceName = "FeyFey";
    		    break;
    		case slay:
    		    resourceName = "Slay";
    		    break;
    		case drq:
    		    resourceName = "DrQ";
    		    break;
    		case hal:
    		    resourceName = "Hal";
    		    break;
    		case yoko:
    		    resourceName = "Yoko";
    		    break;
    		case yu:
    		    resourceName = "Yu";
    		    break;
    		case ken:
    		    resourceName = "Ken";
    		    break;
		}
		return resourceName;
	}
	
	/// <summary>
	/// Builds a beaten opponent's sprite name by adding Lost, so drq gives qLost and feyfey gives
	/// FeyFeyLost. Ids without a case, such as hal, get only the suffix.
	/// </summary>
	private string ReturnMugshotLostName(string name)
	{
		string spriteName = string.Empty;
		switch(name)
		{
			case mrtee:
    		    spriteName = mrtee;
    		    break;
    		case feyfey:
    		    spriteName = "FeyFey";
    		    break;
    		case slay:
    		    spriteName = slay;
    		    break;
    		case drq:
    		    spriteName = "q";
    		    break;
    		case yoko:
    		    spriteName = yoko;
    		    break;
    		case yu:
    		    spriteName = yu;
    		    break;
    		case ken:
    		    spriteName = ken;
    		    break;
		}
		spriteName = spriteName + "Lost";
		return spriteName;
	}
	
	/// <summary>
	/// Maps a character id to the unbeaten sprite name for the next opponent slot; for example, drq
	/// gives q and mrtee gives MrTee.
	/// </summary>
	private string ReturnNextBattleName(string name)
	{
		string resourceName = string.Empty;
		switch(name)
		{
			case mrtee:
    		    resourceName = "MrTee";
    		    break;
    		case feyfey:
    		    resourceName = "FeyFey";
    		    break;
    		case slay:
    		    resourceName = "Slay";
    		    break;
    		case drq:
    		    resourceName = "q";
    		    break;
    		case yoko:
    		    resourceName = "Yoko";
    		    break;
    		case yu:
    		    resourceName = "Yu";
    		    break;
    		case ken:
    		    resourceName = "Ken";
    		    break;
		}
		return resourceName;
	}
	
	/// <summary>
	/// Maps a character id to the name shown on bracket labels; for example, mrtee gives DON
	/// CALDERON, which ChangeCharacterLabel checks for.
	/// </summary>
	private string ReturnCharacterRealName(string name)
	{
	    string spriteName = string.Empty;
		switch(name)
		{
			case mrtee:
    		    spriteName = "DON CALDERON";
    		    break;
    		case feyfey:
    		    spriteName = "FEY FEY";
    		    break;
    		case slay:
    		    spriteName = "SLAY";
    		    break;
    		case drq:
    		    spriteName = "DR. Q";
    		    break;
    		case yoko:
    		    spriteName = "BOYITO";
    		    break;
    		case yu:
    		    spriteName = "YUNO";
    		    break;
    		case hal:
    		    spriteName = "H4L";
    		    break;
    		case ken:
    		    spriteName = "VLAD";
    		    break;
		}
		return spriteName;
	}

    /// <summary>
    /// Fills the three beaten sprite names from the cup's match1 to match3 keys, and the next
    /// sprite from character. The champion (match4 key) and its mugshot load only on match 1.
    /// </summary>
    private void LoadMugshots()
    {    
        enemyName1 = ReturnMugshotLostName(EncryptedPlayerPrefs.GetString(currentCup + "match1"));
        enemyName2 = ReturnMugshotLostName(EncryptedPlayerPrefs.GetString(currentCup +  "match2"));
        enemyName3 = ReturnMugshotLostName(EncryptedPlayerPrefs.GetString(currentCup +  "match3"));
        
        if (match == 1)
        {
            championName = EncryptedPlayerPrefs.GetString(currentCup + "match4");        
            ChampionMugshot(SystemInfo.graphicsMemorySize);
        }
        nextUp = ReturnNextBattleName(character);
    }
    
    /// <summary>
    /// Writes the display name of the stored opponent for that match into the label. In slots 1 to
    /// 3, a name containing calderon gets x and y scale 70, with z kept.
    /// </summary>
    private void ChangeCharacterLabel(GameObject characterLabel, int battle)
    {
        string characterInBattle = ReturnCharacterRealName(EncryptedPlayerPrefs.GetString(currentCup + "match" + battle));
        characterLabel.GetComponent<UILabel>().text = characterInBattle;
        if(battle < 4 && characterInBattle.ToLower().Contains("calderon")) {
            characterLabel.transform.localScale = new Vector3(70,70,characterLabel.transform.localScale.z);
        }
    }
    
    private void ChangeCupLabel()
    {
        // Match 1 shows the cup intro texts in two labels; later matches show only the cup name
        // key.
        if (match == 1)
        {
            StartTournamentLabels();
        }
        else
        {
            ContinueTournamentLabels();
        }
    }
    
    /// <summary>
    /// Picks both intro keys from the cup id. Each label's key is set first, and then Localize
    /// refreshes its text.
    /// </summary>
    private void StartTournamentLabels()
    {
        string localizeKey1 = string.Empty;
        string localizeKey2 = string.Empty;
        switch (currentCup)
        {
    		case "mrtee":
    		    localizeKey1="TourIntroCupVin";
                localizeKey2="TourIntroVin";
    		    break;
    		case "pandarean":
    		    localizeKey1="TourIntroCupPan";
                localizeKey2="TourIntroPan";
    		    break;
    		case "q":
    		    localizeKey1="TourIntroCupQ";
                localizeKey2="TourIntroQ";
    		    break;
    		case "singularity":
    		    localizeKey1="TourIntroCupSin";
                localizeKey2="TourIntroSin";
    		    break;
    		case "twilight":
    		    localizeKey1="TourIntroCupTwi";
                localizeKey2="TourIntroTwi";
    		    break;
        }
        
        GameObject.Find("Cup_Label").GetComponent<UILocalize>().key = localizeKey1;
        GameObject.Find("Cup_Label").GetComponent<UILocalize>().Localize();
        
        GameObject.Find("CupName_Label").GetComponent<UILocalize>().key = localizeKey2;
        GameObject.Find("CupName_Label").GetComponent<UILocalize>().Localize();
    }
    
    /// <summary>
    /// Works like the intro labels, but sets a single key on Cup_Label.
    /// </summary>
    private void ContinueTournamentLabels()
    {
        string localizeKey = string.Empty;
        switch (currentCup)
        {
    		case "mrtee":
    		    localizeKey="TourVintage";
    		    break;
    		case "pandarean":
    		    localizeKey="TourPandarean";
    		    break;
    		case "q":
    		    localizeKey="TourQLabs";
    		    break;
    		case "singularity":
    		    localizeKey="TourSingularity";
    		    break;
    		case "twilight":
    		    localizeKey="TourTwilight";
    		    break;
        }
        GameObject.Find("Cup_Label").GetComponent<UILocalize>().key = localizeKey;
        GameObject.Find("Cup_Label").GetComponent<UILocalize>().Localize();
    }
    
    /// <summary>
    /// Switches the defeated label to its female wording when the opponent of the given earlier
    /// match is yu; otherwise the label keeps its key.
    /// </summary>
    private void FemaleCharacterDefeated(int battle)
    {
        UILocalize uiLocalizeLabel;
        string characterInBattle = EncryptedPlayerPrefs.GetString(currentCup +  "match" + battle);
        if(characterInBattle == yu)
        {
            uiLocalizeLabel = wasDefeatedLabel.GetComponent<UILocalize>();
            uiLocalizeLabel.key = "TourWasDefeatedFemale";
            uiLocalizeLabel.Localize();
        }
    }
    
    /// <summary>
    /// Shows the turbo label only when the Turbo pref is above 0, with 0 as the default. At match 4
    /// it first sets the world y to 0 and plays EntraChampion instead of Entra.
    /// </summary>
    private void ShowTurboLabel(int battle)
    {
        GameObject TurboLabel = GameObject.Find("Turbo_Label");
        
        if(EncryptedPlayerPrefs.GetInt("Turbo",0) > 0)
        {
            if(battle != 4)
            {
                iTweenEvent.GetEvent(TurboLabel, "Entra").Play();
                iTweenEvent.GetEvent(TurboLabel, "PlaySwoosh").Play();
            }
            else
            {
                TurboLabel.transform.position = new Vector3 (TurboLabel.transform.position.x, 0, TurboLabel.transform.position.z);
                iTweenEvent.GetEvent(TurboLabel, "EntraChampion").Play();
                iTweenEvent.GetEvent(TurboLabel, "PlaySwoosh").Play();
            }
        }
    }
    
    /// <summary>
    /// Spawns the opponent's mugshot from LoaderChars under Panel at a fixed local position and
    /// stores it in nextChar for Rotate3.
    /// </summary>
    private void CurrentMatchMugshot(int graphicsMemorySize)
    {
        string directory = string.Empty;

        
		directory = "LoaderChars/";
        
        battleMugshot = (GameObject)Instantiate(Resources.Load(directory + ReturnResourceName(character), typeof(GameObject)));
        
        battleMugshot.transform.parent = GameObject.Find("Panel").transform;
        // Scale is reset after parenting so the mugshot has unit size relative to Panel.
        battleMugshot.transform.localScale = Vector3.one;
        battleMugshot.transform.localPosition = new Vector3(1175.197f, 0f, 133.9814f);
        
        nextChar = battleMugshot;
    }
    
    /// <summary>
    /// Spawns the champion mugshot under the Champion object at its origin. It uses the Cups folder
    /// when graphics memory is above 256 MB and the low folder otherwise, so 512 gives
    /// LoaderChars/Cups/.
    /// </summary>
    private void ChampionMugshot(int graphicsMemorySize)
    {
        string directory = string.Empty;

        
        if(graphicsMemorySize > 256)
        {directory = "LoaderChars/Cups/";}
        else if (graphicsMemorySize <= 256)
        {directory = "LoaderCharsLow/Cups/";}
        
        championMugshot = (GameObject)Instantiate(Resources.Load(directory + ReturnResourceName(championName), typeof(GameObject)));
        
        championMugshot.transform.parent = GameObject.Find("Champion").transform;
        championMugshot.transform.localScale = Vector3.one;
        championMugshot.transform.localPosition = Vector3.zero;
    }
}
