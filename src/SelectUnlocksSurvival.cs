/*
 * Shows a single reward panel at the end of a round and points the Android back button at that
 * panel's back button. Start reads the saved game type, derives an unlock key from it, and calls
 * SelectUnlock. SelectUnlock hides every Unlock_ and Win_ object except the one matching that key,
 * then makes an active buttonback-tagged object the back target. OnDisable moves the back target
 * again based on the same key, so the unlock field is the state both paths share.
 */
using UnityEngine;

public class SelectUnlocksSurvival : MonoBehaviour {

	/// <summary>
	/// Game type read from the saved int under currentgame; it is used only in Start to choose the
	/// key.
	/// </summary>
	private GameType currentGame;
	/// <summary>
	/// Key naming the one panel to keep. It stays null when the game type is not survival, online
	/// match or tutorial, so no branch in SelectUnlock matches and nothing is hidden.
	/// </summary>
	private string unlock;
		
	void Start()
	{
		// The stored int is cast directly, so it must equal a GameType member's numeric value for
		// any comparison below to match.
		currentGame = (GameType) EncryptedPlayerPrefs.GetInt("currentgame");
		if (currentGame == GameType.survival)
		{
			// In survival the key comes from the BeltUI on the object named Belt. That object must
			// be active and carry the component when Start runs, because otherwise Find returns
			// null and this line throws.
			unlock = GameObject.Find("Belt").GetComponent<BeltUI>().currentUnlock;
		} else 
			if (currentGame == GameType.onlinematch)
		{
			unlock = "base";
		} else
			if (currentGame == GameType.tutorial)
		{
			unlock = "big";
		}
		// Called once, after the key is set, because SelectUnlock reads nothing but the unlock
		// field.
		SelectUnlock();
	}
	
	void SelectUnlock()
	{
		// Each Unlock_ key keeps its own Unlock_ object and hides the other six plus all six Win_
		// objects. For example, base hides Unlock_Big, Fighting, Champion, Idol, Master and Staff
		// and every Win_ panel, leaving only Unlock_Base. No branch keeps Unlock_Fighting. Every
		// name passed to Find must be active here, since GameObject.Find skips inactive objects
		// and the call on its null result throws.
		if (unlock == "base")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "big")
		{
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "champion")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "master")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "idol")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}	
		if (unlock == "staff")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		// Each Win_ key hides all seven Unlock_ objects and the five other Win_ panels. For
		// example, extraball keeps only Win_Extraball.
		if (unlock == "extraball")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		// Keys are compared exactly and case-sensitively. Some keys map to differently named
		// objects: shrink keeps Win_ShrinkPill and trainingWheels keeps Win_Wheels.
		if (unlock == "timerReset")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "shrink")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "superPaddle")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
		}
		if (unlock == "markerFrenzy")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_Wheels").SetActiveRecursively(false);
			
		}
		if (unlock == "trainingWheels")
		{
			GameObject.Find("Unlock_Big").SetActiveRecursively(false);
			GameObject.Find("Unlock_Base").SetActiveRecursively(false);
			GameObject.Find("Unlock_Champion").SetActiveRecursively(false);
			GameObject.Find("Unlock_Fighting").SetActiveRecursively(false);
			GameObject.Find("Unlock_Idol").SetActiveRecursively(false);
			GameObject.Find("Unlock_Master").SetActiveRecursively(false);
			GameObject.Find("Unlock_Staff").SetActiveRecursively(false);
			
			GameObject.Find("Win_TimerReset").SetActiveRecursively(false);
			GameObject.Find("Win_ShrinkPill").SetActiveRecursively(false);
			GameObject.Find("Win_SuperPaddle").SetActiveRecursively(false);
			GameObject.Find("Win_Extraball").SetActiveRecursively(false);
			GameObject.Find("Win_MarkerFrenzy").SetActiveRecursively(false);
		}	
		
		
		// Runs after the hiding so that back buttons under hidden panels are no longer active.
		// Each active match overwrites the target, so when several are active the last one in the
		// returned array wins.
		foreach (GameObject button in GameObject.FindGameObjectsWithTag("buttonback")){
			if (button.activeInHierarchy)
			{
				// Needs an active object named AndroidButtons with an AndroidButtonsManager, or
				// this line throws.
				GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget = button;
			}
		}
		
	}
	
	/// <summary>
	/// Hands the back target over when this object is turned off. With base it picks an active
	/// Button-tagged object, with big it leaves the target unchanged, and with any other key, null
	/// included, it points at Button_Back under PanelEnd/TopRight_Anchor.
	/// </summary>
	void OnDisable()
	{
		if (unlock == "base")
		{
			// This uses the same overwrite pattern as SelectUnlock, so the last active Button in
			// the returned array becomes the target.
			foreach (GameObject button in GameObject.FindGameObjectsWithTag("Button")){
				if (button.activeInHierarchy)
				{
					GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget = button;
				}
			}
		} else 
			if (unlock != "base" && unlock!="big")
		{
			// A slash path in Find walks the hierarchy from PanelEnd. If any object on that path
			// is missing or inactive, the result is null and the target is set to null.
			GameObject.Find("AndroidButtons").GetComponent<AndroidButtonsManager>().BackButtonTarget =  GameObject.Find("PanelEnd/TopRight_Anchor/Button_Back");
		}
	}
	
	
}
