/*
 * Chooses the loading background for the current cup when the object is enabled: pandarean swaps
 * in the white texture, q swaps in the Q texture, and any other cup shows the default.
 */
using UnityEngine;

public class LoadingMatch : MonoBehaviour
{
    public GameObject background;
    public GameObject backText;
    public GameObject textureBack;
    public GameObject textureBackWhite;
    public GameObject textureQ;
    
    /// <summary>
    /// When true, OnEnable changes no textures, so the defeat screen keeps its own look.
    /// </summary>
    public bool isDefeat = false;
    
    void OnEnable()
    {
        if(EncryptedPlayerPrefs.GetString("currentcup") == "pandarean" && isDefeat == false){
            textureBack.SetActiveRecursively(false);
            textureBackWhite.SetActiveRecursively(true);
        }
        else if(EncryptedPlayerPrefs.GetString("currentcup") == "q" && isDefeat == false){
            textureBack.SetActiveRecursively(false);
            textureQ.SetActiveRecursively(true);
        }
        else if(isDefeat == false){
            textureBack.SetActiveRecursively(true);
        }
    }
    
    void DeactivateBackText()
    {
       backText.SetActiveRecursively(false);
    }
}
