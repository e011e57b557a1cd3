/*
 * Runs a staged tennis tutorial as a state machine. Other scripts report gameplay events through
 * the report* methods. Those methods update per-stage counters and steer the AI's next shot and
 * the helper feedback. reportRallyEnd checks whether the current stage's goal is met and, if so,
 * calls nextStage. nextStage moves one step down the TutorialStage order and runs that stage's
 * setup: UI panel, markers, serve behaviour and the Player1 collider. Direction-marker hits are
 * handled in two steps: reportBallBouncePoint predicts the bounce, then reportBallBounce credits
 * the marker.
 */
using UnityEngine;
using System.Collections;

public class TutorialState : MonoBehaviour {

	/// <summary>
	/// Values run consecutively from 1, so nextStage can advance with currentStage+1.
	/// </summary>
	public enum TutorialStage{
		SaqueInicial = 1,
		Direccion = 2,
		Fuerza = 3,
		Spin = 4,
		PlayerLob = 5,
		Focus = 6,
		CpuLob = 7,
		Power = 8,
		Gadgets = 9,
		End = 10
	}

	public TutorialStage currentStage;

	public TutorialUI tutorialUI;
	public TutorialAI ai;
	public BallMovWithWaypoint pelota;
	public MouseMovement player;

	/// <summary>
	/// Counts player hits since the last reset. SaqueInicial uses it as its goal, and several stage
	/// setups and reportPowerUse zero it.
	/// </summary>
	private int rally;
	private int markersHits;
	private int spinCount;
	private int LobCount;
	/// <summary>
	/// Shared by Focus and CpuLob and incremented in any stage. CpuLob and Power zero it on entry.
	/// </summary>
	private int focusHit;
	private bool wasPowerHit;
	private bool wasGadgetHit;
	/// <summary>
	/// Set when a predicted bounce lands on the active direction marker. Consumed by the next
	/// reportBallBounce on the z&lt;0 side.
	/// </summary>
	private bool willHitMarker;
	/// <summary>
	/// False until a marker is credited, and cleared at each failed Direccion rally end. The first
	/// credited marker after a reset therefore plays no success clip.
	/// </summary>
	private bool playMarkerSound;

	public GameObject dirMarketLeft;
	public GameObject dirMarketRight;
	public GameObject forceMarkerFar;
	public GameObject forceMarkerMid;
	public GameObject forceMarkerNear;
	public GameObject TutorialHand;

	public TutorialHelperManager TutorialHelper;

	// Use this for initialization
	void Start () {
		currentStage = TutorialStage.SaqueInicial;
		pelota.setMoveBallOnServe(false);
	}

	/// <summary>
	/// Each setup block first resets helper audio: volume goes to 0.75 now, and pitch returns to 1
	/// after 0.25 s, undoing the rises from PlayClipAndChangePitch.
	/// </summary>
	public void nextStage(){
		currentStage = currentStage+1;

		//Variations
		StartCoroutine(ResetAudioSourcePitch());
		SetAudioSourceVolume(0.75f);

		if(currentStage == TutorialStage.Direccion){
			rally = 0;
			tutorialUI.activateDireccionPanel();
			markersHits = 0;
			dirMarketRight.SetActive(true);
			pelota.FixedServPosX = 0.25f;
			ai.setNextShot(6);
			// Every stage after SaqueInicial sets Estado to 5 on entry.
			GetComponent<Estados>().Estado = 5;
			GameObject.Find("Player1").SendMessage("setDisableCollider",true);
			pelota.setMoveBallOnServe(false);
			// Runs after the 0.25 s pitch reset coroutine, so direction practice ends at pitch
			// 0.98.
			StartCoroutine(SetDirectionAudioSourcePitch());
		}

		if(currentStage == TutorialStage.Fuerza){
			rally = 0;
			tutorialUI.activateFuerzaPanel();
			markersHits = 0;
			forceMarkerMid.SetActive(true);
			LocalizeForceLabel("mid");
			ai.setNextShot(0);
			GetComponent<Estados>().Estado = 5;
			pelota.setMoveBallOnServe(true);
			GameObject.Find("Player1").SendMessage("setDisableCollider",false);
		}

		if(currentStage == TutorialStage.Spin){
			rally = 0;
			tutorialUI.acitavteSpinPanel();
			pelota.setMoveBallOnServe(false);
			markersHits = 0;
			ai.setNextShot(0);
			spinCount = 0;
			pelota.FixedServPosX = 0f;
			// Raised here and lowered by the same 0.005 when PlayerLob starts, so the spin
			// threshold returns to its earlier value.
			GameObject.Find("Player1").GetComponent<MouseMovement>().maxDistToSpinY += 0.005f;
			GetComponent<Estados>().Estado = 5;
			GameObject.Find("Player1").SendMessage("setDisableCollider",true);
		}

		if(currentStage == TutorialStage.PlayerLob){
			rally = 0;
			LobCount = 0;
			ai.setNextShot(5);
			spinCount = 0;
			tutorialUI.activatePlayerLobPanel();
			GameObject.Find("Player1").GetComponent<MouseMovement>().maxDistToSpinY -= 0.005f;
			GetComponent<Estados>().Estado = 5;
			GameObject.Find("Player1").SendMessage("setDisableCollider",true);
		}

		if(currentStage == TutorialStage.Focus){
			pelota.setMoveBallOnServe(true);
			tutorialUI.activateFocusPanel();
			GetComponent<Estados>().Estado = 5;
			GameObject.Find("Player1").SendMessage("setDisableCollider",false);
		}

		if(currentStage == TutorialStage.CpuLob){
			focusHit = 0;
			GameObject.Find("Hija").GetComponent<BallChild>().tutorialHit = 2;
			ai.setNextShot(2);
			tutorialUI.activateCpuLobPanel();
			GetComponent<Estados>().Estado = 5;
		}

		if(currentStage == TutorialStage.Power){
			focusHit = 0;
			rally = 0;
			wasPowerHit = false;
			tutorialUI.activatePowerPanel();
			GetComponent<Estados>().Estado = 5;
			pelota.setMoveBallOnServe(false);
			GameObject.Find("Player1").SendMessage("setDisableCollider",true);

			//Variations
			SetAudioSourceVolume(0.5f);
		}

		if(currentStage == TutorialStage.Gadgets){
			pelota.deactivateSuperSmashShot();
			tutorialUI.activateGadgetPanel();
			GameObject.Find("TutorialUIHelpers").transform.GetChild(0).gameObject.SetActive(false);
			GetComponent<Estados>().Estado = 5;
			pelota.setMoveBallOnServe(true);
			GameObject.Find("Player1").SendMessage("setDisableCollider",false);
		}
		if(currentStage == TutorialStage.End){
			tutorialUI.activateEndPanel();
			GetComponent<Estados>().Estado = 5;
		}
	}

	/// <summary>
	/// Goals per stage: 3 rally hits, 8 direction markers, 3 force markers, 3 spins, 3 lobs, 3
	/// focus hits in Focus and in CpuLob, one power use, one gadget. Stages without an else branch
	/// just wait for the next rally.
	/// </summary>
	public void reportRallyEnd(){
		if(currentStage == TutorialStage.SaqueInicial){
			if(rally>=3){
				nextStage();
			}else{
				TutorialHelper.launch(currentStage);
			}
		}else if(currentStage == TutorialStage.Direccion){
			if(markersHits>=8){
				nextStage();
			}else{
				// The next serve goes to the side opposite the marker the player must target.
				if(dirMarketLeft.activeInHierarchy){
					pelota.FixedServPosX = -0.25f;
				}else{
					pelota.FixedServPosX = 0.25f;
				}
				if(TutorialHelper.currentState == TutorialHelperManager.HelpersState.waitng){
					TutorialHelper.failure();
				}else{
					TutorialHelper.launch(currentStage);
				}
				playMarkerSound = false;
			}
		}else if(currentStage == TutorialStage.Fuerza){
			if(markersHits>=3){
				nextStage();
			}
		}else if(currentStage == TutorialStage.Spin){
			if(spinCount>=3){
				nextStage();
			}else{
				TutorialHelper.failure();
				TutorialHelper.launch(currentStage);
			}
		}else if(currentStage == TutorialStage.PlayerLob){
			if(LobCount>=3){
				nextStage();
			}else{
				TutorialHelper.failure();
				TutorialHelper.launch(currentStage);
			}
		}else if(currentStage == TutorialStage.Focus){
			if(focusHit>=3){
				nextStage();
			}
		}else if(currentStage == TutorialStage.CpuLob){
			if(focusHit>=3){
				nextStage();
			}
		}else if(currentStage == TutorialStage.Power){
			pelota.deactivateSuperSmashShot();
			if(wasPowerHit){
				nextStage();
				// Runs after nextStage has already entered Gadgets, which sends the same message.
				GameObject.Find("Player1").SendMessage("setDisableCollider",false);
			}
		}else if(currentStage == TutorialStage.Gadgets){
			if(wasGadgetHit){
				nextStage();
			}
		}
	}

	/// <summary>
	/// Hiding the hand on the first hit means the gesture hint shows only until the player acts.
	/// </summary>
	public void reportHit(){
		rally++;
		//Hand
		if(TutorialHand.activeInHierarchy){
			TutorialHand.GetComponent<HandManager>().ResetPosition();
			TutorialHand.SetActive(false);
		}

		if(currentStage == TutorialStage.SaqueInicial){
			// After the third hit the AI gets shot 5, matching the 3-hit goal checked at rally
			// end.
			if(rally>=3){
				ai.setNextShot(5);
			}
			TutorialHelper.success();
		}
		if(currentStage == TutorialStage.Direccion){
			TutorialHelper.disable();
		}
		if(currentStage == TutorialStage.PlayerLob){
			TutorialHelper.failure();
		}
		if(currentStage == TutorialStage.Power){
			if(wasPowerHit){
				ai.setNextShot(5);
			}
		}
		if(currentStage == TutorialStage.Spin){
			ai.setNextShot(5);
		}

		if(currentStage == TutorialStage.Power){
			TutorialHelper.failure();
		}

		if(currentStage == TutorialStage.Gadgets){
			if(pelota.isMultiBall){
				pelota.generarSlowMo(false);
				ai.setNextShot(5);
			}
		}
	}

	/// <summary>
	/// Example: the first spin opens panel 10; the third sets shot 5 and lets the next rally end
	/// advance.
	/// </summary>
	public void reportSpin(){
		if(currentStage == TutorialStage.Spin){
			spinCount++;
			ai.setNextShot(0);
			TutorialHelper.success();

			if(spinCount == 1){
				tutorialUI.ActivatePanel10();
			}

			if(spinCount >= 3){
				ai.setNextShot(5);
			}
		}
	}

	public void reportPlayerLob(){
		if(currentStage == TutorialStage.PlayerLob){
			LobCount++;
			ai.setNextShot(0);
			TutorialHelper.success();

			if(LobCount == 1){
				tutorialUI.LocalizePanel29Message();
			}

			if(LobCount >= 3){
				ai.setNextShot(5);
			}
		}
	}

	public void reportAiHit(){
		if(currentStage == TutorialStage.PlayerLob){
			ai.setNextShot(5);
		}
	}

	/// <summary>
	/// Direccion alternates markers: a hit on the right marker activates the left one, and any
	/// other hit activates the right. After 8 hits, no marker is reactivated.
	/// </summary>
	public void reportMarkerHit(string name){
		if(currentStage == TutorialStage.Direccion){
			markersHits++;
			if(playMarkerSound){
				PlayClipAndChangePitch(0.01f, TutorialHelper.successClip);
			}
			if(markersHits<8){
				if(name == (dirMarketRight.transform).name ){
					dirMarketLeft.SetActive(true);
				}else{
					dirMarketRight.SetActive(true);
				}
			}else{
				ai.setNextShot(5);
			}
		}
		// Force markers go mid, then near, then far. The first two hits each show the next marker
		// and its label; the third sets shot 5.
		if(currentStage == TutorialStage.Fuerza){
			markersHits++;
			// Each success raises pitch by 0.01. Example: three hits take pitch from 1 to 1.03
			// until the next stage resets it.
			PlayClipAndChangePitch(0.01f, TutorialHelper.successClip);
			if(markersHits<3){
				if(name == (forceMarkerNear.transform).name ){
					forceMarkerFar.SetActive(true);
					LocalizeForceLabel ("far");
				}else if(name == (forceMarkerMid.transform).name ){
					forceMarkerNear.SetActive(true);
					LocalizeForceLabel ("near");
				}
			}else{
				ai.setNextShot(5);
			}
		}
	}

	public void reportFocusHit(){
		focusHit++;
		// Panel 15 appears on the first focus hit; the third hit sets shot 5.
		if(currentStage == TutorialStage.Focus && focusHit == 1){
			tutorialUI.ActivatePanel15();
		}
		if(currentStage == TutorialStage.Focus && focusHit >= 3){
			ai.setNextShot(5);
		}
		if(currentStage == TutorialStage.CpuLob && focusHit == 1){
			tutorialUI.LocalizePanel17Message();
		}
		if(currentStage == TutorialStage.CpuLob && focusHit >= 3){
			ai.setNextShot(5);
		}
	}

	/// <summary>
	/// Only the first call counts. It zeroes rally and triggers slow motion regardless of stage,
	/// and reportRallyEnd in Power checks wasPowerHit.
	/// </summary>
	public void reportPowerUse(){
		if(wasPowerHit == false){
			rally = 0;
			wasPowerHit = true;
			TutorialHelper.success();
			pelota.generarSlowMo(false);
		}
	}
	public void reportGadget(){
		if(wasGadgetHit == false && currentStage == TutorialStage.Gadgets){
			wasGadgetHit = true;
			ai.setNextShot(5);
		}
	}
	void LocalizeForceLabel(string distance){
		tutorialUI.LocalizePanel28Messages(distance);
	}

	/// <summary>
	/// Only bounces with z&lt;0 are judged. A positive x counts while the left marker is active,
	/// and a negative x counts while the right one is active. Anything else on that side is a
	/// failure.
	/// </summary>
	public void reportBallBouncePoint(Vector3 point){
		if(currentStage == TutorialStage.Direccion){
			if(point.z < 0){
				if(dirMarketLeft.activeInHierarchy && point.x > 0){
					willHitMarker = true;
					if(TutorialHelper.currentState == TutorialHelperManager.HelpersState.waitng){
						playMarkerSound = false;
					}
					TutorialHelper.success();
				}else if(dirMarketRight.activeInHierarchy && point.x < 0){
					willHitMarker = true;
					if(TutorialHelper.currentState == TutorialHelperManager.HelpersState.waitng){
						playMarkerSound = false;
					}
					TutorialHelper.success();
				}else{
					print(TutorialHelper.currentState);
					TutorialHelper.failure();
				}
			}
		}
	}
	/// <summary>
	/// Credits whichever marker is active, then dismisses it, before any marker the credit
	/// activates can be checked. playMarkerSound is set only after reportMarkerHit, so this hit's
	/// sound depends on the earlier value.
	/// </summary>
	public void reportBallBounce(){
		if(willHitMarker){
			if(pelota.transform.position.z < 0){
				if(dirMarketLeft.activeInHierarchy){
					willHitMarker = false;
					reportMarkerHit((dirMarketLeft.transform).name);
					dirMarketLeft.SendMessage("Dismiss");
					if(playMarkerSound == false){
						playMarkerSound = true;
					}
				}else{
					willHitMarker = false;
					reportMarkerHit((dirMarketRight.transform).name);
					dirMarketRight.SendMessage("Dismiss");
					if(playMarkerSound == false){
						playMarkerSound = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Sends the spin tip key to this GameObject's components, only during Spin.
	/// </summary>
	void ReportSpinFail(){
		if(currentStage == TutorialStage.Spin){
			gameObject.SendMessage("ActivateSenseiTip","TutTip_spin");
		}
	}

	void ReportLobFail(){
		if(currentStage == TutorialStage.PlayerLob){
			gameObject.SendMessage("ActivateSenseiTip","TutTip_Lob");
		}
	}

	IEnumerator ResetAudioSourcePitch(){
		yield return new WaitForSeconds(0.25f);
		GameObject.Find ("Player1/HelperAudio").GetComponent<AudioSource>().pitch = 1f;
	}

	IEnumerator SetDirectionAudioSourcePitch(){
		yield return new WaitForSeconds(0.5f);
		GameObject.Find ("Player1/HelperAudio").GetComponent<AudioSource>().pitch = 0.98f;
	}

	void SetAudioSourceVolume(float volume){
		GameObject.Find("Player1/HelperAudio").GetComponent<AudioSource>().volume = volume;
	}

	/// <summary>
	/// The pitch is raised after PlayOneShot, so the current clip plays at the old pitch and the
	/// next one plays higher.
	/// </summary>
	void PlayClipAndChangePitch(float addedPitch, AudioClip clip){
		AudioSource audio_source = GameObject.Find ("Player1/HelperAudio").GetComponent<AudioSource>();
		float pitch = audio_source.pitch;
		audio_source.PlayOneShot(clip);
		audio_source.pitch = pitch + addedPitch;
	}

}
