/*
 * Shows a login result on the first child: success fades its alpha to 1 and failure tints it to a
 * fixed opaque color, each over one second, and both then start the hide sequence.
 */
using UnityEngine;
using System.Collections;

public class GooglePlayLoginLogo : MonoBehaviour {

    void ActivateSuccess() {
        if (!transform.GetChild(0).gameObject.activeInHierarchy) { 
            transform.GetChild(0).gameObject.SetActive(true);
        }
        TweenAlpha.Begin(transform.GetChild(0).gameObject, 1f, 1f);
        StartCoroutine(Disable());
    }

    void ActivateFailure() {
        if (!transform.GetChild(0).gameObject.activeInHierarchy) {
            transform.GetChild(0).gameObject.SetActive(true);
        }
       TweenColor.Begin(transform.GetChild(0).gameObject, 1f, new Color(148f/255f,21f/255f, 21f/255f,1f));
        StartCoroutine(Disable());
    }
  
	/// <summary>
	/// Waits 3 s, fades to alpha 0 over 1 s, waits another 1.5 s so the fade has ended, then
	/// deactivates; each call starts its own sequence.
	/// </summary>
	IEnumerator Disable(){
        
		yield return new WaitForSeconds(3f);
        TweenAlpha.Begin(transform.GetChild(0).gameObject, 1f, 0f);
      yield return new WaitForSeconds(1.5f);
        transform.GetChild(0).gameObject.SetActive(false);
    }

}
