using UnityEngine;

/// <summary>
/// A direction marker of the tutorial. TutorialState shows the other marker when the ball lands on
/// this one, then dismisses this one, so only one marker is active at a time.
/// </summary>
public class DirectionMarker : MonoBehaviour {

	void Dismiss() {
		gameObject.SetActive(false);
	}
}
