/*
 * Moves a fill effect along an energy slider and fades star and glow highlights. OnSliderChange
 * places filleffect between the x positions of the two bound transforms. It flashes the highlights
 * while isMarkerHit is set. At 0.8 or above, it plays the child particles and marks the bar maxed.
 * Update counts down the short marker timer, then clears the marker and fades the highlights out
 * unless the bar is maxed.
 */
using UnityEngine;

public class EnergyFill : MonoBehaviour {

	public UISlider slider;
	public Transform boundMaxT;
	public Transform boundMinT;
	public GameObject glow;
	public GameObject star;
	public Transform filleffect;
	
	private float boundMax;
	private float boundMin;
	private float posz;
	private float posy=28.7104f;
	
	public bool isMarkerHit;
	
	private bool timing;
	private float countdown;
	private bool maxed;
	
	public float fxpos;
	

	
	// Use this for initialization
	void Start () {
		boundMax =boundMaxT.localPosition.x;
		boundMin =boundMinT.localPosition.x;

		GetComponentInChildren<ParticleSystem>().Stop(true);
		
	
	}
	
	void Update () {
		if (timing){
			countdown-=Time.deltaTime;
			if(countdown <= 0.0f){
				isMarkerHit = false;
				timing = false;
				if (!maxed)
				{
				TweenColor.Begin(star,.4f,new Color(1.0f, 1.0f, 0.0f,0f));
				TweenColor.Begin(glow,.4f,new Color(1.0f, .5f, 0.0f,0f));
				}
			}
		}
	}
	
	void OnSliderChange(){
			
	    posy=transform.localPosition.y;
		posz=transform.localPosition.z;
		// Maps the slider value linearly onto the bounds: with bounds -100 and 100 and a value of
		// 0.25, fxpos = 0.25*200 - 100 = -50.
		fxpos=(slider.sliderValue*(boundMax - boundMin)) + boundMin;
		filleffect.localPosition= new Vector3(fxpos,posy,posz);

		// Each change while the marker is hit restarts the 0.2 s timer, so the highlights stay lit
		// until changes stop.
		if (isMarkerHit){
			StartTimer(.2f);
			TweenColor.Begin(star,.2f,new Color(1.0f, 1.0f, 0.0f,.2f));
			TweenColor.Begin(glow,.2f,new Color(1.0f, .5f, 0.0f,.8f));

		}
		
		if (slider.sliderValue >= .8f ){
			debugmostrar.mostrar("               prendo particulas");
			
			GetComponentInChildren<ParticleSystem>().Play(true);
			
			maxed=true;
			TweenColor.Begin(star,.2f,new Color(1.0f, 1.0f, 0.0f,.1f));
			TweenColor.Begin(glow,.2f,new Color(1.0f, .5f, 0.0f,.8f));
		}
		else if (maxed){
			transform.FindChild("HeadParticles").GetComponent<ParticleSystem>().Stop(true);
			
			debugmostrar.mostrar("                maxed??");

			maxed=false;
			TweenColor.Begin(star,.4f,new Color(1.0f, 1.0f, 0.0f,0f));
			TweenColor.Begin(glow,.4f,new Color(1.0f, .5f, 0.0f,0f));
			
		}
	}
	
	private void StartTimer(float time){
		timing = true;
		countdown =time;
	}
}
