/*
 * Disables this object's collider whenever the component is disabled.
 */
using UnityEngine;

public class DeactivateButton : MonoBehaviour {

    void OnDisable() {
        GetComponent<Collider>().enabled = false;
    }
}
