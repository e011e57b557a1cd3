// Written from its callers: the tutorial's hint helper, on "TutorialUIHelpers". ChangeState launches
// it when a stage panel is closed and TutorialState at the end of a rally; while it waits for the
// player's try, the tutorial hand (TutHandUI/TutorialHand) loops the swing the stage asks for
// (HandManager). A good try plays successClip on the player's helper audio, the same source
// TutorialState raises the pitch of for marker hits; a failed try shows the hint again.
using UnityEngine;

public class TutorialHelperManager : MonoBehaviour {

	public enum HelpersState {
		disabled,
		waitng,
		success
	}

	public HelpersState currentState = HelpersState.disabled;
	public AudioClip successClip;

	private TutorialState.TutorialStage currentStage;
	private GameObject tutorialHand;
	private HandManager handManager;

	void Start () {
		tutorialHand = GameObject.Find("TutHandUI").transform.FindChild("TutorialHand").gameObject;
		handManager = tutorialHand.GetComponent<HandManager>();
	}

	/// <summary>
	/// Shows the hint of the stage and waits for the player's try.
	/// </summary>
	public void launch(TutorialState.TutorialStage stage) {
		currentStage = stage;
		currentState = HelpersState.waitng;
		ShowHand();
	}

	/// <summary>
	/// The try worked. Only the first report of a try counts, so the clip plays once.
	/// </summary>
	public void success() {
		if (currentState == HelpersState.waitng) {
			currentState = HelpersState.success;
			GameObject.Find("Player1/HelperAudio").GetComponent<AudioSource>().PlayOneShot(successClip);
			HideHand();
		}
	}

	/// <summary>
	/// The try failed: the hint is shown again and the helper keeps waiting. A report after the
	/// try already worked changes nothing.
	/// </summary>
	public void failure() {
		if (currentState == HelpersState.waitng) {
			ShowHand();
		}
	}

	public void disable() {
		currentState = HelpersState.disabled;
		HideHand();
	}

	private void ShowHand() {
		// Switching the hand on makes HandManager take its resting position again.
		tutorialHand.SetActive(true);
		switch (currentStage) {
			case TutorialState.TutorialStage.SaqueInicial:
				handManager.HitBallForward();
				break;
			case TutorialState.TutorialStage.Direccion:
				handManager.DirectionForward();
				break;
			case TutorialState.TutorialStage.Spin:
				handManager.SpinForward();
				break;
			case TutorialState.TutorialStage.PlayerLob:
				handManager.LobForward();
				break;
			case TutorialState.TutorialStage.Power:
				handManager.PowForward();
				break;
		}
	}

	private void HideHand() {
		if (tutorialHand.activeSelf) {
			// Stops the swing loop, which would otherwise go on through its oncomplete callbacks.
			iTween.Stop(tutorialHand);
			handManager.ResetPosition();
			tutorialHand.SetActive(false);
		}
	}
}
