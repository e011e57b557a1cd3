/*
 * On start, sets a windowed resolution of width by height at 60 Hz.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour {

	public int width = 1280;
	public int height = 800;

	// Use this for initialization
	void Start () {
		Screen.SetResolution (width, height, false, 60);
	}
}
