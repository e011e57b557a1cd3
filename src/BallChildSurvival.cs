/*
 * Handles trigger contacts of a survival ball's child collider: it marks the parent ball out,
 * switches its physics and reports out, net and wrong-side bounces to PuntosSurvival. Every test
 * runs in sequence, with no state or pause check.
 */
using UnityEngine;



public class BallChildSurvival : MonoBehaviour
{
    public BallMovWithWaypoint padre; //referencia a su padre

    
    private StageScript Stage;
    private AudioClip FloorBounce;
    private AudioClip TableBounce;
    private AudioClip Net;
    private Estados Control;
    bool isFireShot;

    void Start()
    {
        Control = GameObject.Find("GameState").GetComponent<Estados>();
        Stage = GameObject.Find("Stage").GetComponent<StageScript>();
        FloorBounce = Stage.FloorBounce;
        TableBounce = Stage.TableBounce;
        Net = Stage.Net;

    }

    void OnTriggerEnter(Collider other)
    {
        
       // Limits set isOut without scoring, so a later OutsideArea contact in the same rally is not
       // scored.
       if (other.name == "PlayerLimit" || other.name == "OponentLimit")//trigger que detecta si la pelota sale del área de juego horizontalmente y se la anota al jugador que falló.
            {
                padre.isOut = true;
                padre.setMyPhysics(1);
            }


            if (other.name == "OutsideArea" && !padre.isOut)
            {
                padre.isOut = true;
                padre.setMyPhysics(1);
                GameObject.Find("GameState").GetComponent<PuntosSurvival>().OutPointSurvival();
            }

            //Si hubo NET

            if (other.name == "Net")
            {
                padre.isOut = true;
                padre.setMyPhysics(3);
                other.GetComponent<AudioSource>().PlayOneShot(Net);
                GameObject.Find("GameState").GetComponent<PuntosSurvival>().NetPointSurvival();
            }

            if (other.name == "TriggerTable")
            {
                // The bounce point is stored before the side check, so wrong-side bounces are
                // recorded too.
                padre.lastBouncePoint = padre.transform.position;

                // turno 1 bouncing at z<0 or turno 2 at z>0 is an illegal bounce.
                if ((Control.turno == 1 && padre.transform.position.z < 0) || (Control.turno == 2 && padre.transform.position.z > 0))
                {
                    GameObject.Find("GameState").GetComponent<PuntosSurvival>().IlegalBouncePointSurvival();

                    padre.isOut = true;
                    padre.setMyPhysics(1);

                }

                else
                {
                    padre.activateReticula();
                    padre.lastBouncePoint = padre.transform.position;
                }
                this.GetComponent<AudioSource>().clip = TableBounce;
                this.GetComponent<AudioSource>().Play();
            }


            //Floor
            if (other.name == "TriggerFloor")
            {
                this.GetComponent<AudioSource>().clip = TableBounce;
                this.GetComponent<AudioSource>().Play();
            }

               
    }

    public void setFireShot()
    {
        isFireShot = true;
    }

    /// <summary>
    /// Read-once: returns true one time after setFireShot, then false until it is set again.
    /// </summary>
    public bool getFireShot()
    {
        if (isFireShot)
        {
            isFireShot = false;
            return true;
        }
        return false;
    }

}
