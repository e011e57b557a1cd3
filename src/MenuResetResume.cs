/*
 * Entry-tween reset whose position is recorded on every enable instead of once in Start, so
 * OnDisable returns the object to where it was when last enabled. Bounce events play on targets
 * that are set and have the event, without checking whether the targets are active.
 */
using UnityEngine;

public class MenuResetResume : MonoBehaviour {
	
	float startXPos;
    float posY;
    float posZ;
	public GameObject flashTarget;
	public GameObject bounceTarget;
	public GameObject bounceTargetLocked;
	public GameObject bounceTargetResumeCup;
	public GameObject stabTarget;
	
	void SetPos(){
		transform.localPosition= new Vector3(startXPos, posY, posZ);
			
	}
	
	void OnEnable () {
		
		// Because the position is captured here, any move made while the object was disabled
		// becomes the new restore point.
		posY = transform.localPosition.y;
		posZ = transform.localPosition.z;
		startXPos= transform.localPosition.x;
		Tween();		
	}
		
	void Tween(){
		
		
	if(stabTarget != null && iTweenEvent.GetEvent(stabTarget, "Stab") != null){
		iTweenEvent.GetEvent(stabTarget, "Stab").Play();}

		
	if(bounceTarget != null && iTweenEvent.GetEvent(bounceTarget, "bounce") != null){
		iTweenEvent.GetEvent(bounceTarget, "bounce").Play();}
		
		if(bounceTargetLocked != null && iTweenEvent.GetEvent(bounceTargetLocked, "bounce") != null){
		iTweenEvent.GetEvent(bounceTargetLocked, "bounce").Play();}
		
		if(bounceTargetResumeCup != null &&iTweenEvent.GetEvent(bounceTargetResumeCup, "bounce") != null){
		iTweenEvent.GetEvent(bounceTargetResumeCup, "bounce").Play();}
	
	}
	
	
	
	void OnDisable(){
	SetPos();	
	}
	
}
