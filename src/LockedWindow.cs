/*
 * Plays the locked-window tween on each click if the target has one, along with the labels' scale
 * tween. From the second click after enabling, the bounce tween plays too.
 */
using UnityEngine;

public class LockedWindow : MonoBehaviour
{
	public GameObject windowTarget;
	public GameObject labelsName;
    private bool windowUp;
    
	void Start()
	{
		windowUp = false;
	}
	
	void OnEnable()
	{
		windowUp = false;
	}	
	
    void OnClick()
    {
        if(windowTarget != null && iTweenEvent.GetEvent(windowTarget, "lockedWindowTween") != null)
        {
            iTweenEvent.GetEvent(windowTarget, "lockedWindowTween").Play();
            if(labelsName != null)
            {
                iTweenEvent.GetEvent(labelsName, "scale").Play();
            }
            if(windowUp == true && iTweenEvent.GetEvent(windowTarget, "lockedWindowBounce") != null)
            {
                iTweenEvent.GetEvent(windowTarget, "lockedWindowBounce").Play();
            }
        }
        
        // This is set even when no tween ran, so the next click counts as a repeat.
        windowUp = true;
    }
}
