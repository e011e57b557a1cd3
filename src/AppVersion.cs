using UnityEngine;

public class AppVersion : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.ReadVersionFromFile();
	}

    // *************************************************
    // LOAD GAME VERSION FROM RESOURCES FILE    
    // *************************************************
    private void ReadVersionFromFile() {
        // The label reads "V - " followed by the text of Resources/Version/AppVersion, and it
        // throws when that asset is missing.
        TextAsset fileText = (TextAsset)Resources.Load("Version/AppVersion", typeof(TextAsset));        
        this.GetComponent<UILabel>().text = "V - " + fileText.text;
    }
}
