/*
 * On click, slides paddleTarget to y 25 over half a second with an exponential ease-out, then
 * plays the named iTweenEvent on each of the window, select and name targets. Unassigned targets
 * and missing events are skipped, so any subset can be set in the inspector.
 */
using UnityEngine;
using System.Collections;

public class PaddleWindow : MonoBehaviour 
{
	public GameObject windowTarget;
	public GameObject selectTarget;
	public GameObject nameTarget;
	public GameObject paddleTarget;

	void OnClick(){
		
		if (paddleTarget!=null) {
			Hashtable hash = new Hashtable();
			hash.Add("y", 25);
			hash.Add("time", .5f);
			// Makes y 25 relative to the parent rather than world space.
			hash.Add("islocal", true);
			hash.Add("easetype", "easeOutExpo");			
			iTween.MoveTo(paddleTarget, hash);
		}
		if (windowTarget != null)
			if(iTweenEvent.GetEvent(windowTarget,"lockedWindowTween")!=null)
				{
					iTweenEvent.GetEvent(windowTarget,"lockedWindowTween").Play();
				}
		if (selectTarget != null)
			if(iTweenEvent.GetEvent(selectTarget,"selectWindowTween")!=null)
				{
					iTweenEvent.GetEvent(selectTarget,"selectWindowTween").Play();
				}
		if (nameTarget != null)
			if(iTweenEvent.GetEvent(nameTarget,"nameTween")!=null)
				{
					iTweenEvent.GetEvent(nameTarget,"nameTween").Play();
				}
	}
}
