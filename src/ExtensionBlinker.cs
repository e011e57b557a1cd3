using UnityEngine;
using System.Collections;

public class ExtensionBlinker : MonoBehaviour {

    public GameObject ExtensionPanel1; 
    public GameObject ExtensionPanel2;
    public float offTime; //time between blinks, how long the panel stays invisible
    public int numberOfBlinks; //How many blinks to do - Actual blinks = numberofblinks * 2
    public float delay; //how long until next cycle of blinks happen
    public bool isPlaying; //so other scripts know if blinking is happening

    void Play (){
        // The repeat period is one whole burst plus the delay, so bursts never overlap. Example:
        // offTime 0.1, 3 blinks and delay 1 give 3 × 2 × 0.1 + 1 = 1.6 s.
        InvokeRepeating("Blink",0f,offTime * 2 * numberOfBlinks + delay);
        isPlaying = true;
    }

    void Stop () {
        isPlaying = false;
        CancelInvoke("Blink");
    }

    void Blink() {
            StartCoroutine(BlinkCorrutine());
    }

    IEnumerator BlinkCorrutine() {
        // Both panels must be active in the hierarchy. If either is not, the blinking cancels its
        // own repeat.
        if(ExtensionPanel1.activeInHierarchy && ExtensionPanel2.activeInHierarchy) {
            for(int i = 0; i < numberOfBlinks; i++) {
                ExtensionPanel1.GetComponent<Renderer>().enabled = false;
                ExtensionPanel2.GetComponent<Renderer>().enabled = false;
                yield return new WaitForSeconds(offTime);
                ExtensionPanel1.GetComponent<Renderer>().enabled = true;
                ExtensionPanel2.GetComponent<Renderer>().enabled = true;
                yield return new WaitForSeconds(offTime);
        }
        }
        else {
            isPlaying = false;
            CancelInvoke("Blink");
        }
    }

    void OnDisable () {
        isPlaying = false;
        CancelInvoke("Blink");
    }

    /// <summary>
    /// A burst cut off during its hidden half would leave the renderers off, so they are turned
    /// back on here.
    /// </summary>
    void OnEnable () { //to set panels visible again, when played again
        ExtensionPanel1.GetComponent<Renderer>().enabled = true;
        ExtensionPanel2.GetComponent<Renderer>().enabled = true;
    }
}
