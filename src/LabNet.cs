/*
 * Shows five net objects one at a time in a fixed order, moving to the next each time a
 * 0.02-second timer runs out in FixedUpdate.
 */
using UnityEngine;


public class LabNet : MonoBehaviour {

	public	GameObject	net01;
	public	GameObject	net02;
	public	GameObject	net03;
	public	GameObject	net04;
	public	GameObject	net05;
	
	private	int randomNumber;
	private float timer;
	private float defaultTimer;
	
	private	GameObject[] geometrias;
	
	// Use this for initialization
	void Start () {
		
		defaultTimer = 0.02f;
		timer=defaultTimer;
		
		geometrias 	 = new GameObject[5] ;
		
		geometrias[0]=net01;
		geometrias[1]=net02;
		geometrias[2]=net03;
		geometrias[3]=net04;
		geometrias[4]=net05;
	}
	
	void FixedUpdate () {
		
		if (timer>0) {
			timer -=Time.deltaTime;
			

		}
		else if (timer <= 0) {
			
			for (int i=0; i<5; i++){
				geometrias[i].GetComponent<Renderer>().enabled=false;
			}
		
		// randomNumber starts at 0, so the first pass shows net02. After net05 (index 4) it resets
		// to -1, so the next increment shows net01.
		randomNumber++;
		geometrias[randomNumber].GetComponent<Renderer>().enabled=true;
		timer=defaultTimer;
		
		if(randomNumber==4){
				randomNumber=-1;
			}
		
		
		}
		

	}
}
