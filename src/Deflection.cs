/*
 * Shows a ring burst at a ball position and plays a bounce sound. ActivateRings moves and shows
 * the container, then each ring scales up from zero and fades out over one second. When the scale
 * tween ends, DeactivateRings hides the container again.
 */
using UnityEngine;
using System.Collections;

public class Deflection : MonoBehaviour {

	public GameObject container;
	public GameObject centerRing;
	public GameObject outerRing;

	void DeactivateRings() {
		container.SetActive(false);
	}

	void ActivateRings(Vector3 ballPosition) {
		container.SetActive(true);
		container.transform.position = ballPosition;
		
		ChangeAlpha(outerRing);
		ChangeAlpha(centerRing);

		PlayDeflectSound();
	}

	void ChangeAlpha(GameObject ring) {

		// Restores full opacity so a ring faded by the previous burst starts visible again.
		ring.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 1f);

		iTween.ScaleFrom(ring.gameObject, 
		                 new Hashtable{
							{"scale", new Vector3(0f, 0f, 0f)},
							{"time", 1.0f}, 
							{"easetype", "easeOutExpo"},
							{"oncomplete", "DeactivateRings"},
							{"oncompletetarget", this.gameObject}
			}
						);

		TweenColor.Begin(ring.gameObject, 1.0f, new Color(1f, 1f, 1f, 0f));
	}

	void PlayDeflectSound() {
		GameObject audioSource = (GameObject)Instantiate(Resources.Load("Sound/DeflectBounceClip", typeof(GameObject)));
	}

}
