using UnityEngine;

/// <summary>
/// A force marker of the tutorial (far, mid or near). TutorialState.reportMarkerHit counts the
/// Fuerza stage's hits by the marker's name, and this is what reports them: the player's ball
/// (turno 2, as for MarkerTrigger) landing on the marker reports it by its own name. The marker
/// then goes away, as the direction markers do, so the stage needs mid, near and far in turn.
/// </summary>
public class ForceMarker : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.name == "Ball" && GameObject.Find("GameState").GetComponent<Estados>().turno == 2) {
			GameObject.Find("GameState").GetComponent<TutorialState>().reportMarkerHit(name);
			gameObject.SetActive(false);
		}
	}
}
