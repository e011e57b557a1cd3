/*
 * Slides this object along z according to the turn held in the GameState's Estados: turn 1 targets
 * botPos and turn 2 targets topPos, with both flipped when invertCam is set. The static
 * inSenseiMiss flag stops the movement while it is true.
 */
using UnityEngine;

public class TargetFollow : MonoBehaviour
{

    public static bool inSenseiMiss = false;

    float topPos = -0.15f;
    float botPos = 0.15f;
    float smoothT = 1.0f;
    Vector3 defaultpos;

    /// <summary>
    /// Remembers which turn was last applied, so newPos is set only when the turn changes.
    /// </summary>
    bool change;

    Estados Control;
    Vector3 newPos;

    public bool invertCam;

    // Use this for initialization
    void Start()
    {
        defaultpos = transform.position;
        Control = GameObject.Find("GameState").GetComponent<Estados>();
        if (invertCam)
        {
            topPos *= -1;
            botPos *= -1;
        }
    }

    void ChangePos()
    {
        if (Control.turno == 1 && !change)
        {
            // Keeps the start x and y and sets an absolute z, e.g. 0.15, or -0.15 when inverted.
            newPos = new Vector3(defaultpos.x, defaultpos.y, botPos);
            change = true;
        }
        else if (Control.turno == 2 && change)
        {
            newPos = new Vector3(defaultpos.x, defaultpos.y, topPos);
            change = false;
        }
    }

    void Update()
    {
        ChangePos();
        if (!inSenseiMiss)
            transform.position = Vector3.Lerp(transform.position, newPos, Time.smoothDeltaTime * smoothT);
    }
}
