using UnityEngine;

public class GooglePlayInvitationListener : MonoBehaviour {
}
