/*
 * Opens the store from a stash or store button and refreshes the stash counts when the store
 * closes. OnEnable writes each consumable's saved amount, as x plus the number, on the label of
 * each gadget whose level is at least 1. A click creates one store prefab tagged TiendaDinamica,
 * so a later click finds it and does nothing. Clicks on buttons other than Button_Store pass the
 * request to that button's instance. OutOfStore destroys the store and calls UpdateCant, which
 * rebuilds the stash before writing the counts.
 */
using UnityEngine;

public class StoreButtonOnline : MonoBehaviour 
{
	public UILabel itemsLeft;

	/// <summary>
	/// Owned amounts of each consumable, read from the keys Bomb, Exten, Multi and Refill.
	/// </summary>
	int BombCantidad = 0;
	int ExtensionCantidad = 0;
	int MultiCantidad = 0;
	int RefilCantidad = 0;

	private GameObject storeMenu;
	private GameObject Stash;
	public bool storeMenuOpen;
	private bool storeIsCreated;
	private AudioSource parentAudioSource;


	void OnEnable () 
	{
		parentAudioSource = transform.parent.GetComponent<AudioSource> ();
		BombCantidad = EncryptedPlayerPrefs.GetInt ("Bomb");;
		ExtensionCantidad = EncryptedPlayerPrefs.GetInt ("Exten");;
		MultiCantidad = EncryptedPlayerPrefs.GetInt ("Multi");;
		RefilCantidad = EncryptedPlayerPrefs.GetInt ("Refill");;
		// Found by its full hierarchy path; the labels below are looked up as children of this
		// object.
		Stash = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Buttons/Stash/Parent");

		if (EncryptedPlayerPrefs.GetInt ("BombLvl") >= 1) {
			Stash.transform.FindChild("Button_Bomb/LabelLeft_Bomb").GetComponent<UILabel>().text="x"+BombCantidad;
		}

		if (EncryptedPlayerPrefs.GetInt ("EnergyLvl") >= 1) {
			Stash.transform.FindChild("Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text="x"+RefilCantidad;
		}

		if (EncryptedPlayerPrefs.GetInt ("ExtensionsLvl") >= 1) {
			Stash.transform.FindChild("Button_Ext/LabelLeft_Ext").GetComponent<UILabel>().text="x"+ExtensionCantidad;
		}

		if (EncryptedPlayerPrefs.GetInt ("MultiballLvl") >= 1) {
			Stash.transform.FindChild("Button_Multi/LabelLeft_Multi").GetComponent<UILabel>().text="x"+MultiCantidad;
		}
	}

	void Start () 
	{
		storeMenuOpen=false;
		storeIsCreated = false;
	}
	
	void Update () 
	{

	}

	void  OnClick() 
	{
		// A store opened by any button still carries the TiendaDinamica tag, so while it exists no
		// new store is created.
		if (!storeMenuOpen && GameObject.FindGameObjectWithTag("TiendaDinamica") == null) 
		{
			if(this.transform.name == "Button_Store")
			{
				CrearTienda ();
			}
			else
			{
				parentAudioSource.Play();
				// Hands the request to Button_Store, so the open flag and the created store are
				// kept on that one instance.
				GameObject storeButtonOnline = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel/Buttons/TopRight_Anchor/Button_Store");
				if(storeButtonOnline != null && !storeButtonOnline.GetComponent<StoreButtonOnline>().storeMenuOpen)
				{
					storeButtonOnline.GetComponent<StoreButtonOnline>().CrearTienda();
				}
			}
		}
	}

	void UpdateCant()
	{
		BombCantidad = EncryptedPlayerPrefs.GetInt ("Bomb");
		ExtensionCantidad = EncryptedPlayerPrefs.GetInt ("Exten");
		MultiCantidad = EncryptedPlayerPrefs.GetInt ("Multi");
		RefilCantidad = EncryptedPlayerPrefs.GetInt ("Refill");
		Stash = GameObject.Find ("UI Root (2D)/Camera/Anchor/Panel/Buttons/Stash/Parent");


		// The stash is rebuilt first, so newly unlocked gadget buttons are placed before their
		// counts are written.
		Stash.GetComponent<StashBuilder> ().ReDoStash ();

		if (EncryptedPlayerPrefs.GetInt ("BombLvl") >= 1) {
			Stash.transform.FindChild("Button_Bomb/LabelLeft_Bomb").GetComponent<UILabel>().text="x"+BombCantidad;
		}
		
		if (EncryptedPlayerPrefs.GetInt ("EnergyLvl") >= 1) {
			Stash.transform.FindChild("Button_Cola/LabelLeft_Cola").GetComponent<UILabel>().text="x"+RefilCantidad;
		}
		
		if (EncryptedPlayerPrefs.GetInt ("ExtensionsLvl") >= 1) {
			Stash.transform.FindChild("Button_Ext/LabelLeft_Ext").GetComponent<UILabel>().text="x"+ExtensionCantidad;
		}
		
		if (EncryptedPlayerPrefs.GetInt ("MultiballLvl") >= 1) {
			Stash.transform.FindChild("Button_Multi/LabelLeft_Multi").GetComponent<UILabel>().text="x"+MultiCantidad;
		}
	}

	public void CrearTienda()
	{
		LoadStore ();
	}

	void LoadStore () 
	{
		storeIsCreated = true;
		storeMenuOpen = true;
		storeMenu = (GameObject)Instantiate (Resources.Load ("Store/NewStore", typeof(GameObject)));
		// Named after the button that opened it, for example Store Button_Store.
		storeMenu.name = "Store " + gameObject.name;
		//Asociar la tienda creada a esta variable para poder eliminarla cuando se salga de la misma.
		storeMenu.tag = "TiendaDinamica";
	}
	
	public void EliminateStore () 
	{
		Destroy(storeMenu);
		storeIsCreated = false;
	}

	public void OutOfStore()
	{
		// The store is destroyed only when this instance created it; the counts are refreshed
		// either way.
		if (storeIsCreated) {
			EliminateStore();
		}
		UpdateCant ();
		storeMenuOpen = false;
	}

}
