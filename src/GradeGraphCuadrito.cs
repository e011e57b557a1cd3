/*
 * Fades one graph square: OnEnable clears target at once, and Fade tweens it to EndColor over
 * time, then plays its Sound and NextTime events.
 */
using UnityEngine;

public class GradeGraphCuadrito : MonoBehaviour
{
	public GameObject target;

	public Color EndColor;

	public float time = 0.001f;

	private void OnEnable()
	{
		TweenColor.Begin(target, 0f, Color.clear);
	}

	private void Fade()
	{
		TweenColor.Begin(target, time, EndColor);
		iTweenEvent.GetEvent(base.gameObject, "Sound").Play();
		iTweenEvent.GetEvent(base.gameObject, "NextTime").Play();
	}
}
