/*
 * On start, finds GooglePlayAchievments on the "GooglePlay" object and reports "learnedSecrets"
 * only if Google Play does not already list it as complete.
 */
using UnityEngine;

public class TutorialAchievements : MonoBehaviour {

    #pragma warning disable 0414
    private GameCenterConnection gamecenterconnection;
    private GooglePlayAchievments gpAchievements;
    private bool Uploadedlearnedsecrets = false;

    void Start() {
        CheckAchievementCompletion();
    }

    private void CheckAchievementCompletion()
    {
        gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
        Uploadedlearnedsecrets = gpAchievements.CheckAchievementCompletionProgress("learnedSecrets");
        if (!Uploadedlearnedsecrets)
        {
            gpAchievements.ReportAchievement("learnedSecrets");
        }
    }
}
