// Written from its caller: the effect on the ball ("Ball/ExtraBallFX") when survival gives an extra
// ball (SurvivalUI.ExtraBallUI).
using UnityEngine;

public class ExtraBallFX : MonoBehaviour {

	public void ExtraBallPlay() {
		foreach (ParticleSystem particles in GetComponentsInChildren<ParticleSystem>()) {
			particles.Play();
		}
	}
}
