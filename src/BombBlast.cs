/*
 * Each time this object is enabled, it moves to the ball's current position, plays the bomb clip
 * and starts iTween animations. The ring grows from zero, fades in from 0.8 alpha and spins.
 * Meanwhile a 1.5-second scale tween on this object calls DisableThis when it finishes, which
 * deactivates the object, so re-enabling it replays the blast.
 */
using UnityEngine;
using System.Collections;

public class BombBlast : MonoBehaviour {
	public	GameObject	aro1;
	public	Transform	ball;
	private Vector3		ballpos;
	public	AudioClip	bombBoom;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
		GetBallPos();
		Blast();
	}

	private void GetBallPos(){
		ballpos=ball.position;		
	}
	
	private void Blast(){
		transform.position	=ballpos;
		GetComponent<AudioSource>().clip	=bombBoom;
		GetComponent<AudioSource>().Play();
		
		// The ring is set to 1.6 before ScaleFrom, so each blast animates it from zero back up to
		// this size.
		aro1.transform.localScale=new Vector3(1.6f,1.6f,1.6f);

		Hashtable		hash2				=new Hashtable();
		hash2.Add		("time",1.5f);
		hash2.Add		("oncomplete", "DisableThis");
		hash2.Add    	("oncompletetarget",this.gameObject);
		iTween.ScaleTo(gameObject,hash2);
		
		Hashtable		hash3				=new Hashtable();
		hash3.Add		("x",0);
		hash3.Add		("y",0);
		hash3.Add		("z",0);
		hash3.Add		("time",1f);
		hash3.Add        ("ignoretimescale",true);
		iTween.ScaleFrom(aro1,hash3);
		
		
		Hashtable		hash4				=new Hashtable();
		hash4.Add		("alpha",0.8f);
		hash4.Add		("time",0.8f);
		hash4.Add        ("ignoretimescale",true);
		iTween.FadeFrom(aro1,hash4);
		
		Hashtable		hash5				=new Hashtable();
		hash5.Add		("z",2);
		hash5.Add		("time",0.8f);
		hash5.Add        ("ignoretimescale",true);
		iTween.RotateBy(aro1,hash5);
	}
	
	
		
	/// <summary>
	/// iTween calls this by name through oncomplete, so renaming it stops the object from
	/// deactivating.
	/// </summary>
	private void DisableThis(){
		gameObject.SetActive(false);
	}
}
