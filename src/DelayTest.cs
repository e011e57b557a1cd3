/*
 * On start, tweens this object's y position to 0 over one second after a near-zero delay.
 */
using UnityEngine;
using System.Collections;

public class DelayTest : MonoBehaviour {
	void Start(){
	
	Hashtable		hash2				=new Hashtable();
	hash2.Add		("y",0f);
	hash2.Add		("time",1f);
	hash2.Add		("delay",0.0000002f);
	
	iTween.MoveTo(this.gameObject,hash2);

	}

}
