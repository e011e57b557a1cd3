/*
 * Plays out, on the local side, the hits made by the remote player. Each physics step, FixedUpdate
 * polls NetSync for a new remote hit. It then applies obstruction scoring, turns off super shots,
 * runs effects and plays a sound scaled by shot force. Update grows the remote big paddle when
 * NetSync reports it, shrinks it after a set number of powered hits, and plays a near-ball sound.
 * rallyBigPaddle is shared between the two: FixedUpdate raises it and Update resets it.
 */
using UnityEngine;
using System.Collections;

public class RemotePlayer : MonoBehaviour
{

    public string currentGame;
    HitShocks Efectos;
    public AudioClip hitHard;
    public AudioClip hitMiss;
    public AudioClip hitMid;
    public AudioClip hitSoft;
    public AudioClip hitSmash;
    public AudioClip Obs;
    public AudioClip NearBall;

    GameObject Hijo;
    public BallMovWithWaypoint pelota;
    MouseMovement mouseMovement;
    PuntosScript puntosScript;
    PaddleVisibility paddle2;
    public Estados control;
    public double timeHit;
    public Vector3 player2HitPos;
    public bool wasSpinShot;
    bool isNearBall;
    public bool hittingsupercampeones;

    public int rallyBigPaddle;
    /// <summary>
    /// Number of remote hits with the powered paddle before the power ends. It defaults to 15 and
    /// is set to 5 when the remote energy level is 1.
    /// </summary>
    int maxRallyBigPaddle = 15;

    // Use this for initialization
    void Start()
    {
        currentGame = EncryptedPlayerPrefs.GetString("currentgame");

        mouseMovement = GameObject.Find("Player1").GetComponent("MouseMovement") as MouseMovement;
        puntosScript = GameObject.Find("GameState").GetComponent("PuntosScript") as PuntosScript;
        Hijo = Hijo = transform.FindChild("Paddle").gameObject;
        paddle2 = Hijo.GetComponent("PaddleVisibility") as PaddleVisibility;
        rallyBigPaddle = 0;
        Efectos = GameObject.Find("HitShocks").GetComponent("HitShocks") as HitShocks;

        if (GameObject.Find("Connection").GetComponent<ConnectionScript>().remoteEnergyLevel == 1)
            maxRallyBigPaddle = 5;
        else if (GameObject.Find("Connection").GetComponent<ConnectionScript>().remoteEnergyLevel == 2)
            maxRallyBigPaddle = 15;


    }

    void FixedUpdate()
    {


        // BallWasHit clears its flag as it returns true, so each remote hit is handled in only one
        // step.
        if (pelota.netSync.BallWasHit())
        {
            debugmostrar.mostrar("BALL WAS HIT FIXED UPDATE REMOTE PLAYER");
            float fuerza = pelota.netSync.getNetBallForceZ();
            int shotType = pelota.netSync.getShotTypeRecieved();
            debugmostrar.mostrar("Hit Recieved. Type:"+shotType+" Force:" + fuerza);

            if (control.Estado == 3)
            {
                pelota.SpinMarker.deactivateMarker();
            }


            // Counts hits made while the paddle is powered. Update ends the power when this count
            // equals maxRallyBigPaddle.
            if (paddle2.isPaddlePowered)
                rallyBigPaddle++;


            // Shot type 33: the remote obstruction scores a point, the ball is placed at the
            // remote hit position and marked out, and the obstruction sound plays.
            if (shotType == 33)
            {
                debugmostrar.mostrar("Obstruction remoto.");
                GameObject.Find("GameState").GetComponent<PuntosScript>().obstructionPoint();
                pelota.transform.position = player2HitPos;
                pelota.isOut = true;
                GetComponent<AudioSource>().clip = Obs;
                GetComponent<AudioSource>().Play();
                Debug.DrawLine(pelota.transform.position, pelota.netSync.GetPlayer2Position(), new Color(0, 1, 0, 1), 30);
            }
            // El remoto acaba de golpear
            else
            {

                // A weak type-1 shot outside supercampeones returns early, skipping every effect
                // and the hit sound below.
                if (fuerza < 1.98f)
                {

                    if (shotType == 1 || shotType == 33)
                    {
                        if (shotType != 7)
                        {
                            if (!mouseMovement.pelotaHija.getSuperCampeones())
                            {
                                debugmostrar.mostrar("Pupucito remoto.");
                                return;
                            }

                        }



                    }
                }
                // A hit of any type other than 3 ends an active super smash and fires the hit
                // particles at the remote hit position.
                if (mouseMovement.pelotaHija.getSuperSmashShot() && shotType != 3)
                {
                    pelota.deactivateSuperSmashShot();
                    mouseMovement.fireHit.transform.position = player2HitPos;
                    mouseMovement.fireHit.GetComponentInChildren<ParticleSystem>().Play(true);

                }
                else if (mouseMovement.pelotaHija.getSuperSpinShot())
                    pelota.deactivateSuperSpinShot(1);

                if (pelota.isBombPlayer1 || pelota.isBombPlayer2)
                {
                    GameObject itemBomb = mouseMovement.bomb;
                    Hashtable parametros = new Hashtable();
                    parametros.Add("z", 10);
                    parametros.Add("time", 0.5f);
                    parametros.Add("easetype", "easeOutExpo");
                    iTween.RotateBy(itemBomb, parametros);

                }

                // Exact force 2.9 also sets off the smash stage effect and the camera shake.
                // playSound picks the same value for the smash clip.
                if (fuerza == 2.9f)
                {
                    mouseMovement.Stage.SmashEffect();
                    iTweenEvent.GetEvent(mouseMovement.MainCam, "CamShake").Play();
                }


                if (!pelota.hittingSuperCampeones)
                {
                    switch (shotType)
                    {
                        case 1: //forehand
                            break;
                        case 2: //backhand
                            break;
                        case 4: //superpower
                            // A super power shot is turned off only while the ball is still in
                            // play.
                            if (!pelota.isOut)
                            {
                                pelota.deactivateSuperPowerPlayer2();
                            }
                            break;

                    }
                }
                else
                {
                    // During supercampeones, a type-7 shot puts both the ball and its child into
                    // supercampeones.
                    if (shotType == 7) //invalid shot
                    {
                        pelota.GetComponentInChildren<BallChild>().setSuperCampeones(true);
                        pelota.isSuperCampeones = true;
                    }
                }
                playSound(fuerza);
                Efectos.playHitShock(fuerza);
                Debug.DrawLine(pelota.transform.position, pelota.netSync.GetPlayer2Position(), new Color(1, 1, 0, 1), 10);

            }
        }

    }

    void Update()
    {
        // isRemoteBigPaddleAct returns true once per activation, so the paddle grows only once.
        if (pelota.netSync.isRemoteBigPaddleAct())
        {
            paddle2.isPaddlePowered = true;
            paddle2.paddlePowerGrow();
        }
        // Equality is enough here because FixedUpdate raises the count by one per hit.
        if (rallyBigPaddle == maxRallyBigPaddle)
        {
            paddle2.EndPaddlePower();
            rallyBigPaddle = 0;
        }


        if (!mouseMovement.getIsPaused())
        {
            // The near-ball clip plays only when armed, within 1.5 units, and the paddle audio is
            // idle. It then disarms. isNearBall starts false, so the ball must first be farther
            // than 1.5.
            if (!Hijo.GetComponent<AudioSource>().isPlaying && Vector3.Distance(pelota.netSync.GetPlayer2Position(), pelota.transform.position) < 1.5f && isNearBall)
            {
                Hijo.GetComponent<AudioSource>().clip = NearBall;
                Hijo.GetComponent<AudioSource>().Play();
                isNearBall = false;
            }
            // Moving beyond 1.5 units rearms the sound, so it plays once for each approach.
            if (Vector3.Distance(pelota.netSync.GetPlayer2Position(), pelota.transform.position) > 1.5f)
            {
                isNearBall = true;
            }
        }

    }

    /// <summary>
    /// Only a negative z position turns on the child object.
    /// </summary>
    public void detonateBall(float zPos)
    {
        if (zPos < 0)
        {
            activatePollos();
        }
    }

    void activatePollos()
    {
        transform.FindChild("Rostizados").gameObject.SetActiveRecursively(true);
    }

    public void revertPollos()
    {
        transform.FindChild("Rostizados").gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Force picks the clip, with a random pitch between 0.8 and 1.2. For example, 2.5 plays
    /// hitMid, 2.0 plays hitSoft and 1.99 plays hitMiss.
    /// </summary>
    void playSound(float fuerza)
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
        if (fuerza == 2.9f)
        {
            GetComponent<AudioSource>().PlayOneShot(hitSmash);
        }
        else if (fuerza > 2.7)
        {
            GetComponent<AudioSource>().PlayOneShot(hitHard);
        }
        else if (fuerza > 2.4)
        {
            GetComponent<AudioSource>().PlayOneShot(hitMid);
        }
        else if (fuerza >= 2)
        {
            GetComponent<AudioSource>().PlayOneShot(hitSoft);
        }
        else
        {
            GetComponent<AudioSource>().PlayOneShot(hitMiss);
        }
    }
}
