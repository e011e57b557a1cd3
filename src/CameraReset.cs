using UnityEngine;

public class CameraReset : MonoBehaviour {

    public GameObject ItemsCamera;
    /// <summary>
    /// Local Y is captured in Awake, before any enable can move the camera.
    /// </summary>
    private float resetposY;

    //IN ORDER TO WORK, THIS SCRIPT IS LOCATED PREVIOUS TO THE PARENT OF THE CAMERA (I.E: CameraItems PARENTS IS ItemsCameraDisplacement)
    //NGUI ANCHORS AND AR SCENE RELY ON THE RESETTING PROPERTIES OF THIS SCRIPT
    void Awake() {
        resetposY = ItemsCamera.transform.localPosition.y;    
    }

    /// <summary>
    /// Every enable puts the camera back at x 0, z 0 and the captured Y.
    /// </summary>
    void OnEnable() {
        ItemsCamera.transform.localPosition = new Vector3(0f, resetposY, 0f);
    }
}
