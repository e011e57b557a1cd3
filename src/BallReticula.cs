/*
 * Drives the ball's target reticle. Each time the object is enabled, a coroutine fades it in and
 * removes any leftover "TargetChangeClip" sound. On the first VolverRoja call after that, a
 * one-shot burst plays: the ring scales in from 12x, the object spins, the inner reticle punches,
 * and both tint yellow. The same call spawns a named sound object and raises this object's
 * AudioSource pitch. Update counts down the clip length and then destroys that sound, and
 * OnDisable strips the color tweens and restores pitch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BallReticula : MonoBehaviour
{

    public Material Blanco;
    public Material Rojo;
    public GameObject ring;
    /// <summary>
    /// Set in OnEnable and cleared by VolverRoja, so the burst plays at most once per activation.
    /// </summary>
    private bool isFirstUpdate;
    private bool soundChanged = false;
	/// <summary>
	/// Seconds left before the spawned sound is destroyed; it starts at the clip length and only
	/// counts while soundChanged is true.
	/// </summary>
	private float targetSoundLength;
    public GameObject reticula;
    /// <summary>
    /// Given through SetType; TweenScale plays "ScaleNormal" only for 1 and "ScaleSlow" for any
    /// other value.
    /// </summary>
    private int type;

	void OnEnable()
    {
        this.isFirstUpdate = true;
        // Stops tweens still running from a previous activation so they don't run alongside the
        // new entry tween.
        iTween.Stop(this.gameObject);
        StartCoroutine("TweenEntra");
        //si es que hay un audio source del cambio de objetivo, lo destruyo.
        if (GameObject.Find("TargetChangeClip"))
        {
            DestroyAudioSource();
        }
	}

    void Update()
    {
        if (soundChanged)
        {
            TimerToDestroyAudioSource();
        }
    }

    IEnumerator TweenEntra()
    {
        
        ring.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 0f);
        reticula.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 1f);
        // Waits one frame after setting the colors before the "Entra" event plays.
        yield return null;
        iTweenEvent.GetEvent(this.gameObject, "Entra").Play();
    }
    

    void TweenScale()
    {
        if (type == 1)
        {
            iTweenEvent.GetEvent(this.gameObject, "ScaleNormal").Play();
        }
        else
        {
            iTweenEvent.GetEvent(this.gameObject, "ScaleSlow").Play();
        }
    }

    public void VolverRoja()
    {
        if (this.isFirstUpdate)
        {
            iTween.ScaleFrom(this.ring, new Hashtable() {
				{ "scale", new Vector3(12,12,1)},
				{ "time", 0.4f}
			});
            iTween.RotateBy(this.gameObject, new Hashtable()
			{
				{"amount", new Vector3(2, 0, 0)},
				{"time", 1.5f},
				{"easetype", "linear"}
			});

            iTween.PunchScale(this.reticula, new Hashtable()
			{
				{"amount", new Vector3(4, 4, 1)},
				{"time", 1}
			});
            TargetChangeSound();//le doy al sonido en la funcion
            ChangeTargetPitch();//cambio el pitch
            // TweenColor.Begin adds TweenColor components to these objects; OnDisable destroys
            // them.
            TweenColor.Begin(this.ring, 0.4f, new Color(0.99f, 0.99f, 0f, 1f));
            TweenColor.Begin(this.reticula, 0.4f, new Color(0.99f, 0.99f, 0f, 1f));
            this.isFirstUpdate = false;
        }
    }

    public void ResetColor()
    {
        ring.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 0f);
        reticula.GetComponent<UITexture>().color = new Color(1f, 1f, 1f, 1f);
    }

    public void SetType(int newType)
    {
        type = newType;
    }

    void OnDisable()
    {
        Destroy(this.ring.GetComponent<TweenColor>());
        Destroy(this.reticula.GetComponent<TweenColor>());
        RestoreTargetPitch();
    }

	//un gameobject que instancie con el audio source y el clip.
	private void TargetChangeSound()
	{
		// Renamed because Instantiate appends "(Clone)", and OnEnable and DestroyAudioSource look
		// it up by this exact name.
		GameObject TargetSound = (GameObject)Instantiate(Resources.Load("Sound/TargetChangeClip", typeof(GameObject)));
		TargetSound.name = "TargetChangeClip";
		targetSoundLength = TargetSound.GetComponent<AudioSource>().clip.length;
		soundChanged = true;
	}

    private void ChangeTargetPitch()
    {
        this.GetComponent<AudioSource>().pitch = 1.1f;
    }

    private void RestoreTargetPitch()
    {
        this.GetComponent<AudioSource>().pitch = 1.0f;
    }

    /// <summary>
    /// Example: a 0.5 s clip at 60 fps loses about 0.0167 per frame, reaches zero after about 30
    /// frames, and is destroyed on the following frame.
    /// </summary>
    void TimerToDestroyAudioSource() {
        if(targetSoundLength > 0f) {
            targetSoundLength -= Time.deltaTime;
        } else if (targetSoundLength <= 0f) {
            DestroyAudioSource();
        }
    }

    void DestroyAudioSource()
    {
        soundChanged = false;
        var sound = GameObject.Find("TargetChangeClip");
        Destroy(sound);
    }
}
