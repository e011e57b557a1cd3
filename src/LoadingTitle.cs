/*
 * Sets up the cup title screen on enable. It hides the background and picks the texture by cup id:
 * white for pandarean, Q for q, and the default otherwise.
 */
using UnityEngine;

public class LoadingTitle : MonoBehaviour
{
    public GameObject cupNameIntro;
    public GameObject background;
    public GameObject backText;
    public GameObject textureBack;
    public GameObject textureBackWhite;
    public GameObject textureQ;
    
	void Start()
	{
	}
	
	void OnEnable()
	{
		background.SetActiveRecursively(false);
		if(EncryptedPlayerPrefs.GetString("currentcup") == "pandarean")
        {
            textureBack.SetActiveRecursively(false);
            textureBackWhite.SetActiveRecursively(true);
        }
        else if(EncryptedPlayerPrefs.GetString("currentcup") == "q"){
            textureBack.SetActiveRecursively(false);
            textureQ.SetActiveRecursively(true);
        }
        else{
            textureBack.SetActiveRecursively(true);
        }
	}
	
	/// <summary>
	/// Hides the cup name intro and shows the background again, which reverses what OnEnable did.
	/// </summary>
	void DeactivateTitle()
	{
		cupNameIntro.SetActiveRecursively(false);
		background.SetActiveRecursively(true);
	}
	
	void DeactivateBackText()
    {
       backText.SetActiveRecursively(false);
    }
}
