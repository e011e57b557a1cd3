/*
 * Sets isLocked on each button tagged "unlockstage" from the stage's saved lock status. The key is
 * the last underscore-separated piece of the name, in lower case, with "locked" appended.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UnlockStages :MonoBehaviour
{
	private GameObject[] stage;
	public MenuPrefs menuPrefs;
	private ButtonIsLocked unlockStage;
	private string[] stageButton;
	private string stageName;
	private int lockStatus;

	public void CountStages () {
		stage = GameObject.FindGameObjectsWithTag("unlockstage");
		for (int i = 0; i < stage.Length; i++)
		{
			unlockStage = stage[i].GetComponent<ButtonIsLocked>();
			stageButton = Regex.Split(stage[i].name, "_");
			stageName = stageButton[stageButton.Length - 1];
			stageName = stageName.ToLower();
			stageName = stageName + "locked";
			lockStatus = menuPrefs.LoadLockStatusStage(stageName);
			EnableStage();										
		}
	}

	private void EnableStage()
	{
		// Any lockStatus other than 0 or 1 leaves isLocked unchanged.
		if (lockStatus == 0)
		{
			unlockStage.isLocked = 0;
		}
		else if (lockStatus == 1)
		{ 
			unlockStage.isLocked = 1;
		}
	}

}
