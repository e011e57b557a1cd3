/*
 * HideStage swaps the arena for a backdrop view for one player: environment children, ball shadow
 * and score are hidden, while the table, that player's background image, the background camera and
 * the back flare are shown. ShowStage turns the backdrop off and brings the environment and shadow
 * back.
 */
using UnityEngine;

public class SuperPowerScript : MonoBehaviour {
	public GameObject BGCamera;
	public GameObject BGImagePlayer1;
	public GameObject BGImagePlayer2;
	
	public GameObject scoreUI;
	public GameObject focusUI;
	
	public GameObject flareBack;

	public void HideStage(int player){
		GameObject enviro = GameObject.Find("Stage/Enviro").gameObject;
		GameObject table = GameObject.FindGameObjectWithTag("table");
		GameObject stageParent = GameObject.FindGameObjectWithTag("stageParent");
		GameObject ballShadow = GameObject.Find("BallShadow").gameObject;
		
		
		// Deactivating the whole subtree and then re-enabling only its root leaves Enviro active
		// with its children off.
		enviro.SetActiveRecursively(false);
		enviro.active = true;
		stageParent.active = true;
		
		table.SetActiveRecursively(true);
		ballShadow.GetComponent<Renderer>().enabled = false;
		scoreUI.SetActiveRecursively(false);
		
		// Any value other than 1 shows player 2's image.
		if(player==1){
			BGImagePlayer2.SetActiveRecursively(false);
			BGImagePlayer1.SetActiveRecursively(true);
		}else{
			BGImagePlayer1.SetActiveRecursively(false);
			BGImagePlayer2.SetActiveRecursively(true);
		}
		
		BGCamera.SetActiveRecursively(true);
		
		flareBack.SetActiveRecursively(true);
	}
	
	public void ShowStage(int player){
		GameObject enviro = GameObject.Find("Stage/Enviro").gameObject;
		GameObject ballShadow;
		Transform cameraTarget = (GameObject.Find("CameraTarget")).transform;
		ballShadow = GameObject.Find("BallShadow").gameObject;
		
		// Player 3 hides both images; any value outside 1–3 hides neither.
		if(player == 1){
			BGImagePlayer1.SetActiveRecursively(false);
		}else if(player == 2){
			BGImagePlayer2.SetActiveRecursively(false);
		}else if(player == 3){
			BGImagePlayer1.SetActiveRecursively(false);
			BGImagePlayer2.SetActiveRecursively(false);
		}
		
		
		BGCamera.SetActiveRecursively(false);

		flareBack.SetActiveRecursively(false);
		
		enviro.SetActiveRecursively(true);
		ballShadow.GetComponent<Renderer>().enabled = true;
	}
}
