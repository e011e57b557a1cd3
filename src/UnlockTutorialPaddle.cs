/*
 * Finishes the tutorial on click and first reports completion to a MobileAppTracker object if one
 * exists. On first completion (biglocked 0) it credits the tutorial coins and unlocks the big
 * paddle by loading Unlocks_Survival additively; when biglocked is 1 it loads Loading_Intermedio.
 * Both paths reset the time scale to 1.
 */
using UnityEngine;

public class UnlockTutorialPaddle : MonoBehaviour
{
	private void OnClick()
	{
		this.RegisterTutorialComplete();
		if (EncryptedPlayerPrefs.GetInt("biglocked", 0) == 0)
		{
			this.AddCoinsToCount();
			this.UnlockBigPaddle();
		}
		else if (EncryptedPlayerPrefs.GetInt("biglocked", 0) == 1)
		{
			this.LoadingScreen();
		}
	}

	private void UnlockBigPaddle()
	{
		Time.timeScale = 1f;
		EncryptedPlayerPrefs.SetInt("biglocked", 1);
		EncryptedPlayerPrefs.SetString("unlockedPaddle", "big");
		EncryptedPlayerPrefs.SetInt("newPaddleAlert", 1);
		Application.LoadLevelAdditive("Unlocks_Survival");
		// Silences both audio sources under Stage while the additive unlock scene is shown.
		GameObject.Find("Stage").GetComponent<AudioSource>().volume = 0f;
		GameObject.Find("Stage/Music").GetComponent<AudioSource>().volume = 0f;
	}

	private void LoadingScreen()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Loading_Intermedio");
	}

	private void AddCoinsToCount()
	{
		int tutorialCoins = EncryptedPlayerPrefs.GetInt("tutorialcoins");
		// Example: with 100 coins and 20 tutorial coins it stores 120, while giftcoins holds just
		// the 20.
		EncryptedPlayerPrefs.SetInt("coins", EncryptedPlayerPrefs.GetInt("coins", 0) + tutorialCoins);
		EncryptedPlayerPrefs.SetInt("giftcoins", tutorialCoins);
	}

	private void RegisterTutorialComplete()
	{
		if (GameObject.Find("MobileAppTracker"))
		{
			GameObject.Find("MobileAppTracker").SendMessage("MeasureTutorialComplete", SendMessageOptions.DontRequireReceiver);
		}
	}
}
