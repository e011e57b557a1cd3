/*
 * Animates a tap prompt while enabled: Tap pulses in scale and wobbles to random angles, Shock
 * repeatedly grows from zero while fading out, and a fill sprite creeps upward for three seconds.
 */
using UnityEngine;
using System.Collections;

public class TapUI : MonoBehaviour
{
	public GameObject Tap;
	public GameObject Shock;

	private UISprite TapFill;
	private bool isTapFilling;

	/// <summary>
	/// Each Shock pulse lasts this long, and each leg of the Tap scale ping-pong lasts half of it.
	/// </summary>
	private float tapTime = 0.3f;
	/// <summary>
	/// Last random target, subtracted so each RotateBy lands on a new absolute angle within ±0.15
	/// turns instead of adding up.
	/// </summary>
	private float rotateOffset;

	void Start ()
	{

	}
	
	void FixedUpdate ()
	{
		if(isTapFilling)
		{
			// Grows by 0.001 per physics step and stops at 0.33, about 330 steps, unless Filling
			// ends first.
			if(TapFill.fillAmount < 0.33f)
			{
				TapFill.fillAmount = Mathf.Clamp01 (TapFill.fillAmount + 0.001f);
			}
		}
	}

	// Want to reset these values every time this script ends. That way, every time the script begins, reset the Tutorial (in this case, show tap tutorial)
	void OnEnable()
	{
		iTween.ScaleFrom(Tap, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", tapTime / 2, "looptype", "pingPong", "easetype", "easeOutSine"));
		RotateBegin ();
		ShockFade ();

		TapFill = transform.FindChild("TapFill/TapFillSprite").GetComponent<UISprite>();
		StartCoroutine ("Filling");
	}

	void ShockFade()
	{
		Shock.GetComponent<UITexture> ().color = new Color (1f, 1f, 1f, 1f);
		// Calls itself on completion, so the pulse repeats for as long as the object is active.
		iTween.ScaleFrom(Shock, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", tapTime, "easetype", "easeOutSine", "oncomplete","ShockFade", "oncompletetarget", gameObject));

		TweenColor.Begin (Shock, tapTime, new Color (1f, 1f, 1f, 0f));
	}

	void RotateBegin()
	{
		float target = Random.Range(-0.15f, 0.15f);
		iTween.RotateBy(Tap, iTween.Hash("z", target - rotateOffset, "time", 0.3f, "easetype", "easeOutSine", "oncomplete", "RotateLoop", "oncompletetarget", gameObject));
		rotateOffset = target;
	}

	IEnumerator RotateLoop()
	{
		yield return new WaitForSeconds(0.1f);

		float target = Random.Range(-0.15f, 0.15f);
		iTween.RotateBy(Tap, iTween.Hash("z", target - rotateOffset, "time", 0.2f, "easetype", "easeOutSine", "oncomplete", "RotateLoop", "oncompletetarget", gameObject));
		rotateOffset = target;
	}

	IEnumerator Filling()
	{
		TapFill.fillAmount = 0f;
		isTapFilling = true;

		yield return new WaitForSeconds(3f);

		isTapFilling = false;
	}
}
