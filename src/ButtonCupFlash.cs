/*
 * When clicked, plays a flash tween on flashTarget and three tweens on labelTarget, each only when
 * its target is set. OnEnable records this button's and the label's local positions, and OnDisable
 * writes them back so a moved button starts from the same place next time.
 */
using UnityEngine;

public class ButtonCupFlash: MonoBehaviour {
	
	public GameObject flashTarget;
	public GameObject labelTarget; //label para animar

	float startXPos;
	float posY;
	float posZ;

	float labelPosX;
	float labelPosY;
	float labelPosZ;

	void OnEnable() {
		posY = transform.localPosition.y;
		posZ = transform.localPosition.z;
		startXPos = transform.localPosition.x;  

		if(labelTarget != null)
		{
			labelPosX = labelTarget.transform.localPosition.x;
			labelPosY = labelTarget.transform.localPosition.y;
			labelPosZ = labelTarget.transform.localPosition.z;
		}
	 }
	
	void OnClick () {
		
		if(flashTarget != null){
			Flash();
		}

		if(labelTarget != null)
		{
			// The three label events are looked up by name on labelTarget and started one after
			// another in the same frame.
			iTweenEvent.GetEvent(labelTarget, "CupLabelTweenEntra").Play();
			iTweenEvent.GetEvent(labelTarget, "CupLabelTweenSale").Play();
			iTweenEvent.GetEvent(labelTarget, "Stab").Play();
		}
	}
	
	void Flash(){ 
		iTweenEvent.GetEvent(flashTarget, "flash").Play();
	}
	
	void OnDisable() {
		//reset position for next run
		SetPos();	
	}
	
	void SetPos() {
		transform.localPosition = new Vector3(startXPos, posY, posZ);

		if(labelTarget != null)
		{
			labelTarget.transform.localPosition = new Vector3(labelPosX, labelPosY, labelPosZ);
		}
	}

}
