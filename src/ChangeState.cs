/*
 * A button handler that starts play from a tutorial panel. Its first click after the button is
 * enabled sets the shared Estados state to 1 and the turn to 1, resets the ball, and may launch a
 * tutorial stage chosen by the name of the panel three levels up. Start looks up the objects it
 * needs by their scene names, and OnEnable re-arms the single click.
 */
using UnityEngine;

public class ChangeState : MonoBehaviour {

	private Estados control;
	private BallMovWithWaypoint ball;
	private GameObject TutorialHandUI;
	private GameObject TutorialHand;
	private GameObject TutorialHelpers;
	/// <summary>
	/// Cleared in OnEnable, so each time the button is shown again it accepts exactly one click and
	/// ignores repeats.
	/// </summary>
	private bool isClicked;

	// Use this for initialization
	void Start () {
		control = GameObject.Find ("GameState").GetComponent<Estados> ();
		ball = GameObject.Find ("Ball").GetComponent<BallMovWithWaypoint> ();
		TutorialHandUI = GameObject.Find("TutHandUI");
		TutorialHand = TutorialHandUI.transform.FindChild("TutorialHand").gameObject;
		TutorialHelpers = GameObject.Find("TutorialUIHelpers");
	}

	void OnEnable()
	{
		isClicked = false;
	}
	
	void OnClick () {
		if (!isClicked)
		{
			control.Estado = 1;
			control.turno = 1;
			ball.restoreDefaults();
			// The panel name is compared with five fixed names. Any other name launches no
			// tutorial stage, but play still starts.
			if (transform.parent.parent.parent.name == "Panel_01Greetings")
			{
				TutorialHelpers.GetComponent<TutorialHelperManager>().launch(TutorialState.TutorialStage.SaqueInicial);
			}
			if (transform.parent.parent.parent.name == "Panel_04Direction")
			{
				TutorialHelpers.GetComponent<TutorialHelperManager>().launch(TutorialState.TutorialStage.Direccion);
			}
			if (transform.parent.parent.parent.name == "Panel_08Spin")
			{
				TutorialHelpers.GetComponent<TutorialHelperManager>().launch(TutorialState.TutorialStage.Spin);
			}
			if (transform.parent.parent.parent.name == "Panel_29PlayerLobs")
			{
				TutorialHelpers.GetComponent<TutorialHelperManager>().launch(TutorialState.TutorialStage.PlayerLob);
			}
			if (transform.parent.parent.parent.name == "Panel_19Energy")
			{
				TutorialHelpers.GetComponent<TutorialHelperManager>().launch(TutorialState.TutorialStage.Power);
			}
			isClicked = true;
		}
	}
}
