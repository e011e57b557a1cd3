/*
 * Turns on the collider of the object named Blocker, then after the given time turns off the
 * collider on this object and logs it.
 */
using System.Collections;
using UnityEngine;

public class MenuBlocker : MonoBehaviour
{
	float blockTime = 0.4f;
    /// <summary>
    /// A call made while a wait is pending starts another wait, and whichever ends first turns the
    /// collider off.
    /// </summary>
    public void Block(float time)
    {
        blockTime = time;
        GameObject.Find("Blocker").GetComponent<Collider>().enabled = true;
        StartCoroutine("DisableMe");
    }
    
    IEnumerator DisableMe()
	{
	    yield return new WaitForSeconds(blockTime);
        gameObject.GetComponent<Collider>().enabled = false;
        debugmostrar.mostrar("Blocker deactivated");
	}
}
