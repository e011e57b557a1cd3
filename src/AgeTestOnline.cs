/*
 * When the stored EULA flag is 0 on enable (0 is also the default when unset), hides the online
 * button by scaling its x and y to zero and turning off its first child's collider. It then swaps
 * the split button's Entra tween for EntraAgeTest.
 */
using UnityEngine;

public class AgeTestOnline : MonoBehaviour {

	public GameObject multiplayerButton;
	public GameObject splitButton;
	
	void OnEnable()
	{
		CheckAge();
	}
	
	void CheckAge ()
	{
		if(EncryptedPlayerPrefs.GetInt("EULA", 0) == 0)
		{
			DeactivateButton();
			RepositionSplitButton();
		}
	}
	
	void DeactivateButton()
	{
		print ("Age < 13, deactivating Online option button");
		multiplayerButton.transform.localScale = new Vector3(0f,0f,multiplayerButton.transform.localScale.z);
		multiplayerButton.transform.GetChild(0).GetComponent<Collider>().enabled=false;	
	}
	
	void RepositionSplitButton()
	{
		iTweenEvent.GetEvent(splitButton, "Entra").Stop();
		iTweenEvent.GetEvent(splitButton, "EntraAgeTest").Play();
	}
}
