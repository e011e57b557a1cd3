/*
 * On click, reads roomselected (default 1) and asks the Connection object's GooglePlayMatchMake to
 * match the next rival in that room.
 */
using UnityEngine;

public class ChangeOpponentGooglePlay : MonoBehaviour
{
	private void FindNewOpponentGplay()
	{
		this.roomSelected = EncryptedPlayerPrefs.GetInt("roomselected", 1);
		GameObject.Find("Connection").GetComponent<GooglePlayMatchMake>().RoomNextRivalMatch(this.roomSelected);
	}

	private void OnClick()
	{
		this.FindNewOpponentGplay();
	}

	private int roomSelected;
}
