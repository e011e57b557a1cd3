/*
 * Plays this object's noflash iTweenEvent when TweenNoFlash is called.
 */
using UnityEngine;

public class ButtonFlashAnimation : MonoBehaviour {

	void TweenNoFlash () {
		iTweenEvent.GetEvent(this.gameObject, "noflash").Play();
	}

}
