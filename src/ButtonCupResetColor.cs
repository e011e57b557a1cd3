using UnityEngine;

public class ButtonCupResetColor : MonoBehaviour {
	
	public GameObject backTarget;
	
	/// <summary>
	/// A zero-length tween sets the back target to white immediately.
	/// </summary>
	void OnDisable() {
		//reset color for next run
		TweenColor.Begin(backTarget,0,Color.white);	
	}
}
