/*
 * Plays the multiball effects around whichever of the three balls realBall() reports as the real
 * one. PuffIn shows both clones, sets the trails and places the intro puff at the main ball.
 * SetGhost places one or two ghost lights on the other balls and records the level. PuffOut reads
 * that level to place the exit puffs the same way, then a coroutine hides them. Start must run
 * first to find the ball named "Ball", and SetGhost must run before PuffOut.
 */
using UnityEngine;
using System.Collections;

public class MultiBallFX : MonoBehaviour {
	public GameObject ghostLight1;
	public GameObject ghostLight2;
	public BallCloneScript ballCloneScript;
	
	public GameObject puffOut;
	public GameObject puff1;
	public GameObject puff2;
	
	public GameObject puffIn;
	
	/// <summary>
	/// Written by SetGhost and read by PuffOut: 1 or less means one ghost or puff, anything higher
	/// means two.
	/// </summary>
	int multiballLvl;
	GameObject ball;
	public GameObject ballClone1;
	public GameObject ballClone2;
	
	private bool canPlayMultiballSounds;
	void Start(){
		ball = GameObject.Find("Ball");
		canPlayMultiballSounds = false;
	}
	public void PuffIn(){
		SetTrails();
		
		puffIn.SetActiveRecursively(true);
		puffIn.transform.position = ball.transform.position;
		MultiballSound ();


	}
	/// <summary>
	/// Instantiates the multiball sound prefab from Resources on every call except the first after
	/// Start, which only sets the flag, so the first PuffIn is silent.
	/// </summary>
	void MultiballSound(){
		if (canPlayMultiballSounds){
			GameObject Go = (GameObject)Instantiate(Resources.Load("Sound/MultiballClip", typeof(GameObject)));
		}else{
			canPlayMultiballSounds = true;
		}
	}
	/// <summary>
	/// All three trails are switched off first, then only the ball that realBall() reports gets its
	/// trail back. For example, realBall() == 2 lights only ballClone2's trail, and any result
	/// other than 0, 1 or 2 leaves every trail off.
	/// </summary>
	void SetTrails(){
		debugmostrar.mostrar("SET TRAILS");
		ballClone1.GetComponent<Renderer>().enabled = true;
		ballClone2.GetComponent<Renderer>().enabled = true;
		
		ballClone1.GetComponent<TrailRenderer>().enabled = false;
		ball.GetComponent<TrailRenderer>().enabled = false;
		ballClone2.GetComponent<TrailRenderer>().enabled = false;
		
		if(ballCloneScript.realBall()==1){
			debugmostrar.mostrar("SET TRAILS realball 1");
			ballClone1.GetComponent<TrailRenderer>().enabled = true;
			ball.GetComponent<TrailRenderer>().enabled = false;
			ballClone2.GetComponent<TrailRenderer>().enabled = false;
		}else if(ballCloneScript.realBall()==0){
			debugmostrar.mostrar("SET TRAILS realball ball");
			ball.GetComponent<TrailRenderer>().enabled = true;
			ballClone1.GetComponent<TrailRenderer>().enabled = false;
			ballClone2.GetComponent<TrailRenderer>().enabled = false;
		}else if(ballCloneScript.realBall()==2){
			debugmostrar.mostrar("SET TRAILS realball 2");
			ballClone2.GetComponent<TrailRenderer>().enabled = true;
			ballClone1.GetComponent<TrailRenderer>().enabled = false;
			ball.GetComponent<TrailRenderer>().enabled = false;
		}
	}
	/// <summary>
	/// Puts the trail back on the main ball and takes it off both clones.
	/// </summary>
	void ResetTrails(){
		debugmostrar.mostrar("RESET TRAILS");
		ball.GetComponent<TrailRenderer>().enabled = true;
		ballClone1.GetComponent<TrailRenderer>().enabled = false;
		ballClone2.GetComponent<TrailRenderer>().enabled = false;
	}
	public void SetGhost(int nivel){
		multiballLvl = nivel;
		
		// With one ghost, candidates are tried in the order clone 1, ball, clone 2, and the first
		// that is visible and is not the real ball wins. If none fits, both lights keep their
		// previous state.
		if (nivel <=1){
			if (ballClone1.GetComponent<Renderer>().enabled && ballCloneScript.realBall() != 1){
				ghostLight1.transform.position = ballClone1.transform.position; //poner el fantasma a la posicion y lado donde se movera la ball clone
				ghostLight2.SetActive(false);
			}else if (ballCloneScript.realBall() != 0 && ball.GetComponent<Renderer>().enabled){
				ghostLight1.transform.position = ball.transform.position; //poner el fantasma a la posicion y lado donde se movera la ball
				ghostLight2.SetActive(false);
			}else if (ballCloneScript.realBall() != 2 && ballClone2.GetComponent<Renderer>().enabled){
				ghostLight1.transform.position = ballClone2.transform.position; //poner el fantasma a la posicion y lado donde se movera la ballClone2
				ghostLight2.SetActive(false);
			}
		}else{ 
			//nivel 2 (los dos fantasmas)
			ghostLight2.SetActive(true);
			// With two ghosts, both lights go to the two balls realBall() does not name; for
			// example, realBall() == 1 puts them on ball and ballClone2. Each case also needs one
			// renderer enabled, or nothing moves.
			if (ballCloneScript.realBall() == 1 && ball.GetComponent<Renderer>().enabled){
				ghostLight1.transform.position = ball.transform.position;
				ghostLight2.transform.position = ballClone2.transform.position;
				
			}else if (ballCloneScript.realBall() == 0 && ballClone1.GetComponent<Renderer>().enabled){
				ghostLight1.transform.position = ballClone1.transform.position;
				ghostLight2.transform.position = ballClone2.transform.position;
				
			}else if (ballCloneScript.realBall() == 2 && ball.GetComponent<Renderer>().enabled){
				ghostLight1.transform.position = ballClone1.transform.position;
				ghostLight2.transform.position = ball.transform.position;
			}
		}
	}
	
	/// <summary>
	/// The puffs go where the ghost lights would, although the two-puff cases skip the renderer
	/// checks.
	/// </summary>
	public void PuffOut(){
		puffIn.SetActiveRecursively(false);
		puffOut.SetActiveRecursively(true);
		
		if (multiballLvl <= 1){
			if (ballClone1.GetComponent<Renderer>().enabled && ballCloneScript.realBall() != 1){
				puff1.transform.position = ballClone1.transform.position; //poner el fantasma a la posicion y lado donde se movera la ball clone
				puff2.SetActive(false);
			}else if (ballCloneScript.realBall() != 0 && ball.GetComponent<Renderer>().enabled){
				puff1.transform.position = ball.transform.position; //poner el fantasma a la posicion y lado donde se movera la ball
				puff2.SetActive(false);
			}else if (ballCloneScript.realBall() != 2 && ballClone2.GetComponent<Renderer>().enabled){
				puff1.transform.position = ballClone2.transform.position; //poner el fantasma a la posicion y lado donde se movera la ballClone2
				puff2.SetActive(false);
			}
			
		}else{ 
			//nivel 2 (los dos fantasmas)
			if (ballCloneScript.realBall() == 1){
				puff2.transform.position = ball.transform.position;
				puff1.transform.position = ballClone2.transform.position;
			}else if (ballCloneScript.realBall() == 2){
				puff1.transform.position = ballClone1.transform.position;
				puff2.transform.position = ball.transform.position;
			}else if (ballCloneScript.realBall() == 0){
				puff1.transform.position = ballClone1.transform.position;
				puff2.transform.position = ballClone2.transform.position;
				
			}
		}
		// Started by method name, so renaming DesactivarPuffOut silently stops puffOut from being
		// hidden 1.2 seconds later.
		StartCoroutine("DesactivarPuffOut");
	}
	
	IEnumerator DesactivarPuffOut(){
		yield return new WaitForSeconds(1.2f);
		puffOut.SetActiveRecursively(false);
	}
	
}
