/*
 * Each frame marks whether the mouse is over this camera's UI, so that UI input wins over game
 * input. The flag is cleared first. Unless stage input is active or the game is paused, a ray is
 * cast through the mouse within 1000 units against the UI layer mask.
 */
using UnityEngine;

// Este script se encarga de prioritizar el UI sobre el juego

public class UIPrioritizerRaycaster : MonoBehaviour {
	private RuntimePlatform windowsEditor;
	private RuntimePlatform windowsPlayer;
	private RuntimePlatform android;
	private RuntimePlatform webplayer;
	private RuntimePlatform webplayerosx;
	private RuntimePlatform ios;
	private RuntimePlatform osxEditor;
	private RuntimePlatform osxPlayer;
	 
	public MouseMovement player1;
	public bool Player2;
	
	private Camera UICam;
	private RaycastHit hit;
	private Ray ray;
	/// <summary>
	/// Used as the Raycast layer mask; Start switches to the player 2 mask when Player2 is set.
	/// </summary>
	private int NGUIlayer = 256;
	private int NGUIlayerP2  = 8192;

	void Start () {
	    UICam = GetComponent<Camera>();
		if(Player2){
			NGUIlayer = NGUIlayerP2;
		}
	}
	
	
	void Update () {
		
		player1.inputOnUI = false;
		
		if(!player1.inputOnStage && !player1.isPaused){
			
	        ray = UICam.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit, 1000, NGUIlayer)) {
	            player1.inputOnUI = true;
	        } 
		}
	    
		
	}
}
