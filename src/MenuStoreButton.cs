/*
 * Opens the store from a menu panel. It treats this button's grandparent as the current panel and
 * hides it, along with the items object found by name, unless the panel is Options. It then
 * activates the store front and its items.
 */
using UnityEngine;

public class MenuStoreButton : MonoBehaviour {
	
	public GameObject panelStoreFront;
	public GameObject panelStoreFrontItems;
	
	void OnClick(){	
		
		DeactivateCurrentPanel();	
		ActivatePanelStore();		
	}

	void DeactivateCurrentPanel()
	{
		Transform panelParent = transform.parent;
		Transform panel = panelParent.transform.parent;
		
		string panelName = panel.name; //Panel/Mode/Cup
		string panelNameItems = panelName + "Items";

		// Any panel whose name contains Stage uses PanelStageItems instead of the panel name plus
		// "Items".
		if(panelName.Contains("Stage"))
        {
			panelNameItems = "PanelStageItems";
		}
			
		//if this button is not Options/Store
		if(!panelName.Contains("Options"))       
		{
			GameObject.Find(panelNameItems).SetActive(false);
			panel.gameObject.SetActive(false);
		}

		else if(panelName.Contains("Options"))      //If this button is Options/Store
		{   
			panel.gameObject.SetActive(false);
		}
		
		
	}
	
	void ActivatePanelStore()
	{		
		panelStoreFront.SetActiveRecursively(true);
		panelStoreFrontItems.SetActiveRecursively(true);
	}
}
