/*
 * Snaps the target to white on enable; Fade then tweens it to transparent over time seconds.
 */
using UnityEngine;

public class FadeNGUITween : MonoBehaviour {
    public GameObject target;
   
    public float time = 0.001f;
 
    void OnEnable() {
        TweenColor.Begin(target, 0.0f, Color.white);      
    }
    void Fade(){
        TweenColor.Begin(target, time, Color.clear);       
    }


    
}
