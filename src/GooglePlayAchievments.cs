/*
 * Maps game-side achievement names to Google Play Games achievement ids and reports each one
 * either as a full unlock or as a one-step increment, depending on which switch case the name
 * matches. When the player is not signed in, or the platform callback reports failure, a per-id
 * flag is written to EncryptedPlayerPrefs under the id plus "completedUnlock" or
 * "completedIncremental" so that a later pass can retry it. LoadAchievements fills a cached array
 * of the player's achievements. Both the completion check and the offline retry pass read that
 * array and do nothing useful until a non-empty load has arrived. Because the load callback is
 * asynchronous, those two methods see only what has been delivered by the time they run.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

// This class is for connecting to Google Games API's achievment system
// USE IT WITH CAUTION BECAUSE IT IS THE IMPLEMENTATION FOR 99% of ACHIEVMENTS ON THE ANDROIDS VERSION!!!!!!
// For connecting it with the project use SendMessage to call these functions
public class GooglePlayAchievments : MonoBehaviour {

    // These constants are achievment_ids in the google play developer console
    // We use these ids to save incrementAchievments and check Unlocked Achievments
    private const string LEARNED_SECRETS = "CgkI6-bC5fYLEAIQAg";
    /// <summary>
    /// Each id constant is referenced from both switch statements below, so a new achievement needs
    /// a constant plus a matching case in SelecReportType and in ReturnAchievementId; otherwise its
    /// name resolves to an empty id in whichever switch lacks it.
    /// </summary>
    private const string GOT_GRIP = "CgkI6-bC5fYLEAIQAw";
    private const string ENERGY_MASTER = "CgkI6-bC5fYLEAIQFA";
    private const string TABLE_SMASHER = "CgkI6-bC5fYLEAIQBA";
    private const string FLAWLESS = "CgkI6-bC5fYLEAIQBQ";
    private const string UNSTOPPABLE = "CgkI6-bC5fYLEAIQBg";
    private const string EAGLE_EYED = "CgkI6-bC5fYLEAIQBw";
    private const string SPEED_GOD = "CgkI6-bC5fYLEAIQCA";
    private const string BEST_CLASS = "CgkI6-bC5fYLEAIQCQ";
    private const string SPIN_MAGIC = "CgkI6-bC5fYLEAIQCg";
    private const string COLLECTOR = "CgkI6-bC5fYLEAIQCw";
    private const string WORLD_TRAVELER = "CgkI6-bC5fYLEAIQDA";
    private const string WALL = "CgkI6-bC5fYLEAIQDQ";
    private const string SENSEI_MISS = "CgkI6-bC5fYLEAIQDg";
    private const string ENDURANCE_STUD = "CgkI6-bC5fYLEAIQDw";
    private const string ENDURANCE_GRAD = "CgkI6-bC5fYLEAIQEA";
    private const string ENDURANCE_CHAMP = "CgkI6-bC5fYLEAIQEQ";
    private const string ENDURANCE_MASTER = "CgkI6-bC5fYLEAIQEg";
    private const string THE_ONE = "CgkI6-bC5fYLEAIQEw";
    private const string BOMBARDIER = "CgkI6-bC5fYLEAIQFQ";
    private const string NO_BOUNDS = "CgkI6-bC5fYLEAIQFg";
    private const string GHOST_NINJA = "CgkI6-bC5fYLEAIQFw";
    private const string GADGETEER = "CgkI6-bC5fYLEAIQGA";
    private const string ATOMIC_HULK = "CgkI6-bC5fYLEAIQGQ";
    private const string POWFU_FLASH = "CgkI6-bC5fYLEAIQGg";
    private const string PING_POW = "CgkI6-bC5fYLEAIQGw";
    private const string TARGET_HUNGRY = "CgkI6-bC5fYLEAIQHA";
    private const string FLEA_TRAINER = "CgkI6-bC5fYLEAIQHg";
    private const string SENSEI_FAVORITE = "CgkI6-bC5fYLEAIQHw";
    private const string GIANT = "CgkI6-bC5fYLEAIQHQ";
    private const string GYM_LEADER = "CgkI6-bC5fYLEAIQIA";
    private const string POW_MASTER = "CgkI6-bC5fYLEAIQIQ";
    private const string KING_CASTLE = "CgkI6-bC5fYLEAIQIg";
    private const string GOD_PARTICLE = "CgkI6-bC5fYLEAIQIw";
    private const string WORLD_SAVIOR = "CgkI6-bC5fYLEAIQJA";

    // This array holds the downloaded Achievments
    private IAchievement[] androidAchievements;

    // This bool value checks downloaded Achievments are sucessful in NON-EMPTY
    private bool achievementsNotEmpty;

    private static Dictionary<string, int> pp;
    private static Dictionary<string, int> pq;


    // Use this function for reporting an achievment to the Google Play Games API
    // The argument is the achievment name, such as "ghostninja"
    public void ReportAchievement(string achievementName){
        // The switch in SelecReportType compares strings exactly and is case-sensitive, so
        // "ghostninja" matches but "GhostNinja" does not.
        SelecReportType(achievementName);

    }

    // If the achievement is a incremental type achievment the function will call ReportAchievementIncrement() function
    // else will call ReportAchievementUnlock() function
    private void SelecReportType(string achievementName){
        // These defaults are what an unmatched name leaves behind: achievementId stays
        // string.Empty and isIncremental stays false, so the call goes down the unlock path with
        // that empty id.
        string achievementId = string.Empty;
        bool isIncremental = false;
        // Some case labels are mixed-case, such as "learnedSecrets", "thewallAchievement" and
        // "energyMaster", and callers must send them with exactly that casing.
        switch (achievementName)
        {
            case "learnedSecrets":
                achievementId = LEARNED_SECRETS;
                isIncremental = false;
                break;
            case "spinmagic":
                achievementId = SPIN_MAGIC;
                isIncremental = false;
                break;
            case "worldtraveler":
                achievementId = WORLD_TRAVELER;
                isIncremental = false;
                break;
            case "paddlecollector":
                achievementId = COLLECTOR;
                isIncremental = false;
                break;
            case "gotgrip":
                achievementId = GOT_GRIP;
                isIncremental = false;
                break;
            case "flawlessvictory":
                achievementId = FLAWLESS;
                isIncremental = false;
                break;
            case "senseimissed":
                achievementId = SENSEI_MISS;
                isIncremental = false;
                break;
            case "endurancestudent":
                achievementId = ENDURANCE_STUD;
                isIncremental = false;
                break;
            case "endurancegraduate":
                achievementId = ENDURANCE_GRAD;
                isIncremental = false;
                break;
            case "endurancechampion":
                achievementId = ENDURANCE_CHAMP;
                isIncremental = false;
                break;
            case "endurancemaster":
                achievementId = ENDURANCE_MASTER;
                isIncremental = false;
                break;
            case "senseisfavorite":
                achievementId = SENSEI_FAVORITE;
                isIncremental = false;
                break;
            case "thegymleader":
                achievementId = GYM_LEADER;
                isIncremental = false;
                break;
            case "innerpowmaster":
                achievementId = POW_MASTER;
                isIncremental = false;
                break;
            case "thekingofthecastle":
                achievementId = KING_CASTLE;
                isIncremental = false;
                break;
            case "foundthegodparticle":
                achievementId = GOD_PARTICLE;
                isIncremental = false;
                break;
            case "theworldsavior":
                achievementId = WORLD_SAVIOR;
                isIncremental = false;
                break;
            // From this case on, names are marked incremental, so each report adds one step
            // through IncrementAchievement instead of unlocking outright.
            case "unstoppable":
                achievementId = UNSTOPPABLE;
                isIncremental = true;
                break;
            case "speedgod":
                achievementId = SPEED_GOD;
                isIncremental = true;
                break;
            case "beststudent":
                achievementId = BEST_CLASS;
                isIncremental = true;
                break;
            case "tablesmasher":
                achievementId = TABLE_SMASHER;
                isIncremental = true;
                break;
            case "thewallAchievement":
                achievementId = WALL;
                isIncremental = true;
                break;
            case "thechosenone":
                achievementId = THE_ONE;
                isIncremental = true;
                break;
            case "eagleeyed":
                achievementId = EAGLE_EYED;
                isIncremental = true;
                break;
            case "gadgeteer":
                achievementId = GADGETEER;
                isIncremental = true;
                break;
            case "bombardier":
                achievementId = BOMBARDIER;
                isIncremental = true;
                break;
            case "energyMaster":
                achievementId = ENERGY_MASTER;
                isIncremental = true;
                break;
            case "outofbounds":
                achievementId = NO_BOUNDS;
                isIncremental = true;
                break;
            case "ghostninja":
                achievementId = GHOST_NINJA;
                isIncremental = true;
                break;
            case "thehulk":
                achievementId = ATOMIC_HULK;
                isIncremental = true;
                break;
            case "theflash":
                achievementId = POWFU_FLASH;
                isIncremental = true;
                break;
            case "giant":
                achievementId = GIANT;
                isIncremental = true;
                break;
            case "fleatrainer":
                achievementId = FLEA_TRAINER;
                isIncremental = true;
                break;
            case "superspinner":
                achievementId = PING_POW;
                isIncremental = true;
                break;
            // "powerfrenzy" maps to TARGET_HUNGRY and sets isIncremental to false, so it takes the
            // unlock path, unlike the incremental cases just above it.
            case "powerfrenzy":
                achievementId = TARGET_HUNGRY;
                isIncremental = false;
                break;
        }
        // The flag set by the matched case is the only thing that picks the route: incremental ids
        // get one step per call, and all other ids are reported at 100 percent.
        if (isIncremental)
        {
            ReportAchievementIncrement(achievementId);
        }
        else
        {
            ReportAchievementUnlock(achievementId);
        }

    }

    /// <summary>
    /// Holds the same name-to-id mapping as SelecReportType but without the incremental flag.
    /// CheckAchievementCompletionProgress uses it to find the id to look up in the cached array. An
    /// unmatched name returns string.Empty.
    /// </summary>
    private string ReturnAchievementId(string achievementName){
        string achievementId=string.Empty;
        switch (achievementName)
        {
            case "learnedSecrets":
                achievementId = LEARNED_SECRETS;
                break;
            case "spinmagic":
                achievementId = SPIN_MAGIC;
                break;
            case "worldtraveler":
                achievementId = WORLD_TRAVELER;
                break;
            case "paddlecollector":
                achievementId = COLLECTOR;
                break;
            case "gotgrip":
                achievementId = GOT_GRIP;
                break;
            case "flawlessvictory":
                achievementId = FLAWLESS;
                break;
            case "senseimissed":
                achievementId = SENSEI_MISS;
                break;
            case "endurancestudent":
                achievementId = ENDURANCE_STUD;
                break;
            case "endurancegraduate":
                achievementId = ENDURANCE_GRAD;
                break;
            case "endurancechampion":
                achievementId = ENDURANCE_CHAMP;
                break;
            case "endurancemaster":
                achievementId = ENDURANCE_MASTER;
                break;
            case "senseisfavorite":
                achievementId = SENSEI_FAVORITE;
                break;
            case "thegymleader":
                achievementId = GYM_LEADER;
                break;
            case "innerpowmaster":
                achievementId = POW_MASTER;
                break;
            case "thekingofthecastle":
                achievementId = KING_CASTLE;
                break;
            case "foundthegodparticle":
                achievementId = GOD_PARTICLE;
                break;
            case "theworldsavior":
                achievementId = WORLD_SAVIOR;
                break;
            case "unstoppable":
                achievementId = UNSTOPPABLE;
                break;
            case "speedgod":
                achievementId = SPEED_GOD;
                break;
            case "beststudent":
                achievementId = BEST_CLASS;
                break;
            case "tablesmasher":
                achievementId = TABLE_SMASHER;
                break;
            case "thewallAchievement":
                achievementId = WALL;
                break;
            case "thechosenone":
                achievementId = THE_ONE;
                break;
            case "eagleeyed":
                achievementId = EAGLE_EYED;
                break;
            case "gadgeteer":
                achievementId = GADGETEER;
                break;
            case "bombardier":
                achievementId = BOMBARDIER;
                break;
            case "energyMaster":
                achievementId = ENERGY_MASTER;
                break;
            case "outofbounds":
                achievementId = NO_BOUNDS;
                break;
            case "ghostninja":
                achievementId = GHOST_NINJA;
                break;
            case "thehulk":
                achievementId = ATOMIC_HULK;
                break;
            case "theflash":
                achievementId = POWFU_FLASH;
                break;
            case "giant":
                achievementId = GIANT;
                break;
            case "fleatrainer":
                achievementId = FLEA_TRAINER;
                break;
            case "superspinner":
                achievementId = PING_POW;
                break;
            case "powerfrenzy":
                achievementId = TARGET_HUNGRY;
                break;
        }
        return achievementId;
    }


    // Unlock the achievment and save achievment unlock state
    private void ReportAchievementUnlock(string achievementId){
        // The sign-in check comes first. When the player is not authenticated, nothing is sent to
        // the platform and only the retry flag is stored.
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
        {
            // Reporting 100 percent unlocks the achievement. The callback runs after this method
            // has returned, so the log line and any retry flag are written later.
            Social.ReportProgress(achievementId, 100, success =>
            {
                if (success)
                {
                    print("Achievement upload successful. ID: " + achievementId);
                }
                else
                {
                    print("Achievement upload failed. Saving status to retry later. ID: " + achievementId);
                    // Setting the flag to 1 marks the unlock as pending. The success branch does
                    // not clear it, but UploadAchievementsCompletedOffline skips ids the server
                    // already reports as completed, so a leftover flag is not resent after the
                    // unlock has landed.
                    EncryptedPlayerPrefs.SetInt(achievementId + "completedUnlock", 1);
                }
            });
        }
        else
        {
            // Not signed in: the unlock is only recorded locally as pending so the retry pass can
            // send it later.
            EncryptedPlayerPrefs.SetInt(achievementId + "completedUnlock", 1);
        }

    }

    // Increment the achievment and save status
    private void ReportAchievementIncrement(string achievementId){
        if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated())
        {
            ((PlayGamesPlatform) Social.Active).IncrementAchievement(achievementId, 1, success =>
            {
                if (success)
                {
                    print("Achievement upload successful. ID: " + achievementId);
                    // A successful increment clears the pending flag to 0, so the retry pass will
                    // not send this id again.
                    EncryptedPlayerPrefs.SetInt(achievementId + "completedIncremental", 0);
                }
                else
                {
                    print("Achievement upload failed. Saving status to retry later: " + achievementId);
                    // The flag is a 0/1 marker, not a counter. For example, three failed
                    // increments while offline all leave it at 1, and the retry pass then sends a
                    // single step of 1.
                    EncryptedPlayerPrefs.SetInt(achievementId + "completedIncremental", 1);
                }
            });
        }
        else
        {
            // Same 0/1 marker as the failure branch, so increments made while signed out also
            // collapse into one pending step.
            EncryptedPlayerPrefs.SetInt(achievementId + "completedIncremental", 1);
        }
    }

    // Public function for checking achievment completion state
    // Reads the complete states from the previously downloaded Achievments
    // USE ONLY FOR FOLDER GROUP SHOWING COMPLETE ACHIEVMENTS
    public bool CheckAchievementCompletionProgress(string achievementName){
        // achievementId stays empty when the cache has not loaded, and the method then falls
        // through to false.
        string achievementId = string.Empty;
        // Until LoadAchievements has stored a non-empty result, this returns false, so false can
        // mean "not loaded yet" as well as "not complete".
        if(achievementsNotEmpty){
            achievementId=ReturnAchievementId(achievementName);
            foreach (IAchievement ach in androidAchievements){
                // This is a linear scan of the cache. The first achievement whose id matches
                // decides the answer, and the loop stops there.
                if(ach.id.ToString().Equals(achievementId)){
                    // percentCompleted is compared for exact equality with 100, so a value such as
                    // 99.9 counts as not complete unless the completed flag is set.
                    if(ach.completed || ach.percentCompleted==100){
                        return true;
                    }
                    else{
                        return false;
                    }
                }
            }
        }
        // This is reached when the cache is empty or not yet loaded, or when no cached achievement
        // has the requested id.
        return false;
    }

    /// <summary>
    /// The cache is refreshed asynchronously. The ready flag is reset at once, so between this call
    /// and its callback the completion check returns false and the upload pass does nothing.
    /// </summary>
    private void LoadAchievements(){
        achievementsNotEmpty=false;
        Social.LoadAchievements(achievements => {
            // An empty result leaves the ready flag false even though the previously cached array
            // is still held, so that older data is not used again until a later non-empty load.
            if(achievements.Length > 0){
                androidAchievements=achievements;
                achievementsNotEmpty=true;
            }
         });
    }

    // Checks PlayerPrefs for what achieves has been completed but did not sync
    // requires that we have a current internet connection.
    private void UploadAchievementsCompletedOffline(){

        // The 0 defaults passed to GetInt below mean an id with no stored flag is treated as
        // having nothing pending.
        int increment=0;
        int unlock=0;
        // Only achievements present in the loaded cache are considered, so flags stored for ids
        // missing from that list are not retried in this pass.
        if(achievementsNotEmpty){
            foreach(IAchievement ach in androidAchievements ){
                increment=EncryptedPlayerPrefs.GetInt(ach.id.ToString()+"completedIncremental",0);
                unlock=EncryptedPlayerPrefs.GetInt(ach.id.ToString()+"completedUnlock",0);
                // Server state gates the retry: an increment is resent unless the achievement
                // already shows 100 percent. The increment check comes first, so if both flags are
                // set, only the increment is retried in this pass.
                if(increment==1 && ach.percentCompleted!=100){
                    // The retry goes through the normal report method. A failed or signed-out
                    // retry therefore just rewrites the flag to 1, and a successful increment
                    // clears it to 0.
                    ReportAchievementIncrement(ach.id.ToString());
                }
                else if(unlock==1 && !ach.completed){
                    // An unlock is resent only while the server copy is not completed. A
                    // successful retry leaves the unlock flag at 1, and the completed check keeps
                    // it from being sent again.
                    ReportAchievementUnlock(ach.id.ToString());
                }
                
            }
        }
    }
}
