/*
 * Invitation prompt button. A click accepts through the GooglePlay object and plays the parent's
 * TurnOff tween; DeclineInvitation declines only while an invitation is still pending.
 */
using UnityEngine;

public class AndroidInvitationButton : MonoBehaviour
{
	private void Start()
	{
		this.pendingInvitation = true;
	}

	private void OnClick()
	{
		GameObject.Find("GooglePlay").SendMessage("AcceptInvitation");
		this.pendingInvitation = false;
		iTween.Stop(base.transform.parent.gameObject);
		iTweenEvent.GetEvent(base.transform.parent.gameObject, "TurnOff").Play();
	}

	private void DeclineInvitation()
	{
		if (this.pendingInvitation)
		{
			GameObject.Find("GooglePlay").SendMessage("DeclineInvitation");
		}
	}

	private bool pendingInvitation;
}
