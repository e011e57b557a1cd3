/*
 * On click, restores normal time scale, marks the survival tutorial as seen when the stored game
 * is survival, then loads the scene named in targetLevel.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	
	public string targetLevel;
	
	void LoadLvl()
	{
		Application.LoadLevel(targetLevel);
	}
	
	void OnClick()
	{
		Time.timeScale = 1;
		CheckGameType();
		Application.LoadLevel(targetLevel);

	}
	

	

	
	void CheckGameType()
	{
		GameType gametype;
		gametype = (GameType)EncryptedPlayerPrefs.GetInt("currentgame");
		switch(gametype)
		{
			case GameType.survival:
			
					if(EncryptedPlayerPrefs.GetInt("SurvivalTutorial", 0) == 0)
					{
						EncryptedPlayerPrefs.SetInt("SurvivalTutorial", 1);
					}
				
					
				break;
			
		
		}
	}
}
