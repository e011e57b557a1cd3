/*
 * On enable, recursively activates the buttonback-tagged object and logs the caller.
 */
using UnityEngine;

public class EnableButtonBack : MonoBehaviour {

    void OnEnable() {
        GameObject.FindGameObjectWithTag("buttonback").SetActiveRecursively(true);
        Debug.Log("ButtonBack activated from " + gameObject.name);
    }
}
