using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// On the "GooglePlay" object. Google Play hands it the match invitations that arrive while the
/// game runs (GooglePlayInit registers it); the invitation window's buttons then accept or decline
/// the last one. An accepted invitation joins the room through the "Connection" object's
/// GooglePlayMatchMake, and invitationAccepted tells the connection window to say so.
/// </summary>
public class GooglePlayInvitationListener : MonoBehaviour {

	public bool invitationAccepted;
	/// <summary>
	/// The window with the accept button (AndroidInvitationButton), shown when an invitation
	/// arrives.
	/// </summary>
	public GameObject invitationWindow;

	private Invitation pendingInvitation;

	public void OnInvitationReceived(Invitation invitation, bool shouldAutoAccept) {
		Debug.Log("GooglePlayInvitationListener - invitation " + invitation.InvitationId + " from " + invitation.Inviter);
		pendingInvitation = invitation;
		// An invitation the player already accepted from the notification needs no window.
		if (shouldAutoAccept) {
			AcceptInvitation();
		} else if (invitationWindow != null) {
			invitationWindow.SetActiveRecursively(true);
		}
	}

	void AcceptInvitation() {
		if (pendingInvitation == null)
			return;
		invitationAccepted = true;
		// The match is played through Google Play, as when the player looks for one.
		EncryptedPlayerPrefs.SetInt("crossPlayService", 1);
		GameObject connection = GameObject.Find("Connection");
		PlayGamesPlatform.Instance.RealTime.AcceptInvitation(pendingInvitation.InvitationId, connection.GetComponent<GooglePlayMatchMake>());
		pendingInvitation = null;
		// The friend match window, with its invitation label.
		connection.SendMessage("ShowInfoFriendMatch");
		connection.SendMessage("ShowInfoRoomSetup");
	}

	void DeclineInvitation() {
		if (pendingInvitation == null)
			return;
		PlayGamesPlatform.Instance.RealTime.DeclineInvitation(pendingInvitation.InvitationId);
		pendingInvitation = null;
	}
}
