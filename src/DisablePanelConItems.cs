/*
 * On click, deactivates target after delay seconds through a coroutine and, when callBlocker is
 * set and a Blocker object exists, immediately calls its MenuBlocker.Block with blocktime.
 */
using UnityEngine;
using System.Collections;

public class DisablePanelConItems : MonoBehaviour {


    public GameObject target;
    public bool IncludeChildren;
    public float delay = 1.0f;
    public bool callBlocker = true;
    public float blocktime = 0.4f;

   IEnumerator Play() {
        yield return new WaitForSeconds(delay);
        
        if (!IncludeChildren) {
            target.active = false;
        }
        else {
            target. SetActive(false);
        }

    }


    void OnClick(){
        StartCoroutine("Play");
        if (callBlocker && GameObject.Find("Blocker") != null) GameObject.Find("Blocker").GetComponent<MenuBlocker>().Block(blocktime);
    }
 

}
