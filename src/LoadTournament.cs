/*
 * Sets up a tournament loading scene in Unity. It reads which cup and match are in progress, picks
 * the opponent and stage for that match, hides scene objects that belong to other cups and
 * characters, fills in name labels, and stores the chosen character and stage for the next scene.
 * Awake reads the cup and match, either from saved prefs or from the suspended-match record. Start
 * then resolves the opponent, dispatches on the loaded scene name, saves the result and updates
 * the turbo achievement flag. Most hiding works by tag, keeping only objects whose lowercased name
 * contains or equals a character id.
 */
using UnityEngine;
using System.Collections;

public class LoadTournament : MonoBehaviour
{
    /*****************
     * CONST STRINGS *
     *****************/
    #region Const strings 

    private const string characterKey = "character";
    /// <summary>
    /// Together with characterKey, these are the pref keys SaveMatchDetails writes; characterKey
    /// also indexes the cup data Hashtable in LoadOlderMatchDetails.
    /// </summary>
    private const string stageKey = "stage";
    /// <summary>
    /// Object tags searched with FindGameObjectsWithTag or FindGameObjectWithTag to hide or relabel
    /// parts of the scene.
    /// </summary>
    const string tagNextUp = "nextup";
    const string tagCup = "cup";
    const string tagFirst = "first";
    const string tagSecond = "second";
    const string tagThird = "third";
    const string tagDefeat = "defeat";
    const string tagMugshot = "mugshot";
    const string tagLabel = "mugshotLabel";
    const string tagOldMugshot = "mugshotOld";
    const string tagOldLabel = "mugshotOldLabel";
    const string tagLocalize = "defeatedCharacter";

    /// <summary>
    /// Character ids named by cup; their values are the strings DeactivateCups looks for in cup
    /// object names.
    /// </summary>
    const string pandarean = "feyfey";
    const string singularity = "hal";
    const string vintage = "mrtee";
    const string qlabs = "q";
    const string twilight = "slay";

    /// <summary>
    /// Character ids compared with the opponent id and with lowercased object names;
    /// ChangeCharacterLabel maps each one to its display name.
    /// </summary>
    const string mrtee = "mrtee"; //Don calderon mugshot name
    const string slay = "slay";
    const string yu = "yu";
    const string yoko = "yoko";
    const string hal = "hal";
    const string feyfey = "feyfey";
    const string drq = "drq";
    const string ken = "ken";

    /// <summary>
    /// Scene names ChooseLoader switches on, each selecting one Setup method.
    /// </summary>
    const string tournamentMatch01 = "LoadingTournamentStartNew";
    const string tournamentMatch02 = "LoadingTournamentBattle2";
    const string tournamentMatch03 = "LoadingTournamentBattle3";
    const string tournamentMatchBoss = "LoadingTournamentBattleBoss";
    const string tournamentDefeat = "Tournament_Defeat";

    /// <summary>
    /// Localization keys for the next-up label: continueKey while match is below 4, continueBossKey
    /// from 4 up.
    /// </summary>
    const string continueKey = "TourNextUpCon";
    const string continueBossKey = "TourNextUpBoss";

    #endregion 
    /*******************
     * NON STRING VARS *
     *******************/
    #region non string variables
    RandomCharacter randomCharacter;
    #endregion 
    /********************
     * STRING VARIABLES *
     ********************/
    #region string variables
    string currentCup;
    /// <summary>
    /// Match number within currentCup. LoadCurrentMatchDetails only picks an opponent when it is 4
    /// or less, and ChangeNextUpLabel treats 4 and above as the boss match.
    /// </summary>
    int match;
    /// <summary>
    /// Opponent id for the current match and the key for most name filters; it stays null when
    /// match is above 4.
    /// </summary>
    string character;
    /// <summary>
    /// Shared by both LoadOlderMatchDetails overloads, which overwrite it with the earlier opponent
    /// they resolve.
    /// </summary>
    string oldCharacter;
    string stage;
    #endregion 
    /****************
     * HASH OBJECTS *
     ****************/
    #region hash objects
    Hashtable currentMatchDetails;
    Hashtable firstMatchDetails;
    Hashtable secondMatchDetails;
    Hashtable thirdMatchDetails;
    #endregion

    /// <summary>
    /// Looked up only in CheckAchievementCompletion; ReportAchievementAndroid skips reporting while
    /// it is unset.
    /// </summary>
    GooglePlayAchievments gpAchievements;

    /// <summary>
    /// Runs before Start, so currentCup and match are already set when Start resolves the opponent.
    /// </summary>
    private void Awake()
    {
        InitialValues();
        LoadMatch();
    }

    private void Start()
    {
        // Must come before ChooseLoader, because the Setup methods compare object names against
        // character.
        LoadCurrentMatchDetails();
        ChooseLoader();

        // Runs after the scene has been set up; character and stage are still null here when match
        // is above 4.
        SaveMatchDetails();

        #region Turbo achievement setter

        //if not suspended
        if (EncryptedPlayerPrefs.GetInt("suspendedstate", 0) == 0)
        {
            //if mode = Turbo
            if (EncryptedPlayerPrefs.GetInt("Turbo", 0) > 0)
            {
                EncryptedPlayerPrefs.SetInt("TurboCupAchiv", 1);
            }
            else//not turbo
            {
                EncryptedPlayerPrefs.SetInt("TurboCupAchiv", -1);
            }
        }
        //if suspended and not turbo
        else if (EncryptedPlayerPrefs.GetInt("Turbo", 0) == 0)
        {
            // A suspended turbo run leaves TurboCupAchiv unchanged. Example: a cup started in
            // turbo stores 1; if it is resumed in turbo the value is still 1, but if it is resumed
            // without turbo it becomes -1.
            EncryptedPlayerPrefs.SetInt("TurboCupAchiv", -1);
        }

        // Achievements are checked only on the Tournament_Defeat scene, and only while the turbo
        // flag is positive.
        if (Application.loadedLevelName == tournamentDefeat && EncryptedPlayerPrefs.GetInt("TurboCupAchiv", 0) > 0)
        {
            CheckAchievementCompletion();
        }

        #endregion
    }

    void InitialValues()
    {
        randomCharacter = GetComponent<RandomCharacter>();
    }

    void LoadMatch()
    {


        // A suspend state other than 0 or 1 leaves currentCup null and match 0.
        if(SuspendMatch.IsSuspendState() == 0)
        {
            currentCup = EncryptedPlayerPrefs.GetString("currentcup");
            // The match counter is kept per cup; for example, cup "q" reads "currentmatchq".
            string key = "currentmatch" + currentCup;
            match = EncryptedPlayerPrefs.GetInt(key);
        }
        else if(SuspendMatch.IsSuspendState() == 1)
        {
            currentCup = SuspendMatch.GetSuspendedCup();
            match = SuspendMatch.GetSuspendedMatch();
        }

    }

    void LoadCurrentMatchDetails()
    {
        // This empty Hashtable is replaced by the cup data GameData returns for the cup and match
        // set just before.
        currentMatchDetails = new Hashtable();
        GameData.SetCurrentCup(currentCup);
        GameData.SetCurrentMatch(match);
        currentMatchDetails = GameData.ReturnCupData();

        debugmostrar.mostrar("Current match: " + match);

        if (match <= 4)
        {
            character = randomCharacter.LoadGeneratedProgressionCharacter(currentCup, match);
            debugmostrar.mostrar("Personaje cargado por progresion: " + character);
            // The stage is derived from the opponent, not from the cup.
            stage = GameData.StageData(character);
            debugmostrar.mostrar("Stage del personaje cargado por progresion: " + stage);
        }

    }

    /// <summary>
    /// Re-applies this scene's cup and match to GameData, undoing the earlier match that
    /// LoadOlderMatchDetails leaves set there.
    /// </summary>
    void RestoreCurrentMatchDetails()
    {
        GameData.SetCurrentCup(currentCup);
        GameData.SetCurrentMatch(match);
    }

    /// <summary>
    /// Reads an earlier match's opponent from stored cup data. The matchDetails argument is only
    /// reassigned locally, so the caller's Hashtable is untouched, and GameData stays set to the
    /// earlier match afterwards. The cup data must hold a character entry, or ToString on the
    /// missing value throws.
    /// </summary>
    string LoadOlderMatchDetails(int match, Hashtable matchDetails)
    {
        matchDetails = new Hashtable();
        GameData.SetCurrentCup(currentCup);
        GameData.SetCurrentMatch(match);
        matchDetails = GameData.ReturnCupData();

        oldCharacter = matchDetails[characterKey].ToString();

        return(oldCharacter);
        
    }

    /// <summary>
    /// Regenerates an earlier opponent with the progression generator instead of reading stored cup
    /// data.
    /// </summary>
    string LoadOlderMatchDetails(int match)
    {
        oldCharacter = randomCharacter.LoadGeneratedProgressionCharacter(currentCup, match);
        return oldCharacter;
    }

    /// <summary>
    /// Hides each cup-tagged object whose lowercased name lacks the current cup's character id.
    /// Example: cup "pandarean" gives "feyfey", so "Cup_FeyFey" stays and "Cup_Hal" is hidden. An
    /// unlisted cup leaves the id empty, and because every string contains the empty string,
    /// nothing is hidden.
    /// </summary>
    void DeactivateCups()
    {
        GameObject[] cups;
        string currentCupName = "";

        switch (currentCup)
        {
            case "mrtee":
                currentCupName = mrtee;
                break;
            case "pandarean":
                currentCupName = feyfey;
                break;
            case "q":
                currentCupName = qlabs;
                break;
            case "singularity":
                currentCupName = hal;
                break;
            case "twilight":
                currentCupName = slay;
                break;
        }

        cups = GameObject.FindGameObjectsWithTag(tagCup);
        for (int i = 0; i < cups.Length; i++)
        {
            string tempName = cups[i].name;
            tempName = tempName.ToLower();
            if (!tempName.Contains(currentCupName))
            {
                cups[i].SetActiveRecursively(false);
            }
        }
    }

    /// <summary>
    /// Applies the same name filter to next-up objects, keyed by the current opponent.
    /// </summary>
    void DeactivateNextUp()
    {
        GameObject[] nexts;

        nexts = GameObject.FindGameObjectsWithTag(tagNextUp);
        for (int i = 0; i < nexts.Length; i++)
        {
            string tempName = nexts[i].name;
            tempName = tempName.ToLower();
            if (!tempName.Contains(character))
            {
                nexts[i].SetActiveRecursively(false);
            }

        }
    }

    /***********
     * LOADERS *
     ***********/

   void ChooseLoader()
   {
       // Scenes not listed get no setup, but Start still saves the details and updates the turbo
       // flag.
       switch (Application.loadedLevelName)
       {
           case tournamentMatch01:
               SetupTournamentStart();
               break;
           case tournamentMatch02:
               SetupTournamentMatch02();
               break;
           case tournamentMatch03:
               SetupTournamentMatch03();
               break;
           case tournamentMatchBoss:
               SetupTournamentMatchBoss();
               break;
           case tournamentDefeat:
               SetupTournamentDefeat();
               break;
       }
   }

   void SetupTournamentStart()
   {
       DeactivateCups();
   }

   void SetupTournamentMatch02()
   {
       DeactivateCups();

       // Match 2 shows the match-1 opponent as the old mugshot and the current opponent as the new
       // one; match 3 and the boss scene each shift this by one.
       DeactivateOldMughshots(1);
       DeactivateMugshots();
       ChangeNextUpLabel();
   }

   void SetupTournamentMatch03()
   {
       DeactivateCups();

       DeactivateOldMughshots(2);
       DeactivateMugshots();
       ChangeNextUpLabel();
   }

   void SetupTournamentMatchBoss()
   {
       DeactivateCups();

       // The boss scene filters only the previous opponent's mugshot; current-mugshot objects are
       // left as they are.
       DeactivateOldMughshots(3);
       ChangeNextUpLabel();
   }

   void SetupTournamentDefeat()
   {
       DeactivateCharacters();
       #region delete suspended state if tournament is over
       SuspendMatch.SaveSuspendState(0);
       #endregion
   }

   /// <summary>
   /// Keeps only objects with matchTag whose lowercased name contains the opponent stored for the
   /// given match; this also leaves GameData set to that match.
   /// </summary>
   void DeactivateOlderMatches(int match, Hashtable matchDetails, string matchTag)
   {
       GameObject[] characters;
       string tempName;
       string tempCharacter = LoadOlderMatchDetails(match, matchDetails);

       characters = GameObject.FindGameObjectsWithTag(matchTag);
       for (int i = 0; i < characters.Length; i++)
       {
           tempName = characters[i].name;
           tempName = tempName.ToLower();
           if (!tempName.Contains(tempCharacter))
           {
               characters[i].SetActiveRecursively(false);
           }
       }
   }

   /// <summary>
   /// Uses the same filter as DeactivateNextUp, over defeat-tagged objects and the current
   /// opponent.
   /// </summary>
   void DeactivateCharacters()
   {
       GameObject[] characters;

       string tempCharacter = character;

       characters = GameObject.FindGameObjectsWithTag(tagDefeat);
       for (int i = 0; i < characters.Length; i++)
       {
           string tempName = characters[i].name;
           tempName = tempName.ToLower();
           if (!tempName.Contains(tempCharacter))
           {
               characters[i].SetActiveRecursively(false);
           }
       }
   }

   void SaveMatchDetails()
   {
       EncryptedPlayerPrefs.SetString(characterKey, character);
       EncryptedPlayerPrefs.SetString(stageKey, stage);
   }

   void DeactivateMugshots()
   {
       GameObject[] mugshots;

       mugshots = GameObject.FindGameObjectsWithTag(tagMugshot);
       for (int i = 0; i < mugshots.Length; i++)
       {
           string tempName = mugshots[i].name;
           tempName = tempName.ToLower();
           // Uses exact equality rather than Contains, so a mugshot must be named exactly after
           // the id in any letter case: "FeyFey" matches "feyfey", but "FeyFey_Big" is hidden.
           if (!tempName.Equals(character))
           {
               mugshots[i].SetActive(false);
           }
       }
       ChangeCharacterLabel(tagLabel, character);
   }

   void DeactivateOldMughshots(int match)
   {
       GameObject[] mugshots;

       mugshots = GameObject.FindGameObjectsWithTag(tagOldMugshot);

       // The old mugshot's id comes from the progression generator, not from stored cup data.
       string tempCharacter = randomCharacter.LoadGeneratedProgressionCharacter(currentCup, match);

       for (int i = 0; i < mugshots.Length; i++)
       {
           string tempName = mugshots[i].name;
           tempName = tempName.ToLower();
           if (!tempName.Equals(tempCharacter))
           {
               mugshots[i].SetActive(false);
           }
       }
       ChangeCharacterLabel(tagOldLabel, tempCharacter);
   }

   /// <summary>
   /// Writes the display name for a character id into the UILabel on the first object with the
   /// given tag; an id not in the switch writes empty text. If no object has the tag,
   /// FindGameObjectWithTag returns null and the GetComponent call throws.
   /// </summary>
   void ChangeCharacterLabel(string tag, string name)
   {
       GameObject label;
       UILabel characterName;
       string tempCharacter = string.Empty;

       switch (name)
       {
           case mrtee:
               tempCharacter = "DON CALDERON";
               break;
           case feyfey:
               tempCharacter = "FEY FEY";
               break;
           case slay:
               tempCharacter = "SLAY";
               break;
           case drq:
               tempCharacter = "DR. Q";
               break;
           case hal:
               tempCharacter = "H4L";
               break;
           case yoko:
               tempCharacter = "BOYITO";
               break;
           case yu:
               tempCharacter = "YUNO";
               break;
           case ken:
               tempCharacter = "VLAD";
               break;
       }

       label = GameObject.FindGameObjectWithTag(tag);
       characterName = (UILabel)label.GetComponent("UILabel");
       characterName.text = tempCharacter;
       // Only the old-mugshot label, which shows the previous opponent, can switch the defeated
       // text to its female form.
       if (tag == tagOldLabel)
       {
           FemaleCharacterDefeated(name);
       }

       if(name == mrtee)
       {
           // Only for mrtee, the label is rescaled to 18 by 22 while its z scale is kept.
           label.transform.localScale = new Vector3(18,22,label.transform.localScale.z);
       }

   }

   void ChangeNextUpLabel()
   {
       GameObject label;
       UILocalize next;

       // The label changes only when the suspendedload pref is 0; otherwise the scene keeps its
       // default next-up text.
       int suspendedLoad = EncryptedPlayerPrefs.GetInt("suspendedload");
       if(suspendedLoad == 0)
       {
       label = GameObject.FindGameObjectWithTag(tagNextUp);
       next = (UILocalize)label.GetComponent("UILocalize");

       if (match < 4)
       {
           next.key = continueKey;
       }
       else
       {
           next.key = continueBossKey;
       }

       next.Localize();
       }
   }

   /// <summary>
   /// For the yu id, switches the defeatedCharacter-tagged text to the TourWasDefeatedFemale key;
   /// other ids leave it as it is.
   /// </summary>
   void FemaleCharacterDefeated(string character)
   {
       if(character == yu)
       {
           UILocalize label;

           GameObject tempLabel = GameObject.FindGameObjectWithTag(tagLocalize);
           label = tempLabel.GetComponent<UILocalize>();
           label.key = "TourWasDefeatedFemale";
           label.Localize();
       }
   }

    void ReportAchievementAndroid(string achievementName)
    {
        // Unity's bool conversion makes this false for both null and destroyed components.
        if (gpAchievements)
        {
            gpAchievements.ReportAchievement(achievementName);
        }
    }

    void CheckAchievementCompletion()
    {
        // If no object is named GooglePlay, Find returns null and GetComponent throws. A missing
        // component only leaves gpAchievements null, which ReportAchievementAndroid tolerates.
        gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
        // Each cup stores its achievement flag in prefs before reporting, so the flag is kept even
        // when reporting is skipped; an unlisted cup does nothing.
        switch(currentCup)
        {
            case "mrtee":
                EncryptedPlayerPrefs.SetInt("thegymleader", 1);
                ReportAchievementAndroid("thegymleader");
                break;
            case "pandarean":
                EncryptedPlayerPrefs.SetInt("innerpowmaster", 1);
                ReportAchievementAndroid("innerpowmaster");
                break;
            case "twilight":
                EncryptedPlayerPrefs.SetInt("thekingofthecastle", 1);
                ReportAchievementAndroid("thekingofthecastle");
                break;
            case "q":
                EncryptedPlayerPrefs.SetInt("foundthegodparticle", 1);
                ReportAchievementAndroid("foundthegodparticle");
                break;
            case "singularity":
                EncryptedPlayerPrefs.SetInt("theworldsavior", 1);
                ReportAchievementAndroid("theworldsavior");
                break;
        }
    }
}
