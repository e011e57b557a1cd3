/*
 * Orbits the camera around targetObject at a fixed distance. Yaw is driven by the ball's x
 * position and clamped to a window, and pitch stays as set at Start.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {
	public Transform targetObject;
   
    private double x = 0.0;
    private double y = 0.0;
    private GameObject ball;

    public float distance = 10.0f;
    public double xSpeed = 250.0; 
    public double ySpeed = 120.0;
    public float xMinLimit = 165.0f;
    public float xMaxLimit = 195.0f;
   
    void Start () {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        // Looked up by name once; LateUpdate reads its x every frame.
        ball = GameObject.Find("Ball");
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
    }
   
    
    void LateUpdate () {
        if (targetObject) {
            // Accumulates per frame without time scaling: ball x 0.1 adds 0.1*250*0.02 = 0.5
            // degrees each frame.
            x += ball.transform.position.x *xSpeed * 0.02;
            
            x = ClampAngle((float)x, xMinLimit, xMaxLimit);
            
            Quaternion rotation = Quaternion.Euler((float)y, (float)x, 0);
            // Places the camera distance units behind the target along the rotated forward axis.
            Vector3 position = rotation * new Vector3(0.0f, 0.0f, -distance) + targetObject.position;
                        
            transform.rotation = rotation;
            transform.position = position;
        }
    }
   
    /// <summary>
    /// Shifts by 360 only once and only outside ±360, then clamps; with the defaults, the clamp to
    /// 165..195 decides the result.
    /// </summary>
    private static float ClampAngle(float angle, float min, float max) {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
