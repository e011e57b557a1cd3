/*
 * Plays entry tweens when a menu object is enabled and snaps it back to its Start position when
 * disabled. On enable it plays this object's Entra event, then a Stab event and bounce events on
 * the optional targets that are set and have the event; bounce targets must also be active in the
 * hierarchy.
 */
using UnityEngine;

public class MenuReset : MonoBehaviour {
	
	float startXPos;
    float posY;
    float posZ;
	public GameObject flashTarget;
	public GameObject bounceTarget;
	public GameObject bounceTargetLocked;
	public GameObject bounceTargetResumeCup;
	public GameObject stabTarget;
	
	void Start (){

		posY = transform.localPosition.y;
		posZ = transform.localPosition.z;
		startXPos= transform.localPosition.x;
	}
	
	void SetPos(){
		transform.localPosition= new Vector3(startXPos, posY, posZ);
			
	}
	
	void  OnEnable () {
		Tween();		
	}

	void Tween(){
		
		// A missing Entra event is caught and logged so that the target tweens still play.
		try
		{
			iTweenEvent.GetEvent(gameObject, "Entra").Play();
		}
		catch (System.Exception ex)
		{
			Debug.Log(  "This object doesn't have any event named 'Entra'");
		}

		
	if(stabTarget != null && iTweenEvent.GetEvent(stabTarget, "Stab") != null){
		iTweenEvent.GetEvent(stabTarget, "Stab").Play();}

		
	if(bounceTarget != null && iTweenEvent.GetEvent(bounceTarget, "bounce") != null&& bounceTarget.activeInHierarchy == true ){
		iTweenEvent.GetEvent(bounceTarget, "bounce").Play();}
		
		
	if(bounceTargetLocked != null && iTweenEvent.GetEvent(bounceTargetLocked, "bounce") != null && bounceTargetLocked.activeInHierarchy == true ){
		iTweenEvent.GetEvent(bounceTargetLocked, "bounce").Play();}
		
		if(bounceTargetResumeCup != null && bounceTargetResumeCup.activeInHierarchy == true &&iTweenEvent.GetEvent(bounceTargetResumeCup, "bounce") != null){
		iTweenEvent.GetEvent(bounceTargetResumeCup, "bounce").Play();}
	
	}
	
	
	
	void OnDisable(){
	SetPos();	
	}
	
}
