/*
 * Runs a three-ball multiball effect: two decoys, ballClone and clone2, follow the real ball and
 * are pushed apart along x by an offset that grows as the ball travels in z. activar turns the
 * decoys on and uses a random draw and the ball's x to pick which ball counts as real: firstReal
 * means ballClone, secondReal means clone2, and neither means the centre ball. Update then
 * repositions the decoys every frame. On a hit, hitRealBall or hitRealBallNoFault moves the actual
 * ball onto the chosen decoy, deactivateFalseClones hides the other balls, and desactivar switches
 * the decoys off. The shown setters never set both flags at once.
 */
using UnityEngine;
using System.Collections;

public class BallCloneScript : MonoBehaviour {
	
	/// <summary>
	/// Update overwrites this from the opposite player's MultiSkillLvl. A value of 1 or less
	/// selects the wider 1.3 spread and the two-ball layouts in activar.
	/// </summary>
	public int nivel;

	public GameObject ball;
		
	public GameObject ballClone;

	public GameObject clone2;

	private float positionXnegative;

	/// <summary>
	/// Copied from the ball in clonar and then shifted by setTrajectory, so it holds ballClone's x.
	/// hitRealBall reuses it to move the ball.
	/// </summary>
	private float positionX;
	
	private float positionY;
	
	private float positionZ;

	/// <summary>
	/// When false, activar keeps the previous real-ball choice for one call and sets this back to
	/// true.
	/// </summary>
	public bool needToReset = true;

	
	private bool firstReal ;
	
	private bool secondReal  ;
	
	private bool isBallCloneActive ;

	public MultiBallFX multiBallFX;

	public GameObject FxGO;
	
	private PlayerState playerState1;
	
	private PlayerState playerState2;

	public Estados Control;
	
	public GameObject Bomb;

	public GameObject Bomb2;

	/// <summary>
	/// Starts false, so the first PlayBallPuffSound call only arms it and plays nothing.
	/// </summary>
	private bool canPlayMultiballSounds;

	
	private void Awake()
	{
		// Finds the players by object name, so objects named Player1 and Player2 must exist. Start
		// repeats these lookups and also finds GameState.
		playerState1 = GameObject.Find("Player1").GetComponent<PlayerState>();

		playerState2 = GameObject.Find("Player2").GetComponent<PlayerState>();

		canPlayMultiballSounds = false;
	}
	
	private void Start()
	{
		Control = GameObject.Find("GameState").GetComponent<Estados>();

		playerState1 = GameObject.Find("Player1").GetComponent<PlayerState>();
		
		playerState2 = GameObject.Find("Player2").GetComponent<PlayerState>();
	}


	// Update is called once per frame
	private void Update () {

			if (isBallCloneActive) {


				// clonar must run first: setTrajectory adds to positionX, so without a fresh copy
				// the offset would build up across frames.
				clonar ();

				setTrajectory ();

				ballClone.transform.localPosition = new Vector3 (positionX, positionY, positionZ);

			

				clone2.transform.localPosition = new Vector3 (positionXnegative, positionY, positionZ);

				// Turn 2 reads player 1's level and turn 1 reads player 2's. Any other turn value
				// keeps the last nivel.
				if (Control.turno == 2) {

					nivel = playerState1.MultiSkillLvl;
				}

				if (Control.turno == 1) {

					nivel = playerState2.MultiSkillLvl;
				}

				multiBallFX.SetGhost(nivel);
			}

	}
	
	/// <summary>
	/// Sets the given player's bomb flag on both decoys. A player number other than 1 or 2 changes
	/// nothing.
	/// </summary>
	public void isBombPlayer(int player, bool status) {

		if (player == 1) {


			ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = status;
		
			clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = status;

		} else if(player == 2) {


			ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = status;
			
			clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = status;

		}

	}

	/// <summary>
	/// Clears the player's bomb flag only on the decoys that are not real. When the centre ball is
	/// real, both decoys are cleared.
	/// </summary>
	public void deactivateBombInFalseBalls(int player) {



		if(player == 1) {

			if(firstReal) {

				clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = false;

			} else if (secondReal) {

				ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = false;

			} else {

				clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = false;

				ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer1 = false;

			}


		} else if (player == 2) {

			if(firstReal) {
				
				clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = false;
				
			} else if (secondReal) {
				
				ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = false;
				
			} else {
				
				clone2.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = false;
				
				ballClone.GetComponent<BallMovWithWaypoint>().isBombPlayer2 = false;
				
			}


		}

	}

	/// <summary>
	/// Hides the renderer and trail of the two balls that are not real and shrinks their bombs to
	/// zero. Bomb goes with ballClone and Bomb2 with clone2. Colliders are left as they are.
	/// </summary>
	public void HighLvlSpecialMultiball() { 

		debugmostrar.mostrar("HighLvlSpecialMultiball????????");

		if (firstReal) {

				Bomb2.transform.localScale = new Vector3(0, 0, 0);
				ball.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)ball.GetComponent<TrailRenderer>()).enabled = false;
				clone2.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;
							

		}else if (secondReal) {

				Bomb.transform.localScale = new Vector3(0, 0, 0);
				ball.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)ball.GetComponent<TrailRenderer>()).enabled = false;
				ballClone.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;
				
		} else { 
				
				Bomb.transform.localScale = new Vector3(0, 0, 0);
				Bomb2.transform.localScale = new Vector3(0, 0, 0);
				ballClone.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;
				clone2.GetComponent<Renderer>().enabled = false;
				((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;	


		}
	}






	public void activar(int nivel) {

		ballClone.active = true;
		clone2.active = true;


		float rand = Random.value;


		bool BombInPlay = ball.transform.FindChild("Bomb").gameObject.activeInHierarchy;


		// Decoy bombs are shown at scale 5 if the ball's own Bomb child is active or if either
		// decoy bomb is already visible. Otherwise both are hidden.
		if(BombInPlay || Bomb.transform.localScale != Vector3.zero || Bomb2.transform.localScale != Vector3.zero) {

			Bomb.transform.localScale = new Vector3(5, 5, 5);

			Bomb2.transform.localScale = new Vector3(5, 5, 5);

		} else {

			Bomb.transform.localScale = new Vector3(0, 0, 0);

			Bomb2.transform.localScale = new Vector3(0, 0, 0);
		}



		ballClone.GetComponent<BallMovWithWaypoint>().lastBouncePoint.z = 0;
		clone2.GetComponent<BallMovWithWaypoint>().lastBouncePoint.z = 0;

		if (needToReset) {

			debugmostrar.mostrar("NEED TO RESET NIVEL " + nivel);

			
			// Inside the central band |x| < 1.14 the draw splits three ways. For example, rand 0.8
			// picks firstReal, 0.5 picks secondReal and 0.2 picks the centre ball.
			if (nivel > 1) {

				if(ball.transform.position.x < 1.14f &&  ball.transform.position.x > -1.14f) {
					


					if (rand > (0.66f)) {
						
						setFirstReal ();
						
					} else if (rand > (0.33f)) {
						
						setSecondReal ();
						
					} else {
						
						setCenterReal ();		
						
					}

				} else if(ball.transform.position.x <= 1.14f) {

					if(rand >= 0.5f) {

						setFirstReal();

					} else {

						setCenterReal();
					}

				} else if(ball.transform.position.x >= -1.14f) {

					if(rand >= 0.5f) {

						setSecondReal();

					} else {

						setCenterReal();
					}


				}

				
			} else if (nivel <= 1){

				// At level 1 or below, a ball in the band makes one of the two decoys real with
				// even odds. The centre ball is never chosen.
				if(ball.transform.position.x < 1.14f &&  ball.transform.position.x > -1.14f) {

					

					if (rand < 0.5f) {
						
						setFirstReal ();
						
					} else {
						
						setSecondReal ();
						
						
					}

					ball.GetComponent<BallMovWithWaypoint>().specialMultiBall();

				} else if(ball.transform.position.x <= 1.14f) {

					if(rand >= 0.5f) {

						setFirstReal();
					} else {

						setCenterReal();
					}
				} else if(ball.transform.position.x >= -1.14f) {

					if(rand >= 0.5f) {

						setSecondReal();
					} else {

						setCenterReal();
					}

				}

			}
		} else {

			needToReset = true;

		}



		multiballFX ();

		isBallCloneActive = true;

		// At level 1 or below outside the band, the decoy that could not have been picked is
		// hidden and its collider turned off, leaving two balls in play.
		if(nivel <= 1) {

			if(ball.transform.position.x < 1.14f &&  ball.transform.position.x > -1.14f) {

				ball.GetComponent<BallMovWithWaypoint>().specialMultiBall();

			} else if(ball.transform.position.x <= 1.14f) {

				clone2.GetComponent<Renderer>().enabled = false;
				
				clone2.GetComponent<Collider>().enabled = false;
				
				((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;

			} else if(ball.transform.position.x >= -1.14f) {

				ballClone.GetComponent<Renderer>().enabled = false;
				
				ballClone.GetComponent<Collider>().enabled = false;
				
				((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;

			}

		}


	}

	/// <summary>
	/// Hides a decoy, collider included, once it crosses the same 1.14 threshold that activar uses:
	/// ballClone above +1.14, clone2 below -1.14.
	/// </summary>
	public void deactivateCloneOnAir () {
		
		if (ballClone.transform.position.x > 1.14f) {
			debugmostrar.mostrar("SE ENTRO EN LA FUNCION DE DESACTIVAR MULTIBALL EN EL AIRE");

			ballClone.GetComponent<Renderer>().enabled = false;
			
			ballClone.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;

		}

				
		if (clone2.transform.position.x < -1.14f) {
			debugmostrar.mostrar("SE ENTRO EN LA FUNCION DE DESACTIVAR MULTIBALL EN EL AIRE");

			clone2.GetComponent<Renderer>().enabled = false;
			
			clone2.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;

		}
		
	}

	public void multiballFX()
	{
		multiBallFX.PuffIn();
		FxGO.SetActiveRecursively(true);
	}

	private void clonar()
	{
		positionX = ball.transform.localPosition.x;
		
		positionY = ball.transform.localPosition.y;
		
		positionZ = ball.transform.localPosition.z;

	}
	
	/// <summary>
	/// t = (z - startZ) / (endZ - startZ) measures progress from the impact point to the end point.
	/// For example, with startZ 0, endZ 10, z 5 and ball x 0.2 at level 1, t is 0.5 and the offset
	/// is 0.65. ballClone's x becomes 0.85 and clone2's x becomes -0.45.
	/// </summary>
	private void setTrajectory() 
	{
		float endZ = ball.GetComponent<BallMovWithWaypoint>().endPosZ ();
		float startZ = ball.GetComponent<BallMovWithWaypoint>().posAtImpact.z;
		
		float ballNormalizedZ = (positionZ -startZ) / (endZ -startZ);
		
		if (nivel <= 1) {
			positionXnegative = positionX - ballNormalizedZ * 1.3f;
			positionX = positionX + ballNormalizedZ * 1.3f;
		} else {
			positionXnegative = positionX - ballNormalizedZ * 1.25f;
			positionX = positionX + ballNormalizedZ * 1.25f;
		}


	}
	
	
	/// <summary>
	/// Clearing isBallCloneActive stops Update from moving the decoys. The ball's collider is
	/// re-enabled in case activation or deactivateFalseClones turned it off.
	/// </summary>
	public void desactivar() {


		debugmostrar.mostrar("desactivar GO de multiball");
		isBallCloneActive = false;

		clone2.SetActive(false);
		
		ballClone.SetActive(false);

		ball.GetComponent<Collider>().enabled = true;


	}

	/// <summary>
	/// Does the same as desactivar, but one frame later. It must be run through StartCoroutine.
	/// </summary>
	IEnumerator deactivate() 	
	{
		yield return null;

		debugmostrar.mostrar("desactivar GO de multiball");
		isBallCloneActive = false;

		clone2.SetActive(false);
		
		ballClone.SetActive(false);
		
		ball.GetComponent<Collider>().enabled = true;

		
	}
	
	/// <summary>
	/// If the effect object is active, it puffs out and the puff sound is played. Then only the
	/// real ball stays visible and collidable: ballClone for firstReal, clone2 for secondReal, or
	/// the ball itself for the centre. Bombs belonging to hidden decoys are shrunk to zero.
	/// </summary>
	public void deactivateFalseClones() 	
	{

		debugmostrar.mostrar("DEACTIVATE FALSE CLONES first real " + firstReal + "Second real " + secondReal);

		if (FxGO.active) {
			multiBallFX.PuffOut();
			PlayBallPuffSound();
		}

		FxGO.SetActiveRecursively(false);

		if (firstReal) {
			
			Bomb2.transform.localScale = new Vector3(0, 0, 0);



			ball.GetComponent<Renderer>().enabled = false;

			ball.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)ball.GetComponent<TrailRenderer>()).enabled = false;
			
			ballClone.GetComponent<Renderer>().enabled = true;

			ballClone.GetComponent<Collider>().enabled = true;
			
			((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = true;
			
			clone2.GetComponent<Renderer>().enabled = false;

			clone2.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;
			
		}else if (secondReal) {
			
			Bomb.transform.localScale = new Vector3(0, 0, 0);

			ball.GetComponent<Renderer>().enabled = false;

			ball.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)ball.GetComponent<TrailRenderer>()).enabled = false;
			
			clone2.GetComponent<Renderer>().enabled = true;

			clone2.GetComponent<Collider>().enabled = true;
			
			((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = true;
			
			ballClone.GetComponent<Renderer>().enabled = false;

			ballClone.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;
			
		} else { 
			
			Bomb.transform.localScale = new Vector3(0, 0, 0);
			Bomb2.transform.localScale = new Vector3(0, 0, 0);

			ball.GetComponent<Renderer>().enabled = true;

			ball.GetComponent<Collider>().enabled = true;
			
			((TrailRenderer)ball.GetComponent<TrailRenderer>()).enabled = true;
			
			ballClone.GetComponent<Renderer>().enabled = false;

			ballClone.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)ballClone.GetComponent<TrailRenderer>()).enabled = false;
			
			clone2.GetComponent<Renderer>().enabled = false;

			clone2.GetComponent<Collider>().enabled = false;
			
			((TrailRenderer)clone2.GetComponent<TrailRenderer>()).enabled = false;

		}

		FxGO.SetActiveRecursively(false);

		
	}


	/// <summary>
	/// Moves the ball onto the real decoy and clears that flag, so realBall returns 0 afterwards.
	/// When the centre ball is real, the ball stays where it is.
	/// </summary>
	public void hitRealBallNoFault() 
	{

		if (firstReal) {
			debugmostrar.mostrar("Se movio la posicion a la firstReal");
			
			debugmostrar.mostrar(ball.transform.localPosition);
			
			ball.transform.localPosition = new Vector3 (positionX, positionY, positionZ);
			
			debugmostrar.mostrar(ball.transform.localPosition);
			
			firstReal = false;
		} else if (secondReal) {
			debugmostrar.mostrar("Se movio la posicion a la secondReal");
			
			debugmostrar.mostrar(ball.transform.localPosition);
			
			ball.transform.localPosition = new Vector3 (positionXnegative, positionY, positionZ);
			
			ball.transform.localPosition = clone2.transform.position;
			
			debugmostrar.mostrar(ball.transform.localPosition);
			
			secondReal = false;
		} else {
			
			debugmostrar.mostrar("Se dejo la posicion Central");
		}
	}
	
	
	/// <summary>
	/// Number 0 stands for ballClone and 1 for clone2. For example, with secondReal set and number
	/// 1, the ball moves to (positionXnegative, y, z) and the method returns true. A repeat call
	/// then returns false because the flag was cleared.
	/// </summary>
	public bool hitRealBall(int number) 
	{

		if (firstReal && number == 0) {
			debugmostrar.mostrar(ball.transform.localPosition);
			
			ball.transform.localPosition = new Vector3 (positionX, positionY, positionZ);

			debugmostrar.mostrar(ball.transform.localPosition);
			
			firstReal = false;
		
			return true;


		}
		else if (secondReal && number == 1) {
			debugmostrar.mostrar(ball.transform.localPosition);
			
			ball.transform.localPosition = new Vector3 (positionXnegative, positionY, positionZ);
			debugmostrar.mostrar(ball.transform.localPosition);
			
			secondReal = false;

			return true;

		} else {
			return false;
		}
	}

	/// <summary>
	/// Returns true only when the centre ball is the real one.
	/// </summary>
	public bool WhoIsReal() {

		if (firstReal || secondReal) {

			return false;

		} else {

			return true;
		}
	}

	public int realBall() {

		if (firstReal) {
			return 1;

		}else if (secondReal) {
			return 2;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Matches realBall, except that the centre case returns 3 instead of 0.
	/// </summary>
	public int realBallInt() {
		
		if (firstReal) {
			return 1;
			
		}else if (secondReal) {
			return 2;
		} else {
			return 3;
		}
	}

	/// <summary>
	/// Each of the three setters leaves at most one flag true.
	/// </summary>
	public void setFirstReal() {
		
		
		firstReal = true;
		
		secondReal = false;
		
		
		
	}
	
	public void setSecondReal() {
		
		
		firstReal = false;
		
		secondReal = true;
		
		
		
	}
	
	public void setCenterReal() {
		
		debugmostrar.mostrar("LA DEL CENTRO ES LA REAL");
		
		firstReal = false;
		
		secondReal = false;
		
		
		
	}

	/// <summary>
	/// Hides both decoy bombs whenever this component is disabled.
	/// </summary>
	private void OnDisable() {	

		Bomb.transform.localScale = new Vector3(0, 0, 0);
		Bomb2.transform.localScale = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Loads and spawns the Sound/PuffClip prefab from Resources. The instance is not kept.
	/// </summary>
	private void PlayBallPuffSound()
	{
		if (canPlayMultiballSounds) {
			GameObject obj = (GameObject)Instantiate(Resources.Load("Sound/PuffClip", typeof(GameObject)));
		} else {
			canPlayMultiballSounds = true;
		}
	}

}
