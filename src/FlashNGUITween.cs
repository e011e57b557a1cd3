/*
 * Flash overlay that starts transparent on Start and on each enable, optionally playing its
 * FlashOn iTween event. The Flash methods tween it to white and trigger a follow-up event, and the
 * FlashOut methods tween it back to clear.
 */
using UnityEngine;
using System.Collections;

public class FlashNGUITween : MonoBehaviour {
 
    public float time = 0.15f;
    public bool prenderOnEnable = true;


    void OnEnable() {

        TweenColor.Begin(gameObject, 0.001f, Color.clear);
        if(prenderOnEnable)iTweenEvent.GetEvent(gameObject, "FlashOn").Play();
    }

    void Start() {
        TweenColor.Begin(gameObject, 0.001f, Color.clear);

    }

    public void Flash() {
        print("Flash");
        TweenColor.Begin(gameObject, time, Color.white);
        iTweenEvent.GetEvent(gameObject, "FlashOff").Play();
    }

    void FlashSuperPower() {
        TweenColor.Begin(gameObject, time, Color.white);
        iTweenEvent.GetEvent(gameObject, "FlashOffSuperPower").Play();
    }

    void FlashOutSuperPower() {

        TweenColor.Begin(gameObject, time, Color.clear);
        // Tells the parent's SuperPowerScript to show stage 3 before the parent, and this overlay
        // with it, is deactivated.
        gameObject.transform.parent.GetComponent<SuperPowerScript>().ShowStage(3);
        transform.parent.gameObject.SetActiveRecursively(false);
    }


    void FlashOut()
    {
        TweenColor.Begin(gameObject, time, Color.clear);
    }

    void FlashOutApaga() {

        TweenColor.Begin(gameObject, time, Color.clear);
        // Deactivation waits time seconds, the same length as the fade, so the clear tween can
        // finish first.
        StartCoroutine("apagarFlash");
    }

    IEnumerator apagarFlash() {
        yield return new WaitForSeconds(time);
        gameObject.SetActiveRecursively(false);
    }




}
