/*
 * A click disables the collider; enabling the object restores it.
 */
using UnityEngine;

public class DisableCollider : MonoBehaviour {

    void OnClick() {
        GetComponent<Collider>().enabled = false;
    }

    void OnEnable() {
        GetComponent<Collider>().enabled = true;
    }
	
}
