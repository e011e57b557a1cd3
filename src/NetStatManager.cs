/*
 * Every updateInterval seconds, shows one of three indicator objects according to the last ping to
 * the first network connection, and hides the other two.
 */
using UnityEngine;

public class NetStatManager : MonoBehaviour
{

    public GameObject good;
    public GameObject reg;
    public GameObject bad;

    private float timeleft;
    public float updateInterval = 2.0F;

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;

        // With no connections the timer keeps falling below zero, so the check runs on the first
        // frame a connection exists.
        if (timeleft <= 0.0 && Network.connections.Length>0)
        {
            int ping = Network.GetLastPing(Network.connections[0]);

            // A ping of 150 shows reg, 100 shows good, and 201 shows bad.
            if (ping > 200)
            {
                good.active=false;
                reg.active=false;
                bad.active = true;
            }
            else if (ping > 100 && ping <= 200)
            {
                good.active = false;
                reg.active = true;
                bad.active = false;
            }
            else if(ping<=100)
            {
                good.active=true;
                reg.active=false;
                bad.active=false;
            }
            timeleft = updateInterval;
 
        }
    }
}
