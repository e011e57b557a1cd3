/*
 * Shows unlock progress for cups, paddles or stages as a percentage on a child slider and label,
 * and reports collection achievements to Google Play. RefreshProgressBar gathers the objects
 * tagged "unlock" plus the item name, counts the unlocked ones, then normalizes the count and
 * updates the bar. Start loads which achievements are already complete; until it runs,
 * gpAchievements is null, the flags are false, and reports are skipped.
 */
using UnityEngine;

public class MenuUnlockBar : MonoBehaviour {
	
	private UISlider progressBar;
	private UILabel barLabel;
	private GameObject[] elements;
	private int totalElements;
	private int unlockedElements;
	private float progressNumber;
	private int barNumber;
    GameCenterConnection gamecenterconnection;
	GooglePlayAchievments gpAchievements;
	bool Uploadedworldtraveler;
	bool Uploadedpaddlecollector;
	bool Uploadedsenseifavorite;

	void OnEnable () {
		
		progressBar = gameObject.GetComponentInChildren<UISlider>();
		barLabel = gameObject.GetComponentInChildren<UILabel>();
		
	}

	void Start () {

		CheckAchievementCompletion();
		
	}
	
	public void RefreshProgressBar(string item){

		
		string tagName = "unlock"+ item;
		// For example, "paddle" searches the tag unlockpaddle; an item other than the three
		// handled cases counts zero unlocked elements.
		elements = GameObject.FindGameObjectsWithTag(tagName);
        totalElements = elements.Length;
        unlockedElements = 0;
		
		switch (item)
		{
		case "cup": 
			
			CupProgressRefresh();
			break;
		case "paddle":
		
			PaddleStageProgressRefresh();
			break;
			
			case "stage":
			
			PaddleStageProgressRefresh();
			break;
		}
		
		NormalizeValues();
		SetBarValues();


		if(item == "paddle" && barNumber == 100 && Uploadedpaddlecollector==false){
			ReportAchievementAndroid("paddlecollector");
			EncryptedPlayerPrefs.SetInt("paddlecollector", 1);
		}
		
		//World Traveler
		if (item == "stage" && barNumber == 100 && Uploadedworldtraveler == false){
			ReportAchievementAndroid("worldtraveler");
			EncryptedPlayerPrefs.SetInt("worldtraveler", 1);
		}

		
	}
	
	void CupProgressRefresh(){
		for(int i = 0; i < elements.Length; i++){
			// Cup buttons count as unlocked when their isLocked is false.
			if(elements[i].GetComponent<ButtonResumeOption>().isLocked == false){
				unlockedElements = unlockedElements +1 ;
			}
		}
	}
	
	void PaddleStageProgressRefresh(){
		int favoriteUnlocked = 0;
		for(int i = 0; i < elements.Length; i++){
			// Paddles and stages count as unlocked when isLocked equals 1.
			if(elements[i].GetComponent<ButtonIsLocked>().isLocked == 1){
				unlockedElements = unlockedElements +1 ;
				
				// Only the last five elements of the tag-search array count toward the favorite
				// threshold. The check runs inside the loop, so it reports at the fourth unlocked
				// element in that range and again at each further one.
				if (i >= elements.Length-5)
				{
					favoriteUnlocked++;
					
					if (favoriteUnlocked >=4 && Uploadedsenseifavorite == false)
					{
						ReportAchievementAndroid("senseisfavorite");
				        EncryptedPlayerPrefs.SetInt("senseisfavorite", 1);
					}
				}		
			}
		}
	}
	
	void NormalizeValues(){
		// Multiplying before dividing keeps the fraction: 3 of 8 gives 300/8 = 37.5, so barNumber
		// is 37 and the slider value is 0.375.
		float newProgressNumber = unlockedElements*100;
		progressNumber = newProgressNumber/totalElements;
		barNumber = (int)progressNumber;
		progressNumber = progressNumber/100;
	}
	
	void SetBarValues(){
		// The slider is set only when a label was found.
		if(barLabel != null){
			
			barLabel.text="Unlock progress: "+barNumber+"%";
			
			progressBar.sliderValue = progressNumber;

		}
	}
	
	
	void ReportAchievementAndroid(string achievementName)
	{
		
		if (gpAchievements)
		{
			gpAchievements.ReportAchievement(achievementName);
		}
	}

	//Load whether each achievement has already been completed
	void CheckAchievementCompletion()
	{
		// Requires an object named GooglePlay carrying GooglePlayAchievments in the scene when
		// Start runs.
		gpAchievements = GameObject.Find("GooglePlay").GetComponent<GooglePlayAchievments>();
	
		 Uploadedworldtraveler = gpAchievements.CheckAchievementCompletionProgress("worldtraveler");
		 Uploadedpaddlecollector = gpAchievements.CheckAchievementCompletionProgress("paddlecollector");
		 Uploadedsenseifavorite = gpAchievements.CheckAchievementCompletionProgress("senseisfavorite");
		
	}
		
}
