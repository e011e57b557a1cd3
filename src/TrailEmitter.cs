/*
 * Stops and clears a particle trail at start, then plays it or stops and clears it while showing
 * or hiding an optional glow object.
 */
using UnityEngine;

public class TrailEmitter : MonoBehaviour {
	public GameObject glowEffect;
	private ParticleSystem emitter;
	private bool emitterStarted;

	// Use this for initialization
	void Start () {
		emitter = GetComponent<ParticleSystem>();
		emitter.Stop(true);
		emitter.Clear(true);
	}

	// Inicia la estela
	private void StartEmitter() {
		// The flag avoids restarting a trail that is already playing.
		if (!emitterStarted) {
			emitter.Play(true);
			emitterStarted = true;
		}
		if (glowEffect) {
			glowEffect.SetActive(true);
		}
	}

	// Detiene y limpia la estela
	private void StopEmitter() {
		emitter.Stop(true);
		emitter.Clear(true);
		emitterStarted = false;
		if (glowEffect) {
			glowEffect.SetActive(false);
		}
	}
}
