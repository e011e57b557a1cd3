/*
 * When enabled, points this object's UI anchor at the camera tagged UIcamera, then switches the
 * GameState object's shared state value to the survival tutorial.
 */
using UnityEngine;

public class SurvivalTutorialState : MonoBehaviour {
    private Camera rootCamera;

    private void OnEnable() {
        SetCamera();
        ChangeState();
    }
    private void ChangeState() {
        // Requires a scene object named GameState carrying an Estados component.
        GameObject.Find("GameState").GetComponent<Estados>().Estado = (int)Estados.estado.SurvivalTutorial;
    }
    private void SetCamera() {
        rootCamera = GameObject.FindGameObjectWithTag("UIcamera").GetComponent<Camera>();
        this.GetComponent<UIAnchor>().uiCamera = rootCamera;
    }
}
