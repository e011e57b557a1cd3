using UnityEngine;
using System.Collections;

public class OfferStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable () {
		StartCoroutine(ShowOffersUI());
	}
  	
	void OnDisable () {
		// This checks for EULA first, unlike ShowOffersUI.
		if(GameObject.Find("EULA")){
			GameObject.Find("EULA").GetComponent<EulaInit>().hideOffersUI();
		}
	}

	/// <summary>
	/// Shows the offers 0.1 s after enabling. If the object is deactivated before that, the
	/// coroutine stops and nothing is shown.
	/// </summary>
	IEnumerator	 ShowOffersUI () {
        yield return new WaitForSeconds(0.1f);
		GameObject.Find("EULA").GetComponent<EulaInit>().showOffersUI();
    }

}
