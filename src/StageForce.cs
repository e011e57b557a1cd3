using UnityEngine;

/// <summary>
/// On the castle stage's "Force" object. While the sensei miss scene plays, the stage is hidden but
/// for its lamps; SurvivalUI then hides what this object holds, and shows it again when the stage
/// comes back.
/// </summary>
public class StageForce : MonoBehaviour {

	void ShowLampsInSenseiMiss(bool show) {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(show);
		}
	}
}
