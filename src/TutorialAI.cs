/*
 * Returns the ball in the tutorial with scripted shots instead of AI choices. setNextShot selects
 * the case used on the next contact with the ball child "Hija". Each case sends the ball with a
 * fixed force and target, plays a sound and mostly gives the turn to player 1. On contact it also
 * ends an active super smash (with a fire effect) and any multi-ball. Setting letItPass lets one
 * contact through and raises activatePanel instead.
 */
using UnityEngine;
using System.Collections;

public class TutorialAI : MonoBehaviour {

	public Estados Control;
	
	public BallMovWithWaypoint pelota;
	public PuntosSurvival ScoreController;
    public GameState GState;

    #pragma warning disable 0414
    private PlayerState playerState1;
	private BallChild pelotaHija;
    private GameObject fireHit;
    private TutorialState tutorialState;

	private float hitForceZ = 0;
	private float TargetX = 0;
	private float nextSpin = 0;
	
	private bool BallOnAir = false;
    public bool LimitedRally = false;

    public bool letItPass = false;
    public bool activatePanel = false;

    public AudioClip hitHard;
    public AudioClip hitMiss;
    public AudioClip hitMid;
    public AudioClip hitSoft;
    public AudioClip fireStroke;

    private int consecutiveShots = 0;
    /// <summary>
    /// Case number for the next contact. The value 0 and anything above 6 fall to the default
    /// return.
    /// </summary>
    private int nextShot = 0;
 

	void Start() {
		
		playerState1 = (PlayerState) GameObject.Find("Player1").GetComponent("PlayerState");
		pelotaHija = GameObject.Find("Ball/Hija").GetComponent<BallChild>();
        fireHit = GameObject.Find("FireHit");
        tutorialState = GameObject.Find("GameState").GetComponent<TutorialState>();
	}
	
	void Update () {
	}
	
    private void playSound(float fuerza)
    {
        if (fuerza > 2.7)
        {
            GetComponent<AudioSource>().clip = hitHard;
            GetComponent<AudioSource>().Play();
        }
        else if (fuerza > 2.4)
        {
            GetComponent<AudioSource>().clip = hitMid;
            GetComponent<AudioSource>().Play();
        }
        else if (fuerza >= 2.0)
        {
            GetComponent<AudioSource>().clip = hitSoft;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = hitMiss;
            GetComponent<AudioSource>().Play();
        }
    }
	/******** GERENACION DE TIROS ********/

    IEnumerator ActivarPanel21()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("GameState").GetComponent<TutorialUI>().ActivatePanel21();
    }

	void OnTriggerEnter(Collider other) {
		// Contacts with anything other than "Hija" skip the return. They set activatePanel when
		// letItPass is on, or otherwise call reportAiHit unless the phase is 5.
		if(other.name == "Hija" && !letItPass){
			if(pelota.isOut == false){					
				if(pelotaHija.getSuperSmashShot()) {
					pelota.deactivateSuperSmashShot();
                    fireHit.transform.position = other.transform.position;
                    fireHit.GetComponentInChildren<ParticleSystem>().Play(true);
				} 
                if (pelotaHija.getMultiBall()) {
                    pelota.deactivateMultiBall();
                }

                switch (nextShot)
                {
                    case 1:
                        pelota.generarTargetShot(1, 2.6f, 0, 2);
                        playSound(2.6f);
                        Control.turno = 1;
                        break;
                    case 2:
                        pelota.generarTargetShot(1, 2.6f, 0, 2);
                        playSound(2.6f);
                        Control.turno = 1;
                        pelota.generarSlowMo(true);
                        break;
                    case 3:
                        pelota.generarTargetShot(1, 2.75f, -0.75f, 1);
                        playSound(2.75f);
                        Control.turno = 1;
                        break;
                    case 4:
                        // Fills player focus before a wide shot to ±0.9, so the player can answer
                        // it in slow motion.
                        playerState1.setFocus(1f);
                        if (Random.value < 0.5f)
                        {
                            pelota.generarTargetShot(1, 2.75f, 0.9f, 1);
                        }
                        else
                        {
                            pelota.generarTargetShot(1, 2.75f, -0.9f, 1);
                        }
                        
                        playSound(2.75f);
                        pelota.generarSlowMo(true);
                        Control.turno = 1;
                        break;
                    case 5: //Fase de dispersion atrapa
                        // Phase 5 only changes the ball physics. It does not return the ball or
                        // set the turn.
                        pelota.setMyPhysics(2);
                        break;
                    case 6: //Fase devolver la pelota
                        // Returns to the ball's own side at ±0.5, or to the centre when the ball
                        // is at x 0.
                        if (pelota.transform.position.x < 0) {
                            pelota.generarTargetShot(1, 2.6f, -0.5f, 1);
                        }
                        else if (pelota.transform.position.x > 0) {
                            pelota.generarTargetShot(1, 2.6f, 0.5f, 1);
                        }
                        else {
                            pelota.generarTargetShot(1, 2.6f, 0f, 1);
                        }
                        playSound(2.6f);
                        Control.turno = 1;
                        break;
                    default: //Fase uso de items
                        pelota.generarTargetShot(1, 2.6f, 0, 1);
                        playSound(2.4f);
                        Control.turno = 1;
                        break;
                }
			}			
		}
        else if (letItPass)
        {
            activatePanel = true;
            letItPass = false;
        }
        else if (nextShot != 5)
        {
            tutorialState.reportAiHit();
        }
	}

    public void setNextShot(int type) {
        nextShot = type;
    }
}
