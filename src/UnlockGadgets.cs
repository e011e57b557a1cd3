/*
 * Sets each store gadget button's locked or active look from saved upgrade levels. CountGadgets
 * finds every object tagged "unlockgadget", picks a lockStatus from the substrings in the object's
 * name, and then calls EnableGadget. The two methods share the unlockGadget and lockStatus fields,
 * so EnableGadget must run right after the status is chosen for the same button. A saved level of
 * 0 counts as not yet owned.
 */
using System;
using UnityEngine;

public class UnlockGadgets :MonoBehaviour
{
	private GameObject[] gadget;
	public MenuPrefs menuPrefs;
	
	private ButtonIsLocked unlockGadget;
	private string[] gadgetButton;
	private string gadgetName;
	/// <summary>
	/// A value of 0 shows the locked button and 1 shows the active one. It is not reset for each
	/// button, so a name that matches none of the checks reuses the previous button's value.
	/// </summary>
	private int lockStatus;

	public void CountGadgets () {
		//count gadgets, find all objects tagged unlockgadget

		gadget = 	GameObject.FindGameObjectsWithTag("unlockgadget");
		debugmostrar.mostrar("countgadgets");
		for (int i = 0; i < gadget.Length; i++)
		{
			unlockGadget = gadget[i].GetComponent<ButtonIsLocked>();
			// The checks run one after another, so a name containing more than one of these
			// substrings takes the status of the last matching check.
			if (unlockGadget.gameObject.name.Contains ("5_Energy")) 
			{
				if (EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) == 0)
				{
					lockStatus = 0;
					debugmostrar.mostrar("locked");
				}
				else {
					lockStatus = 1;
					debugmostrar.mostrar("unlocked");
				}
			}

			if (unlockGadget.gameObject.name.Contains ("5_Multiball")) 
			{
				if (EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}

			if (unlockGadget.gameObject.name.Contains ("5_Extensions")) 
			{
				if (EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}
			if (unlockGadget.gameObject.name.Contains ("5_Bombs")) 
			{
				if (EncryptedPlayerPrefs.GetInt("BombLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}
			
			// The bundle buttons need all four levels above 0, so any one level still at 0 keeps
			// the bundle locked.
			if (unlockGadget.gameObject.name.Contains ("12_mix")) 
			{
				if (EncryptedPlayerPrefs.GetInt("BombLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}
			
			if (unlockGadget.gameObject.name.Contains ("40_mega")) 
			{
				if (EncryptedPlayerPrefs.GetInt("BombLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}
			if (unlockGadget.gameObject.name.Contains ("200_ultra")) 
			{
				if (EncryptedPlayerPrefs.GetInt("BombLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("ExtensionsLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("MultiballLvl", 0) == 0 || EncryptedPlayerPrefs.GetInt("EnergyLvl", 0) == 0)
				{
					lockStatus = 0;
				}
				else {
					lockStatus = 1;
				}
			}
			EnableGadget();											
		}
	}

	private void EnableGadget()
	{
		// Status 0 sets isLocked to 0 and shows lockedButton; status 1 sets isLocked to 1 and
		// shows activeButton.
		if (lockStatus == 0)
		{
			unlockGadget.isLocked = 0;
			unlockGadget.activeButton.gameObject.SetActiveRecursively(false);
			unlockGadget.lockedButton.gameObject.SetActiveRecursively(true);
		}
		else if (lockStatus == 1)
		{ 
			unlockGadget.activeButton.gameObject.SetActiveRecursively(true);
			unlockGadget.lockedButton.gameObject.SetActiveRecursively(false);
			unlockGadget.isLocked = 1;
		}
	}

	

}
