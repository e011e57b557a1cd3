/*
 * On click, shows the credits panel, hides the main panel and deactivates this button's parent.
 */
using UnityEngine;

public class GameCredits : MonoBehaviour {

 
    public GameObject panelMain;
    public GameObject panelCredits;
    
   
    
    void OnClick() {
        panelCredits.SetActive(true);
        panelMain.SetActive(false);
        transform.parent.gameObject.SetActive(false);
    }

}
