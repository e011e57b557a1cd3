/*
 * Creates the store prefab as StoreTournament and switches the tournament screen from the store
 * front to the credits panels. The four panels are read from the MenuButtonBack component on
 * Button_Back_Cup. A static flag records that the store was opened this way, and other code can
 * read it through GetIsPanelStoreFromButton.
 */
using UnityEngine;

public class StoreButtonTournament : MonoBehaviour {

		private GameObject storeMenu;
		private static bool isPanelStoreFromButton = false;
	
		void OnClick () {
		
		}

	public static bool GetIsPanelStoreFromButton()
	{
		return isPanelStoreFromButton;
	}

		void LoadStore () {

		storeMenu = (GameObject)Instantiate (Resources.Load ("Store/NewStore", typeof(GameObject)));
		storeMenu.name = "StoreTournament";
			//Asociar la tienda creada a esta variable para poder eliminarla cuando se salga de la misma.
			storeMenu.tag = "TiendaDinamica";
			isPanelStoreFromButton = true;
			ActivateCreditsPanel ();
		}
			
	 
		void ActivateCreditsPanel ()
		{
		GameObject panelCredits = GameObject.Find ("Button_Back_Cup").GetComponent<MenuButtonBack> ().panelStoreCredits;
		GameObject panelCreditsItems = GameObject.Find ("Button_Back_Cup").GetComponent<MenuButtonBack> ().panelStoreCreditsItems;
		GameObject panelFront = GameObject.Find ("Button_Back_Cup").GetComponent<MenuButtonBack> ().panelStoreFront;
		GameObject panelFrontItems = GameObject.Find ("Button_Back_Cup").GetComponent<MenuButtonBack> ().panelStoreFrontItems;
		panelFront.SetActive (false);
		panelFrontItems.SetActive (false);
		panelCredits.SetActive (true);
		panelCreditsItems.SetActive (true);
		}
}
