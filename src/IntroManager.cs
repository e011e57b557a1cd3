// Written from its caller: the tournament intro panel (PanelUI/Intro). GameStateUI.DeactivateIntroUI
// closes it through IntroOff once its audio has ended, instead of switching it off at once.
using UnityEngine;

public class IntroManager : MonoBehaviour {

	public float fadeTime = 0.5f;

	public void IntroOff() {
		TweenAlpha.Begin(gameObject, fadeTime, 0f);
		Invoke("Hide", fadeTime);
	}

	void Hide() {
		gameObject.SetActiveRecursively(false);
	}
}
