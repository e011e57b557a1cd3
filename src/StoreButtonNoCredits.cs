/*
 * Clicking this button closes the open store panels and then opens the credits panel.
 * DeactivatePanels turns off each active child whose name contains Panel under the objects tagged
 * panelroot and panelitem. It then calls ActivateCreditsPanel, which hides the confirmation and
 * shows both credits panels.
 */
using UnityEngine;

public class StoreButtonNoCredits : MonoBehaviour {

	public GameObject confirmation;
	public GameObject panelCredits;
	public GameObject panelCreditsItem;

	void OnClick(){
				DeactivatePanels ();
		}

		void ActivateCreditsPanel ()
		{
		GameObject panel;
		GameObject panelItem;
		confirmation.SetActive (false);
		panelCredits.SetActive(true);
		panelCreditsItem.SetActive(true);
		panel = panelCredits;

		// Each child is reactivated one by one, because children turned off recursively stay off
		// when only the parent is set active.
		for (int i=0; i<panel.transform.GetChildCount(); i++) 
		{
			panel.transform.GetChild(i).gameObject.SetActiveRecursively(true);
		}
		panelItem=panelCreditsItem;
		for (int j=0; j<panelItem.transform.GetChildCount(); j++) 
		{
			panelItem.transform.GetChild(j).gameObject.SetActiveRecursively(true);
		}
		}
		
		void DeactivatePanels ()
		{
		GameObject panelRoot;
		panelRoot = GameObject.FindGameObjectWithTag("panelroot");
		GameObject panelItems;
		
		for(int i=0;i<panelRoot.transform.GetChildCount();i++){
			if(panelRoot.transform.GetChild(i).name.Contains("Panel")){
				if(panelRoot.transform.GetChild(i).gameObject.activeInHierarchy){
					//El panel esta activo y hay que apagarlo
					panelRoot.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				}
			}
		}
		
		panelItems = GameObject.FindGameObjectWithTag("panelitem");
		for(int i=0;i<panelItems.transform.GetChildCount();i++){
			if(panelItems.transform.GetChild(i).name.Contains("Panel")){
				if(panelItems.transform.GetChild(i).gameObject.activeInHierarchy){
					//El panel esta activo y hay que apagarlo
					panelItems.transform.GetChild(i).gameObject.SetActiveRecursively(false);
				}
			}
		}
		// Runs last, so the credits panels end up visible even if the loops above switched them
		// off.
		ActivateCreditsPanel ();
		}
}
