/*
 * On click, fades the back target to grey over 0.2 seconds and disables this object's collider,
 * which stops further clicks on it. It then plays each resumeEntra tween found on the resume and
 * restart targets, but only when both targets are assigned.
 */
using UnityEngine;

public class ResumeWindow : MonoBehaviour {
	public GameObject resumeTarget;
	public GameObject restartTarget;
	public GameObject backTarget;

	void OnClick (){
		TweenColor.Begin (backTarget, 0.2f, Color.gray);
		this.GetComponent<Collider>().enabled = false;
		
		if ((resumeTarget != null) && (restartTarget != null)) {
			if (iTweenEvent.GetEvent (resumeTarget, "resumeEntra") != null) {
				iTweenEvent.GetEvent (resumeTarget, "resumeEntra").Play ();
			}
			if (iTweenEvent.GetEvent (restartTarget, "resumeEntra") != null) {
				iTweenEvent.GetEvent (restartTarget, "resumeEntra").Play ();
			}
		}
	}
}
