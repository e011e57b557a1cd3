/*
 * Finds the small sensei panel once on Awake and re-activates it, children included, whenever this
 * component is enabled.
 */
using UnityEngine;

public class ActivateSenseiSmall : MonoBehaviour {
	private GameObject senseiSmall;
	// Use this for initialization
	void Awake () {
		senseiSmall = GameObject.Find("UI Root (2D)/Camera/Anchor/Panel_SenseiSmall").gameObject;	
	}

	void OnEnable(){
		senseiSmall.SetActiveRecursively(true);		
    }
}
