using UnityEngine;

public class CheckPaddleUnlocks : MonoBehaviour {
    // Use this for initialization
    void OnEnable () {
        // Runs every time the object is enabled, not only once, and needs a "ProgressManager"
        // object in the scene.
        GameObject.Find("ProgressManager").SendMessage("ActivateNewPaddleWindow");
    }
}
