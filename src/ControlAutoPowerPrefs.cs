/*
 * Copies the menu preferences' auto-power value into this object's slider once, at start.
 */
using UnityEngine;

public class ControlAutoPowerPrefs : MonoBehaviour {
    public MenuPrefs menuPrefs;

    // Use this for initialization
    void Start()
    {
        GetComponent<UISlider>().sliderValue = this.menuPrefs.GetAutoPower();
    }
}
