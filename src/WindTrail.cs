/*
 * ActivateAro starts a chain of three rings at the ball's current position. Each ring is shown,
 * grown from zero, faded from 0.8 alpha and spun. An iTween ScaleTo on this object acts only as a
 * timer, and its oncomplete calls the next step. About 0.8 s after the third ring, all three are
 * hidden.
 */
using UnityEngine;

public class WindTrail : MonoBehaviour {
	
	public GameObject aro1;
	public GameObject aro2;
	public GameObject aro3;
	private Transform ball;
	private Vector3 ballpos;
		
	void Start(){
		ball = GameObject.Find("Ball").transform;
	}
		
	void OnEnable(){
	}
		
	void GetBallPos(){
		ballpos = ball.position;
	}		
		
	public void ActivateAro(){
		
		GetBallPos();
		
		aro1.gameObject.SetActiveRecursively(true);
		// oncomplete names the next method as a string, so renaming ActivateAro2 breaks the chain.
		iTween.ScaleTo(gameObject, iTween.Hash("time",0.2f,"oncomplete","ActivateAro2"));
			
		// Each ring reads the ball's position at its own step, so the rings mark the ball's path
		// about 0.2 s apart.
		aro1.transform.position = ballpos;
		iTween.ScaleFrom(aro1, iTween.Hash("x",0, "y",0, "z",0,"time",1f));
		iTween.FadeFrom(aro1, iTween.Hash("alpha",0.8f, "time",0.8f));
		iTween.RotateBy(aro1, iTween.Hash("z",2,"time",0.8f));
			
	}
	
	void ActivateAro2(){
		
		GetBallPos();
		
		aro2.gameObject.SetActiveRecursively(true);
		iTween.ScaleTo(gameObject, iTween.Hash("time",0.2f,"oncomplete","ActivateAro3"));
		
		aro2.transform.position = ballpos;
		iTween.ScaleFrom(aro2, iTween.Hash("x",0, "y",0, "z",0,"time",1f));
		iTween.FadeFrom(aro2, iTween.Hash("alpha",0.8f, "time",0.8f));
		iTween.RotateBy(aro2, iTween.Hash("z",2,"time",0.8f));
		
	}
	
	void ActivateAro3(){
		GetBallPos();
		
		aro3.gameObject.SetActiveRecursively(true);
		iTween.ScaleTo(gameObject, iTween.Hash("time",0.8f,"oncomplete","DisableThis"));
		
		aro3.transform.position = ballpos;
		iTween.ScaleFrom(aro3, iTween.Hash("x",0, "y",0, "z",0,"time",0.5f));
		iTween.FadeFrom(aro3, iTween.Hash("alpha",0.8f, "time",0.8f));
		iTween.RotateBy(aro3, iTween.Hash("z",2,"time",0.8f));
	}
	
	/// <summary>
	/// Called by name from ActivateAro3's timer.
	/// </summary>
	void DisableThis(){
		aro1.gameObject.SetActiveRecursively(false);
		aro2.gameObject.SetActiveRecursively(false);
		aro3.gameObject.SetActiveRecursively(false);
	}
}
