/*
 * Shows a spinning marker after a spin shot. activarMarker plays a randomly pitched hit sound and
 * spawns a single named spin-effect sound if none exists. It then shows the renderer, scales the
 * marker by spin magnitude, tilts it by signed spin, and starts an endless z rotation. Update
 * lowers that sound's pitch and volume every frame. deactivateMarker hides the marker, snaps it
 * back to its rest pose, and destroys the sound.
 */
using UnityEngine;

public class BallSpinMarker : MonoBehaviour {

    bool isSpinEffectActivated = false;
    
    float MaxScaleVal = 30.0f;
    float MinScaleVal = 15.0f;

    public void activarMarker(float spin){

        SpinHitSound();
        SpinEffectSound();

        if(!transform.GetComponent<Renderer>().enabled)
            transform.GetComponent<Renderer>().enabled = true;
        // Linear map of |spin| from 8..14 onto 15..30, with no clamp. Spin -11 gives 3*15/6+15 =
        // 22.5, and spin 5 gives 7.5.
        float scaleVal = (Mathf.Abs(spin) - 8.0f)*(MaxScaleVal - MinScaleVal)/(14.0f - 8.0f) + MinScaleVal;
        iTween.ScaleTo(gameObject, new Vector3(scaleVal, scaleVal, scaleVal), 0.8f);
        // X tilt falls by 3.2 degrees per unit of spin; spin 10 gives 90 - 32 = 58.
        iTween.RotateTo(gameObject, new Vector3(90.0f - (((spin) * (3.2f))), -90.0f, 3.0f), 3.0f);

        iTween.RotateBy(gameObject, iTween.Hash(
			"z", 760,
			"time", 1,
            "looptype", "loop"
		));
    }
    public void deactivateMarker()
    {
        transform.GetComponent<Renderer>().enabled = false;
        iTween.RotateTo(gameObject, new Vector3(90.0f, -90.0f, 3.0f), 0.1f);
        iTween.ScaleTo(gameObject, new Vector3(3.0f, 3.0f, 3.0f), 0.1f);
        iTween.Stop(gameObject, "rot");
        StopSpinEffectSound();
    }

    /// <summary>
    /// Checks by name so a second call, or a call with no sound spawned, does nothing.
    /// </summary>
    void StopSpinEffectSound() {
        if (GameObject.Find("SpinEffectClip")) {
            isSpinEffectActivated = false;
            var sound = GameObject.Find("SpinEffectClip");
            Destroy(sound);
        }
    }

    void SpinHitSound()
    {
        GameObject spinHitSound = (GameObject)Instantiate(Resources.Load("Sound/SpinHitClip", typeof(GameObject)));
        spinHitSound.GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.0f);
    }

    void SpinEffectSound()
    {
        if (!GameObject.Find("SpinEffectClip")) 
		{
			GameObject SpinEffect = (GameObject)Instantiate(Resources.Load("Sound/SpinEffectClip", typeof(GameObject)));
			SpinEffect.name = "SpinEffectClip";
            isSpinEffectActivated = true;
		}
    }

    void Update()
    {
        if (isSpinEffectActivated && GameObject.Find("SpinEffectClip"))
        {
            // Fixed steps per frame, so the fade depends on frame rate: at 60 fps volume drops
            // about 1.0 per second.
            GameObject.Find("SpinEffectClip").GetComponent<AudioSource>().pitch -= 0.025f;
            GameObject.Find("SpinEffectClip").GetComponent<AudioSource>().volume -= 0.017f;
        }
    }
}
