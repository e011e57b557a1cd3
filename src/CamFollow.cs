/*
 * Moves the camera each frame using the ball's x and the state held in Estados, and freezes it in
 * state 5. In states 1 and 2 it heads for the serve height and depth; otherwise it keeps its own y
 * and z. It then eases toward the ball's x and drifts height toward the default. For the
 * player-one camera, z is pulled to focusZ during the ball's bullet time and back to the default
 * afterwards. camPlayer2 mirrors z and flips the look-up vector, and isEnviroCam also mirrors the
 * ball's x.
 */
using UnityEngine;

public class CamFollow : MonoBehaviour {
    
	public Transform target;
	public float smoothTime;
	public float focusZ;
	public float focusZ2;
	public float serveY;
	public float serveZ;
	public BallMovWithWaypoint ball;
	public Estados estados;
	public bool camPlayer2;
	public bool isEnviroCam;

	private float posX;
	private float posY;
	private float posZ;
	private Vector3 cameraPos;
	private Vector3 ballPos;
	private Vector3 focusPos;
	private Vector3 bulletTime;
	private Vector3 servePos;
	private Vector3 defaultCameraPos;
	private Vector3 defaultCameraPos2;
	private GameObject mainCameraObject;

	// Use this for initialization
	void Start () {
		// These assignments overwrite the inspector values of the same public fields.
		serveY = 2.2f;
		serveZ = 5.5f;
		transform.LookAt(target);
		mainCameraObject = gameObject;
		smoothTime = 1.2f;
		focusZ = 7.5f;
		defaultCameraPos = new Vector3(0.11f, 4f, 6.5f);
		defaultCameraPos2 = new Vector3(-0.11f, 4f, -6.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if (estados.Estado != 5) {
			posX = mainCameraObject.transform.position.x + 0f;

			if (estados.Estado == 1 || estados.Estado == 2) {
				posY = serveY;

				posZ = serveZ;
				
				// For the second player, the environment camera serves from z 6 and the other
				// camera from -6.
				if (camPlayer2 && isEnviroCam)  {
					posZ = 6f;
				}
				
				if(camPlayer2 && !isEnviroCam) {
					posZ = -6f;
				}

			} else {
				posY = mainCameraObject.transform.position.y;
				
				posZ = mainCameraObject.transform.position.z;
				
				if (camPlayer2 && isEnviroCam)  {
					posZ = defaultCameraPos.z;
				}
				
				if(camPlayer2 && !isEnviroCam) {
					posZ = defaultCameraPos2.z;
				}
			}

			cameraPos = mainCameraObject.transform.position;
			// Only x follows the ball; y and z come from the state branch above.
			ballPos = new Vector3 (ball.transform.position.x, posY, posZ);
			focusPos = new Vector3 (posX, posY, focusZ);

			if (camPlayer2) {
				focusPos = new Vector3 (posX, posY, -focusZ);
				transform.LookAt (target, Vector3.down);

				if (isEnviroCam) {
					ballPos = new Vector3 (ball.transform.position.x * -1, posY, posZ);
				}

			} else {
				transform.LookAt (target);
			}

			// The factor is about 0.02 at 60 fps (1/60 * 1.2), so each frame closes roughly 2% of
			// the remaining gap, which gives an easing approach.
			mainCameraObject.transform.position = Vector3.Lerp (cameraPos, ballPos, Time.smoothDeltaTime * smoothTime);

			if(mainCameraObject.transform.position.y != defaultCameraPos.y){
				// Only y is kept from this lerp. It eases height toward 4 regardless of the follow
				// step.
				servePos = Vector3.Lerp(mainCameraObject.transform.position, defaultCameraPos, Time.smoothDeltaTime * smoothTime);
				servePos.x =mainCameraObject.transform.position.x;
				servePos.z =mainCameraObject.transform.position.z;
				mainCameraObject.transform.position = servePos;
			}
			if(!camPlayer2 && ball.getBulletTime()){
				// Lerps from the frame-start position toward focusPos but keeps only z, so bullet
				// time pulls the camera toward z 7.5.
				bulletTime = Vector3.Lerp(cameraPos, focusPos  , Time.smoothDeltaTime * smoothTime);
				bulletTime.x = mainCameraObject.transform.position.x;
				bulletTime.y = mainCameraObject.transform.position.y;
				mainCameraObject.transform.position = bulletTime;
			} else if(!camPlayer2 && !ball.getBulletTime()){
				if(mainCameraObject.transform.position.z != defaultCameraPos.z){
					bulletTime = Vector3.Lerp (mainCameraObject.transform.position, defaultCameraPos, Time.smoothDeltaTime * smoothTime);
					bulletTime.x = mainCameraObject.transform.position.x;
					bulletTime.y = mainCameraObject.transform.position.y;
					mainCameraObject.transform.position = bulletTime;
				}
			}
		}
	}
}
