/*
 * Shows the initially hidden locked label when this item is clicked.
 */
using UnityEngine;




public class MenuLockedItem : MonoBehaviour {
	
	public GameObject lockedLabel;

	void Start () {
		lockedLabel.SetActive(false);
	}
	
	void OnClick(){
		
		lockedLabel.SetActive(true);
	}
}
