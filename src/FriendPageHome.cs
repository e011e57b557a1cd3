/*
 * Home button of the friend list: a click clears the shown friends on the InviteFriendsButton of
 * "FriendsManager", adds the first page, then repositions the scroll and reorders the list.
 */
using UnityEngine;

public class FriendPageHome : MonoBehaviour {

	GameObject friendsManager;
	FriendListGamecenter friendListGc;
	FriendListFacebook friendListFb;
	InviteFriendsButton friendList;
	
	void Start () {
		InitialValues();
	}
	
	void OnClick() {
		RemoveFromList();
		RestartList();
	}
	
	/// <summary>
	/// Looked up once in Start, and GameObject.Find only returns active objects, so FriendsManager
	/// must be active by then.
	/// </summary>
	void InitialValues() {
		friendsManager = GameObject.Find("FriendsManager");
		friendList = friendsManager.GetComponent<InviteFriendsButton>();
	}
	
	void RestartList() {
		friendList.AddFriendsFirstPage();
		friendList.RepositionPageScroll();
		friendList.ReorderList();
	}
	
	void RemoveFromList() {
		friendList.RemoveFriendsFromList();
	}
}
