/*
 * Credit display and get-coins button. On enable, objects not named Buy_More show the stored
 * credits in their Label_CreditsCorner child. On click, both kinds open the get-coins panels; a
 * Buy_More button first hides NoCredits_Details and every active panel under ItemsAnchor and
 * AnchorMenus, while any other closes the object four levels above itself.
 */
using UnityEngine;

public class PlayerCredits : MonoBehaviour {
	public GameObject panelGetCoins;
	public GameObject panelGetCoinsItems;
	
	void OnEnable () {
		if(!name.Contains("Buy_More"))
			transform.FindChild("Label_CreditsCorner").GetComponent<UILabel>().text = EncryptedPlayerPrefs.GetInt("credits",0).ToString();
	}
	
	void OnClick(){
		
		if(name.Contains("Buy_More")){
			
			GameObject.Find("NoCredits_Details").SetActiveRecursively(false);
	
			GameObject anchor = GameObject.Find("ItemsAnchor");
			
			// Only active children whose names contain "Panel" are turned off; other children of
			// the anchor are left alone.
			for (int i = 0; i < anchor.transform.GetChildCount(); i++) {
			
				if(anchor.transform.GetChild(i).name.Contains("Panel") && anchor.transform.GetChild(i).gameObject.active) {
			
					anchor.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				}
			}
				GameObject anchorMenu = GameObject.Find("AnchorMenus");
			
			for (int i = 0; i < anchorMenu.transform.GetChildCount(); i++) {
			
				if(anchorMenu.transform.GetChild(i).name.Contains("Panel") && anchorMenu.transform.GetChild(i).gameObject.active) {
			
					anchorMenu.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				}
			}
			
			
			
			
			panelGetCoins.SetActiveRecursively(true);
			panelGetCoinsItems.SetActiveRecursively(true);
			
			
			
		}else{
		
			// Closes whatever sits exactly four parents up, so moving this button to another depth
			// changes which object is hidden.
			transform.parent.parent.parent.parent.gameObject.SetActiveRecursively(false);
			panelGetCoins.SetActiveRecursively(true);
			panelGetCoinsItems.SetActiveRecursively(true);
			
		}
	}
}
