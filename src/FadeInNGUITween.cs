/*
 * Snaps the target to fully transparent on enable; Fade then tweens it to EndColor over time
 * seconds.
 */
using UnityEngine;

public class FadeInNGUITween : MonoBehaviour {
    public GameObject target;
    public Color EndColor;
    public float time = 0.001f;

    void OnEnable() {
        TweenColor.Begin(target, 0.0f, Color.clear);
    }
    void Fade() {
        TweenColor.Begin(target, time, EndColor);
    }

}
