/*
 * Plays this object's Entra tween every time it is enabled.
 */
using UnityEngine;

public class RouletteBackText : MonoBehaviour {

	void OnEnable () {
        ActivateTextTween();
	}

    void ActivateTextTween()
    {
        iTweenEvent.GetEvent(gameObject, "Entra").Play();                 

    }    
}
