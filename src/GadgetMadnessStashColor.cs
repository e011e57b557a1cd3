/*
 * At start, if Player1's isGadgedMadness is set, the four stash labels get one shared yellowish
 * color; otherwise they keep their colors.
 */
using UnityEngine;

public class GadgetMadnessStashColor : MonoBehaviour {

	public UILabel cola;
	public UILabel bomb;
	public UILabel multi;
	public UILabel extensions;
	
	// Use this for initialization
	void Start () {

			if(GameObject.Find("Player1").GetComponent<PlayerState>().isGadgedMadness){
				Color GadgetColor = new Color(1.0f, 0.9607f, 0.399f);
				cola.color = GadgetColor;
				bomb.color = GadgetColor;
				multi.color = GadgetColor;
				extensions.color = GadgetColor;

			}

	}
	

}
