/*
 * Clicking plays a tween event on WeeklyTween, chosen by this object's name.
 */
using UnityEngine;

public class ButtonWeeklyChallenge : MonoBehaviour {
	public GameObject WeeklyTween;
	
	bool isOut;
	
	private void OnClick () {
		
		// Both checks run independently, so a name containing both substrings plays both events.
		if (transform.name.Contains("WC")){
			iTweenEvent.GetEvent(WeeklyTween, "Sale").Play();
		}
		if (transform.name.Contains("Scores")){
			iTweenEvent.GetEvent(WeeklyTween, "Entra").Play();
		}
	}
	
}
