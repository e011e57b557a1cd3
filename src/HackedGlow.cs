/*
 * Makes the attached UITexture pulse. Each Update moves alpha by 0.01 toward 0.5 or back toward 0,
 * so one rise or fall takes about 50 frames. OnEnable restarts the pulse from fully transparent.
 */
using UnityEngine;

public class HackedGlow : MonoBehaviour {
	
	private UITexture glowColor;
	private float minAlpha;
	private float maxAlpha;
	private float targetAlpha;
	private bool isAlphaAtMax;
	private bool isAlphaAtMin;
	
	void OnEnable() {
		glowColor = GetComponent<UITexture>();

		minAlpha = 0f;
		maxAlpha = 0.5f;
		glowColor.alpha = minAlpha;

		isAlphaAtMin = true;
	}

	void Update() {
		CheckAlpha();
	}

	/// <summary>
	/// The two flags set the direction, and when neither is set, alpha stays where it is.
	/// </summary>
	void CheckAlpha() {
		if(isAlphaAtMax) {
			DecreaseAlpha();
		} else if(isAlphaAtMin) {
			IncreaseAlpha();
		}
	}

	void ResetAlpha() {
		isAlphaAtMax = false;
		isAlphaAtMin = true;
		glowColor.alpha = minAlpha;
	}

	void DecreaseAlpha() {
		glowColor.alpha -= 0.01f;		

		if(glowColor.alpha <= minAlpha) {
			isAlphaAtMin = true;
			isAlphaAtMax = false;
		}
	}

	void IncreaseAlpha() {
		glowColor.alpha += 0.01f;		

		if(glowColor.alpha >= maxAlpha) {
			isAlphaAtMin = false;
			isAlphaAtMax = true;
		}
	}
	
}
