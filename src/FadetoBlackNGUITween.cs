/*
 * On both Start and enable, nearly instantly sets this object to black at 0.88 alpha when
 * AlreadyFaded is set, or to transparent otherwise; Fade tweens to that dark shade over one
 * second.
 */
using UnityEngine;

public class FadetoBlackNGUITween : MonoBehaviour {

    public bool AlreadyFaded;

    void OnEnable() {
        if(AlreadyFaded)TweenColor.Begin(gameObject, 0.0001f, new Color(0,0,0, 0.88f));
        if(!AlreadyFaded)TweenColor.Begin(gameObject, 0.001f, Color.clear); 

    }

    void Start() {
        if(AlreadyFaded)TweenColor.Begin(gameObject, 0.0001f, new Color(0,0,0, 0.88f));     
        if(!AlreadyFaded)TweenColor.Begin(gameObject, 0.001f, Color.clear); 

    }

    void Fade() {
        TweenColor.Begin(gameObject, 1f, new Color(0, 0, 0, 0.88f));

    }

}
