/*
 * Marks paddle buttons as locked or unlocked from saved flags. CountPaddles finds objects tagged
 * "unlockpaddle" and takes the last underscore-separated piece of each name, in lower case, as the
 * paddle key. It loads that paddle's lock and bought flags into shared fields and then calls one
 * of two enabling methods, chosen by the panel tag.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class UnlockPaddles :MonoBehaviour
{
	private GameObject[] paddle;
	public MenuPrefs menuPrefs;
	public GameObject newPaddleWindow;
	private ButtonIsLocked unlockPaddle;
	private string[] paddleButton;
	private string paddleNameLocked;
	private string paddleName;
	private int lockStatus;
	private int boughtStatus;


	public void CountPaddles(string paddlePanelTag)
	{
		paddle = 	GameObject.FindGameObjectsWithTag("unlockpaddle");
		for (int i = 0; i < paddle.Length; i++)
		{
			unlockPaddle = paddle[i].GetComponent<ButtonIsLocked>();
			// A name such as "Paddle_Big" gives the key "big", so the values read are "biglocked"
			// and "bigbought".
			paddleButton = Regex.Split(paddle[i].name, "_");
			paddleName = paddleButton[paddleButton.Length - 1];
			paddleName = paddleName.ToLower();
			paddleNameLocked = paddleName + "locked";
			lockStatus = menuPrefs.LoadLockStatusPaddle(paddleNameLocked);
			boughtStatus = EncryptedPlayerPrefs.GetInt(paddleName + "bought", 0);
			
			// Only the "paddlestore" tag uses EnablePaddle, which ignores the bought flag; any
			// other tag needs the paddle both unlocked and bought.
			if (paddlePanelTag.Equals ("paddlestore"))
			{
				EnablePaddle();
			}
			else
			{
				EnablePaddleSplit();
			}
		}
	}
	void ShowNewPaddleWindow (){
		string paddleToUnlock = 	EncryptedPlayerPrefs.GetString("unlockedPaddle", String.Empty);
		if (paddleToUnlock != String.Empty)
		{
			switch (paddleToUnlock) { 
			case "katanare":
			case "spoon":
			case "slayer":
			case "q":
			case "hacked":
				// These paddles open the window once, only while not bought and not yet shown;
				// setting the Shown flag blocks it afterwards.
				if (	EncryptedPlayerPrefs.GetInt(paddleToUnlock + "bought", 0) == 0 &&  EncryptedPlayerPrefs.GetInt(paddleToUnlock + "Shown", 0) == 0){
					
					newPaddleWindow.SetActive (true);
					EncryptedPlayerPrefs.SetInt(paddleToUnlock + "Shown", 1);
				}
				break;
			case "base":
			case "big":
			case "master":
			case "idol":
			case "champion":
			case "staff":
				// These paddles open the window every time their locked flag is 1, with no
				// once-only flag.
				if (EncryptedPlayerPrefs.GetInt(paddleToUnlock + "locked", 0) == 1){
					newPaddleWindow.SetActive (true);
				}
				
				break;
			}
		}}




	private void EnablePaddleSplit()
	{
		if (lockStatus == 0)
		{
			unlockPaddle.isLocked = 0;
		}
		else if (lockStatus == 1 && boughtStatus == 1)
		{ 
			unlockPaddle.isLocked = 1;
		}
	}
	private void EnablePaddle()
	{
		if (lockStatus == 0)
		{
			unlockPaddle.isLocked = 0;
		}
		else if (lockStatus == 1)
		{ 
			unlockPaddle.isLocked = 1;
		}
	}
}
