/*
 * During Awake, stores fixed tutorial settings in prefs: currentgame 3, character sensei, stage
 * garden and paddle 0.
 */
using UnityEngine;

public class LoadTutorial : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        EncryptedPlayerPrefs.SetInt("currentgame", 3);
        
        EncryptedPlayerPrefs.SetString("character", "sensei");
        EncryptedPlayerPrefs.SetString("stage", "garden");
        EncryptedPlayerPrefs.SetInt("paddle", 0);
    } 
}
