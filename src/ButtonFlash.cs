/*
 * Plays target's flash tween on click, and restores the local position captured in Start whenever
 * the object is disabled.
 */
using UnityEngine;

public class ButtonFlash: MonoBehaviour {
	
	public GameObject target;
	float startXPos;
	float posY;
	float posZ;

	void Start() {
		posY = transform.localPosition.y;
		posZ = transform.localPosition.z;
		startXPos = transform.localPosition.x;  }
	
	void OnClick () {
		iTweenEvent.GetEvent(target, "flash").Play();
	}
	
	void OnDisable() {
		//reset position for next run
		SetPos();	
	}
	
	void SetPos() {
		transform.localPosition = new Vector3(startXPos, posY, posZ);
	}
}
