/*
 * On click, saves the survival type as sensei when isSenseiSurvival is set, and as full otherwise.
 */
using UnityEngine;

public class SetSurvivalType : MonoBehaviour {

	public bool isSenseiSurvival = false;
	
	void OnClick()
	{
		if (!isSenseiSurvival)
		{
			EncryptedPlayerPrefs.SetString("survivaltype","full");
		} else {
			EncryptedPlayerPrefs.SetString("survivaltype","sensei");
		}
	}
}
